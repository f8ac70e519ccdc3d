/*
 * Builds the scrolling commentary list of a live match. SetBroadCast turns a caption event into
 * text: it picks a random string ID from a block of twenty per ment type and fills in player
 * names. It then adds either a team line via SetMent or a half-end line via SetEndMent. Goal
 * captions also raise the score on the LiveMatch scene, and substitution captions forward the
 * swapped player IDs to LiveMatchProcess.
 */
using UnityEngine;
using static vsmDetailTactics;
public class LiveMatchBroadcast : MonoBehaviour
{
	public UIGrid grid;
	public GameObject[] refRed;
	public GameObject[] refBlue;
	public GameObject refEnd;

	void Awake()
	{
		// Removes any entries already under the grid so the list starts empty.
		AMisc.ClearTransform(grid.transform);
	}

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	public void Reposition()
	{
		grid.Reposition();
	}

	public void SetMent(int nTeamID, string strMent, string strTime, CFCMPlayerInfo GoalPlayer, bool bPenaty = false)
	{
		// Prefab index 1 is the goal variant, used when a scorer is passed; team 0 takes blue
		// prefabs and any other team red.
		int idx = GoalPlayer == null ? 0 : 1;
		GameObject obj = nTeamID == 0 ? refBlue[idx] : refRed[idx];

		GameObject goList = Instantiate(obj) as GameObject;
		AMisc.SetAttach(grid.transform, goList.transform, 0.0f, 1.0f);
		UIMatchMentList uiMML = goList.GetComponent<UIMatchMentList>();
		uiMML.setNormalMentData(strMent, strTime, GoalPlayer);
		grid.Reposition();
	}

	public void SetEndMent(string strMent, string strTime, int nType)
	{
		GameObject goList = Instantiate(refEnd) as GameObject;
		AMisc.SetAttach(grid.transform, goList.transform, 0.0f, 1.0f);
		UIMatchMentList uiMML = goList.GetComponent<UIMatchMentList>();
		uiMML.setEndData(strMent, strTime, nType);
		grid.Reposition();
	}

	public void SetBroadCast(GSIM_MOBILE_REPLAY_EVENT_T EventData, GSIM_MOBILE_REPLAY_EVENT_MENT_T MentData)
	{
		// Each ment type owns a block of twenty IDs; type 2 gives 69041 to 69060.
		int nStringID_Start = 69001 + ((int)MentData.mentType * 20);
		int nStringID_End = 69020 + ((int)MentData.mentType * 20);
		bool bIsGoal = false;
		bool bSwapPlayer = false;
		int nEndBroadCast = -1;
		switch (MentData.mentType)
		{
			case EGSIM_MOBILE_REPLAY_MENT_TYPE.eGSIM_M_REPLAY_MENT_GOAL_TYPE1:
			case EGSIM_MOBILE_REPLAY_MENT_TYPE.eGSIM_M_REPLAY_MENT_OWNGOAL_TYPE1:
			case EGSIM_MOBILE_REPLAY_MENT_TYPE.eGSIM_M_REPLAY_MENT_OWNGOAL_TYPE2:
				bIsGoal = true;
				break;
			case EGSIM_MOBILE_REPLAY_MENT_TYPE.eGSIM_M_REPLAY_MENT_FIRSTHALF_TYPE1:
				nEndBroadCast = 0;
				break;
			case EGSIM_MOBILE_REPLAY_MENT_TYPE.eGSIM_M_REPLAY_MENT_SECONDHALF_TYPE1:
				nEndBroadCast = 1;
				break;
			case EGSIM_MOBILE_REPLAY_MENT_TYPE.eGSIM_M_REPLAY_MENT_SWAPPLAYER_TYPE1:
				bSwapPlayer = true;
				break;
		}

		string[] strPlayer = new string[MentData.playerCount];
		CFCMPlayerInfo GoalPlayer = null;
		for (int i = 0; i < MentData.playerCount; i++)
		{
			// IDs of 0 or less, and IDs getPlayer can't resolve, leave a null name slot.
			if (MentData.PlayerID[i] > 0)
			{
				CFCMPlayerInfo Player = LiveMatchProcess.I.getPlayer(MentData.PlayerID[i]);
				if(Player != null)
				{
					strPlayer[i] = new string(Player.name);
					// Only the first resolved player of a goal caption counts as scorer.
					if(bIsGoal && GoalPlayer == null)
					{
						GoalPlayer = Player;
					}
				}
			}
		}
		
		string strTime = string.Format("[{0}:{1}]", MentData.time_m, MentData.time_s);
		// Random.Range with int bounds excludes the maximum, so type 2 picks from 69041 to 69059.
		int nMentNumber = Random.Range(nStringID_Start, nStringID_End);
		string strMews = CommonTextData.I.getGameText(nMentNumber);
		strMews = CommonTextData.I.FormatCpp(strMews, strPlayer);
		if (nEndBroadCast > -1)
		{
			SetEndMent(strMews, strTime, nEndBroadCast);
		}
		else
		{
			SetMent(MentData.teamId, strMews, strTime, GoalPlayer);
		}

		if(bSwapPlayer)
		{
			LiveMatchProcess.I.setSwapPlayer(MentData.PlayerID[0], MentData.PlayerID[1]);
		}

		// The score rises only when a scorer was resolved, and only for the team in
		// MentData.teamId.
		if(GoalPlayer != null)
		{
			int[] nTeamScore = LiveMatchProcess.I.mLiveMatch.m_TeamScore;
			nTeamScore[MentData.teamId]++;
			LiveMatchProcess.I.mLiveMatch.setScore(nTeamScore[0], nTeamScore[1]);
		}
	}
}
