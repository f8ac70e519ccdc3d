/*
 * Runs the home (club) screen. Start sends a set of server requests chosen by the static
 * _eReqState, and the overridden response handlers store results in GameInfo, redraw the labels
 * through initTeamInfo and start one of two once-per-second timers. invokeRepeatNextMatch shows a
 * countdown or status for the next match, using the HomeMGR entry that FindNextMatch fills from
 * the schedule. invokeRepeatCreateRookieLeague counts down to the next :55 mark and then calls
 * reqMain again. Logout goes through a confirm popup to DisConnectAll, then to a poll that waits
 * for CommonTimerProcess to reach _STAY before it disconnects and loads the login scene.
 */
using UnityEngine;

/// <summary>
/// 홈 화면, 클럽 화면 
/// </summary>
public class Home_Home : BaseScene {
	
	/// <summary>
	/// Stages of the startup request sequence. Start switches on it, RESPONSE2_Main moves it to
	/// _FINISH, and logout resets it to _ONCE_MY_TEAM_LIST.
	/// </summary>
	public enum HomeReqState{
		
		_ONCE_MY_TEAM_LIST, //한번 콜받아와야함
		_ONCE_CREATE_TEAM, //초기 계정 팀 생성
		_FINISH //통신 끝
	};

	/// <summary>
	/// Static, so it outlives this scene instance. Coming back to the home scene after a finished
	/// load skips the team list check and only refreshes the main and management data.
	/// </summary>
	public static HomeReqState		_eReqState = HomeReqState._ONCE_MY_TEAM_LIST;

	public UILabel _lbSeason;
	public UILabel _lbRank;
	public UILabel _lbLeague;
	public UILabel _lbVictory;
	public UILabel _lbRankingMatch;
	public UILabel _lbMatchTime;
	public UILabel _lbTeamName;
	/// <summary>
	/// Digit sprites for the rank. _spriteRankNum0 shows the ones digit and _spriteRankNum1 shows
	/// the tens digit.
	/// </summary>
	public UISprite _spriteRankNum0;
	public UISprite _spriteRankNum1;
	public Transform _trMatch;
	public Transform _trPrepareMatch;
	public Transform _trCreateRookieMatch;
	public UILabel _lbCreateRookieTime;

	/// <summary>
	/// Holds a PopupManager.PopupType cast to int, so that CurrentItemPopupClose knows which reward
	/// popup to close.
	/// </summary>
	int		mCurrentSelectItemPopup;

	/// <summary>
	/// Static, so the PC room reward request in RESPONSE2_Main happens at most once while this
	/// stays true, even across scene reloads.
	/// </summary>
	public static bool	_bTeamRewardOnce = false;

	public GameObject _goTutoBackPanel;

	/// <summary>
	/// While false, the next rookie timer tick computes a new deadline and switches to the rookie
	/// panel.
	/// </summary>
	bool	m_bRookieCreate;
	/// <summary>
	/// Deadline of the rookie countdown, always a whole minute at hh:55:00.
	/// </summary>
	System.DateTime	m_dateRookieDelay = default(System.DateTime);

	// 씬 초기화
	protected override void Awake(){

		base.Awake();

		//서버와 연결 설정
		initGameNetLink();
		// Clears the loading overlay and the disconnect flag, so eventClickLogOut is not blocked
		// after coming back from a logout.
		PopupManager.ReqLoading( false );
		PopupManager.bisGameEndDisConnect = false;

	}

	protected override void Start(){

		base.Start();

		switch( _eReqState ){
		case HomeReqState._ONCE_MY_TEAM_LIST:
			// The response to this call, RESPONSE2_Init_CheckMyTeamList, sends the follow-up main,
			// building, management and option requests.
			reqCheckMyTeamListV2();
			break;
			
		case HomeReqState._ONCE_CREATE_TEAM:	
	
			reqMain();
			reqTeamManagement();
			reqTeamBuildingList();
			
			// HostServer
			GameNetST.N.EPT_TEAM_REQ_GET_OPTION( GameInfo.Instance.stInitMyTeam.iTeamId );
			
			break;

		case HomeReqState._FINISH:
		
			reqMain();
			reqTeamManagement();
			
			break;
		}

		// 서버 시간 얻어옴
		GameNetST.N.REQUEST2_GetServerTime();

		// 유저수 체크 타이머 시작
		CommonTimerProcess.I.StartKeepAlive();

		// The escape/back key goes to the same logout confirmation as the logout button.
		_eventEscape = new EventProcess.EventProcessFunction( eventClickLogOut );
		GameObject goNative = GameObject.Instantiate(Resources.Load("NativeObject")) as GameObject;
	}
	
	
	/// <summary>
	/// Blanks all seven text labels.
	/// </summary>
	void initValue(){
		_lbSeason.text = string.Empty;
		_lbRank.text = string.Empty;
		_lbLeague.text = string.Empty;
		_lbVictory.text = string.Empty;
		_lbRankingMatch.text = string.Empty;
		_lbMatchTime.text = string.Empty;
		_lbTeamName.text = string.Empty;
	}
	
