/*
 * Displays a team information popup with four pages: basic info, lineup, schedule and history. A
 * team ID is stored by CallTeamInfo, and SetTeamInfo supplies the basic packet and opens the basic
 * page. The other pages are filled on first visit: ShowPage sends a request when a page's cache is
 * empty, and the response handlers registered in OnEnable fill the cache and draw the page. Later
 * visits redraw from the cached lists until OnDisable clears them. The schedule page keeps one
 * list per filter bucket, and the filter popup picks which bucket ShowSchedule draws.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

using Random = UnityEngine.Random;

// 팀 정보 팝업
public class TeamInfoPopupMgr : MonoBehaviour
{
	/// <summary>
	/// Buckets for the record totals on the basic page. _SEASON adds up every counted game type,
	/// and _TOTAL is both the array size and the "no bucket" value in ShowBasic's switch.
	/// </summary>
	private enum E_RECORD
	{
		_SEASON,
		_GENERAL,
		_CUP,
		_FRIENDLY,
		_RANKING,
		_FEDERATION,
		_OPPONENT,
		_TOTAL
	}

	/// <summary>
	/// Buckets for the winner and runner-up counts on the basic page. Only _GENERAL, _VCHAMP, _FA
	/// and _CLUBWORLDCUP are ever filled or shown; _TOTAL is the array size and the "no bucket"
	/// value.
	/// </summary>
	private enum E_TEAMINFO_GAMETYPE
	{
		 _GENERAL
		, _CLUBWORLDCUP
		, _VCHAMP
		, _V2
		, _FA
		, _PROCUP
		, _GOLDCUP
		, _SILVERCUP
		, _BRONZECUP
		, _TOTAL
	};

	/// <summary>
	/// Schedule filter buckets. OnClickFilterPopup turns a popup button name into an index of this
	/// enum, so the order must match the order of the IDs passed to the popup from maiFilterID.
	/// </summary>
	private enum E_TEAMINFO_SCHEDULE
	{
		  _TODAY
		, _GENERAL
		, _CUP
		, _FRIENDLY_RANK
		, _SINGLE
		, _SEASON
		, _PRESEASON
		, _TOTAL
	};

	/// <summary>
	/// Schedule buckets keyed by E_TEAMINFO_SCHEDULE as int. One match can sit in several lists:
	/// its type bucket, _SEASON, and _TODAY when it falls on today's month and day.
	/// </summary>
	private Dictionary<int, List<PacketStruct.stCompetitionMatchSchedule>>	dicSchedule	= new Dictionary<int, List<PacketStruct.stCompetitionMatchSchedule>>();
	private CommonUITeamanagement.S_TeamManagement_TeamColor			stTeamColor	= new CommonUITeamanagement.S_TeamManagement_TeamColor();
	private List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2	> lTeamPlayer		= new List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2>();
	private List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_Best11_Top_V2> lTeamBestPlayer = new List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_Best11_Top_V2>();
	/// <summary>
	/// History split by InitHistory: key 0 holds league entries and key 1 holds cup entries.
	/// </summary>
	private Dictionary<int, List<CommonUITeamanagement.S_TeamMagement_TeamInfo_History_V2>> dicHistory = new Dictionary<int, List<CommonUITeamanagement.S_TeamMagement_TeamInfo_History_V2>>();

	/// <summary>
	/// Indexed by E_TEAMINFO_SCHEDULE and filled in Awake. It supplies the filter label text and
	/// the popup button texts in the same order.
	/// </summary>
	private int[]				maiFilterID		= new int[(int)E_TEAMINFO_SCHEDULE._TOTAL];									// 시합 필터별 문자 ID
	/// <summary>
	/// Index of the shown page, cast to E_TEAMINFO_CATEGORY in ShowPage; 0 is the basic page.
	/// </summary>
	private int					mCurrentPage;
	private PacketStruct.stTeamInfo_Basic		mCurrentTeamInfo;															// 선택된 팀의 팀 정보

	// Get Inspector
	public Transform			_trFormationGK;
	/// <summary>
	/// Each line array has five slots, one per horizontal position. initLineupPosition clears five
	/// of each, and getLineUpPosition indexes them with the horizontal enum value.
	/// </summary>
	public Transform[] 			_arrtrFormationFW;
	public Transform[] 			_arrtrFormationAM;
	public Transform[] 			_arrtrFormationMF;
	public Transform[] 			_arrtrFormationDM;
	public Transform[] 			_arrtrFormationDF;
	public GameObject			_goResLineUpPlayerCard;
	public GameObject			_goResSchedule;
	public UIGrid				gridSchedule;
	public GameObject			_goResHistoryLeague;
	public GameObject			_goResHistoryCup;
	public UIReuseScrollControl _scHistoryScrollControl;
	public UILabel				lbFilter;
	/// <summary>
	/// Two colour slots, one for each of the first two team colour IDs read in the Best11 response.
	/// </summary>
	public UITexture[] 			atexTeamColor;
	public GameObject			_goResEmblem;
	public Transform			_trEmblem;

	/// <summary>
	/// Reset in OnEnable and set at the end of ShowBasic, so the basic page is built at most once
	/// per activation.
	/// </summary>
	private bool m_bShowBasic = false;	// 기본정보를 Show 했는지

	private Popup_Dynamic	mPD;

	/// <summary>
	/// Formation decoded from the Best11 response; ShowLineup looks up each starter's slot in its
	/// loc_normal table.
	/// </summary>
	private vsmMatchFormation.FmtFormation  fmt;
	private E_TEAMINFO_SCHEDULE			meScheduleShow	= E_TEAMINFO_SCHEDULE._TODAY;			// 선택된 일정 필터
	public int				mTeamInfoTeamID			= 0;									// 팀 정보를 호출한 유저의 팀 ID (일정 자리 Btn)

	/// <summary>
	/// 초기화
	/// </summary>
	void Awake()
	{
		// Text IDs per filter, written by enum index so each ID sits at the position its enum
		// value names.
		maiFilterID[(int)E_TEAMINFO_SCHEDULE._TODAY]		= 96;		// 오늘
		maiFilterID[(int)E_TEAMINFO_SCHEDULE._GENERAL]		= 65267;	// 일반
		maiFilterID[(int)E_TEAMINFO_SCHEDULE._CUP]			= 78;		// 컵
		maiFilterID[(int)E_TEAMINFO_SCHEDULE._FRIENDLY_RANK]= 97;		// 친선경기/승급전
		maiFilterID[(int)E_TEAMINFO_SCHEDULE._SINGLE]		= 58701;	// 교류전
		maiFilterID[(int)E_TEAMINFO_SCHEDULE._SEASON]		= 28089;	// 정규시즌
		maiFilterID[(int)E_TEAMINFO_SCHEDULE._PRESEASON]	= 28090;	// 시범경기
	}

	/// <summary>
	/// 재활성화 시
	/// </summary>
	void OnEnable()
	{
		// Registers this instance as the receiver for the lineup and history responses each time
		// the popup is enabled.
		GameNetST.N._delegateRESPONSE2_TeamManagement_TeamInfo_Best11		= RESPONSE2_TeamManagement_TeamInfo_Best11;
		GameNetST.N._delegateRESPONSE2_TeamManagement_TeamInfo_TeamHistory	= RESPONSE2_TeamManagement_TeamInfo_TeamHistory;
		m_bShowBasic = false;
	}

	/// <summary>
	/// 초기화
	/// </summary>
	void Start()
	{
	}

	/// <summary>
	/// Unity 갱신
	/// </summary>
	void Update()
	{
	}

	/// <summary>
	/// 비활성화
	/// </summary>
	void OnDisable()
	{
		// Drops the team ID and every cached page, so the next team shown starts empty and
		// requests each page again.
		mCurrentPage = 0;
		mTeamInfoTeamID = 0;
		mCurrentTeamInfo = null;
		meScheduleShow = E_TEAMINFO_SCHEDULE._TODAY;
		dicSchedule.Clear();
		dicHistory.Clear();
		lTeamPlayer.Clear();
	}

	#region 팀 정보 관련
	public void CallTeamInfo(int nTeamID)
	{
		// Kept for the later per-page requests (lineup, schedule, history), which all send this ID
		// rather than one from the basic packet.
		mTeamInfoTeamID = nTeamID;
		GameNetST.N.REQUEST2_TEAMINFO(nTeamID);
	}
	public void SetTeamInfo(PacketStruct.stTeamInfo_Basic stTeamInfo)
	{
		Transform Layout = gameObject.transform.FindChild("pl_subtap");
		// Includes inactive children, so the tab checkbox is found by its index among all
		// UICheckbox children under pl_subtap.
		UICheckbox[] ui = Layout.GetComponentsInChildren<UICheckbox>(true);
		ui[(int)E_TEAMINFO_CATEGORY._BASIC].Set(true);
		mCurrentPage = 0;
		mCurrentTeamInfo = stTeamInfo;
		// Goes straight to ShowBasic. Because ShowBasic draws only once per enable, a second team
		// set during the same activation keeps the first team's basic page.
		ShowPage((int)mCurrentPage);
	}
	/// <summary>
	/// 페이지 변경
	/// </summary>
	public void ChangePage(GameObject obj)
	{
		int nPage = 0;
		// A GameObject's string form includes its name, so a tab named with "01" to "04" picks
		// page 0 to 3. Any other name falls back to page 0.
		if (obj.ToString().Contains("01"))
			nPage = 0;
		else if (obj.ToString().Contains("02"))
			nPage = 1;
		else if (obj.ToString().Contains("03"))
			nPage = 2;
		else if (obj.ToString().Contains("04"))
			nPage = 3;

		// Clicking the current tab does nothing, so cached pages are not redrawn.
		if (mCurrentPage == nPage)
			return;

		mCurrentPage = nPage;
		Debug.Log(mCurrentPage);
		ShowPage((int)mCurrentPage);
	}
	/// <summary>
	/// 특정 퍼르 보여주기
	/// </summary>
	private void ShowPage(int nPage)
	{
		switch ((E_TEAMINFO_CATEGORY)nPage)
		{
			case E_TEAMINFO_CATEGORY._BASIC	:
				ShowBasic(); break;
			case E_TEAMINFO_CATEGORY._PLAYER :
				// An empty list means nothing has been loaded yet, so the request is sent and the
				// response handler draws the page. A response carrying zero players leaves the
				// list empty, so each visit requests again.
				if (lTeamPlayer.Count == 0)
					CallLineup();
				else
					ShowLineup(); break;
			case E_TEAMINFO_CATEGORY._SCHEDULE:
				if (dicSchedule.Count == 0)
					CallSchedule();
				else
					ShowSchedule(); break;
			case E_TEAMINFO_CATEGORY._HISTORY :
				if (dicHistory.Count == 0)
					CallHistory();
				else
					ShowHistory();
				break;
		}
	}
	#endregion

	#region 패킷 호출
	/// <summary>
	/// 라인업 호출
	/// </summary>
	private void CallLineup()
	{
		GameNetST.N.REQUEST2_TeamManagement_TeamInfo_Best11(mTeamInfoTeamID);
	}
	/// <summary>
	/// 리그 일정 호출
	/// </summary>
	private void CallSchedule(bool bPre = false)
	{
		GameNetST.N.REQUEST2_COMPETITION_LG_MATCH_SCHEDULE(mTeamInfoTeamID, bPre);
	}
	/// <summary>
	/// 역사 호출
	/// </summary>
	private void CallHistory()
	{
		GameNetST.N.REQUEST2_TeamManagement_TeamInfo_TeamHistory(mTeamInfoTeamID);
	}
	#endregion

	#region 팀 정보
	/// <summary>
	/// 기본 정보 보여주기
	/// </summary>
	public void ShowBasic()
	{
		// 이미 Show 했으면 리턴
		if (true == m_bShowBasic)
			return;

		// Every label lookup below may fail. Each set is skipped when the child or the UILabel is
		// missing.
		Transform Layout = gameObject.transform.FindChild("pl_Info01");
		if (Layout != null)
		{
			Transform upperGroup = Layout.transform.FindChild("upperGroup");
			if (upperGroup != null)
			{
				Transform tfLabel = null;
				UILabel lbLabel = null;
				// 팀 이름
				tfLabel = upperGroup.transform.FindChild("lb_teamName");
				if (tfLabel != null)
					lbLabel = tfLabel.GetComponent<UILabel>();
				if (lbLabel != null)
					lbLabel.text = mCurrentTeamInfo.strTeamName.ToString();
				// 컨퍼런스 이름
				tfLabel = upperGroup.transform.FindChild("lb_conferenceName");
				if (tfLabel != null)
					lbLabel = tfLabel.GetComponent<UILabel>();
				if (lbLabel != null)
					lbLabel.text = mCurrentTeamInfo.strFederationName.Length == 0 ? "-" : mCurrentTeamInfo.strFederationName;
				// 창단 일
				tfLabel = upperGroup.transform.FindChild("lb_foundationDate");
				if (tfLabel != null)
					lbLabel = tfLabel.GetComponent<UILabel>();
				string fmt = string.Empty;

				fmt = "MM / dd / yyyy";

				if (lbLabel != null)
					lbLabel.text = mCurrentTeamInfo.dateCreated.ToString(fmt);
				// 도시
				tfLabel = upperGroup.transform.FindChild("lb_cityName");
				if (tfLabel != null)
					lbLabel = tfLabel.GetComponent<UILabel>();
				if (lbLabel != null)
					lbLabel.text = CommonTextData.I.getCityText(mCurrentTeamInfo.iTeamNationId, mCurrentTeamInfo.iTeamCityId);
				// 리그
				tfLabel = upperGroup.transform.FindChild("lb_leagueState");
				if (tfLabel != null)
					lbLabel = tfLabel.GetComponent<UILabel>();
				if (lbLabel != null)
					lbLabel.text = CommonTextData.I.getLeagueNameText((int)mCurrentTeamInfo.eGamesType, mCurrentTeamInfo.iGamesLevel, mCurrentTeamInfo.iGamesNode, mCurrentTeamInfo.iTeamNationId, string.Empty);
				// 성적
				tfLabel = upperGroup.transform.FindChild("lb_scoreState");
				if (tfLabel != null)
					lbLabel = tfLabel.GetComponent<UILabel>();
				if (lbLabel != null)
				{
					// A rank of zero or less means the team has no placing, and the label shows
					// "-". Otherwise the label joins the rank, the win/draw/loss text and the
					// points in brackets.
					if (0 < mCurrentTeamInfo.iTeamRank)
						lbLabel.text = mCurrentTeamInfo.iTeamRank + CommonTextData.I.getGameText(128)				// 위
						+ "/" + String.Format(CommonTextData.I.getGameText(65050), mCurrentTeamInfo.iCountWins, mCurrentTeamInfo.iCountDraws, mCurrentTeamInfo.iCountLoss)
						+ "(" + CommonTextData.I.getGameText(107) + mCurrentTeamInfo.iPoint + ")";						// 득점
					else
						lbLabel.text = "-";
				}
				// 팀 선수 수
				tfLabel = upperGroup.transform.FindChild("lb_playerState");
				if (tfLabel != null)
					lbLabel = tfLabel.GetComponent<UILabel>();
				if (lbLabel != null)
					lbLabel.text = String.Format(CommonTextData.I.getGameText(65049), mCurrentTeamInfo.iPlayerCounts, mCurrentTeamInfo.iCardPlayerCounts, mCurrentTeamInfo.iImaginaryPlayerCounts);

				// 팀 순위
				tfLabel = upperGroup.transform.FindChild("lb_rankState");
				if (tfLabel != null)
					lbLabel = tfLabel.GetComponent<UILabel>();
				if (lbLabel != null)
					lbLabel.text = mCurrentTeamInfo.rank + CommonTextData.I.getGameText(128) + "(" + mCurrentTeamInfo.rankingPoint + "p)";
			}
			// 하단 정보
			// 팀 경기 기록
			int[] aiCounts = new int[(int)E_RECORD._TOTAL];
			int[] aiWins = new int[(int)E_RECORD._TOTAL];
			int[] aiDraws = new int[(int)E_RECORD._TOTAL];
			// Builds totals per record bucket from the per-type records. Each counted type adds to
			// _SEASON and, when listed in the switch, to one of _GENERAL, _CUP or _RANKING.
			foreach (PacketStruct.stTotalGameRecords stGameRecord in mCurrentTeamInfo.vecTotalGamesRecord)
			{
				// Records of type NONE and SINGLE are left out of every total.
				if (stGameRecord.eGamesType == FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_NONE)
					continue;
				if (stGameRecord.eGamesType == FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_SINGLE)
					continue;
				aiCounts[(int)E_RECORD._SEASON] += stGameRecord.iCountGames;
				aiWins[(int)E_RECORD._SEASON] += stGameRecord.iCountWins;
				aiDraws[(int)E_RECORD._SEASON] += stGameRecord.iCountDraws;

				// Types missing from the switch keep _TOTAL and so count only in _SEASON.
				E_RECORD eRecord = E_RECORD._TOTAL;
				switch (stGameRecord.eGamesType)
				{
					case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_PROLEAGUE:
					case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_AMALEAGUE:
					case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_ROOKIELEAGUE:
					case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_NATIONALLEAGUE:
						eRecord = E_RECORD._GENERAL;	break;

					case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_VCHAMP			:
					case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_V2CUP			:
					case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_FACUP			:
					case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_CLUBWORLDCUP	:
					case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_PROLGCUP		:
					case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_AMABRONZELGCUP	:
					case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_AMASILVERLGCUP	:
					case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_AMAGOLDLGCUP	:
						eRecord = E_RECORD._CUP;	break;

					case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_RANKINGLEAGUE:
						eRecord = E_RECORD._RANKING;	break;
				}

				if (eRecord != E_RECORD._TOTAL)
				{
					aiCounts[(int)eRecord]		+= stGameRecord.iCountGames;
					aiWins[(int)eRecord]			+= stGameRecord.iCountWins;
					aiDraws[(int)eRecord]		+= stGameRecord.iCountDraws;
				}
			}
			// Only these three buckets are shown, in this order, one line each starting with "*".
			E_RECORD[] aeRecChk = new E_RECORD[] { E_RECORD._GENERAL, E_RECORD._CUP, E_RECORD._RANKING };
			string sRecord = string.Empty;
			string sFmt1 = " : {0} ({1}%)";
			foreach (E_RECORD eRec in aeRecChk)
			{
				int iCount		= aiCounts[(int)eRec];
				int iWins		= aiWins[(int)eRec];
				int iDraws		= aiDraws[(int)eRec];
				sRecord += "*";
				if (eRec == E_RECORD._GENERAL)
					sRecord += CommonTextData.I.getGameText(65267);
				if (eRec == E_RECORD._CUP)
					sRecord += CommonTextData.I.getGameText(78);
				if (eRec == E_RECORD._RANKING)
					sRecord += CommonTextData.I.getGameText(65318);
				if (iCount > 0)
				{
					string sRec		= String.Format(CommonTextData.I.getGameText(65050), iWins, iDraws, iCount - (iWins + iDraws));
					// The win rate leaves draws out. For example, 10 games with 5 wins and 2 draws
					// give 3 losses, so 5 / (5 + 3) * 100 = 62.5, formatted by "N1" as "62.5".
					float iLose		= iCount - (iWins + iDraws);
					string sRat		= ((iWins + iLose) > 0 ? (float)iWins / (iWins + iLose) * 100.0f : 0.0f).ToString("N1");
					sRecord			+= String.Format(sFmt1, sRec, sRat);				// 승률
				}
				else
					sRecord			+= " : -";
				sRecord += " \n";
			}
			// Always true here, because the loop adds at least one line for each of the three
			// buckets.
			if (sRecord.Length > 0)
			{
				UILabel lbLabel = null;
				Transform tfLabel = Layout.transform.FindChild("lb_total_detail");
				if (tfLabel != null)
					lbLabel = tfLabel.GetComponent<UILabel>();
				if (lbLabel != null)
					lbLabel.text = sRecord;
			}
			// 우승 경력
			int[] aiRank1 = new int[(int)E_TEAMINFO_GAMETYPE._TOTAL];
			int[] aiRank2 = new int[(int)E_TEAMINFO_GAMETYPE._TOTAL];
			// Adds winner (iCountRank1) and runner-up (iCountRank2) counts per displayed game
			// type. Types not named in the switch are dropped.
			foreach (PacketStruct.stTotalRankRecords stRankRecord in mCurrentTeamInfo.vecTotalRankRecord)
			{
				E_TEAMINFO_GAMETYPE eGameType = E_TEAMINFO_GAMETYPE._TOTAL;
				switch (stRankRecord.eGamesType)
				{
					case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_PROLEAGUE:
					case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_AMALEAGUE:
					case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_ROOKIELEAGUE:
					case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_NATIONALLEAGUE:
						eGameType = E_TEAMINFO_GAMETYPE._GENERAL; break;
					case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_VCHAMP	:
						eGameType = E_TEAMINFO_GAMETYPE._VCHAMP; break;
					case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_FACUP	:
						eGameType = E_TEAMINFO_GAMETYPE._FA; break;
					case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_CLUBWORLDCUP	:
						eGameType = E_TEAMINFO_GAMETYPE._CLUBWORLDCUP; break;
				}
				if (eGameType != E_TEAMINFO_GAMETYPE._TOTAL)
				{
					aiRank1[(int)eGameType] += stRankRecord.iCountRank1;
					aiRank2[(int)eGameType] += stRankRecord.iCountRank2;
				}
			}
			E_TEAMINFO_GAMETYPE[] aeChkRec = new E_TEAMINFO_GAMETYPE[] { E_TEAMINFO_GAMETYPE._GENERAL, E_TEAMINFO_GAMETYPE._VCHAMP, E_TEAMINFO_GAMETYPE._FA, E_TEAMINFO_GAMETYPE._CLUBWORLDCUP };
			sRecord = string.Empty;
			foreach (E_TEAMINFO_GAMETYPE eRec in aeChkRec)
			{
				// A type with neither a win nor a runner-up place gets no line. If every type is
				// empty, the label is cleared in the else branch below.
				if (aiRank1[(int)eRec] == 0 && aiRank2[(int)eRec] == 0)
					continue;
				sRecord += "*";
				if (eRec == E_TEAMINFO_GAMETYPE._GENERAL)
					sRecord += CommonTextData.I.getGameText(65267);			// 일반
				else if (eRec == E_TEAMINFO_GAMETYPE._VCHAMP)
					sRecord += CommonTextData.I.getGameText(4069);			// V챔피언스컵(4069)
				else if (eRec == E_TEAMINFO_GAMETYPE._FA)
					sRecord += CommonTextData.I.getGameText(4079);			// FA·EPL 챔피언스컵(4079)
				else if (eRec == E_TEAMINFO_GAMETYPE._CLUBWORLDCUP)
					sRecord += CommonTextData.I.getGameText(22041);			// 컵
				sRecord += ": ";
				sRecord += String.Format(CommonTextData.I.getGameText(65055), aiRank1[(int)eRec], aiRank2[(int)eRec]);
				sRecord += " \n";
			}
			if (sRecord.Length > 0)
			{
				UILabel lbLabel = null;
				Transform tfLabel = Layout.transform.FindChild("lb_major_detail");
				if (tfLabel != null)
					lbLabel = tfLabel.GetComponent<UILabel>();
				if (lbLabel != null)
					lbLabel.text = sRecord;
			}
			else
			{
				UILabel lbLabel = null;
				Transform tfLabel = Layout.transform.FindChild("lb_major_detail");
				if (tfLabel != null)
					lbLabel = tfLabel.GetComponent<UILabel>();
				if (lbLabel != null)
					lbLabel.text = string.Empty;
			}
		}

		// Emblem
		AMisc.ClearTransform(_trEmblem);
		// Runs even when pl_Info01 is missing. Any old emblem is removed first, and a new instance
		// is created on the popup's layer and filled from the team's emblem data at 100 by 100.
		GameObject goEmblem = Instantiate(_goResEmblem) as GameObject;
		NGUITools.SetLayer(goEmblem, gameObject.layer);
		AMisc.SetAttach(_trEmblem, goEmblem.transform, -1f, 1f);
		testEdit te	= goEmblem.GetComponent<testEdit>();
		te.setEmblemData(mCurrentTeamInfo.stEmblem, 100, 100);



		// Set only after the full draw, so an early return from the guard above skips all of this
		// until OnEnable resets the flag.
		m_bShowBasic = true;
		return;
	}
	/// <summary>
	/// 라인업 보여주기
	/// </summary>
	public void ShowLineup()
	{
		// Redraws the pitch from lTeamPlayer and fmt, which the Best11 response fills just before
		// it calls this.
		Transform Layout = gameObject.transform.FindChild("pl_Info02");
		if (Layout != null)
		{
			// 선수 포메이션 초기화
			initLineupPosition();
			// 팀 선수 카드
			foreach (CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 stTeamPlayer in lTeamPlayer)
			{
				// Only formation indices 0 to 10 are starters placed on the pitch. Higher indices
				// are skipped because loc_normal is looked up by this index.
				if (stTeamPlayer.aiTeamFormtIndex[0] >= 11)
					continue;

				GameObject goPlayerCard			= Instantiate(_goResLineUpPlayerCard) as GameObject;
				// The slot's line and horizontal position choose the anchor transform, and the
				// card is parented there at zero offset and unit scale.
				vsmMatchFormation.FmtLocation stFormtLocTemp	= fmt.loc_normal[stTeamPlayer.aiTeamFormtIndex[0]];
				Transform tfPart				= getLineUpPosition(stFormtLocTemp.line, stFormtLocTemp.seq);
				goPlayerCard.transform.parent	= tfPart;
				goPlayerCard.transform.localPosition = Vector3.zero;
				goPlayerCard.transform.localScale = Vector3.one;

				UIFcmTeamSmallCard script		= goPlayerCard.GetComponent<UIFcmTeamSmallCard>();
				script.setIconPlayerInfo(stTeamPlayer, false);

			}
			// 팀 포매이션
			Transform tfLabel				= null;
			UILabel lbLabel					= null;
			tfLabel							= Layout.transform.FindChild("lb_formation");
			if (tfLabel != null)
				lbLabel							= tfLabel.GetComponent<UILabel>();
			if (lbLabel != null)
				lbLabel.text					= CommonTextData.I.getStringOfFormation(fmt);

			// 팀 컬러
			int iBufferID		= 0;
			// Each slot is hidden first and shown again only when its colour ID in row 0 is above
			// zero.
			for (int i = 0; i < 2; ++i)
			{
				atexTeamColor[i].gameObject.SetActive(false);
				if (stTeamColor.nTeamColorID[0, i] > 0)
				{
					atexTeamColor[i].gameObject.SetActive(true);
					// iBufferID goes by ref through both iterations, so the second colour's call
					// sees whatever the first call left in it.
					bool bLearn = TeamColorMgr.I.SetUseTeamColorBuffer(lTeamPlayer, stTeamColor.nTeamColorID[0, i], ref iBufferID);
					CommonTableData.TeamColorData	tableData = CommonTableData.I.getFindTeamColorData(stTeamColor.nTeamColorID[0, i]);
					atexTeamColor[i].gameObject.GetComponent<UIFcmTeamColorImg>().SetImg(tableData.iResID, bLearn);
				}
			}
		}
	}
	/// <summary>
	/// 라인업 포지션 초기화
	/// </summary>
	private void initLineupPosition()
	{
		AMisc.ClearTransform(_trFormationGK);
		// Removes every card from the keeper anchor and from all five slots of each line before
		// cards are placed again.
		for (int i = 0; i < 5; ++i)
		{
			AMisc.ClearTransform(_arrtrFormationFW[i]);
			AMisc.ClearTransform(_arrtrFormationAM[i]);
			AMisc.ClearTransform(_arrtrFormationMF[i]);
			AMisc.ClearTransform(_arrtrFormationDM[i]);
			AMisc.ClearTransform(_arrtrFormationDF[i]);
		}
	}
	/// <summary>
	/// 라인업 위치 반환
	/// </summary>
	private Transform getLineUpPosition(vsmMatchFormation.EFmtLocVertical		eVert,
										vsmMatchFormation.EFmtLocHorizontal	eHori)
	{
		// Picks the anchor from the vertical line, using the horizontal enum value as an index
		// into that line's five-slot array. The keeper line has a single anchor, and an unlisted
		// line returns null.
		int iHori					= (int)eHori;
		Transform				tfPosition = null;
		switch(eVert)
		{
			case vsmMatchFormation.EFmtLocVertical.eFmtLocVerticalMF : tfPosition = _arrtrFormationMF[iHori].transform; break;
			case vsmMatchFormation.EFmtLocVertical.eFmtLocVerticalAM : tfPosition = _arrtrFormationAM[iHori].transform; break;
			case vsmMatchFormation.EFmtLocVertical.eFmtLocVerticalDF : tfPosition = _arrtrFormationDF[iHori].transform; break;
			case vsmMatchFormation.EFmtLocVertical.eFmtLocVerticalDM : tfPosition = _arrtrFormationDM[iHori].transform; break;
			case vsmMatchFormation.EFmtLocVertical.eFmtLocVerticalFW : tfPosition = _arrtrFormationFW[iHori].transform; break;
			case vsmMatchFormation.EFmtLocVertical.eFmtLocVerticalGK : tfPosition = _trFormationGK;										break;
		}
		return tfPosition;
	}
	/// <summary>
	/// 선수 스탯 변경
	/// </summary>
	/// <param name="iPlayerID">선수 아이디</param>
	/// <param name="Type">능력치 종류</param>
	/// <param name="iValue">능력치 값</param>
	/// <param name="iCostLv">티어 값</param>
	public void UpdatePlayer(int iPlayerID, FCMGameCommon.E_PlayerAbType_V2 Type, int iValue, int iCostLv)
	{
		// Updates every cached entry with this player ID, not just the first. The fields can be
		// assigned inside foreach only because the entries are reference types, so the change
		// stays in lTeamPlayer and shows on the next ShowLineup. Nothing is redrawn here.
		foreach (CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 stFmt in lTeamPlayer)
		{
			if (stFmt.iPlayerID == iPlayerID)
			{
				stFmt.aiAbValues[(int)Type] = iValue;
				stFmt.iCostLevel = iCostLv;
			}
		}
	}
	#endregion

	#region 리그 정보
	/// <summary>
	/// 일정 필터 보여주기
	/// </summary>
	private void OnScheduelFilterShow()
	{
		// Opens the shared dynamic popup and passes OnApplyFilterPopup as its callback.
		mPD = PopupManager.popupBasic<Popup_Dynamic>(PopupManager.PopupType._COMMON_DYNAMIC, CommonTextData.I.getGameText(89), 0,	OnApplyFilterPopup, 0, null, 0, null, 0, null, null);
		// Every filter button is wired by name to the same handler. The handler tells the buttons
		// apart by the numeric name of the clicked object.
		string[] aaryEventMethodName = new string[(int)E_TEAMINFO_SCHEDULE._TOTAL];
		for (int i = 0; i < (int)E_TEAMINFO_SCHEDULE._TOTAL; ++i)
			aaryEventMethodName[i] = "OnClickFilterPopup";		
		mPD.SetBtnPopup(gameObject, maiFilterID, aaryEventMethodName);
	}
	/// <summary>
	/// 버튼 핸들러
	/// </summary>
	private void OnClickFilterPopup(GameObject go)
	{
		// Closes the popup first, so it closes even when the chosen filter is already showing.
		OnApplyFilterPopup();
		// The button's name must be the decimal index of a filter, e.g. "6" for _PRESEASON.
		// Convert.ToInt32 throws FormatException on a name that is not a number.
		int iFilterIndex	= System.Convert.ToInt32(go.name);
		if (meScheduleShow == (E_TEAMINFO_SCHEDULE)iFilterIndex)
			return;
		lbFilter.StringID = maiFilterID[iFilterIndex];
		meScheduleShow = (E_TEAMINFO_SCHEDULE)iFilterIndex;
		// Preseason matches are fetched again with the preseason flag each time that filter is
		// chosen. Other filters are redrawn from the buckets already filled.
		if (meScheduleShow == E_TEAMINFO_SCHEDULE._PRESEASON)
		{
			CallSchedule(true);
		}
		else
		{
			ShowSchedule();
		}
	}
	/// <summary>
	/// 필터 적용
	/// </summary>
	private void OnApplyFilterPopup()
	{
		// Closes the dynamic popup by playing the tween on its btn_X button, as if the close
		// button had been pressed.
		GameObject go = PopupManager.GetGameObject(PopupManager.PopupType._COMMON_DYNAMIC);
		Transform tf = go.transform.FindChild("btn_X");
		UIButtonTween uibt = tf.GetComponent<UIButtonTween>();
		uibt.Play( true );
	}
	/// <summary>
	/// 필터 초기화
	/// </summary>
	public void InitFilter()
	{
		// Puts the filter label back in step with meScheduleShow.
		lbFilter.StringID = maiFilterID[(int)meScheduleShow];
		return;
	}
	/// <summary>
	/// 일정 정보 초기화
	/// </summary>
	public void InitSchedule(List<PacketStruct.stCompetitionMatchSchedule> listSchedule)
	{
		// Sorts a schedule response into the dicSchedule buckets. The starting value is always
		// replaced by the switch before use.
		E_TEAMINFO_SCHEDULE E_SCHEDULE_FilterID = E_TEAMINFO_SCHEDULE._GENERAL;
		// Local time; only month and day are compared below, so a match on the same day of another
		// year also counts as today.
		DateTime	dtNow = DateTime.Now;
		// A preseason response must not clear the buckets. It only refills the _PRESEASON list, so
		// the regular schedule loaded earlier stays available.
		if (meScheduleShow != E_TEAMINFO_SCHEDULE._PRESEASON)
		{
			// A regular load rebuilds all seven buckets. Buckets not filled below stay as empty
			// lists, so ShowSchedule can index any filter.
			InitFilter();
			dicSchedule.Clear();
			for (int i = 0; i < (int)E_TEAMINFO_SCHEDULE._TOTAL; ++i)
			{
				dicSchedule[i] = new List<PacketStruct.stCompetitionMatchSchedule>();
			}
		}
		else if (dicSchedule.ContainsKey((int)E_TEAMINFO_SCHEDULE._PRESEASON))
		{
			dicSchedule[(int)E_TEAMINFO_SCHEDULE._PRESEASON].Clear();
		}
		foreach(PacketStruct.stCompetitionMatchSchedule stSchedule in listSchedule)
		{
			// In preseason mode every match goes into _PRESEASON unsorted. The bucket must already
			// exist from an earlier regular load.
			if (meScheduleShow == E_TEAMINFO_SCHEDULE._PRESEASON)
			{
				dicSchedule[(int)meScheduleShow].Add(stSchedule);
			}
			else
			{
				switch (stSchedule.eGamesType)
				{
					case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_PROLEAGUE	:
					case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_AMALEAGUE	:
					case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_ROOKIELEAGUE	:
					case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_FEDERATION_SYSTEM	:
					case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_NATIONALLEAGUE	:
						E_SCHEDULE_FilterID = E_TEAMINFO_SCHEDULE._GENERAL; break;
					case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_VCHAMP			:
					case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_V2CUP				:
					case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_FACUP				:
					case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_CLUBWORLDCUP		:
					case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_PROLGCUP			:
					case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_AMABRONZELGCUP	:
					case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_AMASILVERLGCUP	:
					case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_AMAGOLDLGCUP		:
						E_SCHEDULE_FilterID = E_TEAMINFO_SCHEDULE._CUP; break;
					case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_USER :
					case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_USER_FRIENDLY :
					case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_RANKINGLEAGUE :
					case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_FEDERATION_USER :
						E_SCHEDULE_FilterID = E_TEAMINFO_SCHEDULE._FRIENDLY_RANK; break;
					case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_SINGLE:
						E_SCHEDULE_FilterID = E_TEAMINFO_SCHEDULE._SINGLE; break;
					// Types outside these groups are dropped entirely, even from _SEASON and
					// _TODAY.
					default: continue;// 그 이외는 분류
				}
				// Besides its type bucket, every sorted match also goes into _SEASON.
				dicSchedule[(int)E_SCHEDULE_FilterID].Add(stSchedule);
				dicSchedule[(int)E_TEAMINFO_SCHEDULE._SEASON].Add(stSchedule);
				if (dtNow.Month == stSchedule.timeMatch.GetMonth() && dtNow.Day == stSchedule.timeMatch.GetDay())
					dicSchedule[(int)E_TEAMINFO_SCHEDULE._TODAY].Add(stSchedule);
			}
		}
	}
	/// <summary>
	/// 일정 보여주기
	/// </summary>
	public void ShowSchedule()
	{
		Transform Layout = gameObject.transform.FindChild("pl_Info03");
		if (Layout != null)
		{
			// Clears the old rows and resets the grid position before the chosen bucket is drawn.
			AMisc.setGridResetPos(gridSchedule);
			AMisc.ClearTransform(gridSchedule.transform);

			// 스케쥴이 없으면 return 
			CommonUIMain.S_Main_TeamInfo_V2	stTeamInfo = GameInfo.Instance.stTeamInfo;
			// Checks GameInfo's own team info, not mCurrentTeamInfo. If that is a rookie league
			// with node 0 or less, the grid is left empty.
			if (( FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_ROOKIELEAGUE == stTeamInfo.eGamesType) && (0 >= stTeamInfo.iGamesNode))
			{
				return;
			}

			// The bucket for the current filter must exist, which InitSchedule guarantees after a
			// regular load.
			foreach (PacketStruct.stCompetitionMatchSchedule stSchedule in dicSchedule[(int)meScheduleShow])
			{
				GameObject go = Instantiate(_goResSchedule) as GameObject;
				NGUITools.SetLayer(go, gameObject.layer);
				AMisc.SetAttach(gridSchedule.transform, go.transform, 0f, 1f);
				UIScheduleList_Popup script = go.GetComponent<UIScheduleList_Popup>();
				// The last flag is true only for the preseason filter.
				script.setSchedule(stSchedule, false, (meScheduleShow == E_TEAMINFO_SCHEDULE._PRESEASON) ? true : false);

				// 팝업은 UIPanel 삭제
				UIPanel panel = go.GetComponent<UIPanel>();
				// Removes the UIPanel from each row instance, so only the UIPanel components
				// already in the popup's hierarchy remain.
				if (panel != null)
					Destroy(panel);
			}

			gridSchedule.Reposition();
		}
	}
	/// <summary>
	/// 일정 정보하기
	/// </summary>
	private void linkScheduleItemInfo(ref GameObject goItem, int nItemIndex)
	{
		// Shaped like the reuse-scroll item callbacks: it fills the pooled item at nItemIndex from
		// the current filter's bucket. Unlike ShowSchedule, it passes true and false to
		// setSchedule.
		PacketStruct.stCompetitionMatchSchedule stSchedule = dicSchedule[(int)meScheduleShow][nItemIndex];

		NGUITools.SetLayer(goItem, gameObject.layer);
		UIScheduleList_Popup script = goItem.GetComponent<UIScheduleList_Popup>();
		script.setSchedule(stSchedule, true, false);

		// 팝업은 UIPanel 삭제
		UIPanel panel = goItem.GetComponent<UIPanel>();
		if (panel != null)
			Destroy(panel);
		return;
	}
	#endregion

	#region 리그 역사
	/// <summary>
	/// 역사 초기화
	/// </summary>
	public void InitHistory(List<CommonUITeamanagement.S_TeamMagement_TeamInfo_History_V2> lHistroy)
	{
		// Rebuilds both lists on every call. Types outside the two groups are dropped.
		dicHistory.Clear();
		dicHistory[0] = new List<CommonUITeamanagement.S_TeamMagement_TeamInfo_History_V2>();
		dicHistory[1] = new List<CommonUITeamanagement.S_TeamMagement_TeamInfo_History_V2>();
		foreach (CommonUITeamanagement.S_TeamMagement_TeamInfo_History_V2 stHistory in lHistroy)
		{
			// 리그, 컵 분류
			switch (stHistory.eGamesType)
			{
				case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_PROLEAGUE:
				case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_AMALEAGUE:
				case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_ROOKIELEAGUE:
				case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_NATIONALLEAGUE:
					dicHistory[0].Add(stHistory);
					break;

				case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_VCHAMP			:
				case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_V2CUP			:
				// VSMSUPERCUP is counted as a cup here, though it does not appear in the record or
				// schedule groupings above.
				case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_VSMSUPERCUP	:
				case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_FACUP			:
				case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_CLUBWORLDCUP	:
				case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_PROLGCUP		:
				case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_AMABRONZELGCUP	:
				case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_AMASILVERLGCUP	:
				case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_AMAGOLDLGCUP	:
					dicHistory[1].Add(stHistory);
					break;
			}
		}
	}
	/// <summary>
	/// 역사 보여주기
	/// </summary>
	public void ShowHistory()
	{
		Transform Layout						= gameObject.transform.FindChild("pl_Info04");
		if (Layout != null)
		{
			// Empties the reuse scroll before it is set up again for the selected tab.
			_scHistoryScrollControl.Clear();
			Transform tfCheckboxLeague		= Layout.transform.FindChild("check_League");
			UICheckbox uiCheckboxLeague		= tfCheckboxLeague.GetComponent<UICheckbox>();
			// The league checkbox decides the list: checked shows league history, and anything
			// else, including a missing UICheckbox, shows cup history.
			if (uiCheckboxLeague != null && uiCheckboxLeague.isChecked)
			{   // 리그 역사
				if (!dicHistory.ContainsKey(0))
					return;
				// The scroll control gets the item prefab, the item count and a callback that
				// fills a pooled item for a given index.
				_scHistoryScrollControl.Init(_goResHistoryLeague, dicHistory[0].Count, linkSetHistoryLeagueItemInfo);
			}
			else
			{   // 컵 역사
				if (!dicHistory.ContainsKey(1))
					return;
				_scHistoryScrollControl.Init(_goResHistoryCup, dicHistory[1].Count, linkSetHistoryCupItemInfo);
			}
		}
	}
	/// <summary>
	/// 리그 역사 정보 요청
	/// </summary>
	private void linkSetHistoryLeagueItemInfo(ref GameObject goItem, int nItemIndex)
	{
		// The index comes from the scroll control and stays below the count passed to Init.
		CommonUITeamanagement.S_TeamMagement_TeamInfo_History_V2 stHistory = dicHistory[0][nItemIndex];
		UIHistoryLeague_popup script	= goItem.GetComponent<UIHistoryLeague_popup>();
		script.setHistory(stHistory);
		return;
	}
	/// <summary>
	/// 컵 역사 정보 요청
	/// </summary>
	private void linkSetHistoryCupItemInfo(ref GameObject goItem, int nItemIndex)
	{
		// Same as the league callback, but reads the cup list.
		CommonUITeamanagement.S_TeamMagement_TeamInfo_History_V2 stHistory = dicHistory[1][nItemIndex];
		UIHistoryCup_popup script		= goItem.GetComponent<UIHistoryCup_popup>();
		script.setHistory(stHistory);
		return;
	}
	#endregion

	#region 팀정보 패킷 응답
	/// <summary>
	/// 팀 best11 패킷 응답
	/// </summary>
	private void RESPONSE2_TeamManagement_TeamInfo_Best11(int iResult, BitStream val)
	{
		Debug.Log( MethodBase.GetCurrentMethod().Name + " " + iResult);
		// Any result other than success leaves the cached lineup as it is.
		if (iResult != (int)FCMDATA_ENUM.NET_RESULT.NET_SUCCESS)
			return;

		// The stream is read in strict order: a leading int, the team colours, the player count,
		// the players, a 1024-byte formation block and six best-player records. Reading anything
		// out of order misreads everything after it.
		int iValue					= val.ReadInt();
		stTeamColor.Read(val);
		lTeamPlayer.Clear();
		lTeamBestPlayer.Clear();
		int iPlayCnt				= val.ReadInt();

		// With no players the formation and best-player records are not read, so fmt keeps its
		// previous value and nothing is drawn.
		if (0 == iPlayCnt)
		{
			return;
		}

		for (int i = 0; i < iPlayCnt; ++i)
		{
			CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 stTeamPlayer = new CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2();
			stTeamPlayer.Read( val );
			lTeamPlayer.Add(stTeamPlayer);
		}

		// A fixed 1024-byte block decoded into fmt, which ShowLineup needs for player positions.
		byte[] b1024				= new byte[1024];
		b1024						= val.ReadBytes(1024);												//Formation Data
		fmt							= AMisc.FmtDecodeFormation( b1024, false );

		lTeamBestPlayer.Clear();
		// Always six best-player records.
		for (int i = 0; i < 6; ++i)
		{
			CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_Best11_Top_V2 stBestPlayer = new CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_Best11_Top_V2();
			stBestPlayer.Read( val );
			lTeamBestPlayer.Add(stBestPlayer);
		}
		// Draws straight away. ShowPage only calls CallLineup from the lineup page, so the page is
		// already open.
		ShowLineup();
	}
	/// <summary>
	/// 팀 history 패킷 응답
	/// </summary>
	private void RESPONSE2_TeamManagement_TeamInfo_TeamHistory(int iResult, BitStream val)
	{
		Debug.Log( MethodBase.GetCurrentMethod().Name + " " + iResult);
		if (iResult != (int)FCMDATA_ENUM.NET_RESULT.NET_SUCCESS)
			return;

		// Only iTotal drives the loop, which reads that many history records.
		int iNoData			= val.ReadInt();
		int iTotal			= val.ReadInt();
		List<CommonUITeamanagement.S_TeamMagement_TeamInfo_History_V2> lHistroy = new List<CommonUITeamanagement.S_TeamMagement_TeamInfo_History_V2>();
		// 최신 시즌의 자료 부터 보여준다
		for (int i = 0; i < iTotal; ++i)
		{
			CommonUITeamanagement.S_TeamMagement_TeamInfo_History_V2 stHistory = new CommonUITeamanagement.S_TeamMagement_TeamInfo_History_V2();
			stHistory.Read( val );
			// Inserting at the front reverses the stream order; records A, B, C arrive and end up
			// as C, B, A.
			lHistroy.Insert(0, stHistory);
		}

		// Replaces both history lists and redraws the tab that is currently checked.
		InitHistory(lHistroy);
		ShowHistory();

	}
	#endregion



}
