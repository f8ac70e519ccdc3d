/*
 * Lazily created singleton that holds shared home-screen state: the next match's type, date and
 * event state, a PC room flag, the daily team reward list, and how many daily rewards have been
 * received.
 */
using static FCMGameCommon;

public class HomeMGR {
	private static HomeMGR instance;

	public class NextMatchInfo
	{
		public E_GAMES_TYPE_T		eType;	
		public System.DateTime	Date = new System.DateTime();
		public E_LeagueEventType	eEventState = E_LeagueEventType.EVENT_NO_MATCH;
	};

	public NextMatchInfo stNextMatchInfo = new NextMatchInfo();

	public bool bPcRoom;

	public CommonUIMain.S_DailyTeamReward_List sDailyTeamReward;

	public int nDailyRecvCount = 0;	// 현재 DailyRecv 한 개수

	private HomeMGR () {
	}
	
	public static HomeMGR I {
		get 
		{
			if(instance == null)
			{
				instance = new HomeMGR();
				instance.Init();
			}

			return instance;
		}
	}

	public void Init()
	{
	}
}