	protected override void Update () {
		base.Update();
	}

	void OnDestroy(){

		Debug.Log("Stop MatchAIEngine~!!!!!!!!!!!!!!!!!!!!!!!!");
		MatchAI.Instance.StopMatchAI();

		// The names passed to CancelInvoke must match the method names exactly, because Invoke
		// looks methods up by their string name.
		CancelInvoke("invokeRepeatNextMatch");
		CancelInvoke("invokeRepeatCreateRookieLeague");
	}

	/// <summary>
	/// Fills the labels from GameInfo.stTeamInfo and stTeamRanking and then recomputes the next
	/// match. It runs after team info arrives, even when that response fails, and after the cash
	/// amount response.
	/// </summary>
	protected override void initTeamInfo(){
		base.initTeamInfo();

		TutorialManager.showInitialTutorial( TutorialManager.TutorialType._HOME, _goTutoBackPanel, 0.3f );

		CommonUIMain.S_Main_TeamInfo_V2 _stTeamInfo = GameInfo.Instance.stTeamInfo;
		CommonUIMain.S_Main_TeamRanking_V2 _stTeamRanking = GameInfo.Instance.stTeamRanking;

		_lbRank.text = CommonTextData.I.getGameText(128);
		_lbSeason.text = string.Format("{0}-{1} {2}",_stTeamInfo.iSeasonYear,_stTeamInfo.iSeasonWeek,CommonTextData.I.getGameText(101)); // 현재 주 간
		_lbTeamName.text = new string(_stTeamInfo.strTeamName); // 팀 명

		int games = _stTeamRanking.iWin + _stTeamRanking.iDraw + _stTeamRanking.iLoss;
		// A team with no games played shows the "numNon" sprite in both rank digits.
		if( games == 0){
			_spriteRankNum0.spriteName = "numNon";
			_spriteRankNum1.spriteName = "numNon";
		}else{
			// Worked example: rank 7 formats as "07", so ones = "num7" and tens = "num0". Rank 123
			// formats as "123", so only '2' and '1' are used.
			string sRank = _stTeamRanking.iTeamRank.ToString("00");
			_spriteRankNum0.spriteName = "num"+sRank[1];
			_spriteRankNum1.spriteName = "num"+sRank[0];
		}
		_lbVictory.text = _stTeamRanking.iWin+CommonTextData.I.getGameText(65284)+" "+
						_stTeamRanking.iDraw+CommonTextData.I.getGameText(65285)+" "+
						_stTeamRanking.iLoss+CommonTextData.I.getGameText(65286)+" "+"("+CommonTextData.I.getGameText(107)+_stTeamRanking.iPoint+")";

		_lbLeague.text = string.Empty;

		// A national league shows two nation texts on two lines. Any other type shows the city
		// followed by the league name built from type, level and node.
		if(GameInfo.Instance.stTeamInfo.eGamesType == FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_NATIONALLEAGUE){

			_lbLeague.text = CommonTextData.I.getNationText( GameInfo.Instance.stTeamInfo.iNationId,false )+" \n "+
					CommonTextData.I.getNationText( GameInfo.Instance.stTeamInfo.iNationId, true );
		}
		else{
			CommonUIMain.S_Main_TeamInfo_V2 team = GameInfo.Instance.stTeamInfo;
			_lbLeague.text = CommonTextData.I.getCityText(team.iNationId, team.iCityId) + " " +
					CommonTextData.I.getLeagueNameText((int)team.eGamesType, team.iGamesLevel, team.iGamesNode, team.iNationId, CommonTextData.I.getGameText(68));
		}

		FindNextMatch();
	}
	
