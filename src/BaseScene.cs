/*
 * Serves as the shared MonoBehaviour base for every scene: it does process-wide setup once,
 * handles the Escape key, routes network responses into shared game state and popups, and switches
 * scenes. Awake runs the one-time install and table loading behind a static flag and creates the
 * shared LoginNet, and Start hides the loading overlays that SceneLoad turned on and makes Escape
 * go home by default. initGameNetLink copies this instance's handlers into delegate fields of the
 * GameNetST.N singleton, so responses reach whichever scene registered last, and a derived scene
 * can replace any of the virtual handlers. Handlers check the result code, then read the BitStream
 * field by field in a fixed order and write into GameInfo.Instance, HomeMGR.I or a popup, so every
 * read must match the server's layout exactly. Scene changes load by SceneLoadState ordinal and
 * remember the previous level in static state for ScenePrevLoad.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using static CommonUIMain;
using static FCMGameCommon;
using System.Reflection;

using UnityEngine;

public class BaseScene : MonoBehaviour
{
	/* Scene loading state */
	public enum SceneLoadState
	{
		/// <summary>
		/// Each member's ordinal is passed to Application.LoadLevelAsync as a build index in
		/// SceneLoad, so _INTRO_LOGO is index 0 and _MATCH2D is index 12; inserting or reordering
		/// members changes which scene every navigation method opens, and the build settings list
		/// has to stay in the same order.
		/// </summary>
		_INTRO_LOGO,
		_INTRO_PATCH,
		_INTRO_LOGIN,
		_HOME_HOME,
		_HOME_TACTICS,
		_HOME_TEAM_MANAGEMENT,
		_HOME_LEAGUE,
		_HOME_CUSTOM_LEAGUE,
		_HOME_SHOPPING_CENTER,
		_HOME_INVENTORY,
		_HOME_NEWS,
		_CREATE_TEAM,
		_MATCH2D,
	};

	/* ESC key state */
	protected enum EscapeState
	{
		/// <summary>
		/// keyEscape reports which of these happened: _NOT_ESCAPE when input is blocked,
		/// _CLOSE_POPUP when it closed the top block panel, _BACK when it fell through to
		/// _eventEscape; keyEscape itself never returns _INIT.
		/// </summary>
		_INIT,
		_NOT_ESCAPE,
		_CLOSE_POPUP,
		_BACK,
	};

	public enum LoginState
	{
		_INIT,
		_LOG_OUT,
		_LOG_IN,
		_RE_LOG_IN,
	}
	/// <summary>
	/// Static, so the value is shared by every scene instance and survives scene loads; it starts
	/// at _INIT for the process.
	/// </summary>
	public static LoginState _eLoginState = LoginState._INIT;

	/// <summary>
	/// Shared by all scenes; Awake creates it only while it is still null, so the first scene to
	/// awake builds the single instance and later scenes reuse it.
	/// </summary>
	public static LoginNet _loginNet = null;

	//Resource
	public UILabel _lbFund;
	/// <summary>
	/// These three labels are optional per scene: reflash_Fund_Cash_GoldenBall skips any that is
	/// not assigned, so a scene can show only some of the currencies.
	/// </summary>
	public UILabel _lbCash;
	public UILabel _lbGoldenBall;
	public UISprite _spGoldenBall;
	
	public GameObject goRankingSearch;		//!< GUI object for CommonTimerProcess - RankingSearchTimer

	public UIImageButtonActive _btActiveHelp;
	
	/// <summary>
	/// Static guard for the one-time setup in Awake; being static it stays true across scene loads,
	/// so the install and table loading run once per process no matter how many scenes derive from
	/// this class. It is set only after all three setup calls return, so an exception in one leaves
	/// it false and the next Awake repeats the whole block.
	/// </summary>
	private static bool bOnce;

	/// <summary>
	/// Action run by keyEscape when no block panel is open. Start sets it to sceneHome; a derived
	/// scene that wants a different back action assigns it after calling base.Start, otherwise the
	/// base assignment overwrites it. If it is null, Escape does nothing visible but keyEscape
	/// still returns _BACK.
	/// </summary>
	public EventProcess.EventProcessFunction _eventEscape;

	/// <summary>
	/// Source of temporary negative keys for players that arrive with ID 0 in
	/// RESPONSE2_TeamManagement. It starts at -1 and is post-decremented, so the first such player
	/// gets -1, the next -2, and so on; it is not reset between responses, so later responses
	/// continue below the last key handed out, which stays unique because the dictionary is cleared
	/// before each fill.
	/// </summary>
	private int nGhostCaptainTempIndexCount = -1;

	/// <summary>
	/// Build index of the scene that was active when SceneLoad was last called, or -1 before any
	/// SceneLoad; static so it survives the very load it records.
	/// </summary>
	private static int mPrevScene = -1;

	/*************************************************************/
	// Value
	// Function

	protected virtual void Awake()
	{
		/* once called */
		if(!bOnce)
		{
			// The order is kept on purpose: install first, then the Lua data load, then the base
			// static tables, all before any scene code that may read them.
			TelneDor.Instance.Install();
		
			/* Load Lua table from external file */
			AMisc.LoadLuaFromExternal();
		
			/* Load client type */
			StaticTableLoader.Instance.LoadTableBase();
			
			bOnce = true;
		}
		
		// A scene that awakes after the first one does not create a second login object; the
		// static field already holds it.
		if(_loginNet == null)
		{
			_loginNet = new LoginNet();
		}

		GameNet gameNet = GameNetST.N;
		// Clears the flag that keyEscape checks, so Escape handling works again in each newly
		// awoken scene even if the flag was set earlier.
		PopupManager.bisGameEndDisConnect = false;
	}

	// Use this for initialization
	protected virtual void Start()
	{
		// SceneLoad turns the scene-loading overlay on before the level loads; turning it and the
		// request-loading indicator off here ends that overlay once the new scene has started.
		PopupManager.SceneLoading(false);
		PopupManager.ReqLoading(false, 1f, string.Empty);
		
		// Default back action for every scene; see _eventEscape for how a derived scene replaces
		// it.
		_eventEscape = sceneHome;
	}

	// Update is called once per frame
	protected virtual void Update() 
	{
		// Key polling runs every frame through the virtual updateKey, so a derived scene can
		// replace or extend the key handling while keeping the rest of Update.
		updateKey();	
	}
	
	/// <summary>
	/// Unity calls this both when the app gains and when it loses focus; focusStatus is not
	/// checked, so the navigation UI is disabled on either change.
	/// </summary>
	private void OnApplicationFocus(bool focusStatus)
    {
    	DisableSystemUI.DisableNavUI();
    }
    
    protected virtual void OnApplicationQuit()
    {
    }

    /// <summary>
    /// Refreshes the currency labels, then syncs the ranking-search object with the shared timer:
    /// the object is handed to CommonTimerProcess and shown only while that process has the
    /// RankingSearchTimer invoke pending. RESPONSE2_GetTeamFund and RET2_GoldenballAmount call this
    /// right after storing a new value, so the labels follow the data.
    /// </summary>
    protected virtual void initTeamInfo()
    {
		reflash_Fund_Cash_GoldenBall();
		
		//!< go ranking search
		CommonTimerProcess.I.setRankingSearchObject(goRankingSearch);	
		if(goRankingSearch != null)
		{
			goRankingSearch.SetActive(CommonTimerProcess.I.IsInvoking("RankingSearchTimer"));
		}
    }

    /// <summary>
    /// Writes fund, cash and golden ball counts from GameInfo.Instance into the labels with the
    /// "#,#" group format; for example a fund of 1234567 shows as 1,234,567 when the current
    /// culture uses a comma group separator.
    /// </summary>
    public void reflash_Fund_Cash_GoldenBall()
	{
		if (_lbFund != null) {
			// The positive check matters because "#,#" formats zero as an empty string; zero, and
			// any negative fund, is shown as "0" instead.
			_lbFund.text = (GameInfo.Instance.stTeamInfo.i64Fund > 0) ? GameInfo.Instance.stTeamInfo.i64Fund.ToString ("#,#") : "0";
		}
		
		if (_lbCash != null) {
			_lbCash.text = (GameInfo.Instance.stCash.uiTotal > 0) ? GameInfo.Instance.stCash.uiTotal.ToString ("#,#") : "0";
		}
		
		if (_lbGoldenBall != null) {
			_lbGoldenBall.text = (GameInfo.Instance.m_iGoldenball > 0) ? GameInfo.Instance.m_iGoldenball.ToString ("#,#") : "0";
		}
	    
	}
	
	// Private function
	// virtual
	protected virtual void updateKey()
	{
		// GetKeyDown is true only in the frame the key goes down, so holding Escape triggers a
		// single keyEscape call.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			keyEscape();
		}
	}
	
	//!< key event
	protected EscapeState keyEscape()
	{
		// Escape is ignored while a request-loading indicator is up or after a game-end
		// disconnect, so no popup closes and no scene change starts during those states.
		if(PopupManager.bIsReqLoading)
			return EscapeState._NOT_ESCAPE;
		
		if(PopupManager.bisGameEndDisConnect)
			return EscapeState._NOT_ESCAPE;
		
		// Block panels are treated as a stack: only the last one in the list, the most recently
		// opened, is closed per press. With two panels open, the first press closes the second,
		// the next closes the first, and only a third press reaches _eventEscape.
		List<GameObject> ltObjs = EventTweenUIPanelActiveState._ltgoUseBlockPanelObjects;
		if( ltObjs.Count > 0 ) {
			GameObject temp = ltObjs[ltObjs.Count-1];
			PopupManager.ClosePopup(temp);
			return EscapeState._CLOSE_POPUP;
		}
		
		if(_eventEscape != null)
			_eventEscape();
		
		return EscapeState._BACK;
	}
	
	/// <summary>
	/// Empty hook; a derived scene overrides it to react to its tutorial button.
	/// </summary>
	public virtual void eventClickTutorial()
	{
		
	}

	/// <summary>
	/// Registers every response handler group on GameNetST.N: game server, league server and its
	/// sub-handlers, the game packet dispatcher, match server, and federation.
	/// InitDelegateClientToGamePacketDispatcher runs twice, once inside InitDelegateGame and again
	/// here; both runs assign the same handlers, so the second only repeats them.
	/// </summary>
	protected virtual void initGameNetLink()
	{
		// Game Server
		InitDelegateGame();
		// Club Server
		InitDelegateClientToLeague();
		InitDelegateClientToLeagueSub();
		InitDelegateClientToGamePacketDispatcher();
		// Match Server
		InitDelegateMatchServer();
		InitDelegateFeration();
	}

	/// <summary>
	/// Each line assigns with =, replacing whatever handler a previous scene registered for that
	/// packet, so after this runs the responses go to this scene instance. The handlers are virtual
	/// and are bound through this, so a derived scene's override is what gets stored and called,
	/// not the base body.
	/// </summary>
	public void InitDelegateGame() 
	{			
		InitDelegateClientToGamePacketDispatcher();
		
		GameNetST.N._delegateRESPONSE2_Init_CheckMyTeamList = RESPONSE2_Init_CheckMyTeamList;
		
		GameNetST.N._delegateRESPONSE2_Main = RESPONSE2_Main;
		GameNetST.N._delegateRESPONSE2_Main_TeamInfo = RESPONSE2_Main_TeamInfo;
		
		GameNetST.N._delegateRESPONSE2_TeamCreation_TeamName_Check = RESPONSE2_TeamCreation_TeamName_Check;
		GameNetST.N._delegateRESPONSE2_TeamCreation_LicensePlayerList = RESPONSE2_TeamCreation_LicensePlayerList;
		GameNetST.N._delegateRESPONSE2_TeamCreation_CityList = RESPONSE2_TeamCreation_CityList;
		GameNetST.N._delegateRESPONSE2_TeamCreation_End = RESPONSE2_TeamCreation_End;
		
		GameNetST.N._delegateRESPONSE2_News_List = RESPONSE2_News_List;
		GameNetST.N._delegateRESPONSE2_News_Delete = RESPONSE2_News_Delete;
		GameNetST.N._delegateRESPONSE2_News_Read = RESPONSE2_News_Read;
		GameNetST.N._delegateRESPONSE2_News_SetListRead = RESPONSE2_News_SetListRead;
		GameNetST.N._delegateRESPONSE2_News_DeleteList = RESPONSE2_News_DeleteList;
		
		GameNetST.N._delegateRESPONSE2_TodayMissionList = RESPONSE2_TodayMissionList;
		GameNetST.N._delegateRESPONSE2_MissionCheck = RESPONSE2_MissionCheck;
		GameNetST.N._delegateRESPONSE2_MissionReceiveReward = RESPONSE2_MissionReceiveReward;
		
		GameNetST.N._delegateRESPONSE2_KeepAlive = RESPONSE2_KeepAlive;
		// The delegate and the handler carry different prefixes here and on a few lines below;
		// only the (int, BitStream) signature has to match for the method group to bind.
		GameNetST.N._delegateRESPONSE_DropNotiByGameServer = Reponse_DropNotiByGameServer;

		GameNetST.N._delegateRESPONSE2_XTrapAlive = RESPONSE2_XTrapAlive;
		GameNetST.N._delegateRESPONSE_ServerBusy = RESPONSE2_ServerBusy;
		
		GameNetST.N._delegateRESPONSE2_TeamReward_List = RESPONSE2_TeamReward_List;
		GameNetST.N._delegateRESPONSE2_TeamReward_Receive = RESPONSE2_TeamReward_Receive;
		
		GameNetST.N._delegateRESPONSE2_SystemMessage = RESPONSE2_SystemMessage;
		
		GameNetST.N._delegateRESPONSE2_SecondPWAuth = RESPONSE2_SecondPWAuth;
		
		GameNetST.N._delegateRESPONSE2_GetServerTime = RESPONSE2_GetServerTime;
		
		GameNetST.N._delegateRESPONSE2_TeamReward_Update = RESPONSE2_TeamReward_Update;

		GameNetST.N._delegateRESPONSE2_NationCityList = RESPONSE2_NationCityList;
		
		GameNetST.N._delegateRESPONSE2_TeamReward_List_PCRoom = RESPONSE2_TeamReward_List_PCRoom;
		
		GameNetST.N._delegateRESPONSE2_CashItemRefundCompleteNoti = RESPONSE2_CashItemRefundCompleteNoti;
		
		GameNetST.N._delegateRESPONSE2_Event_Attendance_List = RESPONSE2_Event_Attendance_List;
		GameNetST.N._delegateRESPONSE_HBOLoginPCRoomBillUpdate = Reponse_HBOLoginPCRoomBillUpdate;
		
		GameNetST.N._delegateRESPONSE2_Event_Collect_List = RESPONSE2_Event_Collect_List;
		GameNetST.N._delegateRESPONSE2_Event_Collect_Reward_Receive = RESPONSE2_Event_Collect_Reward_Receive;
		
		
		GameNetST.N._delegateRET2_TeamBuildingList = RET2_TeamBuildingList;
		GameNetST.N._delegateRET2_TeamTitle_Info = RET2_TeamTitle_Info;
		GameNetST.N._delegateRET2_GoldenballAmount = RET2_GoldenballAmount;
		
		GameNetST.N._delegateRET2_DailyTeamReward_List = RET2_DailyTeamReward_List;
		GameNetST.N._delegateRET2_DailyTeamReward_Receive = RET2_DailyTeamReward_Receive;
		
		GameNetST.N._delegateRET3_News_List = RET3_News_List;
		GameNetST.N._delegateRET3_News_Read = RET3_News_Read;
		
		//
		GameNetST.N._delegateRESPONSE2_TeamManagement = RESPONSE2_TeamManagement;
		GameNetST.N._delegateRESPONSE2_TeamManagement_TeamInfo_Basic = RESPONSE2_TeamManagement_TeamInfo_Basic;
		GameNetST.N._delegateRESPONSE2_TeamManagement_TeamInfo_Best11 = RESPONSE2_TeamManagement_TeamInfo_Best11;
		GameNetST.N._delegateRESPONSE2_TeamManagement_TeamInfo_TeamHistory = RESPONSE2_TeamManagement_TeamInfo_TeamHistory;
		GameNetST.N._delegateRESPONSE2_TeamManagement_TeamManagement_PlayerContractInfo = RESPONSE2_TeamManagement_TeamManagement_PlayerContractInfo;
		GameNetST.N._delegateRESPONSE2_TeamManagement_UpdateTeamFormation = RESPONSE2_TeamManagement_UpdateTeamFormation;
		GameNetST.N._delegateRESPONSE2_TeamManagement_PlayerRenewContract = RESPONSE2_TeamManagement_PlayerRenewContract;
		GameNetST.N._delegateRESPONSE2_TeamManagement_PlayerReamove = RESPONSE2_TeamManagement_PlayerReamove;
		GameNetST.N._delegateRESPONSE2_TeamManagement_PlayerInfo_Record = RESPONSE2_TeamManagement_PlayerInfo_Record;
		GameNetST.N._delegateRESPONSE2_TeamManagement_PlayerChangeName = RESPONSE2_TeamManagement_PlayerChangeName;
		GameNetST.N._delegateRESPONSE2_TeamManagement_PlayerChangeName_Check = RESPONSE2_TeamManagement_PlayerChangeName_Check;
		GameNetST.N._delegateRESPONSE2_TeamManagement_PlayerInfo_Draft = RESPONSE2_TeamManagement_PlayerInfo_Draft;
		GameNetST.N._delegateRESPONSE2_TeamManagement_PlayerInfo_Trial = RESPONSE2_TeamManagement_PlayerInfo_Trial;
		
		GameNetST.N._delegateRESPONSE2_TeamManagement_PlayerInfo_LicensePlayer = RESPONSE2_TeamManagement_PlayerInfo_LicensePlayer;
	
		GameNetST.N._delegateRESPONSE2_PlayerInfo_AbilUp = RESPONSE2_PlayerInfo_AbilUp;
		GameNetST.N._delegateRESPONSE2_TeamManagement_PlayerInfo_AbilHistory = RESPONSE2_TeamManagement_PlayerInfo_AbilHistory;
		GameNetST.N._delegateRESPONSE2_TeamManagement_SetAutoSquade = RESPONSE2_TeamManagement_SetAutoSquade;
	
		GameNetST.N._delegateRESPONSE2_TeamManagement_PlayerTeamKindSet = RESPONSE2_TeamManagement_PlayerTeamKindSet;
			

		GameNetST.N._delegateRESPONSE2_TeamManagement_PlayerInfo_FA = RESPONSE2_TeamManagement_PlayerInfo_FA;
		
		GameNetST.N._delegateRESPONSE2_TeamManagement_PlayerList = RESPONSE2_TeamManagement_PlayerList;
		GameNetST.N._delegateRESPONSE2_TeamManagement_PlayerCombine = RESPONSE2_TeamManagement_PlayerCombine;
		GameNetST.N._delegateRESPONSE2_TeamManagement_PlayerAgeLockSlot_SetPlayer = RESPONSE2_TeamManagement_PlayerAgeLockSlot_SetPlayer;
		GameNetST.N._delegateRESPONSE2_TeamManagement_PlayerProtectAbilDeclineSlot_Remove = RESPONSE2_TeamManagement_PlayerProtectAbilDeclineSlot_Remove;
		GameNetST.N._delegateRESPONSE2_TeamManagement_AutoStartingLineupConfig_Set = RESPONSE2_TeamManagement_AutoStartingLineupConfig_Set;
		GameNetST.N._delegateRESPONSE2_TeamManagement_TeamFormt_Update = RESPONSE2_TeamManagement_TeamFormt_Update;
		GameNetST.N._delegateRESPONSE2_TeamManagement_TeamColor_Set = RESPONSE2_TeamManagement_TeamColor_Set;
		
		GameNetST.N._delegateRESPONSE2_TeamManagement_PlayerEnchant = RESPONSE2_TeamManagement_PlayerEnchant;
		
	
		
		GameNetST.N._delegateRESPONSE2_TeamManagement_TeamFormt_On = RESPONSE2_TeamManagement_TeamFormt_On;
		GameNetST.N._delegateRESPONSE2_TeamManagement_TeamFormt_Off = RESPONSE2_TeamManagement_TeamFormt_Off;
		GameNetST.N._delegateRESPONSE2_TeamManagement_PlayerReamove_Exp = RESPONSE2_TeamManagement_PlayerReamove_Exp;
		GameNetST.N._delegateRESPONSE2_TeamManagement_Player_Set_PlayingNationId = RESPONSE2_TeamManagement_Player_Set_PlayingNationId;
	
		
		GameNetST.N._delegateRET2_TeamManagement_ReExperience_Info = RET2_TeamManagement_ReExperience_Info;
		
		GameNetST.N._delegateRET_UFG_Offer_Step3 = RET_UFG_Offer_Step3;
		GameNetST.N._delegateRET2_UFG_OfferAcceptReject = RET2_UFG_OfferAcceptReject;
		
		GameNetST.N._delegateRESPONSE2_TrainingCenter_TrainingMatchDone_Load = RESPONSE2_TrainingCenter_TrainingMatchDone_Load;
		GameNetST.N._delegateRESPONSE2_TrainingCenter_TrainingMatch_Start = RESPONSE2_TrainingCenter_TrainingMatch_Start;
		GameNetST.N._delegateRESPONSE2_TrainingCenter_TrainingMatch_Finished = RESPONSE2_TrainingCenter_TrainingMatch_Finished;
		GameNetST.N._delegateRESPONSE2_TrainingCenter_TrainingScheduleLoad = RESPONSE2_TrainingCenter_TrainingScheduleLoad;
		GameNetST.N._delegateRESPONSE2_TrainingCenter_TrainingUpdate = RESPONSE2_TrainingCenter_TrainingUpdate;
		GameNetST.N._delegateRESPONSE2_TrainingCenter_TrainingStart = RESPONSE2_TrainingCenter_TrainingStart;
		GameNetST.N._delegateRESPONSE2_TrainingCenter_TrainingCancel = RESPONSE2_TrainingCenter_TrainingCancel;
		GameNetST.N._delegateRESPONSE2_TrainingCenter_TrainingFinish = RESPONSE2_TrainingCenter_TrainingFinish;
		GameNetST.N._delegateRESPONSE2_TrainingMatchTeam_Load = RESPONSE2_TrainingMatchTeam_Load;
	
		
		//
		GameNetST.N._delegateRESPONSE2_LeagueCenter_SystemGames = RESPONSE2_LeagueCenter_SystemGames;
		GameNetST.N._delegateRET3_LeagueCenter_SystemGames = RET3_LeagueCenter_SystemGames;
		GameNetST.N._delegateRESPONSE2_LeagueCenter_SystemGames_Best11Players = RESPONSE2_LeagueCenter_SystemGames_Best11Players;
		GameNetST.N._delegateRESPONSE2_LeagueCenter_SystemGames_PlayerRanking = RESPONSE2_LeagueCenter_SystemGames_PlayerRanking;
		GameNetST.N._delegateRESPONSE2_LeagueCenter_SystemGames_GamesHistory = RESPONSE2_LeagueCenter_SystemGames_GamesHistory;
		GameNetST.N._delegateRESPONSE2_LeagueCenter_SystemGames_AllCityGamesLevel = RESPONSE2_LeagueCenter_SystemGames_AllCityGamesLevel;
		GameNetST.N._delegateRESPONSE2_LeagueCenter_GamesSchedule = RESPONSE2_LeagueCenter_GamesSchedule;
		GameNetST.N._delegateRESPONSE2_LeagueCenter_GamesSchedule_DetailView = RESPONSE2_LeagueCenter_GamesSchedule_DetailView;
		GameNetST.N._delegateRESPONSE2_LeagueCenter_FriendlyRankingList = RESPONSE2_LeagueCenter_FriendlyRankingList;
		GameNetST.N._delegateRESPONSE2_LeagueCenter_UG_CreateNew = RESPONSE2_LeagueCenter_UG_CreateNew;
		GameNetST.N._delegateRESPONSE2_LeagueCenter_UG_Join = RESPONSE2_LeagueCenter_UG_Join;
		GameNetST.N._delegateRESPONSE2_LeagueCenter_UG_List = RESPONSE2_LeagueCenter_UG_List;
		GameNetST.N._delegateRESPONSE2_LeagueCenter_UG_Info = RESPONSE2_LeagueCenter_UG_Info;
		GameNetST.N._delegateRESPONSE2_LeagueCenter_UG_PlayerRanking = RESPONSE2_LeagueCenter_UG_PlayerRanking;
		GameNetST.N._delegateRESPONSE2_LeagueCenter_UG_TeamRanking = RESPONSE2_LeagueCenter_UG_TeamRanking;
		GameNetST.N._delegateRESPONSE2_LeagueCenter_BettingMatch = RESPONSE2_LeagueCenter_BettingMatch;
		GameNetST.N._delegateRESPONSE2_LeagueCenter_GamesSchedule_TeamFormt_Update = RESPONSE2_LeagueCenter_GamesSchedule_TeamFormt_Update;
		
		//
		GameNetST.N._delegateRESPONSE2_Inventory_Item_Load = RESPONSE2_Inventory_Item_Load;
		GameNetST.N._delegateRESPONSE2_Inventory_Item_Delete = RESPONSE2_Inventory_Item_Delete;
		GameNetST.N._delegateRESPONSE2_Inventory_Item_Use = RESPONSE2_Inventory_Item_Use;
		GameNetST.N._delegateRESPONSE2_Inventory_Item_Use_TeamUniformChangeCard_0 = RESPONSE2_Inventory_Item_Use_TeamUniformChangeCard_0;
		
		GameNetST.N._delegateRESPONSE2_ItemPresent_List = RESPONSE2_ItemPresent_List;
		GameNetST.N._delegateRESPONSE2_ItemPresent_Receive = RESPONSE2_ItemPresent_Receive;
		GameNetST.N._delegateRESPONSE2_ItemPresent_Delete = RESPONSE2_ItemPresent_Delete;
		
		GameNetST.N._delegateRESPONSE2_Item_UsingPeriod = RESPONSE2_Item_UsingPeriod;

		GameNetST.N._delegateRESPONSE2_PremiumInven_Item_Load = RESPONSE2_PremiumInven_Item_Load;
		GameNetST.N._delegateRESPONSE2_PremiumInven_Item_MoveToInven = RESPONSE2_PremiumInven_Item_MoveToInven;
		GameNetST.N._delegateRESPONSE2_PremiumInven_Item_Delete = RESPONSE2_PremiumInven_Item_Delete;
		
		GameNetST.N._delegateRESPONSE2_BonusCard_List = RESPONSE2_BonusCard_List;
		GameNetST.N._delegateRESPONSE2_BonusCard_Delete = RESPONSE2_BonusCard_Delete;
		GameNetST.N._delegateRESPONSE2_BonusCard_Use = RESPONSE2_BonusCard_Use;
		
		GameNetST.N._delegateRESPONSE2_Inventory_Item_UserResell = RESPONSE2_Inventory_Item_UserResell;
		
		GameNetST.N._delegateRESPONSE2_ItemPresent_ReceiveAll = RESPONSE2_ItemPresent_ReceiveAll;
	
		GameNetST.N._delegateRET2_ShoppingCenter_TeamFund_Load = RET2_ShoppingCenter_TeamFund_Load;
		GameNetST.N._delegateRET2_ShoppingCenter_Item_Buy = RET2_ShoppingCenter_Item_Buy;
		GameNetST.N._delegateRET2_ShoppingCenter_GiftRecvTeamSearch = RET2_ShoppingCenter_GiftRecvTeamSearch;

	}
	
	/// <summary>
	/// Binds the league-server responses; the team fund and cash amount handlers are bound only in
	/// this group, so a scene that wants RESPONSE2_GetTeamFund to refresh its labels needs this
	/// group registered as well as InitDelegateGame.
	/// </summary>
	public void InitDelegateClientToLeague()
	{
		GameNetST.N._delegateRESPONSE_LeagueServer_MatchOnAirInfo = RESPONSE_LeagueServer_MatchOnAirInfo;
		GameNetST.N._delegateRESPONSE_LeagueServer_MatchEventMessage = RESPONSE_LeagueServer_MatchEventMessage;
		GameNetST.N._delegateRESPONSE2_LeagueServer_OnAirList = RESPONSE2_LeagueServer_OnAirList;
		GameNetST.N._delegateRESPONSE2_LeagueServer_PracticeMatch_TeamLoad = RESPONSE2_LeagueServer_PracticeMatch_TeamLoad;
		GameNetST.N._delegateRESPONSE2_GMLeagueServerKeepAlive = RESPONSE2_GMLeagueServerKeepAlive;
		GameNetST.N._delegateRESPONSE2_GMLeagueServer_MatchServerList = RESPONSE2_GMLeagueServer_MatchServerList;
		GameNetST.N._delegateRESPONSE_LeagueServer_PeriodicMatchScoreInfo = RESPONSE_LeagueServer_PeriodicMatchScoreInfo;
		GameNetST.N._delegateRESPONSE_LeagueServer_ScoreChangeInfo = RESPONSE_LeagueServer_ScoreChangeInfo;
		GameNetST.N._delegateRESPONSE2_LeagueCenter_BettingMatchList = RESPONSE2_LeagueCenter_BettingMatchList;
		
		GameNetST.N._delegateRESPONSE2_PacketDispatcher_Main_LeagueServer = RESPONSE2_PacketDispatcher_Main_LeagueServer;
		GameNetST.N._delegateRESPONSE2_TeamTitle_Info_LeagueServer = RESPONSE2_TeamTitle_Info_LeagueServer;
		
		GameNetST.N._delegateRESPONSE2_GetTeamFund = RESPONSE2_GetTeamFund;
		GameNetST.N._delegateRESPONSE_ObsanorCashAmount = RESPONSE_ObsanorCashAmount;
		
	}

	public void InitDelegateClientToLeagueSub()
	{
		GameNetST.N._delegateRESPONSE2_COMPETITION_LG_LIST_OF_MATCH = RESPONSE2_COMPETITION_LG_LIST_OF_MATCH;
		GameNetST.N._delegateRESPONSE2_COMPETITION_LG_MATCH_SCHEDULE = RESPONSE2_COMPETITION_LG_MATCH_SCHEDULE;
	}
	
	public void InitDelegateClientToGamePacketDispatcher()
	{
		GameNetST.N._delegateRESPONSE2_PacketDispatcher_Main_GameServer = RESPONSE2_PacketDispatcher_Main_GameServer;
		
		GameNetST.N._delegateEPT_TEAM_RET_TEAMINFO = EPT_TEAM_RET_TEAMINFO;
		GameNetST.N._delegateEPT_TEAM_RET_GET_OPTION = EPT_TEAM_RET_GET_OPTION;
	}
	
	public void InitDelegateMatchServer()
	{
		GameNetST.N._delegateRESPONSE_MatchServer_StartMatch = RESPONSE_MatchServer_StartMatch;
		GameNetST.N._delegateRESPONSE_MatchServer_FailMatchLiveBroadcast = RESPONSE_MatchServer_FailMatchLiveBroadcast;
		GameNetST.N._delegateRESPONSE_MatchServer_SuccessMatchLiveBroadcast = RESPONSE_MatchServer_SuccessMatchLiveBroadcast;
		GameNetST.N._delegateRESPONSE_MatchServer_MatchLiveBroadcastData = RESPONSE_MatchServer_MatchLiveBroadcastData;
		GameNetST.N._delegateRESPONSE_MatchServer_MatchLiveBroadcastExit = RESPONSE_MatchServer_MatchLiveBroadcastExit;
		GameNetST.N._delegateRESPONSE_MatchServer_MatchTactics = RESPONSE_MatchServer_MatchTactics;
		GameNetST.N._delegateRESPONSE_MatchServer_UpdatePlayerRollList = RESPONSE_MatchServer_UpdatePlayerRollList;
		GameNetST.N._delegateRESPONSE_MatchServer_MatchLiveBroadcastEnd = RESPONSE_MatchServer_MatchLiveBroadcastEnd;
		GameNetST.N._delegateRESPONSE_MatchServer_MatchLiveBroadcastEnd_V2 = RESPONSE_MatchServer_MatchLiveBroadcastEnd_V2;
		GameNetST.N._delegateRESPONSE2_GMMatchServerKeepAlive = RESPONSE2_GMMatchServerKeepAlive;
		GameNetST.N._delegateRESPONSE2_MatchServer_InjuryAnnounce = RESPONSE2_MatchServer_InjuryAnnounce;
		GameNetST.N._delegateRESPONSE2_ManagerShoutOrder = RESPONSE2_ManagerShoutOrder;
		GameNetST.N._delegateRESPONSE_MatchServer_MatchMobileScoreBoardData = RESPONSE_MatchServer_MatchMobileScoreBoardData;
	}

	public void InitDelegateFeration()
	{
		GameNetST.N._delegateRET2_Federation_Buff_List = RET2_Federation_Buff_List;
		GameNetST.N._delegateRET2_Federation_MemberList = RET2_Federation_MemberList;
	}

	#region RET
	/// <summary>
	/// Reads and logs only the header of the team player info packet; nothing is stored. The name's
	/// read length is computed from the int read just before it, so these reads must keep their
	/// order.
	/// </summary>
	public virtual void RESPONSE2_TeamManagement_TeamPlayer_InfoList(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
		
		int     iPacketSize = val.ReadInt();							//!< val structure size
		
		uint    uiType = val.ReadUInt();							//$ Response1
		uint    uiResult = val.ReadUInt();								//$ NormalResult
		
		int      iTeamNameSize = val.ReadInt();							//$ 100
		string    strTeamName = val.ReadString(iTeamNameSize*2);		//$ 100
		uint    iFame = val.ReadUInt();						//$ 100

		Debug.Log(iPacketSize + " " + uiType + " " + uiResult + " " + iTeamNameSize + " " + strTeamName + " "+ iFame);
		
		
	}
	
	/// <summary>
	/// The header is three ints, 12 bytes, so team data follows only when the reported size is
	/// larger; with a size of exactly 12 the two player caches are still cleared but stInitMyTeam
	/// keeps its previous contents.
	/// </summary>
	public virtual void RESPONSE2_Init_CheckMyTeamList(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
		int iPacketSize = val.ReadInt();				   //!< val structure size
		int iType = val.ReadInt();						   //$ Response1
		int iCount = val.ReadInt();
		
		GameInfo.Instance.listTeamInfoPlayers.Clear ();
		GameInfo.Instance.dicTeamInfoPlayers.Clear ();
		
		if (iPacketSize > 12)
			GameInfo.Instance.stInitMyTeam.Read (val);
	}

	/// <summary>
	/// Parses the main screen packet into the team info, ranking, game schedule and training lists,
	/// then, only when the schedule list was empty before this parse, registers a local push
	/// notification for each upcoming league match in the schedule.
	/// </summary>
	public virtual void RESPONSE2_Main(int iResult, BitStream val)
	{
		// Taken before AMiscPacket.Main fills listGameSchedule; checked after the parse, the list
		// would already hold the new entries and no push would be registered.
		bool isFirstEnter = (GameInfo.Instance.listGameSchedule.Count == 0)?true:false;

		List<S_Main_LgCup_Report_V2> list = new List<S_Main_LgCup_Report_V2>();
		AMiscPacket.Main(ref GameInfo.Instance.stTeamInfo, ref GameInfo.Instance.stTeamRanking,
		                 ref list,
		                 ref GameInfo.Instance.listGameSchedule, 
		                 ref GameInfo.Instance.listTraningInfo,
		                 val);



		#region NOTIFICATION_PUSH
		if( isFirstEnter )
		{
			foreach (CommonUIMain.S_Main_GamesSchedule_V2 data in GameInfo.Instance.listGameSchedule)
			{
				// Only the four league game types get a push; every other game type in the
				// schedule is skipped.
				if( data.eGamesType == E_GAMES_TYPE_T.GAMES_TYPE_AMALEAGUE
				   || data.eGamesType == E_GAMES_TYPE_T.GAMES_TYPE_NATIONALLEAGUE
				   || data.eGamesType == E_GAMES_TYPE_T.GAMES_TYPE_PROLEAGUE
				   || data.eGamesType == E_GAMES_TYPE_T.GAMES_TYPE_ROOKIELEAGUE)
				{
					// Both times are converted to DateTime and the difference is built as a
					// DateTime from ticks, then turned into a TimeSpan; a match already in the
					// past yields a gap of zero instead of a negative value, which a DateTime
					// could not hold.
					DateTime serverTime = GameInfo.Instance.stTeamInfo.timeServerCurrent.GetDateTime();
					DateTime gameTime = data.timeMatch.GetDateTime();
					DateTime gap;
					if( gameTime.Ticks < serverTime.Ticks )
					{
						gap = new DateTime(0);
					}
					else
					{
						gap = new DateTime(gameTime.Ticks-serverTime.Ticks);
					}

					TimeSpan span = new TimeSpan(gap.Ticks);
					// pushTime is the seconds until the match plus 900. For a match 2 hours ahead,
					// 7200 + 900 gives 8100; for a past or current match the gap is 0, so pushTime
					// is 900 and the check below rejects it because pushTime - 900 is not above
					// zero.
					int pushTime = (int)span.TotalSeconds + 900;

	                if(pushTime-900 > 0)
	                {
	                    // Packs the match time as hour times 100 plus minutes cut down to tens by
	                    // integer division; 19:47 gives 1900 + 40 = 1940.
	                    int hour = data.timeMatch.GetHour() * 100 + data.timeMatch.GetMinute() /10 * 10;	//시간
	                    
	                    // The team names are fixed char buffers ending in '\0'; these loops count
	                    // up to the terminator and copy only that prefix, so "ABC\0\0" becomes
	                    // "ABC". Each buffer must contain a terminator for the count loop to stop
	                    // inside it.
	                    int count = 0;
	                    while(GameInfo.Instance.stInitMyTeam.strTeamName[count] != '\0')
	                    {
	                        count++;
	                    }
	                    char[] myName = new char[count];
	                    for(int i = 0; i < count; i++)
	                    {
	                        myName[i] = GameInfo.Instance.stInitMyTeam.strTeamName[i];
	                    }
	                    
	                    count = 0;
	                    while(data.strOppTeamName[count] != '\0')
	                    {
	                        count++;
	                    }
	                    char[] oppName = new char[count];
	                    for(int i = 0; i < count; i++)
	                    {
	                        oppName[i] = data.strOppTeamName[i];
	                    }
	                    
	                    string A = new string(myName);
	                    string B = new string(oppName);

	                    // The message is the packed time, ". ", both team names joined by " VS ",
	                    // a newline, then a localized text line; the push title is a separate
	                    // localized text.
	                    string msg = hour.ToString() + ". " + A + " VS " +B + '\n' + CommonTextData.I.getGameText(65353);
	                    int idx = NativeHandler.Ins().registrationLocalPush(pushTime,CommonTextData.I.getGameText(46),msg);
	                }
				}
			}
		}

		#endregion NOTIFICATION_PUSH
	}
	
	public virtual void RESPONSE2_Main_TeamInfo(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	
	/// <summary>
	/// Forwards the raw result code to the team-creation step without a success filter, so
	/// Create_Team_Step6 receives failure codes too and decides how to react to them.
	/// </summary>
	public virtual void RESPONSE2_TeamCreation_TeamName_Check(int iResult, BitStream val)
	{
		Debug.Log("Reponse_TeamCreation_TeamName_Check " + iResult);

		Create_Team_Step6.recvCreateTeamNameCheck(iResult);
	}

	/// <summary>
	/// On failure the packet still carries a size int, which is read and logged; on success the
	/// layout is a size int, a count, then per player eleven scalar fields, 24 ability values, 16
	/// position values and two ids, in exactly that order.
	/// </summary>
	public virtual void RESPONSE2_TeamCreation_LicensePlayerList(int iResult, BitStream val)
	{
		Debug.Log("Reponse_TeamCreation_LicensePlayerList " + iResult);

		if (iResult != (int)NETWORK_RESULT.SUCCESS)
		{
			
			int iPacketSize = val.ReadInt();				   //!< val structure size
			Debug.Log(iPacketSize);
			return ;
		}
		
		List<CommonUIMain.S_TeamCreation_PlayerList_V2> listPlayerList = new List<CommonUIMain.S_TeamCreation_PlayerList_V2>();
		int iTmp1 = val.ReadInt();				   //!< val structure size
		int iListCount = val.ReadInt();
		for (int i = 0; i < iListCount; i++)
		{
			CommonUIMain.S_TeamCreation_PlayerList_V2 listData = new CommonUIMain.S_TeamCreation_PlayerList_V2 ();
			listData.iLicenseNumber = val.ReadInt();
			listData.strPlayerName = val.ReadString(100);
			listData.iAge = val.ReadInt();
			listData.iLicenseType = (E_PlayerLicenseType_V2)val.ReadInt();
			listData.iLicenseYear = val.ReadInt();
			listData.iCostLevel = val.ReadInt();
			listData.iMaxCostLevel = val.ReadInt();
			listData.iBestPosAbType = (E_PlayerPosAbType)val.ReadInt();
			listData.iResImgId = val.ReadInt();
			listData.iCondition = val.ReadInt();
			listData.iPlaySense = val.ReadInt();
			// The two arrays on each record must already hold at least 24 and 16 elements; these
			// loops index into them rather than creating them.
			for (int j = 0; j < 24; j++)
			{
				listData.aenAbValues[j] = (E_PlayerAbType_V2)val.ReadInt();
			}
			for (int j = 0; j < 16; j++)
			{
				listData.aenPosAbValues[j] = (E_PlayerPosAbType)val.ReadInt();
			}
			listData.iPlayingNationId = val.ReadInt();
			listData.iPlayingClubId = val.ReadInt();
			
			listPlayerList.Add(listData);
		}


		// The whole list is handed to the step-2 screen in one call, after every record has been
		// read.
		Create_Team_Step2.recvCreateTeamLicensePlayerList(listPlayerList);
	}

	
	/// <summary>
	/// Reads a size int, a nation count and nation ids that are appended to
	/// GameInfo.Instance.listTeamCreationNation, then a city count with nation id, city id and team
	/// count per city, and finally the per-city team cap, stored in GameInfo.Instance. The cities
	/// are passed to Create_Team_Step5.
	/// </summary>
	public virtual void RESPONSE2_TeamCreation_CityList(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;

		List<CommonUIMain.S_TeamCreation_City_V2> listCityList = new List<CommonUIMain.S_TeamCreation_City_V2>();
		int iTmp1 = val.ReadInt();				   //!< val structure size
		int iNationCount = val.ReadInt();
		for (int i = 0; i < iNationCount; i++)
		{
			CommonUIMain.S_TeamCreation_Nation_V2 listData = new CommonUIMain.S_TeamCreation_Nation_V2 ();
			listData.iNationId = val.ReadInt();
			GameInfo.Instance.listTeamCreationNation.Add (listData);
		}
		int iListCount = val.ReadInt();
		for (int i = 0; i < iListCount; i++)
		{
			CommonUIMain.S_TeamCreation_City_V2 listData = new CommonUIMain.S_TeamCreation_City_V2 ();
			listData.iNationId = val.ReadInt();
			listData.iCityId = val.ReadInt();
			listData.iTeamCount = val.ReadInt();
			
			listCityList.Add (listData);
		}

		GameInfo.Instance.iCityMaxTeamCount = val.ReadInt();


		Create_Team_Step5.recvCreateTeamNationCityList(listCityList);
	}
	
	/// <summary>
	/// After the size int, the new team record fills stInitMyTeam; its team id is copied into
	/// LoginInfo before Create_Team_Step6 is notified, so that step already sees the new id.
	/// </summary>
	public virtual void RESPONSE2_TeamCreation_End(int iResult, BitStream val)
	{
		Debug.Log("Reponse_TeamCreation_End " + iResult);

		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;

		int iPacketSize = val.ReadInt();				   //!< val structure size
		
		AMiscPacket.SetInitMyTeam(ref GameInfo.Instance.stInitMyTeam, val);

		LoginInfo.iTeamId = GameInfo.Instance.stInitMyTeam.iTeamId;

		Create_Team_Step6.recvCreateTeamEnd();
	}

	public virtual void RESPONSE2_News_List(int iResult, BitStream val)
	{
	}

	public virtual void RESPONSE2_News_Delete(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	
	public virtual void RESPONSE2_News_Read(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}

	public virtual void RESPONSE2_News_SetListRead(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	
	public virtual void RESPONSE2_News_DeleteList(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}

	public virtual void RET3_News_List(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	
	public virtual void RET3_News_Read(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	
	/// <summary>
	/// The payload is a size int followed by a 64-bit fund; the fund is stored and initTeamInfo
	/// refreshes the labels straight away.
	/// </summary>
	public virtual void RESPONSE2_GetTeamFund(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
		
		val.ReadInt();									//!< val structure size
		GameInfo.Instance.stTeamInfo.i64Fund = val.ReadInt64();			
		
		initTeamInfo();
	}


	/// <summary>
	/// After a size int and a count, each mission is nine ints in the order read below.
	/// </summary>
	public virtual void RESPONSE2_TodayMissionList(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;

		List<CommonUIMain.S_Mission_Team_V2> list = new List<CommonUIMain.S_Mission_Team_V2>();

		int iTmp = val.ReadInt();
		list.Clear();

		int icount = val.ReadInt();
		for(int i = 0; i < icount; i++)
		{
			CommonUIMain.S_Mission_Team_V2 data = new CommonUIMain.S_Mission_Team_V2();
			data.iIsDaily = val.ReadInt();
			data.iMissionId = val.ReadInt();
			data.iMissionLevel = val.ReadInt();
			data.iActionId = val.ReadInt();
			data.iIsComplete= val.ReadInt();
			data.iParam1 = val.ReadInt();
			data.iParam2 = val.ReadInt();
			data.iIsReward = val.ReadInt();
			data.iIsCheck = val.ReadInt();

			list.Add(data);
		}

		return;

	}

	
	/// <summary>
	/// The payload is a single int with no size prefix.
	/// </summary>
	public virtual void RESPONSE2_MissionCheck(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;

		GameInfo.Instance.iMisssionComplete = val.ReadInt();

		
	}
	
	public virtual void RESPONSE2_MissionReceiveReward(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
		
	}
	
	public virtual void RESPONSE2_KeepAlive(int iResult, BitStream val)
	{
		Debug.Log("Reponse_KeepAlive " + iResult);

		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	
	public virtual void Reponse_DropNotiByGameServer(int iResult, BitStream val)
	{
	}

	
	public virtual void RESPONSE2_XTrapAlive(int iResult, BitStream val)
	{
	}
	
	public virtual void RESPONSE2_ServerBusy(int iResult, BitStream val)
	{
	}
	
	/// <summary>
	/// After the size int, one reward record is read; when its first item slot is zero or less the
	/// packet counts as empty and no popup opens, otherwise the daily reward popup is created and
	/// filled with the record.
	/// </summary>
	public virtual void RESPONSE2_TeamReward_List(int iResult, BitStream val)
	{
		Debug.Log(MethodBase.GetCurrentMethod().Name + " " + iResult);

		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;

		int      iTmp = val.ReadInt();
		CommonUIMain.S_TeamReward_List_V2 data = new CommonUIMain.S_TeamReward_List_V2();
		data.Read(val);
		if(data.iItemSlot1 <= 0)
			return;

		Popup_DailyReward popup = PopupManager.popupBasic<Popup_DailyReward>(PopupManager.PopupType._HOME_DAILY, string.Empty, 0, null, 0, null, 0, null, 0, null, null);
		popup.SetItemData(data);
	}
	
	public virtual void RESPONSE2_TeamReward_Receive(int iResult, BitStream val)
	{		
	}
	
	/// <summary>
	/// Here iResult is a text id, not a success code. The whole message is dropped while the home
	/// scene is in its one-time team creation request state.
	/// </summary>
	public virtual void RESPONSE2_SystemMessage(int iResult, BitStream val)
	{
		if( Home_Home._eReqState == Home_Home.HomeReqState._ONCE_CREATE_TEAM )
			return;

		int     iPacketSize = val.ReadInt();					//!< val structure size

		string strMsg = CommonTextData.I.getGameText(iResult);
		if( iPacketSize > 0 )
		{
			// The payload bytes are decoded with BaseProtocol.CODEPAGE and split on commas, and
			// the pieces fill the placeholders of the localized text; a payload "A,B" gives the
			// arguments A and B. An argument that itself contains a comma is split into two.
			byte[] sjis = val.ReadBytes(iPacketSize);
			string orgStr = System.Text.Encoding.GetEncoding(BaseProtocol.CODEPAGE).GetString(sjis);
			char[] separator = new char[] {','};
			string[] strSep = orgStr.Split(separator);
			strMsg = CommonTextData.I.FormatCpp(strMsg, strSep );
		}

		// The toast shows for 3 seconds; with an empty payload the localized text is shown
		// unformatted.
		Toast.ToastMsg(strMsg, 3.0f);
	}
	
	/// <summary>
	/// The payload is a single retry count with no size prefix, stored in LoginInfo.
	/// </summary>
	public virtual void RESPONSE2_SecondPWAuth(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
		
		LoginInfo.iNextRetryCount = val.ReadInt();
	}
	

	/// <summary>
	/// Stores the server time and derives CommonBase.TimeOffset as a signed whole-hour difference
	/// between the local and server clocks.
	/// </summary>
	public virtual void RESPONSE2_GetServerTime(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
		int iTmp = val.ReadInt();								//!< val structure size
		GameInfo.Instance.stTeamInfo.timeServerCurrent.abyDate = val.ReadBytes(16);

		DateTime dtServer = GameInfo.Instance.stTeamInfo.timeServerCurrent.GetDateTime();
	
		DateTime dtLocal = DateTime.Now;

		// The gap is the absolute difference built as a DateTime from ticks; only its Hour field,
		// 0 to 23, is used, so whole days in the difference are not counted.
		DateTime gap = (dtLocal.Ticks > dtServer.Ticks)? new DateTime(dtLocal.Ticks - dtServer.Ticks) : new DateTime(dtServer.Ticks - dtLocal.Ticks);
		int iGap = gap.Hour;
		// Minutes above 50 round the hour up. Local 14:55 against server 12:00 gives a 2:55 gap,
		// Hour 2, then 3. Local 09:20 against server 12:00 gives 2:40, so 2, made -2 below because
		// local is behind server. A gap of exactly 2:50 stays 2.
		if( gap.Minute > 50 )
			iGap++;
		if( dtLocal.Ticks < dtServer.Ticks )
			iGap *= -1;

		CommonBase.TimeOffset = iGap;
	}

	/// <summary>
	/// Here iResult carries the total cash amount instead of a status, so there is no success
	/// check; the real, bonus and game parts follow as three uints.
	/// </summary>
	public virtual void RESPONSE_ObsanorCashAmount(int iResult, BitStream val)
	{
		Debug.Log("Response ObsanorCash");
		GameInfo.Instance.stCash.uiTotal	= (uint)iResult;
		GameInfo.Instance.stCash.uiReal		= val.ReadUInt();
		GameInfo.Instance.stCash.uiBonus	= val.ReadUInt();
		GameInfo.Instance.stCash.uiGame		= val.ReadUInt();
	}
	
	public virtual void RESPONSE2_TeamReward_Update(int iResult, BitStream val)
	{
	}

	/// <summary>
	/// Walks the same layout as the city list in RESPONSE2_TeamCreation_CityList, overwriting two
	/// local records on each pass, so the reads keep the stream aligned up to the trailing int;
	/// only that per-city team cap is stored.
	/// </summary>
	public virtual void RESPONSE2_NationCityList(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;

		CommonUIMain.S_TeamCreation_Nation_V2 listData = new CommonUIMain.S_TeamCreation_Nation_V2 ();
		CommonUIMain.S_TeamCreation_City_V2 cityData = new CommonUIMain.S_TeamCreation_City_V2 ();

		int iTmp1 = val.ReadInt();
		
		int iNationCount = val.ReadInt();
		for (int i = 0; i < iNationCount; i++)
		{
			listData.iNationId = val.ReadInt();
		}
		int iListCount = val.ReadInt();
		for (int i = 0; i < iListCount; i++)
		{
			cityData.iNationId = val.ReadInt();
			cityData.iCityId = val.ReadInt();
			cityData.iTeamCount = val.ReadInt();
		}

		GameInfo.Instance.iCityMaxTeamCount = val.ReadInt();
	}
	
	/// <summary>
	/// There is no result check; the first int is a count, and a second int is read only when that
	/// count is positive.
	/// </summary>
	public virtual void RESPONSE2_TeamReward_List_PCRoom(int iResult, BitStream val)
	{		
		int iCount = val.ReadInt();
		
		if (iCount > 0)
		{
			int      decede = val.ReadInt();
			for (int i=0; i<decede; i++)
			{				
			}
		}
	}
	
	public virtual void RESPONSE2_CashItemRefundCompleteNoti(int iResult, BitStream val)
	{				
	}
	
	/// <summary>
	/// Entries are year, month and day ints after a count, with no size int before the count.
	/// </summary>
	public virtual void RESPONSE2_Event_Attendance_List(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;

		List<CommonUIMain.S_Event_Attendance_List_V2> list = new List<CommonUIMain.S_Event_Attendance_List_V2>();

		int			iEventCount = val.ReadInt();
		for(int i = 0; i < iEventCount; i++)
		{
			CommonUIMain.S_Event_Attendance_List_V2 data = new CommonUIMain.S_Event_Attendance_List_V2();
			data.iYear = val.ReadInt();
			data.iMonth = val.ReadInt ();
			data.iDay = val.ReadInt ();
			list.Add (data);
		}
	}
	
	public virtual void Reponse_HBOLoginPCRoomBillUpdate(int iResult, BitStream val)
	{
	}
	
	/// <summary>
	/// Each entry reads four ints, one bool, then one more int, in this order.
	/// </summary>
	public virtual void RESPONSE2_Event_Collect_List(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;

		List<CommonUIMain.S_Event_Collect_List_V2> event_list = new List<CommonUIMain.S_Event_Collect_List_V2>();

		int		iEventActionCount = val.ReadInt();
		for(int i = 0; i < iEventActionCount; i++)
		{
			CommonUIMain.S_Event_Collect_List_V2 data = new CommonUIMain.S_Event_Collect_List_V2();
			data.iTeamId = val.ReadInt ();
			data.iITeamId = val.ReadInt ();
			data.iOpenCount = val.ReadInt ();
			data.iMaxOpenCount = val.ReadInt ();
			data.bReceive = val.ReadBool ();
			data.iRwardStep = val.ReadInt ();
			event_list.Add (data);
		}
	}
	
	public virtual void RESPONSE2_Event_Collect_Reward_Receive(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}

	/// <summary>
	/// Reads the theme int and five buildings into temp and assigns temp back to stUserBuilding at
	/// the end, which keeps the update in place whether S_USERBUILDING is a struct or a class.
	/// </summary>
	public virtual void RET2_TeamBuildingList(int iResult, BitStream val)
	{
		Debug.Log(MethodBase.GetCurrentMethod().Name + " " + iResult);

		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
		int     iPacketSize = val.ReadInt();
		S_USERBUILDING temp = GameInfo.Instance.stUserBuilding;
		temp.dwThema = val.ReadInt();
		
		// Every building and its three slots are created before Read, so Read fills fresh objects
		// and no data from an earlier response carries over.
		for( int i=0;i<5;i++)
		{
			temp.stBuilding[i] = new S_BUILDING();
			for(int j = 0; j < 3; j++)
			{
				temp.stBuilding[i].stSlot[j] = new S_BUILDINGSLOT();
			}
			temp.stBuilding[i].Read(val);
		}
		GameInfo.Instance.stUserBuilding = temp;
	}

	public virtual void RET2_DailyTeamReward_List(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	
	public virtual void RET2_DailyTeamReward_Receive(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}

	/// <summary>
	/// Handles the result of changing a player's playing nation. On success it reads the new nation
	/// id, writes it into the player info popup's data, requests a fresh team fund and player info,
	/// and builds a message naming the nation. The three known failure codes each pick a fixed
	/// text; any other code leaves the message empty.
	/// </summary>
	public void RESPONSE2_TeamManagement_Player_Set_PlayingNationId(int iResult, BitStream val)
	{
		string strMsg = string.Empty;
		switch( iResult )
		{
		case (int)NETWORK_RESULT.SUCCESS :
			int  iNationID = val.ReadInt();
			PopupPlayerInfo.m_playerInfo.iPlayingNationId = iNationID;
			GameNetST.N.REQUEST2_GetTeamFund(GameInfo.Instance.stInitMyTeam.iTeamId);
			GameNetST.N.REQUEST2_TeamManagement_PlayerInfo(PopupPlayerInfo.m_playerInfo.iPlayerID);

			strMsg =  CommonTextData.I.FormatCpp( CommonTextData.I.getGameText(21498), CommonTextData.I.getNationText(iNationID, false) );
			break;

		case (int)NETWORK_RESULT.FAIL :	
			strMsg = CommonTextData.I.getGameText(32088);
			break;

		case (int)NETWORK_RESULT.NOT_ILLEGAL_ID :	
			strMsg = CommonTextData.I.getGameText(55094);
			break;
		
		case (int)NETWORK_RESULT.TEAMMANAGEMENT_SETPLAYINGNATION_USING_NATION :
			strMsg = CommonTextData.I.getGameText(21093);
			break;
		}

		// Closes the two-button alarm popup, then always shows an alert with the chosen message,
		// an empty one for unlisted codes.
		PopupManager.ClosePopup (PopupManager.PopupType._COMMON_ALRAM_BTN_02);
		PopupManager.popupAlert(CommonTextData.I.getGameText(3119), strMsg, null);
		

	}

	public virtual void EPT_TEAM_RET_GET_OPTION(int iResult, BitStream val)
	{
		Debug.Log(MethodBase.GetCurrentMethod().Name + " " + iResult);
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
		
	}

	/// <summary>
	/// Reloads the managed team: team info, then the player list into both player caches, then the
	/// team color. Formation slots 1 and 2 that are switched off take slot 0's data, so code
	/// reading any slot gets a usable formation.
	/// </summary>
	public virtual void RESPONSE2_TeamManagement(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
		
		int     iPacketSize = val.ReadInt();
		
		// The caches are cleared after the team info read and before the players, so they hold
		// only this response's players.
		GameInfo.Instance.stManagementTeamInfo.Read(val);
		GameInfo.Instance.listTeamInfoPlayers.Clear ();
		GameInfo.Instance.dicTeamInfoPlayers.Clear ();

		int iRemotePlayCount = val.ReadInt();
		for (int i = 0; i < iRemotePlayCount; i++)
		{
			CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 data = new CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2();
			data.Read(val);
			
			GameInfo.Instance.listTeamInfoPlayers.Add (data);
			
			//--선수 ID 값이 0일때 is_ghost 를 캐치
			//--이때 같은 ID 값으로 등록 되지 않게 하기 위해  음수의 임시 값 부여
			if (data.iPlayerID == 0)
				data.iPlayerID = nGhostCaptainTempIndexCount--;
			
			// Dictionary.Add throws on a repeated key, so real player ids must be unique within
			// the packet; ID 0 entries get unique negative keys from the counter just above.
			GameInfo.Instance.dicTeamInfoPlayers.Add(data.iPlayerID, data);
			
			// With isFormtOn {1,0,1}, slot 1 copies slot 0's formation index for each player and
			// slot 2 keeps its own; the same rule is applied to the 1024-entry encoded formation
			// text after the loop.
			if (GameInfo.Instance.stManagementTeamInfo.isFormtOn[1] == 0)
			{
				data.aiTeamFormtIndex[1] = data.aiTeamFormtIndex[0];
			}
			if (GameInfo.Instance.stManagementTeamInfo.isFormtOn[2] == 0)
			{
				data.aiTeamFormtIndex[2] = data.aiTeamFormtIndex[0];
			}
		}
		if (GameInfo.Instance.stManagementTeamInfo.isFormtOn[1] == 0)
		{
			for(int i=0; i<1024; i++)
				GameInfo.Instance.stManagementTeamInfo.formationTextEncoded[1, i] = GameInfo.Instance.stManagementTeamInfo.formationTextEncoded[0, i];
		}
		if (GameInfo.Instance.stManagementTeamInfo.isFormtOn[2] == 0)
		{
			for(int i=0; i<1024; i++)
				GameInfo.Instance.stManagementTeamInfo.formationTextEncoded[2, i] = GameInfo.Instance.stManagementTeamInfo.formationTextEncoded[0, i];
		}
		
		// Team color is read last because the stream holds it after the players.
		GameInfo.Instance.stTeamColor.Read (val);
	}

	/// <summary>
	/// Reads the basic team info in a fixed order into locals. The creation date and last connect
	/// time are assigned fresh SYSTEMTIME values instead of being read, so no bytes are consumed
	/// for them here, and the friendly ranking block is read right after the federation name.
	/// </summary>
	public virtual void RESPONSE2_TeamManagement_TeamInfo_Basic(int iResult, BitStream val)
	{		
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
		
		CommonUITeamanagement.S_TeamManagement_TeamInfo_Basic_V2 stBasic  = new CommonUITeamanagement.S_TeamManagement_TeamInfo_Basic_V2 ();								//$ CTeamInfo_Basic
		CommonUITeamanagement.S_TeamManagement_TeamInfo_Basic_FriendlyRanking_V2 stFriendInfo  = new CommonUITeamanagement.S_TeamManagement_TeamInfo_Basic_FriendlyRanking_V2 ();					//$ CTeamInfo_Basic_FriendlyRanking
		int iTmp = val.ReadInt();
		stBasic.iTeamNationId = val.ReadInt();
		stBasic.iTeamCityId = val.ReadInt();
		stBasic.strTeamName = val.ReadBytesToString(100, true);
		stBasic.iFame = val.ReadInt();
		stBasic.iPreferredClubId = val.ReadInt();
		AMiscPacket.SetEmblem(ref stBasic.enEmblem, val);
		stBasic.iPlayerCount = val.ReadInt();
		stBasic.iCardPlayerCount = val.ReadInt();
		stBasic.iImaginaryPlayerCount = val.ReadInt();
		stBasic.iSeasonYear = val.ReadInt();
		stBasic.iSeasonWeek = val.ReadInt();
		stBasic.iGamesNationId = val.ReadInt();
		stBasic.iGamesCityId = val.ReadInt();
		stBasic.enGamesType = (E_GAMES_TYPE_T)val.ReadInt();
		stBasic.iGamesLevel = val.ReadInt();
		stBasic.iGamesNode = val.ReadInt();
		stBasic.iTeamRank = val.ReadInt();
		stBasic.iWin = val.ReadInt();
		stBasic.iDraw = val.ReadInt();
		stBasic.iLoss = val.ReadInt();
		stBasic.iPoint = val.ReadInt();
		stBasic.iTimeCreationDate = new SYSTEMTIME();
		stBasic.iTimeUserLastConnectTime = new SYSTEMTIME();
		stBasic.iIsUserConnected = val.ReadInt();
		stBasic.iTotalGames = val.ReadInt();
		stBasic.iTotalWin = val.ReadInt();
		stBasic.iTotalDraw = val.ReadInt();
		stBasic.iTotalGames_proama = val.ReadInt();
		stBasic.iTotalWin_proama = val.ReadInt();
		stBasic.iTotalDraw_proama = val.ReadInt();
		stBasic.iTotalGames_cup = val.ReadInt();
		stBasic.iTotalWin_cup = val.ReadInt();
		stBasic.iTotalDraw_cup = val.ReadInt();
		stBasic.iTotalGames_uf = val.ReadInt();
		stBasic.iTotalWin_uf = val.ReadInt();
		stBasic.iTotalDraw_uf = val.ReadInt();
		stBasic.iRank1Count_proama = val.ReadInt();
		stBasic.iRank2Count_proama = val.ReadInt();
		stBasic.iRank1Count_vchamps = val.ReadInt();
		stBasic.iRank2Count_vchamps = val.ReadInt();
		stBasic.iRank1Count_v2cup = val.ReadInt();
		stBasic.iRank2Count_v2cup = val.ReadInt();
		stBasic.iRank1Count_facup = val.ReadInt();
		stBasic.iRank2Count_facup = val.ReadInt();
		stBasic.iRank1Count_supercup = val.ReadInt();
		stBasic.iRank2Count_supercup = val.ReadInt();
		stBasic.iRank1Count_prolgcup = val.ReadInt();
		stBasic.iRank2Count_prolgcup = val.ReadInt();
		stBasic.iRank1Count_amagoldlgcup = val.ReadInt();
		stBasic.iRank2Count_amagoldlgcup = val.ReadInt();
		stBasic.iRank1Count_amasilverlgcup = val.ReadInt();
		stBasic.iRank2Count_amasilverlgcup = val.ReadInt();
		stBasic.iRank1Count_amabronzelgcup = val.ReadInt();
		stBasic.iRank2Count_amabronzelgcup = val.ReadInt();
		stBasic.iIdFederation = val.ReadInt();
		stBasic.strNameFederation = val.ReadString(100);

		stFriendInfo.iRankingPoint = val.ReadInt();
		stFriendInfo.iGames = val.ReadInt();
		stFriendInfo.iWin = val.ReadInt();
		stFriendInfo.iDraw = val.ReadInt();
		stFriendInfo.iRank = val.ReadInt();
	}
	
	public virtual void RESPONSE2_TeamManagement_TeamInfo_Best11(int iResult, BitStream val)
	{
		Debug.Log(MethodBase.GetCurrentMethod().Name + " " + iResult);
	}
	
	public virtual void RESPONSE2_TeamManagement_TeamInfo_TeamHistory(int iResult, BitStream val)
	{
		Debug.Log(MethodBase.GetCurrentMethod().Name + " " + iResult);
	}

	public virtual void RESPONSE2_TeamManagement_TeamManagement_PlayerContractInfo(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
		
		int     iPacketSize = val.ReadInt();
	}
	
	public virtual void RET2_TeamManagement_ReExperience_Info(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	
	/// <summary>
	/// The payload is read as a player contract record: id, name, age, two cost levels, remaining
	/// days, deposit, image id, height, weight and team name, kept in a local.
	/// </summary>
	public virtual void RESPONSE2_TeamManagement_UpdateTeamFormation(int iResult, BitStream val)
	{		
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;

		CommonUITeamanagement.S_TeamMagement_PlayerContractInfo_V2 init = new CommonUITeamanagement.S_TeamMagement_PlayerContractInfo_V2 ();
		init.iPlayerId = val.ReadInt();
		init.strPlayerName = val.ReadString(100);
		init.iAge = val.ReadInt();
		init.iMaxCostLevel		= val.ReadInt();
		init.iCostLevel			= val.ReadInt();
		init.iLeftContractDays	= val.ReadInt();
		init.iDeposit			= val.ReadInt();
		init.iResImgId = val.ReadInt();
		init.iHeight = val.ReadInt();
		init.iWeight = val.ReadInt();
		init.strTeamName = val.ReadString(100);
		
	}
	
	public virtual void RESPONSE2_TeamManagement_PlayerRenewContract(int iResult, BitStream val)
	{
		Debug.Log(MethodBase.GetCurrentMethod().Name + " " + iResult);
		
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}

	/// <summary>
	/// On success the payload is the new team fund as a 64-bit value with no size int before it.
	/// </summary>
	public virtual void RESPONSE2_TeamManagement_PlayerReamove(int iResult, BitStream val)
	{
		Debug.Log(MethodBase.GetCurrentMethod().Name + " " + iResult);

		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;

		GameInfo.Instance.stTeamInfo.i64Fund = val.ReadInt64 ();					//!< 팀 자금
	}
	
	public virtual void RESPONSE2_TeamManagement_PlayerReamove_Exp(int iResult, BitStream val)
	{
	}
	
	/// <summary>
	/// After the size int, reads the license type, two fixed player records, then a counted list of
	/// records appended to listTeamManagementPlayerRecord; all go through
	/// AMiscPacket.SetPlayerRecord, so they share one record layout.
	/// </summary>
	public virtual void RESPONSE2_TeamManagement_PlayerInfo_Record(int iResult, BitStream val)
	{		
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
		
		int     iPacketSize = val.ReadInt();								//!< val structure size

		GameInfo.Instance.enLicenseType = (E_PlayerLicenseType_V2)val.ReadInt();
		AMiscPacket.SetPlayerRecord(ref GameInfo.Instance.stTeamManagementPlayerRecord1, val);
		AMiscPacket.SetPlayerRecord(ref GameInfo.Instance.stTeamManagementPlayerRecord2, val);
		
		int iRecordCount = val.ReadInt();
		for (int i = 0; i < iRecordCount; i++)
		{
			CommonUITeamanagement.S_TeamManagement_Player_Record_V2 data = new CommonUITeamanagement.S_TeamManagement_Player_Record_V2();

			AMiscPacket.SetPlayerRecord(ref data, val);

			GameInfo.Instance.listTeamManagementPlayerRecord.Add (data);
		}
	}
	
	public virtual void RESPONSE2_TeamManagement_PlayerChangeName(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	
	public virtual void RESPONSE2_TeamManagement_PlayerChangeName_Check(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	
	public virtual void RESPONSE2_TeamManagement_PlayerInfo_Draft(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	
	public virtual void RESPONSE2_TeamManagement_PlayerInfo_Trial(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	
	public virtual void RESPONSE2_TeamManagement_PlayerInfo_LicensePlayer(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	
	public virtual void RESPONSE2_PlayerInfo_AbilUp(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	
	/// <summary>
	/// Each entry is season year, season week and 24 ability values; every value is also logged.
	/// </summary>
	public virtual void RESPONSE2_TeamManagement_PlayerInfo_AbilHistory(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
		
		List<CommonUITeamanagement.S_TeamManagement_PlayerAbilHistory_V2> list = new List<CommonUITeamanagement.S_TeamManagement_PlayerAbilHistory_V2>();
		
		int			iCount = val.ReadInt();					//
		
		Debug.Log("Count : " + iCount);
		
		for(int i = 0; i < iCount; i++)
		{
			CommonUITeamanagement.S_TeamManagement_PlayerAbilHistory_V2 data = new CommonUITeamanagement.S_TeamManagement_PlayerAbilHistory_V2();
			data.iSeasonYear = val.ReadInt();
			data.iSeasonWeek = val.ReadInt();
			
			for(int j = 0; j < 24; j++)
			{
				data.aeAbilHistory[j] = (E_PlayerAbType_V2)val.ReadInt();
				Debug.Log("ab : " + data.aeAbilHistory[j]);
			}
			list.Add(data);
		}
		
	}
	
	
	public virtual void RESPONSE2_TeamManagement_SetAutoSquade(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}

	public virtual void RESPONSE2_TeamManagement_PlayerTeamKindSet(int iResult, BitStream val)
	{
		Debug.Log(MethodBase.GetCurrentMethod().Name + " ori " + iResult);

		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	
	public virtual void RESPONSE2_TeamManagement_PlayerInfo_FA(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}

	/// <summary>
	/// Unlike RESPONSE2_TrainingMatchTeam_Load this payload has no size int: the player count comes
	/// first. Both caches are cleared, then each player goes into both, so a repeated player id
	/// makes Dictionary.Add throw.
	/// </summary>
	public virtual void RESPONSE2_TeamManagement_PlayerList(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;

		GameInfo.Instance.listTeamInfoPlayers.Clear ();
		GameInfo.Instance.dicTeamInfoPlayers.Clear ();

		// content read
		int iPlayerCount = val.ReadInt();
		for (int i = 0; i < iPlayerCount; i++)
		{
			CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 data = new CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2();
			AMiscPacket.SetTeamInfoPlayList(ref data, val);
			GameInfo.Instance.listTeamInfoPlayers.Add(data);
			GameInfo.Instance.dicTeamInfoPlayers.Add(data.iPlayerID, data);
		}


	}
	
	/// <summary>
	/// Fills the shared combine result with a fixed twelve-field player layout read without a size
	/// int; RESPONSE2_TeamManagement_PlayerEnchant writes the same fields into the same record
	/// after first skipping a size int.
	/// </summary>
	public virtual void RESPONSE2_TeamManagement_PlayerCombine(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	
		GameInfo.Instance.stPlayerCombineResult.iPlayerId = val.ReadInt();
		GameInfo.Instance.stPlayerCombineResult.strPlayerName = val.ReadString(100);
		GameInfo.Instance.stPlayerCombineResult.iCostLevel = val.ReadInt();
		GameInfo.Instance.stPlayerCombineResult.iMaxCostLevel = val.ReadInt();
		GameInfo.Instance.stPlayerCombineResult.enBestPosAbType = (E_PlayerPosAbType)val.ReadInt();
		GameInfo.Instance.stPlayerCombineResult.iCondition = val.ReadInt();
		GameInfo.Instance.stPlayerCombineResult.iResImgId = val.ReadInt();
		GameInfo.Instance.stPlayerCombineResult.iAge = val.ReadInt();
		GameInfo.Instance.stPlayerCombineResult.enLicenseType = (E_PlayerLicenseType_V2)val.ReadInt();
		GameInfo.Instance.stPlayerCombineResult.iPlayingNationId = val.ReadInt();
		GameInfo.Instance.stPlayerCombineResult.iPlayingClubId = val.ReadInt();
		GameInfo.Instance.stPlayerCombineResult.iEnchantLevel = val.ReadInt();
	}

	public virtual void RESPONSE2_TeamManagement_PlayerAgeLockSlot_SetPlayer(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}

	public virtual void RESPONSE2_TeamManagement_PlayerProtectAbilDeclineSlot_Remove(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;

		GameInfo.Instance.iSlotNum = val.ReadInt ();
	}

	public virtual void RESPONSE2_TeamManagement_AutoStartingLineupConfig_Set(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}

	public virtual void RESPONSE2_TeamManagement_TeamFormt_Update(int iResult, BitStream val)
	{		
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}

	public virtual void RESPONSE2_TeamManagement_TeamFormt_On(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	public virtual void RESPONSE2_TeamManagement_TeamFormt_Off(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	public virtual void RESPONSE2_TeamManagement_TeamLineup_On(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	public virtual void RESPONSE2_TeamManagement_TeamLineup_Off(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	public virtual void RESPONSE2_TeamManagement_TeamFormtB_On(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	public virtual void RESPONSE2_TeamManagement_TeamFormtB_Off(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	
	public virtual void RESPONSE2_TeamManagement_TeamFormtC_On(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	public virtual void RESPONSE2_TeamManagement_TeamFormtC_Off(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}

	public virtual void RESPONSE2_TeamManagement_TeamColor_Set(int iResult, BitStream val)
	{
		Debug.Log(MethodBase.GetCurrentMethod().Name + " " + iResult);

		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}

	/// <summary>
	/// Same twelve-field layout as RESPONSE2_TeamManagement_PlayerCombine, preceded by one size
	/// int.
	/// </summary>
	public virtual void RESPONSE2_TeamManagement_PlayerEnchant(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
		
		int iTmp1 = val.ReadInt();
		GameInfo.Instance.stPlayerCombineResult.iPlayerId = val.ReadInt();
		GameInfo.Instance.stPlayerCombineResult.strPlayerName = val.ReadString(100);
		GameInfo.Instance.stPlayerCombineResult.iCostLevel = val.ReadInt();
		GameInfo.Instance.stPlayerCombineResult.iMaxCostLevel = val.ReadInt();
		GameInfo.Instance.stPlayerCombineResult.enBestPosAbType = (E_PlayerPosAbType)val.ReadInt();
		GameInfo.Instance.stPlayerCombineResult.iCondition = val.ReadInt();
		GameInfo.Instance.stPlayerCombineResult.iResImgId = val.ReadInt();
		GameInfo.Instance.stPlayerCombineResult.iAge = val.ReadInt();
		GameInfo.Instance.stPlayerCombineResult.enLicenseType = (E_PlayerLicenseType_V2)val.ReadInt();
		GameInfo.Instance.stPlayerCombineResult.iPlayingNationId = val.ReadInt();
		GameInfo.Instance.stPlayerCombineResult.iPlayingClubId = val.ReadInt();
		GameInfo.Instance.stPlayerCombineResult.iEnchantLevel = val.ReadInt();
	}

	public virtual void RET2_UFG_Ranking(int iResult, BitStream val)
	{
		Debug.Log(MethodBase.GetCurrentMethod().Name + " " + iResult);

	}
	
	/// <summary>
	/// No result check: the incoming result code is passed on as the offer answer, together with
	/// the match time and betting amount read from the packet, in an immediate accept-or-reject
	/// request.
	/// </summary>
	public virtual void RET_UFG_Offer_Step3(int iResult, BitStream val)
	{
		Debug.Log(MethodBase.GetCurrentMethod().Name + " " + iResult);

		int iOfferResult = iResult;
		UIUFG.S_UFG_Offer_Step3 data = new UIUFG.S_UFG_Offer_Step3 ();
		data.Read(val);
		GameNetST.N.REQ2_UFG_OfferAcceptReject(0, iOfferResult, data.matchTime, data.bettingMoneyAmount);

	}

	
	public virtual void RET2_UFG_OfferAcceptReject(int iResult, BitStream val)
	{
		Debug.Log(MethodBase.GetCurrentMethod().Name + " " + iResult);


	}
	
	/// <summary>
	/// Reads a 5 by 8 grid of ints row by row, 40 values: all eight of row 0, then row 1, and so
	/// on; the grid stays in a local.
	/// </summary>
	public virtual void RESPONSE2_TrainingCenter_TrainingMatchDone_Load(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	
		CommonUITrainingCenter.S_TrainingMatchDone temp = new CommonUITrainingCenter.S_TrainingMatchDone ();
		
		
		for(int i=0; i<5; i++)
		{
			for(int j=0; j<8; j++)
			{
				temp.aiMatchDone[i,j] = val.ReadInt();
			}
		}
	}
	
	public virtual void RESPONSE2_TrainingCenter_TrainingMatch_Start(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	public virtual void RESPONSE2_TrainingCenter_TrainingMatch_Finished(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	public virtual void RESPONSE2_TrainingCenter_TrainingScheduleLoad(int iResult, BitStream val)
	{
	}
	public virtual void RESPONSE2_TrainingCenter_TrainingUpdate(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
		
	}

	public virtual void RESPONSE2_TrainingCenter_TrainingStart(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	
	public virtual void RESPONSE2_TrainingCenter_TrainingCancel(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	
	public virtual void RESPONSE2_TrainingCenter_TrainingFinish(int iResult, BitStream val)
	{
	}
	
	/// <summary>
	/// Same as RESPONSE2_TeamManagement_PlayerList but with a size int first; both caches are
	/// cleared and refilled.
	/// </summary>
	public virtual void RESPONSE2_TrainingMatchTeam_Load(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
		
		int     iPacketSize = val.ReadInt();
		
		GameInfo.Instance.listTeamInfoPlayers.Clear ();
		GameInfo.Instance.dicTeamInfoPlayers.Clear ();

		// content read
		int iPlayerCount = val.ReadInt();
		for (int i = 0; i < iPlayerCount; i++)
		{
			CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 data = new CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2();
			AMiscPacket.SetTeamInfoPlayList(ref data, val);
			GameInfo.Instance.listTeamInfoPlayers.Add(data);
			GameInfo.Instance.dicTeamInfoPlayers.Add(data.iPlayerID, data);
		}
	}
	
	/// <summary>
	/// Reads the current competition: ten header ints, then either a league block (group count and
	/// three skipped ints) or a tournament block (four ints), then the team list for that kind.
	/// Both blocks are four ints long, so the team count always starts at the same offset. Nothing
	/// past the count is read when the schedule count is zero or less.
	/// </summary>
	public virtual void RESPONSE2_LeagueCenter_SystemGames(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
		
		int     iTmp = val.ReadInt();	//iPacketSize //$ FCMGameCommon::PktTeamwork_Gamse_SystemInfo _iPacketSize
		
		int iGamesScheFormtCount = val.ReadInt();
		if (0 < iGamesScheFormtCount)
		{
			GameInfo.Instance.currentGamesSchedule.iGamesNationId		= val.ReadInt();		//$ __int32 _iGamesNationId
			GameInfo.Instance.currentGamesSchedule.iGamesCityId		= val.ReadInt();		//$ __int32 _iGamesCityId
			GameInfo.Instance.currentGamesSchedule.iGamesType			= val.ReadInt();		//$ __int32 _iGamesType
			GameInfo.Instance.currentGamesSchedule.iGamesLevel			= val.ReadInt();		//$ __int32 _iGamesLevel
			GameInfo.Instance.currentGamesSchedule.iGamesNode			= val.ReadInt();		//$ __int32 _iGamesNode
			GameInfo.Instance.currentGamesSchedule.iGamesLgToSpecCount	= val.ReadInt();		//$ __int32 _iGamesLgToSpecCount
			GameInfo.Instance.currentGamesSchedule.iSelectedLgToSpecIndex	= val.ReadInt();		//$ __int32 _iSelectedLgToSpecIndex
			GameInfo.Instance.currentGamesSchedule.iLastLgToSpecIndex	= val.ReadInt();		//$ __int32 _iLastLgToSpecIndex
			GameInfo.Instance.currentGamesSchedule.iStartLgToSpecIndex	= val.ReadInt();		//$ __int32 _iStartLgToSpecIndex
			GameInfo.Instance.currentGamesSchedule.iIsLg				= val.ReadInt();	//$ bool _bIsLg

			if (0 < GameInfo.Instance.currentGamesSchedule.iIsLg)
			{
				GameInfo.Instance.currentGamesSchedule.lgToSpec.stLg.iGroupCount				= val.ReadInt();		//$ __int32 _iGroupCount
				val.ReadInt();
				val.ReadInt();
				val.ReadInt();
			}
			else
			{
				GameInfo.Instance.currentGamesSchedule.lgToSpec.stTo.iMatchCountPerRound		= val.ReadInt();		//$ __int32 _iMatchCountPerRound 라운드 별 매치수
				GameInfo.Instance.currentGamesSchedule.lgToSpec.stTo.iRoundNum					= val.ReadInt();		//$ __int32 _iRoundNum
				GameInfo.Instance.currentGamesSchedule.lgToSpec.stTo.iSelectedMatchNum			= val.ReadInt();		//$ __int32 _iSelectedMatchNum
				GameInfo.Instance.currentGamesSchedule.lgToSpec.stTo.iLastMatchNum				= val.ReadInt();		//$ __int32 _iLastMatchNum
				Debug.Log(string.Format("{0},{1},{2},{3}",GameInfo.Instance.currentGamesSchedule.lgToSpec.stTo.iMatchCountPerRound 
				                                         ,GameInfo.Instance.currentGamesSchedule.lgToSpec.stTo.iRoundNum 
				                                         ,GameInfo.Instance.currentGamesSchedule.lgToSpec.stTo.iSelectedMatchNum 
				                                         ,GameInfo.Instance.currentGamesSchedule.lgToSpec.stTo.iLastMatchNum ));
			}
			// A round number above 128 ends the parse before any team list is read or cleared,
			// leaving listLgTeam and listToTeam as they were.
			if (128 < GameInfo.Instance.currentGamesSchedule.lgToSpec.stTo.iRoundNum )
				return;

			int iTeamCount = 0;
			// Only the list matching the competition kind is cleared and refilled; the other keeps
			// its previous contents.
			if (0 <	GameInfo.Instance.currentGamesSchedule.iIsLg)
			{
				GameInfo.Instance.listLgTeam.Clear ();
				iTeamCount = val.ReadInt();

				for (int i=0; i<iTeamCount; i++)
				{
					CommonUILeagueCenter.S_lgTeam_V2 data =new CommonUILeagueCenter.S_lgTeam_V2 ();
					data.Read (val);
					
					GameInfo.Instance.listLgTeam.Add (data);
				}
			}
			else
			{
				GameInfo.Instance.listToTeam.Clear ();
				iTeamCount= val.ReadInt();
				Debug.Log("iTeamCount " + iTeamCount + " ");

				for (int i=0; i<iTeamCount; i++)
				{
					CommonUILeagueCenter.S_toTeam_V2 data =new CommonUILeagueCenter.S_toTeam_V2 ();
					data.Read (val);
					
					GameInfo.Instance.listToTeam.Add (data);
				}
			}
		}
		
	}
	
	/// <summary>
	/// Same layout as RESPONSE2_LeagueCenter_SystemGames except for one extra int, the national
	/// league demotion count, right after iIsLg; parsing one packet with the other's reader would
	/// shift every later field by one int.
	/// </summary>
	public virtual void RET3_LeagueCenter_SystemGames(int iResult, BitStream val)
	{
		Debug.Log(MethodBase.GetCurrentMethod().Name + " " + iResult);  //$ Response1
		
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
		
		int iTmp = val.ReadInt(); // iPacketSize //$ FCMGameCommon::PktTeamwork_Gamse_SystemInfo _iPacketSize
		
		int iGamesScheFormtCount = val.ReadInt();
		if (0 < iGamesScheFormtCount)
		{
			GameInfo.Instance.currentGamesSchedule.iGamesNationId		= val.ReadInt();		//$ __int32 _iGamesNationId
			GameInfo.Instance.currentGamesSchedule.iGamesCityId		= val.ReadInt();		//$ __int32 _iGamesCityId
			GameInfo.Instance.currentGamesSchedule.iGamesType			= val.ReadInt();		//$ __int32 _iGamesType
			GameInfo.Instance.currentGamesSchedule.iGamesLevel			= val.ReadInt();		//$ __int32 _iGamesLevel
			GameInfo.Instance.currentGamesSchedule.iGamesNode			= val.ReadInt();		//$ __int32 _iGamesNode
			GameInfo.Instance.currentGamesSchedule.iGamesLgToSpecCount	= val.ReadInt();		//$ __int32 _iGamesLgToSpecCount
			GameInfo.Instance.currentGamesSchedule.iSelectedLgToSpecIndex	= val.ReadInt();		//$ __int32 _iSelectedLgToSpecIndex
			GameInfo.Instance.currentGamesSchedule.iLastLgToSpecIndex	= val.ReadInt();		//$ __int32 _iLastLgToSpecIndex
			GameInfo.Instance.currentGamesSchedule.iStartLgToSpecIndex	= val.ReadInt();		//$ __int32 _iStartLgToSpecIndex
			GameInfo.Instance.currentGamesSchedule.iIsLg				= val.ReadInt();		//$ bool _bIsLg
			GameInfo.Instance.currentGamesSchedule.nationalLeagueDemotionCount = val.ReadInt();	//$ int64 _nationalLeagueDemotionCount
			
			if (0 < GameInfo.Instance.currentGamesSchedule.iIsLg)
			{
				GameInfo.Instance.currentGamesSchedule.lgToSpec.stLg.iGroupCount				= val.ReadInt();		//$ __int32 _iGroupCount
				val.ReadInt();
				val.ReadInt();
				val.ReadInt();
			}
			else
			{
				GameInfo.Instance.currentGamesSchedule.lgToSpec.stTo.iMatchCountPerRound		= val.ReadInt();		//$ __int32 _iMatchCountPerRound 라운드 별 매치수
				GameInfo.Instance.currentGamesSchedule.lgToSpec.stTo.iRoundNum					= val.ReadInt();		//$ __int32 _iRoundNum
				GameInfo.Instance.currentGamesSchedule.lgToSpec.stTo.iSelectedMatchNum			= val.ReadInt();		//$ __int32 _iSelectedMatchNum
				GameInfo.Instance.currentGamesSchedule.lgToSpec.stTo.iLastMatchNum				= val.ReadInt();		//$ __int32 _iLastMatchNum
			}
			if (128 < GameInfo.Instance.currentGamesSchedule.lgToSpec.stTo.iRoundNum )
				return;
			
			int iTeamCount = 0;
			if (0 <	GameInfo.Instance.currentGamesSchedule.iIsLg)
			{
				GameInfo.Instance.listLgTeam.Clear ();
				
				iTeamCount = val.ReadInt();

				for (int i = 0; i < iTeamCount; i++)
				{
					CommonUILeagueCenter.S_lgTeam_V2 data =new CommonUILeagueCenter.S_lgTeam_V2 ();
					data.Read (val);
					
					GameInfo.Instance.listLgTeam.Add (data);
				}
			}
			else
			{
				GameInfo.Instance.listToTeam.Clear ();
			
				iTeamCount= val.ReadInt();
				Debug.Log("iTeamCount " + iTeamCount + " ");
				
				for (int i=0; i<iTeamCount; i++)
				{
					CommonUILeagueCenter.S_toTeam_V2 data =new CommonUILeagueCenter.S_toTeam_V2 ();
					data.Read (val);
					
					GameInfo.Instance.listToTeam.Add (data);
				}
			}
		}
	}
	
	/// <summary>
	/// After the size int, a member count gates the block and players come from a separate count.
	/// Each player's nation id is set to 0 after reading, replacing whatever the packet held.
	/// </summary>
	public virtual void RESPONSE2_LeagueCenter_SystemGames_Best11Players(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
		
		
		int     iPacketSize = val.ReadInt();												//!< val structure size
		GameInfo.Instance.listBest11Player.Clear ();
		
		int iMemberCount = val.ReadInt();
		
		if (0 <	iMemberCount)
		{
			int		iPlayerCount = val.ReadInt();
			for (int i=0; i<iPlayerCount; i++)
			{
				CommonUILeagueCenter.S_Best11Player_V2 data = new CommonUILeagueCenter.S_Best11Player_V2 ();
				data.Read(val);
				
				data.iTeamNationId = 0;
				GameInfo.Instance.listBest11Player.Add (data);
			}
		}
	}


	/// <summary>
	/// StartCoroutine runs the coroutine up to its first yield at once, so the filter table loads
	/// synchronously inside this call; the yield only ends the coroutine on the next frame.
	/// </summary>
	public void LoadFilteringIDTable()
	{
		StartCoroutine(coroutine_LoadFilteringIDTable());
	}

	IEnumerator coroutine_LoadFilteringIDTable()
	{
		Debug.Log (Time.time);
		StaticTableLoader.Instance.LoadTableType("FCMM_STATIC_FILTER.dat_u");
		yield return null;
	}


	/// <summary>
	/// After the size int, when the schedule count is positive, reads the goal ranking then the
	/// assist ranking, each cleared and refilled from its own count; with a zero count both lists
	/// keep their old entries.
	/// </summary>
	public virtual void RESPONSE2_LeagueCenter_SystemGames_PlayerRanking(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;


		int     iPacketSize = val.ReadInt();											//!< val structure size

		int iGamesScheFormtCount = val.ReadInt();
		if (0 < iGamesScheFormtCount)
		{
			GameInfo.Instance.listGoalPlayerRanking.Clear ();
			
			int iGoalPlayerRankingCount = val.ReadInt();

			Debug.Log(" iGoalPlayerRankingCount " + iGoalPlayerRankingCount);

			for (int i=0; i<iGoalPlayerRankingCount; i++)
			{
				CommonUILeagueCenter.S_PlayerRanking_V2 data=new CommonUILeagueCenter.S_PlayerRanking_V2 ();
				data.Read (val);
				
				GameInfo.Instance.listGoalPlayerRanking.Add (data);
			}
			
			GameInfo.Instance.listAssistPlayerRanking.Clear ();
			
			int iAssistPlayerRankingCount = val.ReadInt();
			
			for (int j=0; j<iAssistPlayerRankingCount; j++)
			{
				CommonUILeagueCenter.S_PlayerRanking_V2 data=new CommonUILeagueCenter.S_PlayerRanking_V2 ();
				data.Read (val);
				
				GameInfo.Instance.listAssistPlayerRanking.Add (data);
			}
		}
	}

	
	/// <summary>
	/// After the size int, a positive schedule count gates a cleared and refilled history list.
	/// Entries are inserted at the front, so the list ends up in reverse packet order: A, B, C
	/// arrive and listGameHistory holds C, B, A.
	/// </summary>
	public virtual void RESPONSE2_LeagueCenter_SystemGames_GamesHistory(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
		
		int     iTmp = val.ReadInt();											//!< val structure size
		
		int iGamesScheFormtCount = val.ReadInt();
		if (0 < iGamesScheFormtCount)
		{
			GameInfo.Instance.listGameHistory.Clear ();
			
			int iTmp2 = val.ReadInt();

			for (int i=0; i<iTmp2; i++)
			{
				CommonUILeagueCenter.S_GamesHistory_V2 data=new CommonUILeagueCenter.S_GamesHistory_V2 ();

				data.iSeasonYear = val.ReadInt();
				data.iSeasonWeek = val.ReadInt();
				data.r1_teamId = val.ReadInt();
				data.r1_teamNationId = val.ReadInt();
				data.r1_teamCityId = val.ReadInt();
				
				data.r1_teamName = val.ReadString(100);
				
				AMiscPacket.SetEmblem(ref data.r1_teamEmblem, val);
				data.r2_teamId = val.ReadInt();
				data.r2_teamNationId = val.ReadInt();
				data.r2_teamCityId = val.ReadInt();
				data.r2_teamName = val.ReadString(100);
				
				AMiscPacket.SetEmblem(ref data.r2_teamEmblem, val);

				GameInfo.Instance.listGameHistory.Insert(0, data);
			}
			
		}
	}
	
	/// <summary>
	/// Reads per-city levels into listCityGamesLevel, then the opened game types, then the national
	/// league head count. Of the opened types, three old league types are dropped, the national
	/// league only sets mbOpenedNationLeague, and any other type is appended to a local list. For
	/// PROLEAGUE, NATIONALLEAGUE, X the result is the flag set and X at index 0 with count 1.
	/// </summary>
	public virtual void RESPONSE2_LeagueCenter_SystemGames_AllCityGamesLevel(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;

		int iTmp = val.ReadInt();
		GameInfo.Instance.listCityGamesLevel.Clear ();
		
		int iTmp2 = val.ReadInt();

		for (int i=0; i<iTmp2; i++)
		{	
			CommonUILeagueCenter.S_CityGamesLevel_V2 data=new CommonUILeagueCenter.S_CityGamesLevel_V2 ();
			data.iCityId = val.ReadInt();
			data.eGamesType = (E_GAMES_TYPE_T)val.ReadInt();
			data.iGamesLevel = val.ReadInt();
			data.iAmaGamesLevel1Node= val.ReadInt();
			data.iAmaGamesLevel2Node= val.ReadInt();
			data.iAmaGamesLevel3Node= val.ReadInt();
			
			GameInfo.Instance.listCityGamesLevel.Add (data);
		}

		bool blNational=false;
		
		CommonUILeagueCenter.S_OpenedGamesType_V2 temp = new CommonUILeagueCenter.S_OpenedGamesType_V2();
		int iCount = val.ReadInt();
		for (int i=0; i<iCount; i++)
		{
			E_GAMES_TYPE_T eType = (E_GAMES_TYPE_T)val.ReadInt();	//열린 리그 정보(오픈된 리그만 받음)
			if (eType == E_GAMES_TYPE_T.GAMES_TYPE_PROLEAGUE ||
			    eType == E_GAMES_TYPE_T.GAMES_TYPE_AMALEAGUE ||
			    eType == E_GAMES_TYPE_T.GAMES_TYPE_ROOKIELEAGUE)	//과거 국내 리그 제거
				continue;
			
			if (eType == E_GAMES_TYPE_T.GAMES_TYPE_NATIONALLEAGUE)	//월드 리그  열림 여부 
			{
				blNational=true;
				Debug.Log ("******************************"+blNational);
			}
			else
			{
				// The array must be large enough for every type the server sends that is not
				// skipped, since the count is advanced only here and never checked against its
				// length.
				temp.eGamesTypeList[temp.iGamesTypeCount] = eType;
				temp.iGamesTypeCount++;
			}
		}
		
		GameInfo.Instance.mbOpenedNationLeague = blNational;
		
		CommonUILeagueCenter.S_WorldGamesLevel_V2 tempWorld = new CommonUILeagueCenter.S_WorldGamesLevel_V2();
		tempWorld.nationalLeagueCount = val.ReadInt();																		//현재 인원수
		GameInfo.Instance.stWorldGamesInfo = tempWorld;
	}
	
	/// <summary>
	/// Each schedule entry reads two ints, four shorts for month, day, hour and minute, then the
	/// result and opponent fields; because the shorts sit among ints, every field width must match
	/// the server exactly.
	/// </summary>
	public virtual void RESPONSE2_LeagueCenter_GamesSchedule(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
		
		List<CommonUILeagueCenter.S_GamesSchedule_V2> list = new List<CommonUILeagueCenter.S_GamesSchedule_V2>();
		
		int     iPacketSize = val.ReadInt();												//!< val structure size
		
		list.Clear ();
		
		int	iTmp = val.ReadInt();
		for(int i = 0; i < iTmp; i++)
		{
			CommonUILeagueCenter.S_GamesSchedule_V2 data = new CommonUILeagueCenter.S_GamesSchedule_V2();
			data.iGamesId	= val.ReadInt();		//!< GamesScheDuleId
			data.iScheduleId	= val.ReadInt();
			
			data.shMatchTime_month		= val.ReadShort();
			data.shMatchTime_day			= val.ReadShort();
			data.shMatchTime_hour			= val.ReadShort();
			data.shMatchTime_minute		= val.ReadShort();
			
			data.enGamesType				= (E_GAMES_TYPE_T)val.ReadInt();
			data.iGroupCount				= val.ReadInt();
			data.iIsLg						= val.ReadInt();
			data.iGroupNum					= val.ReadInt();
			data.iRoundNum					= val.ReadInt();
			data.iMatchNum					= val.ReadInt();
			data.iMatchPlaceId				= val.ReadInt();
			data.iIsLeftSideTeam			= val.ReadInt();
			data.enMatchResultType			= (E_MatchResultType)val.ReadInt();
			data.enMatchResult				= (E_MatchResult)val.ReadInt();
			data.iMatchResultExtraGoalNeed	= val.ReadInt();
			data.iIsExtraGoalWin			= val.ReadInt();
			data.iGoal						= val.ReadInt();
			data.iConc						= val.ReadInt();
			data.iOppTeamId					= val.ReadInt();
			
			data.strOppTeamName				= val.ReadString(100);
			
			data.iBonusCardId				= val.ReadInt();
			data.iTeamFormtNum				= val.ReadInt();
			data.iTeamFormtCount			= val.ReadInt();
			
			list.Add (data);
		}
	}
	
	/// <summary>
	/// Fills the four GameInfo.MatchResult dictionaries under keys 0 and 1, then opens the match
	/// result popup. Dictionary.Add throws if a key is already present, so the dictionaries have to
	/// be empty when this runs.
	/// </summary>
	public virtual void RESPONSE2_LeagueCenter_GamesSchedule_DetailView(int iResult, BitStream val)
	{
		Debug.Log(MethodBase.GetCurrentMethod().Name  + " " + iResult);
		
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;

		int idxTeam = 0;
		int idxOppTeam = 1;

		int     iPacketSize = val.ReadInt();												//!< val structure size
		
		CommonUILeagueCenter.S_MatchResult_VM data1 = new CommonUILeagueCenter.S_MatchResult_VM();
		data1.Read(val);
		
		CommonUILeagueCenter.S_MatchResult_VM data2 = new CommonUILeagueCenter.S_MatchResult_VM();
		data2.Read(val);

		// Key 0 is kept for the player's team: when the second record belongs to it the keys swap,
		// so data1 goes under 1 and data2 under 0. Every list read afterwards follows the same
		// mapping, first-team list then second-team list.
		if( data2.iTeamId == GameInfo.Instance.stInitMyTeam.iTeamId )
		{
			idxTeam = 1;
			idxOppTeam = 0;
		}

		GameInfo.MatchResult.I.dicResult.Add(idxTeam, data1);
		GameInfo.MatchResult.I.dicResult.Add(idxOppTeam, data2);
		
		int			iTmp1 = val.ReadInt();
		List<CommonUILeagueCenter.S_MatchResultPlayer_V2> listTeamPlayer = new List<CommonUILeagueCenter.S_MatchResultPlayer_V2>();
		List<CommonUILeagueCenter.S_MatchResultPlayer_V2> listOppTeamPlayer  = new List<CommonUILeagueCenter.S_MatchResultPlayer_V2>();
		
		List<CommonUILeagueCenter.S_MatchResultGoal_V2> listTeamGoal  = new List<CommonUILeagueCenter.S_MatchResultGoal_V2>();
		List<CommonUILeagueCenter.S_MatchResultGoal_V2> listOppTeamGoal  = new List<CommonUILeagueCenter.S_MatchResultGoal_V2>();
		
		List<CommonUILeagueCenter.S_MatchResultExtraGoal_V2> listTeamExtGoal = new List<CommonUILeagueCenter.S_MatchResultExtraGoal_V2>();
		List<CommonUILeagueCenter.S_MatchResultExtraGoal_V2> listOppTeamExtGoal = new List<CommonUILeagueCenter.S_MatchResultExtraGoal_V2>();
		
		List<CommonUILeagueCenter.S_MatchResultTeamColor_V2> listTeamTeamColor = new List<CommonUILeagueCenter.S_MatchResultTeamColor_V2>();
		List<CommonUILeagueCenter.S_MatchResultTeamColor_V2> listOppTeamTeamColor = new List<CommonUILeagueCenter.S_MatchResultTeamColor_V2>();
		
		for(int j = 0; j < iTmp1; j++)
		{
			CommonUILeagueCenter.S_MatchResultPlayer_V2 data = new CommonUILeagueCenter.S_MatchResultPlayer_V2();
			data.Read (val);
			listTeamPlayer.Add (data);
			
		}

		GameInfo.MatchResult.I.dicPlayer.Add (idxTeam, listTeamPlayer);
		
		iTmp1 = val.ReadInt();
		for(int j = 0; j < iTmp1; j++)
		{
			CommonUILeagueCenter.S_MatchResultPlayer_V2 data = new CommonUILeagueCenter.S_MatchResultPlayer_V2();
			data.Read (val);
			listOppTeamPlayer.Add (data);
		}

		GameInfo.MatchResult.I.dicPlayer.Add (idxOppTeam, listOppTeamPlayer);
		
		int			iTmp2 = val.ReadInt();
		for(int j = 0; j < iTmp2; j++)
		{
			CommonUILeagueCenter.S_MatchResultGoal_V2 data = new CommonUILeagueCenter.S_MatchResultGoal_V2();
			data.Read (val);
			listTeamGoal.Add (data);
		}
		
		GameInfo.MatchResult.I.dicGoal.Add (idxTeam, listTeamGoal);
		
		iTmp2 = val.ReadInt();
		for(int j = 0; j < iTmp2; j++)
		{
			CommonUILeagueCenter.S_MatchResultGoal_V2 data = new CommonUILeagueCenter.S_MatchResultGoal_V2();
			data.Read (val);
			listOppTeamGoal.Add (data);
		}
		GameInfo.MatchResult.I.dicGoal.Add (idxOppTeam, listOppTeamGoal);
		
		int iTmp4 = val.ReadInt();
		for(int j = 0; j < iTmp4; j++)
		{
			CommonUILeagueCenter.S_MatchResultExtraGoal_V2 data = new CommonUILeagueCenter.S_MatchResultExtraGoal_V2();
			data.Read (val);
			listTeamExtGoal.Add (data);
		}
		
		GameInfo.MatchResult.I.dicExtGoal.Add (idxTeam, listTeamExtGoal);
		
		iTmp4 = val.ReadInt();
		for(int j = 0; j < iTmp4; j++)
		{
			CommonUILeagueCenter.S_MatchResultExtraGoal_V2 data = new CommonUILeagueCenter.S_MatchResultExtraGoal_V2();
			data.Read (val);
			listOppTeamExtGoal.Add (data);
		}
		
		GameInfo.MatchResult.I.dicExtGoal.Add (idxOppTeam, listOppTeamExtGoal);
		
		// Team colors come as one mixed list and are split by comparing each entry's team id with
		// the record stored under idxTeam.
		int iTmp5 = val.ReadInt();
		for(int j = 0; j < iTmp5; j++)
		{
			CommonUILeagueCenter.S_MatchResultTeamColor_V2 data = new CommonUILeagueCenter.S_MatchResultTeamColor_V2();
			data.Read (val);
			if(GameInfo.MatchResult.I.dicResult[idxTeam].iTeamId == data.iTeamId)
			{
				listTeamTeamColor.Add (data);
			}
			else
			{
				listOppTeamTeamColor.Add (data);
			}
		}
		
		GameInfo.MatchResult.I.dicTeamColor.Add (idxTeam, listTeamTeamColor);
		GameInfo.MatchResult.I.dicTeamColor.Add (idxOppTeam, listOppTeamTeamColor);
		
		// The popup is opened and SetData is called only after every dictionary has been filled.
		PopupMatchResult popup = PopupManager.popupBasic<PopupMatchResult>( PopupManager.PopupType._COMMON_MATCH_INFO, string.Empty, 0, null, 0, null, 0, null, 0, null, null);
		popup.SetData();
	}

	public virtual void RESPONSE2_LeagueCenter_FriendlyRankingList(int iResult, BitStream val)
	{
		Debug.Log(MethodBase.GetCurrentMethod().Name  + " " + iResult);
	}
	
	public virtual void RESPONSE2_LeagueCenter_UG_CreateNew(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	
	public virtual void RESPONSE2_LeagueCenter_UG_Join(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	
	/// <summary>
	/// Three leading ints are skipped, then a count; each entry includes a 16-byte start time
	/// between the level fields and the games id.
	/// </summary>
	public virtual void RESPONSE2_LeagueCenter_UG_List(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
		
		List<CommonUILeagueCenter.S_LeagueCenter_UG_List_V2> list = new List<CommonUILeagueCenter.S_LeagueCenter_UG_List_V2>();
		
		int	tmp1 = val.ReadInt();
		int	tmp2 = val.ReadInt();
		int	tmp3 = val.ReadInt();
		
		list.Clear ();
		
		int			iCount = val.ReadInt();
		for(int i = 0; i < iCount; i++)
		{
			CommonUILeagueCenter.S_LeagueCenter_UG_List_V2 data = new CommonUILeagueCenter.S_LeagueCenter_UG_List_V2();
			data.iUgId					= val.ReadInt();
			data.enUgState				= (CommonUILeagueCenter.E_LeagueCenter_UG_State_V2)val.ReadInt();
			data.iIsJoin					= val.ReadInt();
			data.iHostTeamId				= val.ReadInt();
			data.strGamesTitle			= val.ReadString(100);
			data.iMaxTeamCount			= val.ReadInt();
			data.iCurrentTeamCount		= val.ReadInt();
			data.enMinTeamGamesType		= (E_GAMES_TYPE_T)val.ReadInt();
			data.iMinTeamGamesLevel		= val.ReadInt();
			data.enMaxTeamGamesType		= (E_GAMES_TYPE_T)val.ReadInt();
			data.iMaxTeamGamesLevel		= val.ReadInt();
			data.timeStartTime.abyDate	= val.ReadBytes(16);
			data.iGamesId					= val.ReadInt();
			data.iEntranceFee				= val.ReadInt();
			data.iIsPassword				= val.ReadInt();
			data.iIsPremiumUG				= val.ReadInt();
			
			list.Add (data);
		}
		
	}

	
	/// <summary>
	/// One header int, the tournament info with two 16-byte times, then a counted list of joined
	/// teams; both stay in locals.
	/// </summary>
	public virtual void RESPONSE2_LeagueCenter_UG_Info(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;

		CommonUILeagueCenter.S_LeagueCenter_UG_Info_V2 listData = new CommonUILeagueCenter.S_LeagueCenter_UG_Info_V2();
		List<CommonUILeagueCenter.S_LeagueCenter_UG_JoinTeamList_V2> list = new List<CommonUILeagueCenter.S_LeagueCenter_UG_JoinTeamList_V2>();
		
		int			iTmp = val.ReadInt();
		listData.iUgId					= val.ReadInt();
		listData.iHostTeamId				= val.ReadInt();
		listData.strTeamName				= val.ReadString(100);
		listData.iNationId				= val.ReadInt();
		listData.iCityId					= val.ReadInt();
		listData.strGamesTitle			= val.ReadString(100);
		listData.iMaxTeamCount			= val.ReadInt();
		listData.iCurrentTeamCount		= val.ReadInt();
		listData.enMinTeamGamesType		= (E_GAMES_TYPE_T)val.ReadInt();
		listData.iMinTeamGamesLevel		= val.ReadInt();
		listData.enMaxTeamGamesType		= (E_GAMES_TYPE_T)val.ReadInt();
		listData.iMaxTeamGamesLevel		= val.ReadInt();
		listData.iEntranceFee			= val.ReadInt();
		listData.timeStartTime.abyDate	= val.ReadBytes(16);
		listData.timeLastMatchTime.abyDate	= val.ReadBytes(16);
		listData.iIsPrizeSet			= val.ReadInt();
		listData.iPrizeRank1			= val.ReadInt();
		listData.iPrizeRank2			= val.ReadInt();
		listData.iPrizeRank3			= val.ReadInt();
		listData.iPrizeRank4			= val.ReadInt();
		listData.iPrizeTopGoal		= val.ReadInt();
		listData.iPrizeTopAssist		= val.ReadInt();
		listData.iGamesId				= val.ReadInt();
		listData.iIsPassword			= val.ReadInt();
		listData.iIsPremiumUG			= val.ReadInt();
		
		list.Clear ();
		
		int			iCount = val.ReadInt();
		for(int i = 0; i < iCount; i++)
		{
			CommonUILeagueCenter.S_LeagueCenter_UG_JoinTeamList_V2 data = new CommonUILeagueCenter.S_LeagueCenter_UG_JoinTeamList_V2();
			data.iUgId					= val.ReadInt();
			data.iHostTeamId				= val.ReadInt();
			data.iJoinTeamId				= val.ReadInt();
			data.strJoinTeamName			= val.ReadString(100);
			data.iJoinTeamNationId		= val.ReadInt();
			data.iJoinTeamCityId			= val.ReadInt();
			data.enJoinTeamGamesType		= (E_GAMES_TYPE_T)val.ReadInt();
			data.iJoinTeamGamesLevel		= val.ReadInt();
			
			list.Add (data);
		}

	}

	/// <summary>
	/// Unlike the system-games ranking, both lists are always cleared and read, with no schedule
	/// count gating them, and entries go through AMiscPacket.SetPlayerRanking instead of the
	/// record's own Read.
	/// </summary>
	public virtual void RESPONSE2_LeagueCenter_UG_PlayerRanking(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
		
		
		int     iPacketSize = val.ReadInt();												//!< val structure size
		
		GameInfo.Instance.listGoalPlayerRanking.Clear ();
		
		int iGoalPlayerRankingCount = val.ReadInt();

		for (int i=0; i<iGoalPlayerRankingCount; i++)
		{
			CommonUILeagueCenter.S_PlayerRanking_V2 data=new CommonUILeagueCenter.S_PlayerRanking_V2 ();
			AMiscPacket.SetPlayerRanking(ref data, val);
			
			GameInfo.Instance.listGoalPlayerRanking.Add (data);
		}

		int		iAssistPlayerRankingCount = val.ReadInt();
		GameInfo.Instance.listAssistPlayerRanking.Clear ();
		
		for (int i=0; i<iAssistPlayerRankingCount; i++)
		{
			CommonUILeagueCenter.S_PlayerRanking_V2 data=new CommonUILeagueCenter.S_PlayerRanking_V2 ();
			AMiscPacket.SetPlayerRanking(ref data, val);
			
			GameInfo.Instance.listAssistPlayerRanking.Add (data);
		}
	}
	
	/// <summary>
	/// After a header int and a count, each entry is the bracket settings, then a left team block
	/// and a right team block with the same fields.
	/// </summary>
	public virtual void RESPONSE2_LeagueCenter_UG_TeamRanking(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
		
		List<CommonUILeagueCenter.S_LeagueCenter_UG_TeamRanking_V2> list = new List<CommonUILeagueCenter.S_LeagueCenter_UG_TeamRanking_V2>();
		
		int			iTmp = val.ReadInt();
		
		int		iCount = val.ReadInt();
		for(int i = 0; i < iCount; i++)
		{
			CommonUILeagueCenter.S_LeagueCenter_UG_TeamRanking_V2 data = new CommonUILeagueCenter.S_LeagueCenter_UG_TeamRanking_V2();
			data.iLgToSpecIndex			= val.ReadInt();
			data.iGroupCount				= val.ReadInt();
			data.iTeamCountPerGroup		= val.ReadInt();
			data.enMatchResultType			= (E_MatchResultType)val.ReadInt();
			data.iMatchResultAwayGoalNeed	= val.ReadInt();
			data.iMatchResultExtraGoalNeed	= val.ReadInt();
			data.iLeftTeamId				= val.ReadInt();
			data.strLeftTeamName			= val.ReadString(100);
			data.iLeftTeamNationId		= val.ReadInt();
			data.iLeftTeamCityId			= val.ReadInt();
			data.enLeftTeamMatchResult		= (E_MatchResult)val.ReadInt();
			data.iLeftTeamGoal			= val.ReadInt();
			data.iLeftTeamAwayGoal		= val.ReadInt();
			data.iLeftTeamExtraGoal		= val.ReadInt();
			data.iRightTeamId				= val.ReadInt();
			data.strRightTeamName			= val.ReadString(100);
			data.iRightTeamNationId		= val.ReadInt();
			data.iRightTeamCityId			= val.ReadInt();
			data.enRightTeamMatchResult	= (E_MatchResult)val.ReadInt();
			data.iRightTeamGoal			= val.ReadInt();
			data.iRightTeamAwayGoal		= val.ReadInt();
			data.iRightTeamExtraGoal		= val.ReadInt();
			
			list.Add (data);
		}
	}

	
	public virtual void RESPONSE2_LeagueCenter_BettingMatch(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
		
		int     iTmp = val.ReadInt();							//!< val structure size

	}
	
	public virtual void RESPONSE2_LeagueCenter_GamesSchedule_TeamFormt_Update(int iResult, BitStream val)
	{		
		
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	
	
	#endregion Res
	


	#region RET ClientToLeague
	public virtual void RESPONSE_LeagueServer_MatchOnAirInfo(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}

	/// <summary>
	/// Here iResult is the league event type. The five-minute notice and any unknown type share one
	/// branch that reads on-air info, finds the opponent's name, records the game type and event in
	/// HomeMGR.I.stNextMatchInfo, and builds a message; the post-match event only records the
	/// event. Both paths end with a main packet request.
	/// </summary>
	public virtual void RESPONSE_LeagueServer_MatchEventMessage(int iResult, BitStream val)
	{
		CommonLeagueServer.S_MatchOnAirInfo MatchOnAirInfo = new CommonLeagueServer.S_MatchOnAirInfo();
		
		string strTeamName = null;
		string strMsg = null;
		
		int iTmp = val.ReadInt();						//!< val structure size
		FCMGameCommon.E_LeagueEventType  enPacketType = (FCMGameCommon.E_LeagueEventType)iResult;
		
		switch (enPacketType)
		{
		case FCMGameCommon.E_LeagueEventType.EVENT_FIVE_MINUTES_MATCH:	// 5분전
		default:
			MatchOnAirInfo.Read(val);
			
			// The opponent is whichever of the two team ids differs from the player's; if both
			// differ, the second team's name is kept. When neither differs the name stays null and
			// the method returns early, skipping the state update and the main request.
			for(int i = 0; i < 2; i++)
			{
				if (MatchOnAirInfo.aiTeamId[i] != GameInfo.Instance.stInitMyTeam.iTeamId)
				{
					if (i == 0)
					{
						int count = 0;
						while(MatchOnAirInfo.strTeamName1[count] != '\0')
						{
							count++;
						}
						char[] oppName = new char[count];
						for(int j = 0; j < count; j++)
						{
							oppName[j] = MatchOnAirInfo.strTeamName1[j];
						}
						strTeamName = new string(oppName);
					}
					else
					{
						int count = 0;
						while(MatchOnAirInfo.strTeamName2[count] != '\0')
						{
							count++;
						}
						char[] oppName = new char[count];
						for(int j = 0; j < count; j++)
						{
							oppName[j] = MatchOnAirInfo.strTeamName2[j];
						}
						strTeamName = new string(oppName);
					}
				}
			}
			
			if(strTeamName == null)
			{
				return ;
			}
			
			string[] separator = new string[] {strTeamName, CommonTextData.I.getNextMatchText(MatchOnAirInfo.iGamesType)};
			// Five game types use one text and the rest another; the opponent name and the
			// next-match label fill its placeholders.
			if(MatchOnAirInfo.iGamesType == (int)E_GAMES_TYPE_T.GAMES_TYPE_FRIENDLY || 
			   MatchOnAirInfo.iGamesType == (int)E_GAMES_TYPE_T.GAMES_TYPE_PRACTICECUP || 
			   MatchOnAirInfo.iGamesType == (int)E_GAMES_TYPE_T.GAMES_TYPE_ACHIEVECUP || 
			   MatchOnAirInfo.iGamesType == (int)E_GAMES_TYPE_T.GAMES_TYPE_FREECHAMP ||
			   MatchOnAirInfo.iGamesType == (int)E_GAMES_TYPE_T.GAMES_TYPE_VIRTUALWORLD)
			{
				strMsg = CommonTextData.I.FormatCpp( CommonTextData.I.getGameText(41337), separator );
			}
			else
			{
				strMsg = CommonTextData.I.FormatCpp( CommonTextData.I.getGameText(41338), separator );
			}
			
			HomeMGR.I.stNextMatchInfo.eType = (E_GAMES_TYPE_T)MatchOnAirInfo.iGamesType;
			HomeMGR.I.stNextMatchInfo.eEventState = enPacketType;
			break;
		case FCMGameCommon.E_LeagueEventType.EVENT_POST_MATCH: // MatchPostMessage
			HomeMGR.I.stNextMatchInfo.eEventState = enPacketType;
			break;
		}

		GameNetST.N.REQUEST2_Main(LoginInfo.existTeamworldId, 0);
	}
	
	#endregion RET
	
	#region RET ClientToLeagueSub	
	public virtual void RESPONSE2_LeagueServer_OnAirList(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	
	public virtual void RESPONSE2_LeagueServer_PracticeMatch_TeamLoad(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}

	
	public virtual void RESPONSE2_GMLeagueServerKeepAlive(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
		
	}
	
	public virtual void RESPONSE2_GMLeagueServer_MatchServerList(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
		
	}
	
	public virtual void RESPONSE_LeagueServer_PeriodicMatchScoreInfo(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}

	public virtual void RESPONSE_LeagueServer_ScoreChangeInfo(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}

	public virtual void RESPONSE2_LeagueCenter_BettingMatchList(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}

	public virtual void RESPONSE2_PacketDispatcher_Main_LeagueServer(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}

	public virtual void RET2_ShoppingCenter_TeamFund_Load(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}

	public virtual void RET2_ShoppingCenter_Item_Buy(int iResult, BitStream val)
	{
		Debug.Log(MethodBase.GetCurrentMethod().Name + " " + iResult);
		
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;

	}
	
	public virtual void RET2_ShoppingCenter_GiftRecvTeamSearch(int iResult, BitStream val)
	{
		Debug.Log(MethodBase.GetCurrentMethod().Name + " " + iResult);
		
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;

	}

	public virtual void RET2_Federation_Buff_List(int iResult, BitStream val)
	{
		Debug.Log(MethodBase.GetCurrentMethod().Name + " " + iResult);

		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
		
	}

	public virtual void RET2_Federation_MemberList(int iResult, BitStream val)
	{
		Debug.Log(MethodBase.GetCurrentMethod().Name + " " + iResult);
		
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
		
	}



	public virtual void RET2_TeamTitle_Info(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;

		int iTeamInfoCount = val.ReadInt();
		for(int i = 0; i < iTeamInfoCount; i++)
		{
			FCMGameCommon.S_TeamTitle_Info list = new FCMGameCommon.S_TeamTitle_Info();
			list.Read(val);
			GameInfo.Instance.dicTeamTitleInfo[list.nTeamId] = list;		//중복키가 있을 수 있으니 add가 아닌 []로
		}
	}

	/// <summary>
	/// Same layout as RET2_TeamTitle_Info; the indexer store means a team id seen twice keeps its
	/// last entry.
	/// </summary>
	public virtual void RESPONSE2_TeamTitle_Info_LeagueServer(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
		
		int iTeamInfoCount = val.ReadInt();
		for(int i = 0; i < iTeamInfoCount; i++)
		{
			FCMGameCommon.S_TeamTitle_Info list = new FCMGameCommon.S_TeamTitle_Info();
			list.Read(val);
			GameInfo.Instance.dicTeamTitleInfo[list.nTeamId] = list;
		}
	}

	/// <summary>
	/// iResult is the golden ball count itself, so it is stored without a status check and the
	/// labels are refreshed.
	/// </summary>
	public virtual void RET2_GoldenballAmount(int iResult, BitStream val)
	{
		GameInfo.Instance.m_iGoldenball = iResult;

		initTeamInfo();
	}

	/// <summary>
	/// The header reads team count per group before group count, while each entry reads group count
	/// first; the two orders must not be swapped. Each entry ends with match state, match server id
	/// and a 16-byte match time.
	/// </summary>
	public virtual void RESPONSE2_COMPETITION_LG_LIST_OF_MATCH(int iResult, BitStream val)
	{
		PacketStruct.stEventGamesListOfMatchInfo gamsList = new PacketStruct.stEventGamesListOfMatchInfo ();
		gamsList.iLgToSpecIndex = val.ReadInt();
		gamsList.iTeamCountPerGroup = val.ReadInt();
		gamsList.iGroupCount = val.ReadInt();
		gamsList.iMatchCountPerRound = val.ReadInt();

		Debug.Log(" " + gamsList.iLgToSpecIndex + " " + gamsList.iTeamCountPerGroup + " " + gamsList.iGroupCount + " "
		          + gamsList.iMatchCountPerRound);

		List<PacketStruct.stEventGamesListOfMatch> listGames = new List<PacketStruct.stEventGamesListOfMatch>();

		int iSize = val.ReadInt ();
		Debug.Log ("iSize " + iSize);
		for(int i = 0; i < iSize; i++)
		{
			PacketStruct.stEventGamesListOfMatch data = new PacketStruct.stEventGamesListOfMatch();
			data.iLgToSpecIndex = val.ReadInt(); //$ __int32 _iLgToSpecIndex 
			data.iGroupCount = val.ReadInt(); //$ __int32 _iGroupCount 
			data.iTeamCountPerGroup = val.ReadInt(); //$ __int32 _iTeamCountPerGroup 
			data.iMatchNum = val.ReadInt(); //$ __int32 _iMatchNum 
			data.eMatchResultType = (FCMGameCommon.E_MatchResultType)val.ReadInt (); //$ FCMGameCommon::E_MatchResultType _enMatchResultType 
			data.iMatchResultAwayGoalNeed = val.ReadInt (); //$ __int32 _iMatchResultAwayGoalNeed 
			data.iMatchResultExtraGoalNeed = val.ReadInt (); //$ __int32 _iMatchResultExtraGoalNeed 
			data.iLeftWorldId = val.ReadInt(); 
			data.iLeftTeamId = val.ReadInt (); //$ __int32 _iLeftTeamId 
			data.strLeftTeamName = val.ReadString(100); //$ untl::TCHAR _strLeftTeamName[untl::TMemoryBufferSize_Name_Default_w] 
			data.iLeftTeamNationId = val.ReadInt (); //$ __int32 _iLeftTeamNationId 
			data.iLeftTeamCityId = val.ReadInt (); //$ __int32 _iLeftTeamCityId 
			data.eLeftTeamMatchResult = (FCMGameCommon.E_MatchResult)val.ReadInt (); //$ FCMGameCommon::E_MatchResult _enLeftTeamMatchResult 
			data.iLeftTeamGoal = val.ReadInt (); //$ __int32 _iLeftTeamGoal 
			data.iLeftTeamAwayGoal = val.ReadInt (); //$ __int32 _iLeftTeamAwayGoal 
			data.iLeftTeamExtraGoal = val.ReadInt (); //$ __int32 _iLeftTeamExtraGoal 
			data.iRightWorldId = val.ReadInt(); 
			data.iRightTeamId = val.ReadInt (); //$ __int32 _iRightTeamId 
			data.strRightTeamName = val.ReadString(100); //$ untl::TCHAR _strRightTeamName[untl::TMemoryBufferSize_Name_Default_w] 
			data.iRightTeamNationId = val.ReadInt (); //$ __int32 _iRightTeamNationId 
			data.iRightTeamCityId = val.ReadInt (); //$ __int32 _iRightTeamCityId 
			data.eRightTeamMatchResult = (FCMGameCommon.E_MatchResult)val.ReadInt (); //$ FCMGameCommon::E_MatchResult _enRightTeamMatchResult 
			data.iRightTeamGoal = val.ReadInt (); //$ __int32 _iRightTeamGoal 
			data.iRightTeamAwayGoal = val.ReadInt (); //$ __int32 _iRightTeamAwayGoal 
			data.iRightTeamExtraGoal = val.ReadInt (); //$ __int32 _iRightTeamExtraGoal 
			data.iGamesId = val.ReadInt(); 
			data.iScheduleId = val.ReadInt(); 
			data.eMatchState = (CommonLeagueServer.E_MatchState)val.ReadInt();
			data.iMatchServerId = val.ReadInt();
			data.stMatchTime.abyDate = val.ReadBytes(16);

			listGames.Add(data);
		}
	}

	/// <summary>
	/// On failure the team info popup's filter is reset and nothing is read. On success the count
	/// is a ushort, not an int. If the team info popup is open the schedule goes to it; otherwise
	/// listSchedule is replaced.
	/// </summary>
	public virtual void RESPONSE2_COMPETITION_LG_MATCH_SCHEDULE(int iResult, BitStream val)
	{
		Debug.Log(MethodBase.GetCurrentMethod().Name + " " + iResult); //$ Response1

		if(iResult != (int)NETWORK_RESULT.SUCCESS)
		{
			TeamInfoPopupMgr popup3 = PopupManager.GetComponent<TeamInfoPopupMgr>( PopupManager.PopupType._COMMON_TEAM_INFO);
			popup3.InitFilter();
			return ;
		}

		List<PacketStruct.stCompetitionMatchSchedule> schedule = new List<PacketStruct.stCompetitionMatchSchedule>();

		ushort iListCount = val.ReadUShort();

		// When the popup is closed listSchedule is cleared first, then replaced by the new list
		// after the read.
		bool enable = PopupManager.EnablePopup(PopupManager.PopupType._COMMON_TEAM_INFO);
		if(!enable)
		{
			GameInfo.Instance.listSchedule.Clear();
		}

		for(int i=0; i<iListCount; i++)
		{
			PacketStruct.stCompetitionMatchSchedule list = new PacketStruct.stCompetitionMatchSchedule();
			list.Read (val);
			// Entries are inserted at the front, so the schedule holds them in reverse packet
			// order.
			schedule.Insert(0, list);
		}

		if(enable)
		{
			TeamInfoPopupMgr popup = PopupManager.GetComponent<TeamInfoPopupMgr>( PopupManager.PopupType._COMMON_TEAM_INFO);
			if(popup == null)
			{
				return ;
			}
			popup.InitSchedule(schedule);
			popup.ShowSchedule();
		}
		else
		{
			GameInfo.Instance.listSchedule = schedule;
		}
	}

	/// <summary>
	/// Here iResult is not checked; a size int gates the rest. With a positive size the start info
	/// is read, the next-match state is set to EVENT_START_MATCH and a main packet is requested
	/// before any toast, so the refresh happens even when no opponent name is found.
	/// </summary>
	public virtual void RESPONSE_MatchServer_StartMatch(int iResult, BitStream val)
	{
		int type = iResult;
		
		int iSize = val.ReadInt();
		
		string opTeamName = null;

		if( iSize > 0 )
		{


			CommonMatchServer.S_StartMatchInfo data = new CommonMatchServer.S_StartMatchInfo();
			data.Read (val);
			
			// Same opponent search as the league event handler: the team id that differs from the
			// player's gives the name, the second winning if both differ.
			for(int i = 0; i < 2; i++)
			{
				if (data.iTeamNameID[i] != GameInfo.Instance.stInitMyTeam.iTeamId)
				{
					if (i == 0)
					{
						int count = 0;
						while(data.strTeamName1[count] != '\0')
						{
							count++;
						}
						char[] oppName = new char[count];
						for(int j = 0; j < count; j++)
						{
							oppName[j] = data.strTeamName1[j];
						}
						opTeamName = new string(oppName);
					}
					else
					{
						int count = 0;
						while(data.strTeamName2[count] != '\0')
						{
							count++;
						}
						char[] oppName = new char[count];
						for(int j = 0; j < count; j++)
						{
							oppName[j] = data.strTeamName2[j];
						}
						opTeamName = new string(oppName);
					}
				}
			}
			
			HomeMGR.I.stNextMatchInfo.eType = (E_GAMES_TYPE_T)data.iGamesType;
			HomeMGR.I.stNextMatchInfo.eEventState = FCMGameCommon.E_LeagueEventType.EVENT_START_MATCH;
		
			GameNetST.N.REQUEST2_Main(LoginInfo.existTeamworldId, 0);

			if( opTeamName == null )
				return;
			
			string[] separator = new string[] {opTeamName, CommonTextData.I.getNextMatchText(data.iGamesType)};			
			string strMsg = CommonTextData.I.FormatCpp( CommonTextData.I.getGameText(41339), separator );
			
			Toast.ToastMsg(strMsg, 3.0f);
		}
	}

	/// <summary>
	/// iResult is the byte length of the broadcast data. That many bytes are read, then the extra
	/// data record that follows in the stream; the match scene loads only when OnStartMatch accepts
	/// the data. A length of zero or less does nothing.
	/// </summary>
	public virtual void RESPONSE_MatchServer_SuccessMatchLiveBroadcast(int iResult, BitStream val)
	{
		if( iResult > 0 )
		{
			byte[] data = new byte[iResult];
            data = val.ReadBytes(iResult);
            LiveMatchProcess.I.m_extData = new CommonMatchServer.S_MatchLiveBroadcast_ExtraData();
            LiveMatchProcess.I.m_extData.Read(val);
            LiveMatchProcess.I.setMatchData(data);

			if( LiveMatchProcess.I.OnStartMatch(data) )
				sceneMatch2D();

		}
	}


	

	/// <summary>
	/// Maps each listed match-server failure code to a 3-second toast; codes not listed show
	/// nothing.
	/// </summary>
	public virtual void RESPONSE_MatchServer_FailMatchLiveBroadcast(int iResult, BitStream val)
	{
		switch ( iResult )
		{
		case (int)CLIENT_TO_MATCH_SERVER_RESULT.EMPTY_MATCH :
			Toast.ToastMsg(CommonTextData.I.getGameText(21008), 3.0f);
			break;

		case (int)CLIENT_TO_MATCH_SERVER_RESULT.NOT_FOUND_TEAM :
			Toast.ToastMsg(CommonTextData.I.getGameText(21009), 3.0f);
			break;

		case (int)CLIENT_TO_MATCH_SERVER_RESULT.ONLY_MY_TEAM :
			Toast.ToastMsg(CommonTextData.I.getGameText(21010), 3.0f);
			break;

		case (int)CLIENT_TO_MATCH_SERVER_RESULT.ALREADY_MATCH_STARTED :
			Toast.ToastMsg(CommonTextData.I.getGameText(21011), 3.0f);
			break;

		case (int)CLIENT_TO_MATCH_SERVER_RESULT.NOT_MATCH_START :
			Toast.ToastMsg(CommonTextData.I.getGameText(21501), 3.0f);
			break;
		}
	}
	

	public virtual void RESPONSE_MatchServer_MatchLiveBroadcastData(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}

	public virtual void RESPONSE_MatchServer_MatchLiveBroadcastExit(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	
	public virtual void RESPONSE_MatchServer_MatchTactics(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}

	public virtual void RESPONSE_MatchServer_UpdatePlayerRollList(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	
	public virtual void RESPONSE_MatchServer_MatchLiveBroadcastEnd(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	
	/// <summary>
	/// No status check: any end notice triggers a main packet request.
	/// </summary>
	public virtual void RESPONSE_MatchServer_MatchLiveBroadcastEnd_V2(int iResult, BitStream val)
	{
		int type = iResult;

		GameNetST.N.REQUEST2_Main(LoginInfo.existTeamworldId, 0);
	}
	
	public virtual void RESPONSE2_GMMatchServerKeepAlive(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	
	public virtual void RESPONSE2_MatchServer_InjuryAnnounce(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	
	public virtual void RESPONSE_MatchServer_MatchMobileScoreBoardData(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}

	public virtual void RESPONSE2_ManagerShoutOrder(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	#endregion RET

	#region RET ClientToGame
	public virtual void RESPONSE2_Inventory_Item_Load(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	
	public virtual void RESPONSE2_Inventory_Item_Delete(int iResult, BitStream val)
	{
	}

	public virtual void RESPONSE2_Inventory_Item_Use(int iResult, BitStream val)
	{
	}
	
	public virtual void RESPONSE2_Inventory_Item_Use_TeamUniformChangeCard_0(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}

	public virtual void RESPONSE2_ItemPresent_List(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}

	public virtual void RESPONSE2_ItemPresent_Receive(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}

	public virtual void RESPONSE2_ItemPresent_Delete(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}

	public virtual void RESPONSE2_Item_UsingPeriod(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}

	public virtual void RESPONSE2_PremiumInven_Item_Load(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	
	public virtual void RESPONSE2_PremiumInven_Item_MoveToInven(int iResult, BitStream val)
	{
	}



	public virtual void RESPONSE2_PremiumInven_Item_Delete(int iResult, BitStream val)
	{
	}

	public virtual void RESPONSE2_BonusCard_List(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	
	public virtual void RESPONSE2_BonusCard_Delete(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	public virtual void RESPONSE2_BonusCard_Use(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	public virtual void RESPONSE2_Inventory_Item_UserResell(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}
	public virtual void RESPONSE2_ItemPresent_ReceiveAll(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;
	}

	public virtual void RESPONSE2_PacketDispatcher_Main_GameServer(int iResult, BitStream val)
	{
	}

	/// <summary>
	/// Reads one basic team record, opens the team info popup titled with a localized text, then
	/// passes it the record.
	/// </summary>
	public virtual void EPT_TEAM_RET_TEAMINFO(int iResult, BitStream val)
	{
		if (iResult != (int)NETWORK_RESULT.SUCCESS)
			return;

		PacketStruct.stTeamInfo_Basic temp = new PacketStruct.stTeamInfo_Basic();
		temp.Read(val);

		TeamInfoPopupMgr popup = PopupManager.popupBasic<TeamInfoPopupMgr>( PopupManager.PopupType._COMMON_TEAM_INFO, CommonTextData.I.getGameText(59), 0, null, 0, null, 0, null, 0, null, null);
		popup.SetTeamInfo(temp);
	}
	#endregion RET

	#region Scene change

	// Scene 로딩
	public static void SceneLoad(SceneLoadState sceneLoadState)
	{
		// The current build index is stored before loading so ScenePrevLoad can return to it; the
		// load itself goes by the enum ordinal, and SceneLoading(true) shows the overlay that the
		// next scene's Start hides.
		mPrevScene = Application.loadedLevel;

		int sceneNum = (int)sceneLoadState;
		Application.LoadLevelAsync(sceneNum);
		PopupManager.SceneLoading(true);
	}
	
	// 이전 Scene으로
	public static void ScenePrevLoad()
	{
		// -1 means SceneLoad has not run yet, so the fallback is the home scene. ScenePrevLoad
		// does not update mPrevScene itself.
		if(mPrevScene != -1)
		{
			Application.LoadLevelAsync(mPrevScene);
			PopupManager.SceneLoading(true);
		}
		else
			SceneLoad(BaseScene.SceneLoadState._HOME_HOME);
	}
	
	// 각 Scene 경로
	public virtual void scenePatch()
	{
		// Each navigation method is a virtual one-line call to SceneLoad, so a derived scene can
		// override where a given navigation goes.
		SceneLoad(BaseScene.SceneLoadState._INTRO_PATCH);
	}

	public virtual void sceneLogin()
	{
		SceneLoad(BaseScene.SceneLoadState._INTRO_LOGIN);
	}

	public virtual void sceneHome()
	{
		SceneLoad(BaseScene.SceneLoadState._HOME_HOME);
	}
	
	public virtual void sceneTactics()
	{
		SceneLoad(BaseScene.SceneLoadState._HOME_TACTICS);
	}

	public virtual void sceneTeamManagement()
	{
		SceneLoad(BaseScene.SceneLoadState._HOME_TEAM_MANAGEMENT);
	}

	public virtual void sceneLeague()
	{
		SceneLoad(BaseScene.SceneLoadState._HOME_LEAGUE);
	}
	
	public virtual void sceneCustomLeague()
	{
		SceneLoad(BaseScene.SceneLoadState._HOME_CUSTOM_LEAGUE);
	}
	
	public virtual void sceneShoppingCenter()
	{
		SceneLoad(BaseScene.SceneLoadState._HOME_SHOPPING_CENTER);
	}

	public virtual void sceneInventory()
	{
		SceneLoad(BaseScene.SceneLoadState._HOME_INVENTORY);
	}

	public virtual void sceneNews()
	{
		SceneLoad(BaseScene.SceneLoadState._HOME_NEWS);
	}

	public virtual void sceneCreateTeam()
	{
		SceneLoad(BaseScene.SceneLoadState._CREATE_TEAM);
	}

	/// <summary>
	/// RESPONSE_MatchServer_SuccessMatchLiveBroadcast calls this once OnStartMatch accepts the live
	/// data.
	/// </summary>
	public virtual void sceneMatch2D()
	{
		SceneLoad(BaseScene.SceneLoadState._MATCH2D);
	}
	
	/// <summary>
	/// Sets the disconnect flag before quitting, so keyEscape ignores Escape while the app shuts
	/// down; Awake clears it again in a newly loaded scene.
	/// </summary>
	public static void appQuit()
	{
		PopupManager.bisGameEndDisConnect = true;
		Application.Quit();
	}

	#endregion Scene change
}
