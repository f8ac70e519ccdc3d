/// <summary>
/// The client side of the match engine. The client runs no match of its own (the match server sends
/// the live events), so StopMatchAI finds nothing running.
/// </summary>
public class MatchAI
{
	public enum eGSIM_EVENT_TYPE
	{
		eGSIM_EVENT_TYPE_MOBILE_CAPTIONING_ANNOUNCEMENT
	}

	private static MatchAI instance;

	private MatchAI() { }

	public static MatchAI Instance
	{
		get
		{
			if (instance == null)
				instance = new MatchAI();
			return instance;
		}
	}

	public void StopMatchAI()
	{
	}
}