	/// <summary>
	/// Walks listGameSchedule in list order and takes the first game whose result and result type
	/// are both 0. It classifies that game against server time and writes the date, state and type
	/// into HomeMGR's stNextMatchInfo. If no game qualifies, stNextMatchInfo keeps its previous
	/// values.
	/// </summary>
	void FindNextMatch(){

		System.DateTime _time = GameInfo.Instance.stTeamInfo.timeServerCurrent.GetDateTime();

		for( int i = 0; i < GameInfo.Instance.listGameSchedule.Count; i ++ ){

			FCMGameCommon.E_LeagueEventType _eEvent = FCMGameCommon.E_LeagueEventType.EVENT_NO_MATCH;
			CommonUIMain.S_Main_GamesSchedule_V2 _game = GameInfo.Instance.listGameSchedule[i];
			System.DateTime _timeGame = _game.timeMatch.GetDateTime();

			if( (int)_game.enMatchResult == 0 && (int)_game.enMatchResultType == 0 ){

				// The game is still in the future. It stays EVENT_NO_MATCH unless it falls inside
				// the pre-match window below.
				if( _timeGame.Ticks > _time.Ticks ){
					_eEvent = FCMGameCommon.E_LeagueEventType.EVENT_NO_MATCH;

					// User, friendly, ranking and federation games use a 2-minute window; every
					// other type uses 5 minutes. Example: for a 20:00 game at 19:57, a ranking
					// game stays NO_MATCH and a league game becomes FIVE_MINUTES.
					if(_game.eGamesType == FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_USER_FRIENDLY || _game.eGamesType == FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_USER
					   || _game.eGamesType == FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_RANKINGLEAGUE || _game.eGamesType == FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_FEDERATION_SYSTEM
					   || _game.eGamesType == FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_FEDERATION_USER){
						if( _time.Ticks > _timeGame.AddMinutes(-2).Ticks ){
							_eEvent = FCMGameCommon.E_LeagueEventType.EVENT_FIVE_MINUTES_MATCH;
						}
					}else if( _time.Ticks > _timeGame.AddMinutes(-5).Ticks ){
						_eEvent = FCMGameCommon.E_LeagueEventType.EVENT_FIVE_MINUTES_MATCH;
					}
				}
				else{
					// The start time has already passed, or is equal to server time.
					_eEvent = FCMGameCommon.E_LeagueEventType.EVENT_START_MATCH;
				}

				HomeMGR.I.stNextMatchInfo.Date = _timeGame;
				HomeMGR.I.stNextMatchInfo.eEventState = _eEvent;
				HomeMGR.I.stNextMatchInfo.eType = _game.eGamesType;

				break;
			}
		}
	}

	/// <summary>
	/// Repeats every second from RESPONSE2_Main. It does nothing until server time has a nonzero
	/// year and CommonBase.TimeOffset is not negative.
	/// </summary>
	void invokeRepeatNextMatch(){

		if( GameInfo.Instance.stTeamInfo.timeServerCurrent.GetYear() == 0 ) return;
		if( CommonBase.TimeOffset < 0 ) return;

		System.DateTime _timeGameCheck = System.DateTime.Now;
		System.DateTime _timeCurrnet = System.DateTime.Now;

		// A type of 0 means no next match is recorded. The preparing panel is shown, and the
		// panels are only swapped when the match panel is currently active.
		if( (int)HomeMGR.I.stNextMatchInfo.eType == 0 ){
			if( _trMatch.gameObject.activeSelf ){
				_trMatch.gameObject.SetActive( false );
				_trPrepareMatch.gameObject.SetActive( true );
				_trCreateRookieMatch.gameObject.SetActive( false );
			}
			return;
		}

		_timeGameCheck = HomeMGR.I.stNextMatchInfo.Date;
		// The stored match date is shifted by TimeOffset hours and then compared with the device
		// clock, DateTime.Now.
		_timeGameCheck = _timeGameCheck.AddHours(CommonBase.TimeOffset);

		if( !_trMatch.gameObject.activeSelf ){
			_trMatch.gameObject.SetActive( true );
			_trPrepareMatch.gameObject.SetActive( false );
			_trCreateRookieMatch.gameObject.SetActive( false );
		}

		HomeMGR.NextMatchInfo _nextMatchInfo = HomeMGR.I.stNextMatchInfo;

		string sMatchTime = string.Empty;

		if( _nextMatchInfo.eEventState == FCMGameCommon.E_LeagueEventType.EVENT_NO_MATCH || 
		    _nextMatchInfo.eEventState == FCMGameCommon.E_LeagueEventType.EVENT_END_MATCH ){
			
			// The remaining time in ticks. When it reaches zero or less, the state becomes
			// START_MATCH and the labels are left as they are for this tick.
			long _lGap = _timeGameCheck.Ticks - _timeCurrnet.Ticks;
			
			if( 0 >= _lGap ){
				_nextMatchInfo.eEventState = FCMGameCommon.E_LeagueEventType.EVENT_START_MATCH;
				return;
			}
			
			// Builds a date from the tick gap, starting at year 1, so Hour and Minute give the
			// remaining time wrapped at 24 hours, with seconds dropped. A gap of 1h30m shows
			// "01:30"; a gap of 25h shows "01:00".
			System.DateTime _dateTimeTimer = new System.DateTime( _lGap );
			
			sMatchTime = string.Format("{0:00}:{1:00}",_dateTimeTimer.Hour,_dateTimeTimer.Minute);
		}
		else if( (int)_nextMatchInfo.eEventState == 0 ){
			sMatchTime = CommonTextData.I.getGameText(112);
		}
		else if( _nextMatchInfo.eEventState == FCMGameCommon.E_LeagueEventType.EVENT_START_MATCH ||
		        _nextMatchInfo.eEventState == FCMGameCommon.E_LeagueEventType.EVENT_SCHEDULED_TIME_MATCH_PROCESS ||
		        _nextMatchInfo.eEventState == FCMGameCommon.E_LeagueEventType.EVENT_PAST_TIME_MATCH_PROCESS ){
			
			sMatchTime = CommonTextData.I.getGameText(111);
		}
		else if( _nextMatchInfo.eEventState == FCMGameCommon.E_LeagueEventType.EVENT_POST_MATCH)
		{
			sMatchTime = CommonTextData.I.getGameText(14012);		//경기종료
		}

		_lbRankingMatch.text = CommonTextData.I.getNextMatchText( (int)_nextMatchInfo.eType );
		_lbMatchTime.text = sMatchTime;
	}

