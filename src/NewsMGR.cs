
/// <summary>
/// Single shared instance, created on first access to I, holding the unread news count and the
/// selected news entry.
/// </summary>
public class NewsMGR
{
	private static NewsMGR instance;
	
	public int		iNotRead;
	
	public CommonUIMain.S_NewsList	SelectNews;
	
    private NewsMGR()
    {
    }

    public static NewsMGR I
    {
		get
		{
			if(instance == null)
			{
				instance = new NewsMGR();
				instance.Init();
			}
			return instance;
		}
    }

	public void Init()
	{
		
	}

}
