/*
 * Runs the league screen: a ranked team table, a per-weekday match schedule filtered by game type,
 * and best-11 and player-ranking popups. Start copies the team's nation, city, node, level and
 * game type into static fields, which the static request methods later read. In a rookie league
 * with no node yet, a one-second countdown runs first. After that, the request chain goes city
 * games levels, then system games, then setLeagueList, which adds one team row every 0.1 seconds.
 * m_iPage stops the rank and schedule views from rebuilding while already shown, and OnDisable
 * resets it so they rebuild next time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using UnityEngine;

public class Home_League : BaseScene
{
	private static int	    nCityId;
	private static int		nGamesNode;
	private static int		nGameLevel;
	/// <summary>
	/// Static, so the values outlive this instance and any static request made before Start uses
	/// whatever values were last set.
	/// </summary>
	private static FCMGameCommon.E_GAMES_TYPE_T			eGamesType;
	public enum LeagueType
	{
		_NONE,		
		_,
		_LEAGUE_RANK,	
		_LEAGUE_SCHEDULE,	
	};
	
	private static int	    nNationId		= 0;

	public UIGrid _gridLeagueList;
	public UIGrid _gridLeagueScheduleList;

	public GameObject _goResLeagueList;
	public GameObject _goResLeagueScheduleList;

	public GameObject _goScheduleListShow;
	public GameObject _goScheduleListSubTap;

	public GameObject _goRookieLG;
	public UILabel lbRookieCreateTime;

	public UILabel lbFilter;
	/// <summary>
	/// Index 0 is the all-types checkbox. Indexes 1 to 5 map, through IsDrawSchedue, to leagues,
	/// cups, user and federation games, ranking league, and single games.
	/// </summary>
	private int [] maiFilterID = new int[6]{22172,65267,78,22174,65318,58701};	

	private int m_iPage = 0;	//0:init,1:ranking,2:schedule_list

	private Popup_Dynamic mPD;

	/// <summary>
	/// Last weekday drawn, reused when the filter is applied so the same day is rebuilt.
	/// </summary>
	System.DayOfWeek mCurrentDOW;

	/// <summary>
	/// Records which view was last built, and eventClickTutorial uses it to pick the tutorial and
	/// grid to reset.
	/// </summary>
	public static LeagueType eLeagueCheckType;


	public class sortLeague : IComparer<CommonUILeagueCenter.S_lgTeam_V2>
	{
		public int Compare (CommonUILeagueCenter.S_lgTeam_V2 a, CommonUILeagueCenter.S_lgTeam_V2 b)
		{
			// Sorts by ascending iTeamRank; equal ranks compare as 0.
			if( a.iTeamRank > b.iTeamRank)
				return 1;
			else if (a.iTeamRank < b.iTeamRank)
				return -1;

			return 0;
		}
	}

	private List<CommonUILeagueCenter.S_lgTeam_V2> m_ltSortLeagueTeam = new List<CommonUILeagueCenter.S_lgTeam_V2>();
	/// <summary>
	/// Filled with exactly the schedules drawn for the current weekday.
	/// </summary>
	private List<PacketStruct.stCompetitionMatchSchedule> m_ltDayOfWeekSchedule = new List<PacketStruct.stCompetitionMatchSchedule>();

	protected override void Awake () 
	{
		base.Awake ();
		initGameNetLink ();

		maiFilterID[0] = 22172;
		maiFilterID[1] = 65267;
		maiFilterID[2] = 78;
		maiFilterID[3] = 22174;
		maiFilterID[4] = 65318;
		maiFilterID[5] = 58701;
	}

	// Use this for initialization
	protected override void Start () 
	{
		base.Start ();
		initTeamInfo();

		// These statics must be set before either request branch below, because both request
		// methods read them.
		nNationId = GameInfo.Instance.stTeamInfo.iNationId;
		nCityId = GameInfo.Instance.stTeamInfo.iCityId;
		nGamesNode = GameInfo.Instance.stTeamInfo.iGamesNode;
		nGameLevel = GameInfo.Instance.stTeamInfo.iGamesLevel;
		eGamesType = GameInfo.Instance.stTeamInfo.eGamesType;

		_goRookieLG.SetActive (false);
		// A rookie league with no node shows the creation countdown and polls it every second
		// instead of requesting data now.
		if(eGamesType == FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_ROOKIELEAGUE && nGamesNode <= 0){
			_goRookieLG.SetActive (true);
			m_bRookieCreate = false;
			InvokeRepeating("invokeRepeatCreateRookieLeague",0f,1f);
		}else if(GameInfo.Instance.listCityGamesLevel.Count == 0){			
			reqAllCityGamesLevel();
		}else{
			Home_League.reqLeagueCenterSystemGames();
		}
	}

	// Update is called once per frame
	protected override void Update()
	{
		base.Update ();
	}
	
	void OnDisable()
	{		
		// Stops any unfinished row drawing, and page 0 lets both views rebuild when the screen is
		// shown again.
		CancelInvoke("drawLeagueRank");
		m_iPage = 0;
	}

    void OnDestroy()
    {
        CancelInvoke("invokeRepeatCreateRookieLeague");
    }

	public override void eventClickTutorial ()
	{
        base.eventClickTutorial();
        // Other values, such as _NONE, show only the base tutorial.
        switch(eLeagueCheckType)
        {
            case LeagueType._LEAGUE_RANK: 
                TutorialManager.showTutorial(TutorialManager.TutorialType._LEAGUE_RANK, null, 0.3f);
                AMisc.setGridResetPos(_gridLeagueList);
                break;
            case LeagueType._LEAGUE_SCHEDULE:
                TutorialManager.showTutorial(TutorialManager.TutorialType._LEAGUE_SCHEDULE, null, 0.3f);
                AMisc.setGridResetPos(_gridLeagueScheduleList);
                break;
        }
	}

	public void OnTop()
	{
		// The draggable panel is the grid's parent, and only the rank list is reset here.
		UIDraggablePanel draggablePanel = _gridLeagueList.transform.parent.GetComponent<UIDraggablePanel>();
		if(draggablePanel != null){
			draggablePanel.ResetPosition();
		}
	}

	public void eventClickScheduleList(GameObject obj)
	{
		System.DayOfWeek i_eDayOfWeek = 0;
		for(int i=0;i<7;i++){
			// Each day tab is matched when its ToString text, which includes the object's name,
			// contains a two-digit index from 00 to 06. The first match wins, so a tab named with
			// 03 selects Wednesday, and with no match the day stays Sunday.
			if(obj.ToString().Contains(string.Format("{0:00}", i))){
				i_eDayOfWeek = (System.DayOfWeek)i;
				break;
			}
		}

		setLeagueScheduleList(i_eDayOfWeek);
	}

	public void eventClickScheduleListShow()
	{
		if(m_iPage == 2)
			return;
		// The page is set before the rookie check, so in the rookie state no schedule is requested
		// and further clicks return early until OnDisable resets it.
		m_iPage = 2;

		if(_goRookieLG.activeSelf)
			return;

		reqCompetitionLgMatchSchedule ();
	}

	public void OnShowFilterPopup()
	{
		// OnApplyFilterPopup is bound to the popup's first button. mPD is kept because the
		// checkbox handler and the apply step both work through it.
		mPD = PopupManager.popupBasic<Popup_Dynamic>(PopupManager.PopupType._COMMON_DYNAMIC, 
			CommonTextData.I.getGameText(89), 
			0, 	new EventProcess.EventProcessFunction(OnApplyFilterPopup), 
			0, null,
			0, null,
			0, null, null
			
			);

		string [] ai_sEvent = new string[6]{"OnClickCheckBtn","OnClickCheckBtn","OnClickCheckBtn","OnClickCheckBtn","OnClickCheckBtn","OnClickCheckBtn"};
		// Every checkbox routes to OnClickCheckBtn on this object, and each starts from the stored
		// filter flags.
		mPD.SetCheckPopup(this.gameObject, maiFilterID, ai_sEvent, GameInfo.Instance.mabScheduleViewFilter, true);
	}
	
	void OnClickCheckBtn(GameObject go)
	{
		mPD.OnClickCheckBtn(go);

		Transform tfCheckbox = go.transform.FindChild("Checkbox");
		// A row without a Checkbox child is treated as checked.
		bool b_CheckboxCheck = true;
		if(tfCheckbox != null)
		{
			UICheckbox checkboxComp = tfCheckbox.GetComponent<UICheckbox>();
			b_CheckboxCheck = checkboxComp.isChecked;
		}
		
		// Clicking the first row, the all-types option, copies its state to every other row.
		if(mPD.getGrid().transform.GetChild(0).gameObject == go)
		{
			for(int i=1;i<mPD.getGrid().transform.childCount;i++){
				tfCheckbox = mPD.getGrid().transform.GetChild(i);
				if(tfCheckbox != null)
				{
					Transform ck = tfCheckbox.FindChild("Checkbox");
					if(ck != null)
						ck.GetComponent<UICheckbox>().Set(b_CheckboxCheck);
				}
			}
		}else{
			// Unchecking any single type also unchecks the all-types row.
			if(b_CheckboxCheck == false){
				tfCheckbox = mPD.getGrid().transform.GetChild(0);
				if(tfCheckbox != null)
				{
					Transform ck = tfCheckbox.FindChild("Checkbox");
					if(ck != null)
						ck.GetComponent<UICheckbox>().Set(false);
				}
			}
			else if(b_CheckboxCheck == true){
				int count = 0;
				for(int i=1;i<mPD.getGrid().transform.childCount;i++){
					tfCheckbox = mPD.getGrid().transform.GetChild(i);
					if(tfCheckbox != null)
					{
						Transform ck = tfCheckbox.FindChild("Checkbox");
						if(ck != null)
						{
							if(ck.GetComponent<UICheckbox>().isChecked == true )
								count++;	
						}
					}
				}
				// The all-types row is checked again only when all five type rows are checked. For
				// example, with rows 1 to 4 checked, checking row 5 gives a count of 5.
				if(count == 5){
					tfCheckbox = mPD.getGrid().transform.GetChild(0);
					if(tfCheckbox != null)
					{
						Transform ck = tfCheckbox.FindChild("Checkbox");
						if(ck != null)
							ck.GetComponent<UICheckbox>().Set(true);
					}
				}
			}
			
			
		}
	}

	public void OnApplyFilterPopup()
	{
		mPD.CheckApply();

		GameObject popup = PopupManager.GetGameObject(PopupManager.PopupType._COMMON_DYNAMIC);

		Transform tfbtnX = popup.transform.FindChild("btn_X");
		UIButtonTween btnTween = tfbtnX.GetComponent<UIButtonTween>();
		btnTween.Play(true);

		// When all types are on, the label shows the all-types text.
		if(GameInfo.Instance.mabScheduleViewFilter[0] == true)
		{
			lbFilter.text = CommonTextData.I.getGameText(maiFilterID[0]);
		}else{
			// Otherwise the label shows the first checked type's text, with "+" added if more are
			// checked. With types 2 and 4 checked it reads text for maiFilterID[2] followed by
			// "+", and with none checked it is empty.
			string stShow = string.Empty;
			int iShowFilterCount = 0;
			for(int i=1;i<6;i++)
			{
				if(GameInfo.Instance.mabScheduleViewFilter[i] == true)
				{
					if(stShow.Length == 0)
						stShow = CommonTextData.I.getGameText(maiFilterID[i]);
					else
						iShowFilterCount++;
				}
			}
			
			if(iShowFilterCount > 0)
			{
				stShow += "+";
			}
			lbFilter.text = stShow;		
		}

		// The current weekday is rebuilt so the new filter takes effect at once.
		setLeagueScheduleList (mCurrentDOW);
	}

	/// <summary>
	/// Static position of the next team row to draw; setLeagueList resets it to 0.
	/// </summary>
	private static int iDrawIndex = 0;
	public void setLeagueList()
	{
		// A second call while the rank view is shown does nothing, including a later system-games
		// response.
		if(m_iPage == 1)
			return;
		m_iPage = 1;

		UIDraggablePanel draggablePanel = _gridLeagueList.transform.parent.GetComponent<UIDraggablePanel> ();
		if(draggablePanel != null)
		{
			draggablePanel.ResetPosition();
		}

		AMisc.ClearTransform (_gridLeagueList.transform);

		// In the rookie state the grid is left cleared and nothing is drawn.
		if (_goRookieLG.activeSelf)
			return;

		iDrawIndex = 0;
		// The direct call puts the first row up immediately, and the repeat then adds one row
		// every 0.1 seconds until the list runs out.
		drawLeagueRank ();
		InvokeRepeating("drawLeagueRank",0f,0.1f);

		eLeagueCheckType = LeagueType._LEAGUE_RANK;
		TutorialManager.showInitialTutorial(TutorialManager.TutorialType._LEAGUE_RANK, null, 0.3f);
	}

	void drawLeagueRank()
	{
		// The shared GameInfo list is sorted again on every tick, so iDrawIndex always walks the
		// same rank order.
		List<CommonUILeagueCenter.S_lgTeam_V2> listLgTeam = getSortLeagueTeamList(GameInfo.Instance.listLgTeam);
		// Drawing stops and the repeat is cancelled once every team has a row.
		if(listLgTeam.Count <= iDrawIndex)
		{
			CancelInvoke("drawLeagueRank");
			return;
		}

		CommonUILeagueCenter.S_lgTeam_V2 st = listLgTeam[iDrawIndex];
		
		GameObject csr = GameObject.Instantiate(_goResLeagueList) as GameObject;
		AMisc.SetAttach( _gridLeagueList.transform, csr.transform ,0, 1);
		
		UIFcmLeagueList uiLgList = csr.GetComponent<UIFcmLeagueList>();
		// The draw index is passed along with the team data.
		uiLgList.setLeagueList(st, iDrawIndex);

		// Panel은 지우지 않으면 팀명 남음
		UIPanel iBg = csr.GetComponent<UIPanel>();
		if(iBg != null)
			DestroyObject(iBg);

		iDrawIndex++;
		_gridLeagueList.Reposition ();
	}

	private List<CommonUILeagueCenter.S_lgTeam_V2> getSortLeagueTeamList(List<CommonUILeagueCenter.S_lgTeam_V2> ltLeagueTeam)
	{
		// Sorts the caller's list in place and returns that same list, so GameInfo's team list
		// itself is reordered.
		ltLeagueTeam.Sort (new sortLeague ().Compare);
		return ltLeagueTeam;
	}

	private void setLeagueScheduleList(System.DayOfWeek eDayOfWeek)
	{
		clearLeagueScheduleList();

		mCurrentDOW = eDayOfWeek;
		int i_iDayOfWeek = (int)eDayOfWeek;

		m_ltDayOfWeekSchedule.Clear ();
		foreach (PacketStruct.stCompetitionMatchSchedule st in GameInfo.Instance.listSchedule) {
			// Day of week is compared as an integer, matching the cast above.
			if(st.timeMatch.GetDayOfWeek() != i_iDayOfWeek)
				continue;

			// view 제한 
			if(IsDrawSchedue(st.eGamesType) == false)
				continue;

			GameObject csr = GameObject.Instantiate(_goResLeagueScheduleList) as GameObject;
			// Each row is moved to this screen's layer.
			NGUITools.SetLayer(csr,this.gameObject.layer);

			AMisc.SetAttach( _gridLeagueScheduleList.transform, csr.transform ,0, 1);
			
			UIScheduleList_Popup uiLgSc = csr.GetComponent<UIScheduleList_Popup>();

			uiLgSc.setSchedule(st, true, false);

			m_ltDayOfWeekSchedule.Add(st);
		}

		_gridLeagueScheduleList.Reposition ();

		eLeagueCheckType = LeagueType._LEAGUE_SCHEDULE;
		TutorialManager.showInitialTutorial(TutorialManager.TutorialType._LEAGUE_SCHEDULE, null, 0.3f);
	}

	private bool IsDrawSchedue(FCMGameCommon.E_GAMES_TYPE_T eGamesType)
	{
		// Types not listed below follow the all-types flag. Listed types follow only their
		// category flag, so GAMES_TYPE_FACUP is drawn exactly when index 2 is set.
		bool b_IsDraw  = GameInfo.Instance.mabScheduleViewFilter[0];

		switch(eGamesType)
		{
		case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_PROLEAGUE:	
		case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_AMALEAGUE:	
		case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_ROOKIELEAGUE:
		case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_NATIONALLEAGUE:
			b_IsDraw = GameInfo.Instance.mabScheduleViewFilter[1];
			break;
		case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_VCHAMP:	
		case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_V2CUP:		
		case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_VSMSUPERCUP:		
		case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_FACUP:		
		case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_CLUBWORLDCUP:		
		case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_PROLGCUP:		
		case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_AMABRONZELGCUP:		
		case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_AMASILVERLGCUP:		
		case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_AMAGOLDLGCUP:
			b_IsDraw = GameInfo.Instance.mabScheduleViewFilter[2];
			break;
		case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_USER_FRIENDLY:	
		case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_FEDERATION_USER:	
		case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_FEDERATION_SYSTEM:	
			b_IsDraw = GameInfo.Instance.mabScheduleViewFilter[3];
			break;
		case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_RANKINGLEAGUE:
			b_IsDraw = GameInfo.Instance.mabScheduleViewFilter[4];
			break;
		case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_SINGLE:
			b_IsDraw = GameInfo.Instance.mabScheduleViewFilter[5];
			break;
		}
		return b_IsDraw;
	}

	private void clearLeagueScheduleList()
	{
		UIDraggablePanel draggablePanel = _gridLeagueScheduleList.transform.parent.GetComponent<UIDraggablePanel> ();
		if(draggablePanel != null)
		{
			draggablePanel.ResetPosition();
		}

		AMisc.ClearTransform (_gridLeagueScheduleList.transform);
	}

	private bool m_bRookieCreate = false;
	private DateTime m_dateRookieDelay = new DateTime();
	
	private void invokeRepeatCreateRookieLeague()
	{
		DateTime m_dateNow = System.DateTime.Now;
		// On the first tick, the target is set to the next minute 54 of the device clock and then
		// pushed to the following whole minute. At 10:20:15 it adds 34 minutes to reach 10:54:15,
		// then 45 seconds to reach 10:55:00. At 10:57:30 it adds 57 minutes to reach 11:54:30,
		// then 30 seconds to reach 11:55:00.
		if(m_bRookieCreate == false)
		{
			if(m_dateNow.Minute > 54)
			{
				m_dateRookieDelay = System.DateTime.Now.AddMinutes(60 - m_dateNow.Minute + 54);
			}
			else
			{
				m_dateRookieDelay = System.DateTime.Now.AddMinutes(54 - m_dateNow.Minute);
			}
			m_dateRookieDelay = m_dateRookieDelay.AddSeconds(60 - m_dateRookieDelay.Second);
			m_bRookieCreate = true;
		}
		
		long lDeley = m_dateRookieDelay.Ticks;
		long lNow = m_dateNow.Ticks;
		// Once the target passes, the countdown is hidden, the request chain starts, and the
		// repeat is cancelled.
		if(lNow > lDeley)
		{
			_goRookieLG.SetActive (false);
			reqAllCityGamesLevel();
			CancelInvoke("invokeRepeatCreateRookieLeague");
		}
		else
		{
			// The remaining ticks are turned into a DateTime only so they can be formatted as
			// minutes and seconds.
			lbRookieCreateTime.text = new DateTime(lDeley-lNow).ToString("mm:ss");
		}
	}

	public static void reqAllCityGamesLevel()
	{
		GameNetST.N.REQUEST2_LeagueCenter_SystemGames_AllCityGamesLevel( nNationId );
	}

	public override void RESPONSE2_LeagueCenter_SystemGames_AllCityGamesLevel (int iResult, BitStream val)
	{
		// On failure the cached levels are left as they were and the chain stops.
		if (0 != iResult)
		{
			return;
		}
		// The cache is emptied before the base handler runs on this response, and the chain then
		// moves on to the system-games request.
		GameInfo.Instance.listCityGamesLevel.Clear();
		base.RESPONSE2_LeagueCenter_SystemGames_AllCityGamesLevel (iResult, val);
		reqLeagueCenterSystemGames();
	}

	public static void reqLeagueCenterSystemGames()
	{
		// Every location argument comes from the static fields set in Start.
		GameNetST.N.REQ3_LeagueCenter_SystemGames(0, "", eGamesType, nNationId, nCityId, nGameLevel, nGamesNode, -1, -1  );
	}

	public override void RET3_LeagueCenter_SystemGames (int iResult, BitStream val)
	{
		if (0 != iResult)
		{
			return;
		}
		// The team list is emptied before the base handler runs, then the rank view is drawn from
		// GameInfo.Instance.listLgTeam.
		GameInfo.Instance.listLgTeam.Clear ();
		base.RET3_LeagueCenter_SystemGames(iResult, val);
		setLeagueList ();
	}

	public static void reqCompetitionLgMatchSchedule ()
	{
		GameNetST.N.REQUEST2_COMPETITION_LG_MATCH_SCHEDULE (LoginInfo.iTeamId, false);
	}

	public override void RESPONSE2_COMPETITION_LG_MATCH_SCHEDULE (int iResult, BitStream val)
	{
		// No result check is made here; the list is always rebuilt after the base handler.
		base.RESPONSE2_COMPETITION_LG_MATCH_SCHEDULE (iResult, val);
		showScheduleList ();
	}

	void showScheduleList()
	{
		// The opening weekday comes from the server clock, and the matching day tab is checked
		// using the same two-digit name rule as eventClickScheduleList.
		System.DateTime toDay = GameInfo.Instance.stTeamInfo.timeServerCurrent.GetDateTime();
		System.DayOfWeek eDayOfWeek = toDay.DayOfWeek;

		setLeagueScheduleList (eDayOfWeek);

		for(int i=0,max=_goScheduleListSubTap.transform.childCount;i<max;i++)
		{
			Transform child = _goScheduleListSubTap.transform.GetChild(i);
			if(child.gameObject.ToString().Contains(string.Format("{0:00}", (int)eDayOfWeek)))
			{
				UICheckbox ckBox = child.gameObject.GetComponent<UICheckbox>();
				ckBox.Set(true);
			}
		}
	}

	public void OnCallBest11()
	{
		// Club world cup requests send zero for all location fields, while other types send the
		// cached team location.
		if(eGamesType == FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_CLUBWORLDCUP){
			GameNetST.N.REQUEST2_LeagueCenter_SystemGames_Best11Players( eGamesType, 0, 0, 0, 0 );
		}else{
			GameNetST.N.REQUEST2_LeagueCenter_SystemGames_Best11Players( eGamesType, nNationId, nCityId, nGameLevel, nGamesNode );
		}
	}

	public override void RESPONSE2_LeagueCenter_SystemGames_Best11Players (int iResult, BitStream val)
	{
		base.RESPONSE2_LeagueCenter_SystemGames_Best11Players (iResult, val);

		// An empty best-11 list shows an alert with message text 4037 instead of the popup.
		if(GameInfo.Instance.listBest11Player.Count == 0){
			Popup_Alram_Common al = PopupManager.popupBasic<Popup_Alram_Common>(PopupManager.PopupType._COMMON_ALRAM_BTN_01, 
			                                                                    " ", 
			                                                                    3119, null, 
			                                                                    0, null,
			                                                                    0, null,
			                                                                    0, null, null
			                                                                    
			                                                                    );
			al.SetMessge(CommonTextData.I.getGameText(4037));
			return;
		}
		
		PopupLGBest11 popup = PopupManager.popupBasic<PopupLGBest11>(PopupManager.PopupType._LEAGUE_BEST_11, 
			string.Empty,
			0, null, 
			0, null,
			0, null,
			0, null, null
			
			);
		popup.SetData();
	}

	public void OnCallPlayerRank()
	{
		if(eGamesType == FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_CLUBWORLDCUP){
			GameNetST.N.REQUEST2_LeagueCenter_SystemGames_PlayerRanking( eGamesType, 0, 0, 0, 0 );
		}else{
			GameNetST.N.REQUEST2_LeagueCenter_SystemGames_PlayerRanking( eGamesType, nNationId, nCityId, nGameLevel, nGamesNode );
		}
	}

	public class sortRank : IComparer<CommonUILeagueCenter.S_PlayerRanking_V2>
	{
		public int Compare(CommonUILeagueCenter.S_PlayerRanking_V2 a, CommonUILeagueCenter.S_PlayerRanking_V2 b)
		{
			// Sorts by descending iRankingValue, with ties ordered by ascending iGames. Values 5
			// in 10 games, 5 in 8 games and 7 in 12 games sort as 7, then 5 in 8, then 5 in 10.
			if(a.iRankingValue == b.iRankingValue){
				if(a.iGames > b.iGames)
					return 1;
				else if(a.iGames < b.iGames)
					return -1;
				return 0;
			}

			if(a.iRankingValue < b.iRankingValue)
				return 1;
			else if(a.iRankingValue > b.iRankingValue)
				return -1;
			return 0;
		}
	}
	
	public override void RESPONSE2_LeagueCenter_SystemGames_PlayerRanking (int iResult, BitStream val)
	{
		base.RESPONSE2_LeagueCenter_SystemGames_PlayerRanking (iResult, val);
		
		// An empty goal list shows the alert and stops, whatever the assist list holds.
		if(GameInfo.Instance.listGoalPlayerRanking.Count == 0){			
			Popup_Alram_Common al = PopupManager.popupBasic<Popup_Alram_Common>(PopupManager.PopupType._COMMON_ALRAM_BTN_01, 
			                                                                    " ", 
			                                                                    3119, null, 
			                                                                    0, null,
			                                                                    0, null,
			                                                                    0, null, null
			                                                                    
			                                                                    );
			al.SetMessge(CommonTextData.I.getGameText(4037));
			return;
		}
		
		// Both lists are sorted before the popup reads them.
		GameInfo.Instance.listGoalPlayerRanking.Sort(new sortRank().Compare);
		GameInfo.Instance.listAssistPlayerRanking.Sort(new sortRank().Compare);
		
		PopupPlayerRank popup = PopupManager.popupBasic<PopupPlayerRank>(PopupManager.PopupType._LEAGUE_PLAYER_RANK, 
			string.Empty,
			0, null, 
			0, null,
			0, null,
			0, null, null
			
			);	
		
		if(GameInfo.Instance.listGoalPlayerRanking.Count != 0){
			popup.SetPlayerRank(true);
			return;
		}else 	if(GameInfo.Instance.listAssistPlayerRanking.Count != 0){
			popup.SetPlayerRank(false);
		}
	}

	public override void RESPONSE2_LeagueCenter_GamesSchedule_TeamFormt_Update (int iResult, BitStream val)
	{
		base.RESPONSE2_LeagueCenter_GamesSchedule_TeamFormt_Update (iResult, val);
		// Every schedule row registered in LeagueMGR has updateScheduleFmtNum called on it, and a
		// toast with text 1077 then shows for 3 seconds.
		AMisc.sendMonoBehaviourList<UIScheduleList_Popup>(ref LeagueMGR.I.m_ltUpdateScheduleList, "updateScheduleFmtNum");
        Toast.ToastMsg(1077, 3f);
	}
}