	/// <summary>
	/// Repeats every second for rookie-league teams without a node. On the first tick it sets the
	/// deadline to the next hh:55:00 strictly after now. Example: 10:30:20 plus 24 minutes is
	/// 10:54:20, plus 40 seconds is 10:55:00. At 10:57:10, minute 57 is above 54, so it adds 57
	/// minutes and 50 seconds, giving 11:55:00.
	/// </summary>
	void invokeRepeatCreateRookieLeague(){

		System.DateTime _test = System.DateTime.Now;

		if( !m_bRookieCreate ){
			
			if( _test.Minute > 54 ){
				m_dateRookieDelay = System.DateTime.Now.AddMinutes((60 - _test.Minute) + 54);
			}else{
				m_dateRookieDelay = System.DateTime.Now.AddMinutes(54 - _test.Minute);
			}

			// Rounds up to the next whole minute. When the seconds are 0, a full 60 seconds is
			// added, so 10:54:00 becomes 10:55:00.
			m_dateRookieDelay = m_dateRookieDelay.AddSeconds((60 - m_dateRookieDelay.Second));
			
			if( !_trCreateRookieMatch.gameObject.activeSelf ){
				_trMatch.gameObject.SetActive( false );
				_trPrepareMatch.gameObject.SetActive( false );
				_trCreateRookieMatch.gameObject.SetActive( true );
			}
			m_bRookieCreate = true;
		}
		
		long lupdateMin = m_dateRookieDelay.Ticks;
		long ltimeCrontrol = _test.Ticks;
		// When the deadline passes, it hides all three panels, stops this repeat and calls
		// reqMain. RESPONSE2_Main then picks which timer to start from the refreshed team data.
		if( ltimeCrontrol > lupdateMin ){
			
			_trMatch.gameObject.SetActive( false );
			_trPrepareMatch.gameObject.SetActive( false );
			_trCreateRookieMatch.gameObject.SetActive( false );
			
			reqMain();
			CancelInvoke("invokeRepeatCreateRookieLeague");
			return;
		}
		else{
			// The remaining time is always under one hour, so "mm:ss" shows all of it.
			System.DateTime _dateTimeTimer = new System.DateTime( lupdateMin-ltimeCrontrol );
			_lbCreateRookieTime.text = _dateTimeTimer.ToString("mm:ss");
		}
	}

	/// <summary>
	/// Runs when the logout confirmation is accepted. Setting bisGameEndDisConnect blocks further
	/// logout popups, and the poll starts one second later and repeats every second.
	/// </summary>
	void DisConnectAll(){
        CommonTimerProcess.I.reqLogoutRankingSearch();

        PopupManager.ClosePopup(PopupManager.PopupType._COMMON_ALRAM_BTN_02);

		PopupManager.SceneLoading(true);
		PopupManager.bisGameEndDisConnect = true;

		InvokeRepeating("repeatInvokeDisConnectAll",1,1);
		NativeObject.DestoryNative();
		GameInfo.Instance.LogOut();
	}

