/*
 * Scene controller for a live match broadcast. Awake registers it with LiveMatchProcess, and Start
 * fills team names, emblems, the half label and the score from LiveMatchProcess's result data. Tab
 * clicks refresh the broadcast list, request the scoreboard or show the lineup. Server broadcast
 * events are parsed and passed to LiveMatchBroadcast, and scoreboard replies reactivate and fill
 * LiveMatchInfo.
 */
using UnityEngine;

public class LiveMatch : BaseScene
{
	public Transform[] trEmblem;

	public UILabel lbScore;
	public UILabel[] lbTeamName;
	public UILabel lbTime;

	public LiveMatchBroadcast m_LMB;
	public LiveMatchInfo m_LMI;
	public LiveMatchLineup m_LML;

	public GameObject goEmblem;

	/// <summary>
	/// Index 0 and 1 are the two teams; LiveMatchBroadcast increments these on goals and then calls
	/// setScore.
	/// </summary>
	public int[] m_TeamScore = new int[2];

	protected override void Awake()
	{
		base.Awake();
		initTeamInfo();
		initGameNetLink();

		// Registration lets LiveMatchBroadcast reach this scene through
		// LiveMatchProcess.I.mLiveMatch to update the score.
		LiveMatchProcess.I.mLiveMatch = this;
	}

	private void Start()
	{
		base.Start();
		setMatchData();
	}

	// Update is called once per frame
	private void Update()
	{

	}

	public void setMatchData()
	{
		setMatchTeam();
		setMatchEtc();
	}

	public void setMatchTeam()
	{
		for (int i = 0; i < 2; i++)
		{
			// The team name is stored as a char array and copied into a string.
			lbTeamName[i].text = new string(LiveMatchProcess.I.resultData.teamResult[i].m_TeamInfo.name);

			// The emblem slot is cleared first so repeated calls don't stack emblems.
			AMisc.ClearTransform(trEmblem[i]);
			GameObject goObj = Instantiate(goEmblem) as GameObject;
			NGUITools.SetLayer(goObj, gameObject.layer);
			AMisc.SetAttach(trEmblem[i], goObj.transform, 0.0f, 1.0f);
			testEdit tEdit = goObj.GetComponent<testEdit>();
			tEdit.setEmblemData(LiveMatchProcess.I.resultData.teamResult[i].m_TeamInfo.emblem, 100, 100);
		}
	}

	public void setMatchEtc()
	{
		// A flag of 1 shows text 22210; any other value shows 22211.
		if (LiveMatchProcess.I.resultData.bIsFirstHalf == 1)
		{
			lbTime.text = CommonTextData.I.getGameText(22210);
		}
		else
		{
			lbTime.text = CommonTextData.I.getGameText(22211);
		}
		setScore(LiveMatchProcess.I.resultData.score[0], LiveMatchProcess.I.resultData.score[1]);
	}

	public void setScore(int nTeamScore1, int nTeamScore2)
	{
		m_TeamScore[0] = nTeamScore1;
		m_TeamScore[1] = nTeamScore2;

		lbScore.text = nTeamScore1 + " : " + nTeamScore2;
	}

	void OnExitPopup()
	{
	}

	void OnExit()
	{
		GameNetST.N.REQUEST_MatchServer_MatchLiveBroadcastExit();
		BaseScene.ScenePrevLoad();
	}

	public void OnShowTab(GameObject go)
	{
		UICheckboxControlledObject con = go.GetComponent<UICheckboxControlledObject>();
		
		if(con.target.gameObject == m_LMB.gameObject)
		{
			m_LMB.Reposition();
		}
		else if(con.target.gameObject == m_LMI.gameObject)
		{
			// The info panel stays hidden until the scoreboard reply arrives and reactivates it
			// with fresh data.
			m_LMI.gameObject.SetActive(false);
			GameNetST.N.REQUEST_MatchServer_MobileScoreInfo(LiveMatchProcess.I.m_MatchServerID);
		}
		else if (con.target.gameObject == m_LML.gameObject)
		{
			m_LML.OnShow();
		}
	}

	// 경기 생중계 Data 응답
	public override void RESPONSE_MatchServer_MatchLiveBroadcastData(int iResult, BitStream val)
	{
		int nResult = iResult;

		// Results below 1 are dropped without reading the stream.
		if (nResult < 1)
		{
			return;
		}
		
		vsmDetailTactics.GSIM_MOBILE_REPLAY_EVENT_T sBroadcastData = new vsmDetailTactics.GSIM_MOBILE_REPLAY_EVENT_T();
		sBroadcastData.Read(val);
		vsmDetailTactics.GSIM_MOBILE_REPLAY_EVENT_MENT_T sBroadcastMentData = null;
		
		switch (sBroadcastData.eventType)
		{
			case MatchAI.eGSIM_EVENT_TYPE.eGSIM_EVENT_TYPE_MOBILE_CAPTIONING_ANNOUNCEMENT:
			sBroadcastMentData = new vsmDetailTactics.GSIM_MOBILE_REPLAY_EVENT_MENT_T();
			sBroadcastMentData.Read(val);
			// Caption events carry ment data followed by a float, while other types carry only the
			// float, so each branch consumes its event's trailing float.
			float iBroadCastNextDelay = (float)(val.ReadSingle());

			m_LMB.SetBroadCast(sBroadcastData, sBroadcastMentData);
			break;
			
			default:
			float fEventDate = (float)(val.ReadSingle());
			break;
		}
	}

	// 경기 상황표
	public override void RESPONSE_MatchServer_MatchMobileScoreBoardData(int iResult, BitStream val)
	{
		int nResult = iResult;
		
		if (nResult < 1)
		{
			return;
		}

		vsmDetailTactics.GSIM_MOBILE_REPLAY_SCORE_BOARD_T sBoardData = new vsmDetailTactics.GSIM_MOBILE_REPLAY_SCORE_BOARD_T();
		sBoardData.Read(val);

		m_LMI.gameObject.SetActive(true);
		m_LMI.setInfoData(sBoardData);
	}
}
