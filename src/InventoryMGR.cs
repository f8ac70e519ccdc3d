
/// <summary>
/// Single shared instance, created on first access to I, holding one player record for other code
/// to set and read.
/// </summary>
public class InventoryMGR
{
	private static InventoryMGR instance;
	public CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 sUseItemPlayer;	// 인벤에서 사용한대상

	private InventoryMGR()
	{
		
	}

	public static InventoryMGR I
	{
		get
		{
			if(instance == null)
			{
				instance = new InventoryMGR();
				instance.Init();
			}
			return instance;
		}
	}

	public void Init()
	{
		
	}
}