	void repeatInvokeDisConnectAll(){

		// Keeps waiting until CommonTimerProcess reports _STAY. Only then are the static states
		// reset, the sockets dropped and the login scene loaded.
		if( CommonTimerProcess.I.ProcessState != CommonTimerProcess.CommonTimerProcessState._STAY ) return;

		CancelInvoke("repeatInvokeDisConnectAll");

		_eLoginState = LoginState._LOG_OUT;
		// Reset so the next login starts again from the team list check.
		_eReqState = HomeReqState._ONCE_MY_TEAM_LIST;
		
		ClientSocketManager.DisconnectAll();
		CommonTimerProcess.I.Dispose();

		sceneLogin();
	}
	
	public void OnShowTeamInfo(){
		
		Debug.Log("OnShowTeamInfo");
		PopupManager.popupTeamInfo( GameInfo.Instance.stInitMyTeam.iTeamId );
	}
	
	/// <summary>
	/// Closes whichever reward popup was recorded and sets the record back to the random box type.
	/// </summary>
	void CurrentItemPopupClose(){
		PopupManager.ClosePopup( (PopupManager.PopupType)mCurrentSelectItemPopup );
		mCurrentSelectItemPopup = (int)PopupManager.PopupType._INVEN_ITEM_RANDOM_BOX;
	}

	public void eventClickTeamManagement(){
		popupTeamManagementType ();
	}
	
	public void eventClickLogOut(){

		// Ignored while a disconnect is already in progress.
		if( PopupManager.bisGameEndDisConnect ) return;

		Popup_Alram_Common _popupAlram = PopupManager.popupBasic<Popup_Alram_Common>(
			PopupManager.PopupType._COMMON_ALRAM_BTN_02,
			CommonTextData.I.getGameText(41282),
			3119,
			new EventProcess.EventProcessFunction( DisConnectAll ),
			1068
			);
		
		_popupAlram.SetMessge(CommonTextData.I.getGameText(65467));

	}
	
	public override void eventClickTutorial(){
		base.eventClickTutorial();

		TutorialManager.showTutorial( TutorialManager.TutorialType._HOME, _goTutoBackPanel, 0.3f );
	}

	public void OnClickStartMatchAI(){

		int _id = NativeHandler.Ins().registrationLocalPush(5, "FC매니저","구단주님 안녕~~~~~!!!!ㅎㅎ");
	}

	public override void sceneLeague(){

		string teamName = new string(GameInfo.Instance.stInitMyTeam.strTeamName);

		// A team name containing "GM" gets an alert instead of the league scene.
		if( teamName.Contains("GM") ){
			PopupManager.popupAlert(CommonTextData.I.getGameText(41282),CommonTextData.I.getGameText(4014),null);
			return;
		}else{
			base.sceneLeague();
		}
	}
	
	/// <summary>
	/// The four set* helpers share one pattern: store the tab in Home_TeamManagement's static
	/// field, close the menu popup, then change scene 0.3 s later.
	/// </summary>
	private	void setLineUp(){
		Home_TeamManagement.teamManagementType = Home_TeamManagement.TeamManagementType._LINE_UP;
		PopupManager.ClosePopup( PopupManager.PopupType._COMMON_MENU_04 );
		
		setSceneTeamManagement();
	}
	
	private	void setManagement(){
		Home_TeamManagement.teamManagementType = Home_TeamManagement.TeamManagementType._MANAGEMENT;
		PopupManager.ClosePopup( PopupManager.PopupType._COMMON_MENU_04 );
		
		setSceneTeamManagement();
	}
	
	private	void setTraining(){
		Home_TeamManagement.teamManagementType = Home_TeamManagement.TeamManagementType._TRAINING;
		PopupManager.ClosePopup( PopupManager.PopupType._COMMON_MENU_04 );
		
		setSceneTeamManagement();
	}
	
	private	void setTeamColor(){
		Home_TeamManagement.teamManagementType = Home_TeamManagement.TeamManagementType._TEAM_COLOR;
		PopupManager.ClosePopup( PopupManager.PopupType._COMMON_MENU_04 );
		
		setSceneTeamManagement();
	}
	
	private	void setSceneTeamManagement(){
		// The delay goes through Invoke by method name, so "sceneTeamManagement" must stay the
		// exact name of the inherited method.
		Invoke("sceneTeamManagement",0.3f);
	}
	
	/// <summary>
	/// Four labelled choices, each setting a different tab. The extra setSceneTeamManagement
	/// callback opens the scene with whatever tab is already stored.
	/// </summary>
	private	void popupTeamManagementType(){
		PopupManager.popupMenu04(CommonTextData.I.getGameText(45),CommonTextData.I.getGameText(82),new EventProcess.EventProcessFunction( setLineUp ),
		                         CommonTextData.I.getGameText(41099),new EventProcess.EventProcessFunction( setManagement ),
		                         CommonTextData.I.getGameText(9133),new EventProcess.EventProcessFunction( setTraining ),
		                         CommonTextData.I.getGameText(56601),new EventProcess.EventProcessFunction( setTeamColor ),
		                         new EventProcess.EventProcessFunction( setSceneTeamManagement ),null);
	}
	
	public static void reqTeamBuildingList(){
		GameNetST.N.REQ2_TeamBuildingList( LoginInfo.iTeamId );
    }
	
	public override void RET2_TeamBuildingList( int iResult, BitStream val )
	{
		base.RET2_TeamBuildingList(iResult, val);
	}

    public static void reqChattingRoom(){
        string _name = new string(GameInfo.Instance.stInitMyTeam.strTeamName);
        GameNetST.N.REQUEST_RegChattingChannel(_name);
    }

    public static void reqFederationChannel()
    {
        CommonUIMain.S_Main_TeamInfo_V2 team = GameInfo.Instance.stTeamInfo;
        // Joins only when the team has a positive federation id and byIsWaiting is 0.
        if (team.iFederationId > 0 && team.byIsWaiting == 0)
        {
            GameNetST.N.REQ_JoinFederationChannel(team.iFederationId);
            GameNetST.N.REQ2_Federation_Report_Online(GameInfo.Instance.stInitMyTeam.iTeamId, team.iFederationId);
        }
    }

	public static void reqCheckMyTeamList(){
		GameNetST.N.REQUEST2_Init_CheckMyTeamList( GameInfo.Instance.m_isDevLogin,
			LoginInfo.uiLoginServerBindX,
                LoginInfo.uiLoginServerIdentity,
		                                          LoginInfo.strID,
                LoginInfo.existTeamworldId
			);
	}

    /// <summary>
    /// Same as reqCheckMyTeamList, with LoginInfo.strCPID added. This is the version Start uses.
    /// </summary>
    public static void reqCheckMyTeamListV2(){
        GameNetST.N.REQUEST2_Init_CheckMyTeamList_V2( GameInfo.Instance.m_isDevLogin,
                               LoginInfo.uiLoginServerBindX,
                               LoginInfo.uiLoginServerIdentity,
                               LoginInfo.strID,
                               LoginInfo.existTeamworldId,LoginInfo.strCPID
        );
    }

	/// <summary>
	/// Failed results are ignored. On success, the base class parses the data first, and then the
	/// main, building, management, on-air match and option requests are sent.
	/// </summary>
	public override void RESPONSE2_Init_CheckMyTeamList( int iResult, BitStream val )
	{
		if( iResult != 0 ) return;

		base.RESPONSE2_Init_CheckMyTeamList(iResult, val);

		reqMain();
		reqTeamBuildingList();
		reqTeamManagement();
        
		// 리그정보 요청!!!! 연장전 체크
		GameNetST.N.REQUEST_LeagueServer_MatchOnAirInfo( GameInfo.Instance.stInitMyTeam.iTeamId );
		GameNetST.N.REQUEST_LeagueServer_MatchOnAirInfo_FriendlyMatch( GameInfo.Instance.stInitMyTeam.iTeamId );

		// HostServer
		GameNetST.N.EPT_TEAM_REQ_GET_OPTION( GameInfo.Instance.stInitMyTeam.iTeamId );
	}
	
	public static void reqMain()
	{
		GameNetST.N.REQUEST2_Main( LoginInfo.existTeamworldId, 0 );
	}
	
	public static void reqMainTeamInfo()
	{
		GameNetST.N.REQUEST2_Main_TeamInfo();
	}
	
	/// <summary>
	/// The base class handles the response before the result check. An empty listTeamInfoPlayers
	/// triggers chat and federation joining plus the reward list requests. The PC room reward also
	/// needs the stored TODAY_REWARD value to be 1, the once flag to be unset and iPCRoomCode to be
	/// greater than 0.
	/// </summary>
	public override void RESPONSE2_Main( int iResult, BitStream val )
	{
		base.RESPONSE2_Main(iResult, val);
		if( iResult != 0 ) return;

		if( GameInfo.Instance.listTeamInfoPlayers.Count == 0 ){
	        reqChattingRoom();
            reqFederationChannel();
			
			reqTeamRewardList();

			int iDaily = TelneDor.GetInt("TODAY_REWARD");
			if( iDaily == 1 && _bTeamRewardOnce == false )
			{
				_bTeamRewardOnce = true;

				if( GameInfo.Instance.stInitMyTeam.iPCRoomCode > 0 ){
					reqTeamRewardListPCRoom();
				}
			}
		}
		
		CommonUIMain.S_Main_TeamInfo_V2 team = GameInfo.Instance.stTeamInfo;
		// Starts the rookie countdown or the next-match timer. The IsInvoking checks stop repeated
		// reqMain calls from stacking duplicate repeats, and those early returns leave _eReqState
		// unchanged.
		if( team.eGamesType == FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_ROOKIELEAGUE && team.iGamesNode <= 0 ){
			
			if( IsInvoking("invokeRepeatCreateRookieLeague") ){
				return;
			}
			
			m_bRookieCreate = false;
			InvokeRepeating("invokeRepeatCreateRookieLeague",0,1);
		}
		else{
			if( IsInvoking("invokeRepeatNextMatch") ){
				return;
			}

			InvokeRepeating("invokeRepeatNextMatch",1,1);
		}

		_eReqState = HomeReqState._FINISH;

	}

	public override void RESPONSE2_Main_TeamInfo( int iResult, BitStream val )
	{
		// On failure the labels are still redrawn from the existing stTeamInfo.
		if( iResult != 0 ){
			initTeamInfo();
			return;
		}
		
		// Reads the leading int so that the stream is positioned at the team info struct.
		int iCount = val.ReadInt();
		
		CommonUIMain.S_Main_TeamInfo_V2 _stTeamInfo = new CommonUIMain.S_Main_TeamInfo_V2();
		_stTeamInfo.Read( val );
		
		GameInfo.Instance.stTeamInfo = _stTeamInfo;
		
		initTeamInfo();
	}

	public override void RESPONSE_ObsanorCashAmount(int iResult, BitStream val)
	{
		base.RESPONSE_ObsanorCashAmount(iResult, val);
		initTeamInfo();
	}

	public static void reqTeamManagement(){
		GameNetST.N.REQUEST2_TeamManagement( LoginInfo.iTeamId );
    }
	
	public virtual void RESPONSE2_TeamManagement( int iResult, BitStream val ){
		base.RESPONSE2_TeamManagement(iResult, val);
	}

	public static void reqTeamRewardListPCRoom()
	{
		GameNetST.N.REQUEST2_TeamReward_List_PCRoom( LoginInfo.iTeamId, 1 );
	}
	
	public override void RESPONSE2_TeamReward_List_PCRoom( int iResult, BitStream val )
	{
		base.RESPONSE2_TeamReward_List_PCRoom( iResult, val );
	}

	public static void reqTeamRewardList()
	{
		GameNetST.N.REQUEST2_TeamReward_List( LoginInfo.iTeamId );
	}
	
	public override void RESPONSE2_TeamReward_List( int iResult, BitStream val )
	{
		base.RESPONSE2_TeamReward_List( iResult, val );	
	}
	
	/// <summary>
	/// Picks one of three popups. GP money is formatted with "#,#", so 12500 shows as "12,500" with
	/// the current culture's separator. A player card reads a second struct from the same stream.
	/// Other items split into bonus cards and normal items.
	/// </summary>
	public override void RESPONSE2_TeamReward_Receive( int iResult, BitStream val )
	{
		if( iResult != 0 ) return;
		
		int iPacketSize = val.ReadInt();
		
		CommonUIMain.S_TeamReward_Receive_V2 stTeamRewardReceive = new CommonUIMain.S_TeamReward_Receive_V2();
		stTeamRewardReceive.Read( val );
        
		if( stTeamRewardReceive.iRewardGP > 0 )
		{
			string strMoney = stTeamRewardReceive.iRewardGP.ToString("#,#");

			PopupInvenSingleItem _popupSkillItem = PopupManager.popupBasic<PopupInvenSingleItem>(
				PopupManager.PopupType._INVEN_ITEM_RANDOM_BOX,
				string.Empty,
				0,new EventProcess.EventProcessFunction( CurrentItemPopupClose ),
				0, null, 0, null, 0, null);
			
			if( _popupSkillItem != null ){
				_popupSkillItem.UseButActive = false;
				_popupSkillItem.SetMoneyItem(strMoney);
			}
			
			// Recorded so that CurrentItemPopupClose closes the same popup type it opened.
			mCurrentSelectItemPopup = (int)PopupManager.PopupType._INVEN_ITEM_RANDOM_BOX;
		}
		else if( stTeamRewardReceive.enItemType == FCMGameCommon.E_ItemType_V2.ITEM_TYPE_PLAYER_CARD )
		{
			CommonUIInventory.S_ItemUseReturn_NewPlayer _newPlayer = new CommonUIInventory.S_ItemUseReturn_NewPlayer();
			_newPlayer.Read( val );

			PopupInvenPlayer _popupSkillItem = PopupManager.popupBasic<PopupInvenPlayer>(
				PopupManager.PopupType._INVEN_ITEM_PLAYER, string.Empty,0,
				new EventProcess.EventProcessFunction( CurrentItemPopupClose ),
				0, null, 0, null, 0, null);
			
			_popupSkillItem.SetAddCard( _newPlayer );
			
			if( _popupSkillItem != null ){
				_popupSkillItem.UseButActive = false;
			}
			
			mCurrentSelectItemPopup = (int)PopupManager.PopupType._INVEN_ITEM_PLAYER;
		}
		else
		{
			PopupInvenSingleItem _popupSkillItem = PopupManager.popupBasic<PopupInvenSingleItem>(
				PopupManager.PopupType._INVEN_ITEM_RANDOM_BOX,
				string.Empty,
				0,
				new EventProcess.EventProcessFunction( CurrentItemPopupClose ),
				0, null, 0, null, 0, null
				);
			
			if( _popupSkillItem != null ){
				_popupSkillItem.UseButActive = false;

				if( stTeamRewardReceive.enItemType == FCMGameCommon.E_ItemType_V2.ITEM_TYPE_BONUS_CARD ){
					_popupSkillItem.SetAddItem( stTeamRewardReceive.iRewardItem );
				}else{
					_popupSkillItem.SetAddNormalItem( stTeamRewardReceive.iRewardItem );
				}
			}

			mCurrentSelectItemPopup = (int)PopupManager.PopupType._INVEN_ITEM_RANDOM_BOX;
		}
	}
	
	/// <summary>
	/// Sends one receive request for each slot marked TODAY_RECEIVE_REWARD, using the slot index,
	/// and counts the request in nDailyRecvCount. The list is saved for the later popup only when
	/// at least one request is pending. Slot 7 being claimable sets the PC room flag.
	/// </summary>
	public override void RET2_DailyTeamReward_List( int iResult, BitStream val ){
		if( iResult != 0 ) return;

		base.RET2_DailyTeamReward_List( iResult, val );
		
		int iLen = val.ReadInt();
		
		CommonUIMain.S_DailyTeamReward_List _saveData = new CommonUIMain.S_DailyTeamReward_List();
		_saveData.Read( val );

		for( int i = 0 ; i < _saveData.arrDailyRewardInfo.Length ; ++i ){
			if( _saveData.arrDailyRewardInfo[i].status == CommonUIMain.S_DailyTeamReward_List.S_RewardInfo.RewardStatus.TODAY_RECEIVE_REWARD ){
				GameNetST.N.REQ2_DailyTeamReward_Receive( i );
				++HomeMGR.I.nDailyRecvCount;
			}
		}

		if( HomeMGR.I.nDailyRecvCount > 0 ){
			bool bPcBang = false;

			if( _saveData.arrDailyRewardInfo[7].status == CommonUIMain.S_DailyTeamReward_List.S_RewardInfo.RewardStatus.TODAY_RECEIVE_REWARD )
				bPcBang = true;

			HomeMGR.I.bPcRoom = bPcBang;
			HomeMGR.I.sDailyTeamReward = _saveData;
		}
	}

	public override void RET2_DailyTeamReward_Receive( int iResult, BitStream val ){

		base.RET2_DailyTeamReward_Receive( iResult, val );

		if( iResult != 0 ) return;

		// Each successful reply lowers the count. Example: two claimable slots send two requests,
		// and the daily reward popup opens after the second reply.
		--HomeMGR.I.nDailyRecvCount;
		
		if( HomeMGR.I.nDailyRecvCount == 0 ){
			PopupManager.popupDailyReward( string.Empty, HomeMGR.I.sDailyTeamReward, HomeMGR.I.bPcRoom, null );
		}
	}

	public override void EPT_TEAM_RET_GET_OPTION( int iResult, BitStream val )
	{
		base.EPT_TEAM_RET_GET_OPTION( iResult, val );
		if( iResult != 0 ) return;
		
		// Reads the leading int so that the stream is positioned at the option struct, which is
		// then stored in GameInfo.
		int iLen = val.ReadInt();
		PacketStruct.stTeamOption option = new PacketStruct.stTeamOption();
		option.Read( val );
		
		GameInfo.Instance.stTeamOption = option;
	}
}
