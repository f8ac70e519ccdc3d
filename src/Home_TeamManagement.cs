/*
 * Runs the team-management scene: it opens one of four tabs (line-up, players, training, team
 * colour), switches between up to three squads, and handles the server replies for formations,
 * player moves, releases, contract renewals, training slots, team colour, federation data and item
 * use. Awake registers the scene in TeamManagementMGR.I.m_teamMenu, which other code and the
 * handlers here use to reach the panels. Start wires the squad tabs and sends the first data
 * requests, and OnEnable clicks the wanted tab a moment later. Requests go out through
 * GameNetST.N, and each reply comes back through an override here that checks iResult, reads the
 * BitStream in a fixed order and updates the shared TeamManagementMGR, FederationMGR and GameInfo
 * state. Training replies pass the slot being worked on from one handler to the next through
 * TeamManagementMGR.I.m_uiRetSlot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/*
-	Version	:	V2.0
-	Desc.		:	팀 관리
*/
public class Home_TeamManagement : BaseScene
{
	/* Member variables
	====================================================================================================*/
	public enum TeamManagementType
	{
		/// <summary>
		/// _NONE has no case in setTeamManagementType, so with it set no tab is clicked on entry.
		/// </summary>
		_NONE				=	0,
		_LINE_UP,
		_MANAGEMENT,
		_TRAINING,
		_TEAM_COLOR
	}

	/// <summary>
	/// Static, so it can be set before the scene is shown to choose the opening tab;
	/// setTeamManagementType reads it once after each enable.
	/// </summary>
	public static Home_TeamManagement.TeamManagementType teamManagementType = Home_TeamManagement.TeamManagementType._LINE_UP;

	public TeamManagementLineUp		_scTeamManagementLineUp;
	public TeamManagementPlayers	_scTeamManagementPlayers;
	public TeamManagementTraining	_scTeamManagementTraining;
	public TeamManagementTC			_scTeamMangementTeamColor;

	public UICheckbox	_checkLineUp;
	public UICheckbox	_checkPlayers;
	public UICheckbox	_checkTraining;
	public UICheckbox	_checkTeamColor;

	public GameObject	_goTrainingCard;

	public UIABCTabsGroup	_scTabGroup;
	
	/// <summary>
	/// The tab the user last picked through the eventClick* handlers; eventClickTutorial uses it to
	/// choose which tutorial to show.
	/// </summary>
	private TeamManagementType	m_eTeamManagementCheckType	=	TeamManagementType._LINE_UP;

	/* Initialize
	====================================================================================================*/
	protected override void Awake()
	{
		base.Awake();

		// Runs before this scene is registered as the manager's menu.
		initGameNetLink();

		// Other code and several handlers here reach the panels through
		// TeamManagementMGR.I.m_teamMenu, so this must be set before any reply arrives.
		TeamManagementMGR.I.m_teamMenu		=	this;
		// Each load of the scene starts on the first squad, and linkEventLineUpA sees this value
		// as already selected.
		TeamManagementMGR.I.SquadType		=	CommonUITeamanagement.E_SQUAD_TYPE._1;
	}

	protected override void Start()
	{
		base.Start();
		
		initTeamInfo();

		// Each squad tab calls back into this scene, which updates the shared squad type and
		// refreshes the visible panel.
		_scTabGroup._eventTacticsTabA	=	new EventProcess.EventProcessFunction(this.linkEventLineUpA);
		_scTabGroup._eventTacticsTabB	=	new EventProcess.EventProcessFunction(this.linkEventLineUpB);

		bool	isFormation1	=	false;
		bool	isFormation2	=	false;

		_scTabGroup._eventTacticsTabC	=	new EventProcess.EventProcessFunction(this.linkEventLineUpC);

		CommonUITeamanagement.E_SQUAD_ON_SCOPE e_squad_on_scope	=	CommonUITeamanagement.E_SQUAD_ON_SCOPE.S_ALL_OFF;

		// isFormtOn holds 1 for each squad slot that is turned on; slot 0 is not checked here, and
		// only slots 1 and 2 decide which extra tabs are shown.
		if( GameInfo.Instance.stManagementTeamInfo.isFormtOn[ 1 ] == 1 )
			isFormation1	=	true;

		if( GameInfo.Instance.stManagementTeamInfo.isFormtOn[ 2 ] == 1 )
			isFormation2	=	true;
	
		// Example: isFormtOn[1] = 1 and isFormtOn[2] = 0 gives S_B_ON; both 0 leave S_ALL_OFF;
		// both 1 give S_BC_ON.
		if( isFormation1 == true && isFormation2 == false )
			e_squad_on_scope	=	CommonUITeamanagement.E_SQUAD_ON_SCOPE.S_B_ON;
		
		if( isFormation1 == false && isFormation2 == true )
			e_squad_on_scope	=	CommonUITeamanagement.E_SQUAD_ON_SCOPE.S_C_ON;

		if( isFormation1 == true && isFormation2 == true )
			e_squad_on_scope	=	CommonUITeamanagement.E_SQUAD_ON_SCOPE.S_BC_ON;

		TeamManagementMGR.I.m_teamMenu._scTabGroup.initComposeTab( e_squad_on_scope );

		// Sent after the tabs are built, so the replies can fill the federation and experience
		// data.
		reqInitTeamManagement();
	}


	/* Setting-Get functions
	====================================================================================================*/
	private void OnEnable()
	{
		// Invoke finds the method by its name string after 0.1 seconds, so renaming
		// setTeamManagementType would stop the tab being chosen, and no error would show at
		// compile time.
		Invoke("setTeamManagementType", 0.1f);
	}

	private void OnDisable()
	{
		CommonTableData.I.closeGameItemData();
		// The static tab is reset on leaving, so the next entry opens the line-up unless Home's
		// menu picks another tab before the scene loads.
		teamManagementType= TeamManagementType._LINE_UP;
	}

	private void setTeamManagementType()
	{
		switch( teamManagementType )
		{
		case TeamManagementType._LINE_UP			:
			// Sends OnClick to the checkbox as if the user had tapped it, so the tab opens the
			// same way a tap would open it.
			_checkLineUp.SendMessage("OnClick");
			break;
		case TeamManagementType._MANAGEMENT			:
			_checkPlayers.SendMessage("OnClick");
			break;
		case TeamManagementType._TRAINING			:
			_checkTraining.SendMessage("OnClick");
			break;
		case TeamManagementType._TEAM_COLOR			:
			_checkTeamColor.SendMessage("OnClick");
			break;
		}
	}

	/* delegate
	====================================================================================================*/
	private void reqInitTeamManagement()
	{
		// Federation lists are only requested when the team has a federation id above zero, and
		// only when the cached list in FederationMGR is still empty, so they are fetched once and
		// then reused.
		int teamFedId = GameInfo.Instance.stTeamInfo.iFederationId;
		if( teamFedId > 0 )
		{
			if( FederationMGR.I.ltFederationBuffInfo.Count	==	0 )
				GameNetST.N.REQ2_Federation_Buff_List( teamFedId );
			
			if( FederationMGR.I.ltFederationMember.Count	==	0 )
				GameNetST.N.REQ2_Federation_MemberList( teamFedId );
		}
		
		// The experience info is requested only while iCritical is zero or below;
		// RET2_TeamManagement_ReExperience_Info fills sTeamKeepGrowExp from the reply.
		if( TeamManagementMGR.I.sTeamKeepGrowExp.iCritical <= 0 )
			GameNetST.N.REQ2_TeamManagement_ReExperience_Info( GameInfo.Instance.stInitMyTeam.iTeamId );
	}

	public void linkEventLineUpA()
	{
		// Tapping the squad that is already selected returns early, so the panel is not rebuilt
		// for nothing; B and C below work the same way for their squads.
		if( TeamManagementMGR.I.SquadType == CommonUITeamanagement.E_SQUAD_TYPE._1 )
			return;

		TeamManagementMGR.I.SquadType	=	CommonUITeamanagement.E_SQUAD_TYPE._1;
		showEvent();
    }
	
	public void linkEventLineUpB()
	{
		if( TeamManagementMGR.I.SquadType == CommonUITeamanagement.E_SQUAD_TYPE._2 )
			return;

		TeamManagementMGR.I.SquadType	=	CommonUITeamanagement.E_SQUAD_TYPE._2;
		showEvent();
    }

	public void linkEventLineUpC()
	{
		if( TeamManagementMGR.I.SquadType == CommonUITeamanagement.E_SQUAD_TYPE._3 )
			return;

		TeamManagementMGR.I.SquadType	=	CommonUITeamanagement.E_SQUAD_TYPE._3;
		showEvent();
	}

	private void showEvent()
	{
		// Only the panel that is active is refreshed, and the line-up is checked first; the player
		// and training panels are not refreshed by a squad change.
		if( _scTeamManagementLineUp != null && _scTeamManagementLineUp.gameObject.activeSelf == true )
			_scTeamManagementLineUp.changeLineup();
		
		else if( _scTeamMangementTeamColor != null && _scTeamMangementTeamColor.gameObject.activeSelf == true )
		{
			// The clone of the team colour is rebuilt first, and showTeamColor then draws it.
			_scTeamMangementTeamColor.setCloneTeamColor();
			_scTeamMangementTeamColor.showTeamColor();
		}
	}

	/* Tutorial
	====================================================================================================*/
	public override void eventClickTutorial()
	{
		base.eventClickTutorial();

		switch( m_eTeamManagementCheckType )
		{
		case TeamManagementType._LINE_UP				:	TutorialManager.showTutorial( TutorialManager.TutorialType._LINE_UP,		null,	0.3f );																	break;
		// For the players and training tabs the scroll list is also reset to its start position
		// when the tutorial opens.
		case TeamManagementType._MANAGEMENT				:	TutorialManager.showTutorial( TutorialManager.TutorialType._PLAYER,			null,	0.3f );	_scTeamManagementPlayers._scPlayerScrollControl.ResetPosition();		break;
		case TeamManagementType._TRAINING				:	TutorialManager.showTutorial( TutorialManager.TutorialType._TRAINING,		null,	0.3f );	_scTeamManagementTraining.GetComponentInChildren<UIDraggablePanel>().ResetPosition();		break;
		case TeamManagementType._TEAM_COLOR				:	TutorialManager.showTutorial( TutorialManager.TutorialType._TEAM_COLOR,		null,	0.3f );																	break;
		}
	}

	/* Check events
	====================================================================================================*/
	public void eventClickLineUp()
	{
		m_eTeamManagementCheckType	=	TeamManagementType._LINE_UP;
	}

	public void eventClickPlayers()
	{
		m_eTeamManagementCheckType	=	TeamManagementType._MANAGEMENT;
	}
	
	public void eventClickTraining()
	{
		m_eTeamManagementCheckType	=	TeamManagementType._TRAINING;
	}
	
	public void eventClickLineTeamColor()
	{
		m_eTeamManagementCheckType	=	TeamManagementType._TEAM_COLOR;
	}

	/* Partial network functions
	====================================================================================================*/
	public override void RESPONSE2_TeamManagement_TeamFormt_Update( int iResult, BitStream val )
	{
		// Only a successful update tells the manager that applying the line-up is done; on any
		// error code nothing happens here.
		if( iResult != 0 )
			return;

		TeamManagementMGR.I.OnLineupApplyComplete();
	}

	public static void reqTeamFormationOn( int nTeamFmtIndex )
	{
		// Only sends the request; the reply is handled in RESPONSE2_TeamManagement_TeamFormt_On.
		GameNetST.N.REQUEST2_TeamManagement_TeamFormt_On( nTeamFmtIndex );
	}
	
	public static void reqTeamFormationOff( int nTeamFmtIndex )
	{
		GameNetST.N.REQUEST2_TeamManagement_TeamFormt_Off( nTeamFmtIndex );
	}
	
	public override void RESPONSE2_TeamManagement_TeamLineup_On( int iResult, BitStream val )
	{
		if( iResult != 0 )
			return;
	}
	
	public override void RESPONSE2_TeamManagement_TeamLineup_Off( int iResult, BitStream val )
	{
		//	21	보유	포메이션	없습니다.
		if( iResult == 21 )
		{
			Toast.ToastMsg( CommonTextData.I.getGameText( 1078 ), 3f );
			return;
		}

		if( iResult != 0 )
			return;
	}
	
	/// <summary>
	/// The reply carries a 1-based squad slot; the new squad gets a copy of squad 0's formation
	/// data and becomes the selected squad.
	/// </summary>
	public override void RESPONSE2_TeamManagement_TeamFormt_On( int iResult, BitStream val )
	{
		if( iResult != 0 )
			return;
		base.RESPONSE2_TeamManagement_TeamLineup_On( iResult, val );
		
		// Converts the 1-based slot from the server to a 0-based index. Example: the server sends
		// 2, so nOutIndex is 1, isFormtOn[1] is set, and the squad tab for slot 1 is activated.
		int		nOutIndex =	( int )val.ReadInt();
		nOutIndex--;
		
		GameInfo.Instance.stManagementTeamInfo.isFormtOn[ nOutIndex ]	=	1;
		
		// Copies all 1024 entries of row 0 into the new row, so the new squad starts with the same
		// formation as the first squad.
		for( int nI=0 ; nI<1024 ; ++nI )
			GameInfo.Instance.stManagementTeamInfo.formationTextEncoded[ nOutIndex, nI ]	=	GameInfo.Instance.stManagementTeamInfo.formationTextEncoded[ 0, nI ];

		// The squad type is set by casting the 0-based slot, so the order of E_SQUAD_TYPE must
		// match the slot indexes.
		TeamManagementMGR.I.SquadType	=	( CommonUITeamanagement.E_SQUAD_TYPE )nOutIndex;
		TeamManagementMGR.I.setCopySquad( ( CommonUITeamanagement.E_SQUAD_TYPE )nOutIndex );
		
		_scTabGroup.setTabActive( TeamManagementMGR.I.SquadType );

		if( nOutIndex	==	1 )
			Toast.ToastMsg(	CommonTextData.I.getGameText( 1086 ),	3f );
		else if( nOutIndex	==	2 )
			Toast.ToastMsg(	CommonTextData.I.getGameText( 1107 ),	3f );

		// Refreshes whichever panel is visible so it shows the new squad.
		showEvent();
	}
	
	public override void RESPONSE2_TeamManagement_TeamFormt_Off( int iResult, BitStream val )
	{
		//	21	보유	포메이션	없습니다.
		if( iResult == 21 )
		{
			Toast.ToastMsg( CommonTextData.I.getGameText( 1078 ), 3f );
			return;
		}

		if( iResult != 0 )
			return;
		base.RESPONSE2_TeamManagement_TeamLineup_Off( iResult, val );

		// Same 1-based to 0-based conversion as in TeamFormt_On; the flag is cleared and the
		// matching tab is turned off.
		int		nOutIndex =	( int )val.ReadInt();
		nOutIndex--;
		
		GameInfo.Instance.stManagementTeamInfo.isFormtOn[ nOutIndex ]	=	0;
		_scTabGroup.setTabDeActive( ( CommonUITeamanagement.E_SQUAD_TYPE )nOutIndex );

		if( nOutIndex	==	1 )
			Toast.ToastMsg(	1087,	3f );
		else if( nOutIndex	==	2 )
			Toast.ToastMsg(	1108,	3f );
	}

	public static void reqTeamkindSet( int nHaveTmtNum, int nPlayerID, TeamManagementMGR.ePlayerListType ePlayerListType )
	{
        // The list type enum is sent to the server as its int value; the reply sends it back as an
        // int.
        GameNetST.N.REQUEST2_TeamManagement_PlayerTeamKindSet( nHaveTmtNum, nPlayerID, ( int )ePlayerListType );
    }
	
	public override void RESPONSE2_TeamManagement_PlayerTeamKindSet( int iResult, BitStream val )
	{
		// The selection checkmarks are cleared first, so they are removed whether the request
		// succeeded or failed.
		TeamManagementMGR.I.m_teamMenu._scTeamManagementPlayers.setCheckClear();

		if( iResult == 0 )
		{
			base.RESPONSE2_TeamManagement_PlayerTeamKindSet( iResult, val );

			// The reply is read in order: the team number and then the list type.
			int	iHaveTeamNum		=	( int )val.ReadInt();
			int	nPlayerListType		=	( int )val.ReadInt();

			// When the multi-select popup is open, the popup handles its work and the count of its
			// remaining small cards is passed on; for a single move a toast names the target list
			// instead, and 0 is passed as the count.
			if( PopupManager.EnablePopup( PopupManager.PopupType._TEAM_MANAGEMENT_PLAYER_MULTI_SELECT ) == true )
			{
				PopupPlayersMultiSelect	ppms	=	PopupManager.GetComponent< PopupPlayersMultiSelect >( PopupManager.PopupType._TEAM_MANAGEMENT_PLAYER_MULTI_SELECT );

				ppms.ProcessWork( true );
				_scTeamManagementPlayers.setPlayerKindChg( iHaveTeamNum, nPlayerListType, ppms.lTeamSmallCard.Count );
			}
			else {
				TeamManagementMGR.ePlayerListType	ePlayerListType	=	( TeamManagementMGR.ePlayerListType )nPlayerListType;
				switch( ePlayerListType )
				{
				case TeamManagementMGR.ePlayerListType._MAJOR	:		Toast.ToastMsg(	CommonTextData.I.getGameText( 65061 ),	3f );	break;
				case TeamManagementMGR.ePlayerListType._MINOR	:		Toast.ToastMsg(	CommonTextData.I.getGameText( 65062 ),	3f );	break;
				case TeamManagementMGR.ePlayerListType._3RD		:		Toast.ToastMsg(	CommonTextData.I.getGameText( 65063 ),	3f );	break;
				case TeamManagementMGR.ePlayerListType._ETC		:		Toast.ToastMsg(	CommonTextData.I.getGameText( 65064 ),	3f );	break;
				}
				_scTeamManagementPlayers.setPlayerKindChg( iHaveTeamNum, nPlayerListType, 0 );
			}
		}
	}
	
	public static void reqPlayerRemove( int nTeamID, int nPlayerID, int nCostLevel )
	{
		// nCostLevel is not part of the request.
		GameNetST.N.REQUEST2_TeamManagement_PlayerReamove_Exp(nTeamID, nPlayerID);
	}
	
	public override void RESPONSE2_TeamManagement_PlayerReamove_Exp( int iResult, BitStream val )
	{
		if( iResult != 0 )
		{
			//	1	COMMON_RESULT_UNKNOWN
			//	2	COMMON_RESULT_WRONG_ITEM
			//	3	COMMON_RESULT_NOT_ENOUGH_ITEM
			switch( iResult )
			{
			// Result codes 1 to 3 each pick a text at 21077 plus the code, for example result 2
			// shows text 21079; any other error shows nothing but still clears the checks.
			case 1 :			case 2 :			case 3 :		PopupManager.popupAlert( CommonTextData.I.getGameText( 41282 ), CommonTextData.I.getGameText( 21077 + iResult ) );	break;
			default :											break;
			}

			TeamManagementMGR.I.m_teamMenu._scTeamManagementPlayers.setCheckClear();
			return;
		}
		
		// On success the reply carries the updated team experience data, which replaces the value
		// kept in the manager.
		TeamManagementMGR.I.sTeamKeepGrowExp.Read( val );

		if( PopupManager.EnablePopup( PopupManager.PopupType._TEAM_MANAGEMENT_PLAYER_MULTI_SELECT ) == true )
		{
			PopupPlayersMultiSelect	ppms	=	PopupManager.GetComponent< PopupPlayersMultiSelect >( PopupManager.PopupType._TEAM_MANAGEMENT_PLAYER_MULTI_SELECT );

			ppms.ProcessWork( true );
			_scTeamManagementPlayers.setPlayerReleaseChg( PopupPlayersMultiSelect.sCurrentTeamPlayerInfo.iPlayerID, ppms.lTeamSmallCard.Count );
		}
		else {
			// Without the popup this assumes the selection list holds at least one player and uses
			// the first one.
			int iPlayerID	=	TeamManagementPlayers.ltSelectPlayerList[ 0 ].iPlayerID;
			_scTeamManagementPlayers.setPlayerReleaseChg( iPlayerID, 0 );
				
			// The team fund is requested again after a release.
			GameNetST.N.REQUEST2_GetTeamFund( LoginInfo.iTeamId );

			Toast.ToastMsg( CommonTextData.I.getGameText( 1061 ), 3f );

			if( GameInfo.Instance.stTeamOption.byIsRelease == 0 )	//	방출	허용이면,
				Toast.ToastMsg( CommonTextData.I.getGameText( 21549 ), 3f );
		}
    }

	public static void reqTeamManagementPlayerRenewContract( int nPlayerID )
	{
		// Only the player id is passed in; the second argument is always 30.
		GameNetST.N.REQUEST2_TeamManagement_PlayerRenewContract( nPlayerID, 30 );
	}
	
	public override void RESPONSE2_TeamManagement_PlayerRenewContract( int iResult, BitStream val )
	{
		if( iResult != 0 )
		{
			string	strMssage	=	string.Empty;
			//	1	COMMON_RESULT_UNKNOWN
			//	2	COMMON_RESULT_WRONG_ITEM
			//	3	COMMON_RESULT_NOT_ENOUGH_ITEM
			//	4	COMMON_RESULT_NOT_CORRECT_USER
			//	5	COMMON_RESULT_INVENTORY_NOT_ENOUGH_SPACE
			//	102	RESULT_RUN_RESTRICT_TEAM
			switch( iResult )
			{
			// Codes 4 and 102 show the same text; any other code leaves the message empty, but the
			// alert is still shown.
			case 1 :			strMssage	=	 CommonTextData.I.getGameText( 21072 );		break;
			case 2 :			strMssage	=	 CommonTextData.I.getGameText( 21073 );		break;
			case 3 :			strMssage	=	 CommonTextData.I.getGameText( 3010 );		break;
			case 4 :			strMssage	=	 CommonTextData.I.getGameText( 21071 );		break;
			case 5 :			strMssage	=	 CommonTextData.I.getGameText( 21076 );		break;
			case 102 :			strMssage	=	 CommonTextData.I.getGameText( 21071 );		break;
			default :											break;
			}

			PopupManager.popupAlert( CommonTextData.I.getGameText( 41282 ), strMssage, null );
			TeamManagementMGR.I.m_teamMenu._scTeamManagementPlayers.setCheckClear();
			return;
		}

		if( PopupManager.EnablePopup( PopupManager.PopupType._TEAM_MANAGEMENT_PLAYER_MULTI_SELECT ) == true )
		{
			PopupPlayersMultiSelect	ppms	=	PopupManager.GetComponent< PopupPlayersMultiSelect >( PopupManager.PopupType._TEAM_MANAGEMENT_PLAYER_MULTI_SELECT );
			
			ppms.ProcessWork( true );
			_scTeamManagementPlayers.setPlayerRenewalChg( PopupPlayersMultiSelect.sCurrentTeamPlayerInfo.iPlayerID, ppms.lTeamSmallCard.Count );
		}
		else {
			// As for releases, a single renewal uses the first selected player, so the selection
			// list must not be empty.
			_scTeamManagementPlayers.setPlayerRenewalChg( TeamManagementPlayers.ltSelectPlayerList[ 0 ].iPlayerID, 0 );
			Toast.ToastMsg( CommonTextData.I.getGameText( 3122 ), 3f );
		}
	}
	
	/* Training
	====================================================================================================*/
	public override void RESPONSE2_TrainingCenter_TrainingScheduleLoad( int iResult, BitStream val )
	{
		if( iResult != 0 )
			return;

		// iResult is always 0 at this point, because failures return above.
		_scTeamManagementTraining.SetTrainingScheduleLoad( iResult, val );
	}

	public override void RESPONSE2_TrainingCenter_TrainingUpdate( int iResult, BitStream val )
	{
		if( iResult != 0 )
		{
			// On a failure the pending update count is reset, so the next successful reply is not
			// handled as a batch update.
			TeamManagementMGR.I.m_iUpdateCount	=	0;

			// Code 16 replaces the popup's message; every other failure shows the popup with its
			// default text.
			Popup_Alram_Common	pop	=	PopupManager.popupBasic< Popup_Alram_Common >( PopupManager.PopupType._COMMON_ALRAM_BTN_01, " ", 3119 );

			switch( iResult )
			{
			case 16	:	pop.SetMessge( CommonTextData.I.getGameText(9087) );		break;
			}
			return;
		}
		UIFcmTrainingGroupList	uiList	=	null;

		//	Update 상황이라면	Enable를 진행하자
		if( TeamManagementMGR.I.m_iUpdateCount > 0 )
		{
			TeamManagementMGR.I.m_teamMenu._scTeamManagementTraining.OnApply(null);
		}
		//	단일	Slot에	대한	Update상황
		else if( TeamManagementMGR.I.m_uiRetSlot != null )
		{
		
			//	Wait상태일	경우
			if( TeamManagementMGR.I.m_uiRetSlot.eTrainingState == UIFcmTrainingGroupList.TrainingState._WAIT )
			{
				// The slot index is 0-based in the UI and 1-based on the server, so slot 0 is sent
				// as 1. The slot is kept in uiList so that RESPONSE2_TrainingCenter_TrainingStart
				// can still find it.
				GameNetST.N.REQUEST2_TrainingCenter_TrainingStart( GameInfo.Instance.stInitMyTeam.iTeamId, TeamManagementMGR.I.m_uiRetSlot.getIndex() + 1 );
				uiList	=	TeamManagementMGR.I.m_uiRetSlot;
			}

			else if( TeamManagementMGR.I.m_uiRetSlot.eTrainingState == UIFcmTrainingGroupList.TrainingState._CANCEL )
			{
				UIFcmTrainingGroupList	uiRestore	=	TeamManagementMGR.I.m_uiRetSlot;

				//	Close상태로	강제	Reset
				TeamManagementMGR.I.checkTrainingSlotState( uiRestore.gameObject, TeamManagementMGR.I.dicTrainingSchedule[ uiRestore.getIndex() ][ 0 ], true );

				//	Grid	Position과	Reset
				int	iNum	=	uiRestore.getIndex();
				// Only when the first slot is cancelled is the grid position reset.
				if( iNum == 0 )
					AMisc.setGridResetPos( TeamManagementMGR.I.m_teamMenu._scTeamManagementTraining._grid );
			}
			//	나머지(	Open	등등..)	상태일	경우
			else {
				TeamManagementMGR.I.m_uiRetSlot.setTrainingList( TeamManagementMGR.I.m_uiRetSlot.eTrainingState );
			}
		}

		// m_uiRetSlot is cleared except on the wait path, where it keeps the slot for the start
		// reply.
		TeamManagementMGR.I.m_uiRetSlot	=	uiList;
	}

	public override void RESPONSE2_TrainingCenter_TrainingStart( int iResult, BitStream val )
	{
		if( iResult != 0 )
			return;

		if( TeamManagementMGR.I.m_uiRetSlot != null )
		{
			// The first schedule entry for the slot gives the training and item ids for the start
			// time.
			CommonUITrainingCenter.S_TrainingScheduleList	slist	=	TeamManagementMGR.I.dicTrainingSchedule[ TeamManagementMGR.I.m_uiRetSlot.getIndex() ][ 0 ];
			TeamManagementMGR.I.m_uiRetSlot.setTrainingList( UIFcmTrainingGroupList.TrainingState._TRAINING );
			TeamManagementMGR.I.m_uiRetSlot.setStartTime( slist.iTrainingId, slist.iItemId );
			//	훈련 종료 로컬푸시 (TrainingCancel에서 취소)
			TeamManagementMGR.I.m_uiRetSlot.m_iLocalNotiID	=	NativeHandler.Ins().registrationLocalPush( TeamManagementMGR.I.m_uiRetSlot.m_iTimeRemaining, CommonTextData.I.getGameText( 9133 ), TeamManagementMGR.I.m_uiRetSlot._lbTrainingName.text );
			Toast.ToastMsg( CommonTextData.I.getGameText( 9002 ), 3f );
		}

		// Cleared whether or not a slot was set, which ends the hand-off that began in
		// TrainingUpdate.
		TeamManagementMGR.I.m_uiRetSlot	=	null;
	}

	public override void RESPONSE2_TrainingCenter_TrainingCancel( int iResult, BitStream val )
	{
		if( iResult != 0 )
			return;

		if( TeamManagementMGR.I.m_uiRetSlot != null )
		{
			TeamManagementMGR.I.m_uiRetSlot.TrainingCancel();
			Toast.ToastMsg( CommonTextData.I.getGameText( 9005 ), 3f );
		}
	}

	public override void RESPONSE2_TrainingCenter_TrainingFinish( int iResult, BitStream val )
	{
		if( iResult != 0 )
		{
			switch( iResult )
			{
			case 101 :
				PopupManager.popupAlert( CommonTextData.I.getGameText( 41282 ), CommonTextData.I.getGameText( 37028 ), null );
				break;
			}
			return;
		}

		//	슬롯	이미지	리셋팅..
		if( TeamManagementMGR.I.m_uiRetSlot != null)
		{
			// The slot image is reset first, before the report is read from the stream.
			TeamManagementMGR.I.m_uiRetSlot.TrainingFinish();
		}
		
		//	이번주	체크	주
		int iWeakNum	=	val.ReadInt();

		//	상태
		CommonUITrainingCenter.E_TrainingApplyType	eApplyType	=	( CommonUITrainingCenter.E_TrainingApplyType )val.ReadInt();
		
		//	리스트
		ArrayList	ltData	=	new ArrayList();

		// The reply is read in a fixed order: week number, apply type, record count, then the
		// records. The week value is not used, but it must still be read so the next reads line
		// up.
		int iNum	=	val.ReadInt();
		if( iNum > 0 )
		{
			// Which record struct is read depends on the apply type. Condition and every
			// experience type share S_TrainingReportConExp. A type not listed here reads no
			// records, but the popup below is still shown with an empty list.
			switch( eApplyType )
			{
			//	1 . 이동/능력치 트레이닝
			case CommonUITrainingCenter.E_TrainingApplyType.TRAINING_APPLY_ABIL :
			case CommonUITrainingCenter.E_TrainingApplyType.TRAINING_APPLY_POS :
				for( int i=0 ;i< iNum; ++i )
				{
					CommonUITrainingCenter.S_TrainingReportAbilPos	repData	=	new CommonUITrainingCenter.S_TrainingReportAbilPos();
					repData.Read( val );
					ltData.Add( repData );
				}
				break;
			
			//	2 . 컨디션
			case CommonUITrainingCenter.E_TrainingApplyType.TRAINING_APPLY_CON :
			
			//	3 . 경험치
			case CommonUITrainingCenter.E_TrainingApplyType.TRAINING_APPLY_EXP_ATT :
			case CommonUITrainingCenter.E_TrainingApplyType.TRAINING_APPLY_EXP_DEF :
			case CommonUITrainingCenter.E_TrainingApplyType.TRAINING_APPLY_EXP_MEN :
			case CommonUITrainingCenter.E_TrainingApplyType.TRAINING_APPLY_EXP_TEC :
			case CommonUITrainingCenter.E_TrainingApplyType.TRAINING_APPLY_EXP_PHY :
			case CommonUITrainingCenter.E_TrainingApplyType.TRAINING_APPLY_EXP_GK :
				for( int i=0 ;i< iNum; ++i )
				{
					CommonUITrainingCenter.S_TrainingReportConExp	repData	=	new CommonUITrainingCenter.S_TrainingReportConExp();
					repData.Read( val );
					ltData.Add( repData );
				}
				break;

			//	4 Ability Up Training
			case CommonUITrainingCenter.E_TrainingApplyType.TRAINING_APPLY_EXP_ABIL_ATT :
			case CommonUITrainingCenter.E_TrainingApplyType.TRAINING_APPLY_EXP_ABIL_DEF :
			case CommonUITrainingCenter.E_TrainingApplyType.TRAINING_APPLY_EXP_ABIL_MEN :
			case CommonUITrainingCenter.E_TrainingApplyType.TRAINING_APPLY_EXP_ABIL_TEC :
			case CommonUITrainingCenter.E_TrainingApplyType.TRAINING_APPLY_EXP_ABIL_PHY :
			case CommonUITrainingCenter.E_TrainingApplyType.TRAINING_APPLY_EXP_ABIL_GK :
				for( int i=0 ;i< iNum; ++i )
				{
					CommonUITrainingCenter.S_TrainingReportAbilExp	repData	=	new CommonUITrainingCenter.S_TrainingReportAbilExp();
					repData.Read( val );
					ltData.Add( repData );
				}
				break;
			}

			// The result popup is shown only when the count is above zero.
			PopupTrainingResult	pop	=	PopupManager.popupBasic< PopupTrainingResult >( PopupManager.PopupType._TEAM_MANAGEMENT_TRANNING_FINISHED, CommonTextData.I.getGameText( 65477 ) );
			pop.setData( eApplyType, ltData );
		}
	}


	/* Team Color
	====================================================================================================*/
	public override void RESPONSE2_TeamManagement_TeamColor_Set( int iResult, BitStream val )
	{
		// Unlike most handlers here, the base handler runs before the result is checked, so it
		// also runs on failure.
		base.RESPONSE2_TeamManagement_TeamColor_Set(iResult, val);

		if( iResult != 0 )
			return;

		// The first int is skipped; the team colour data follows it.
		val.ReadInt();

		GameInfo.Instance.stTeamColor.Read( val );
		_scTeamMangementTeamColor.setCloneTeamColor();
		_scTeamMangementTeamColor.showTeamColor();
	}

	/* Result Message
	====================================================================================================*/
	public override void RET2_Federation_MemberList( int iResult, BitStream val )
	{
		base.RET2_Federation_MemberList(iResult, val);

		if( iResult != 0 )
			return;

		val.ReadInt();
		// The second int is the total size of the member records, and dividing by the struct size
		// gives the count. Example: a size of 120 with a record size of 40 gives 3 records.
		int	count = val.ReadInt() / AMisc.SizeOf( typeof( CommonUIFederation.S_FederationMemberInfo ) );

		// The list is cleared before it is filled, so a repeated reply replaces the cached members
		// and adds no duplicates.
		FederationMGR.I.ltFederationMember.Clear();

		for( int i = 0; i < count; ++i )
		{
			CommonUIFederation.S_FederationMemberInfo	sFederationMemberInfo	=	new CommonUIFederation.S_FederationMemberInfo();
			sFederationMemberInfo.Read( val );
			FederationMGR.I.ltFederationMember.Add( sFederationMemberInfo );
		}
	}

	public override void RET2_Federation_Buff_List( int iResult, BitStream val )
	{
		base.RET2_Federation_Buff_List(iResult, val);

		if( iResult != 0 )
			return;

		val.ReadInt();
		// Same size-to-count reading as the member list, using the buff record size.
		int	count	=	val.ReadInt() / AMisc.SizeOf( typeof( CommonUIFederation.S_FederationBuffInfo ) );

		FederationMGR.I.ltFederationBuffInfo.Clear();

		for( int i = 0; i < count; ++i )
		{
			CommonUIFederation.S_FederationBuffInfo	sFederationBuffInfo	=	new CommonUIFederation.S_FederationBuffInfo();
			sFederationBuffInfo.Read( val );
			FederationMGR.I.ltFederationBuffInfo.Add( sFederationBuffInfo );
		}
	}

	public override void RET2_TeamManagement_ReExperience_Info( int iResult, BitStream val )
	{
		base.RET2_TeamManagement_ReExperience_Info( iResult, val );

		if( iResult != 0 )
			return;

		TeamManagementMGR.I.sTeamKeepGrowExp.Read( val );
	}

	public override void RESPONSE2_Inventory_Item_Use( int iResult, BitStream val )
	{
		base.RESPONSE2_Inventory_Item_Use(iResult, val);
		if( iResult != 0 )
			return;

		// Only a training assist card is handled; any other item type is ignored here.
		int	iType	=	val.ReadInt();
		switch( ( FCMGameCommon.E_ItemType_V2 )iType )
		{
		case FCMGameCommon.E_ItemType_V2.ITEM_TYPE_TRAINING_ASSIST_CARD :
			{
				//	아이템	제거
				TeamManagementMGR.I.useTrainingItem( TeamManagementMGR.I.sUseSlotItem.iItemId );

				// The new slot is keyed by the current number of schedules, which gives the next
				// index when the keys run from 0 upward. Example: with 3 slots the new key is 3,
				// UI list element 3 is used, and server slot 4 is requested.
				int	iSlotNum	=	TeamManagementMGR.I.dicTrainingSchedule.Count;
				// Five zero parameters are sent with the update.
				int[]	a_ParamData	=	new int[5];

				CommonUITrainingCenter.S_TrainingScheduleList	sData	=	new CommonUITrainingCenter.S_TrainingScheduleList();
				sData.iTrainingId	=	0;
				sData.iItemId		=	0;
				sData.iPlayerId		=	0;
				sData.iIsPCRoom		=	GameInfo.Instance.stInitMyTeam.iPCRoomCode;
				sData.iUseDays		=	TeamManagementMGR.I.sUseSlotItem.iUseTime;
				
				sData.timeOpenSlot	=	new SYSTEMTIME();
				DateTime	dtCur	=	DateTime.Now;
				// DayOfWeek is passed as its int value, in which Sunday is 0.
				sData.timeOpenSlot.SetDate( dtCur.Year, dtCur.Month, ( int )dtCur.DayOfWeek, dtCur.Day, dtCur.Hour, dtCur.Minute, dtCur.Second, dtCur.Millisecond );

				sData.timeStart	=	new SYSTEMTIME();

				// The new slot gets a single schedule entry with zero ids, the PC-room code, the
				// item's use time and the current local time as its open time.
				TeamManagementMGR.I.dicTrainingSchedule[ iSlotNum ]	=	new List< CommonUITrainingCenter.S_TrainingScheduleList >();
				TeamManagementMGR.I.dicTrainingSchedule[ iSlotNum ].Add( sData );
				
				//	List를	Open상태로	바꿔준다.
				UIFcmTrainingGroupList	uilist	=	TeamManagementMGR.I.m_teamMenu._scTeamManagementTraining._arrscTrainingList[ iSlotNum ];
				// The UI slot is set to open before the request, and m_uiRetSlot is set so the
				// TrainingUpdate reply goes to the single-slot path, which then calls
				// setTrainingList with the open state.
				uilist.eTrainingState	=	UIFcmTrainingGroupList.TrainingState._OPEN;
				//	Update상황으로	변경
				TeamManagementMGR.I.m_uiRetSlot	=	uilist;

				//	Update에	넣어준다
				GameNetST.N.REQUEST2_TrainingCenter_TrainingUpdate( GameInfo.Instance.stInitMyTeam.iTeamId, iSlotNum + 1, 0, 0, 0, a_ParamData );

				//	아이템	제거
				TeamManagementMGR.I.sUseSlotItem	=	null;
			}
			break;
		}
	}


	/* inner Classes
	====================================================================================================*/
	public class sortPlayerType : IComparer< CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 >
	{
		/// <summary>
		/// Sorts in ascending order by the player's formation index in the squad selected at the
		/// moment the sort runs. Example: indexes 3 and 7 give -1, so player a comes first.
		/// </summary>
		public int Compare( CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 a, CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 b )
		{
			int	TeamFormSlot	=	( int )TeamManagementMGR.I.SquadType;

			int		nVal1	=	a.aiTeamFormtIndex[ TeamFormSlot ];
			int		nVal2	=	b.aiTeamFormtIndex[ TeamFormSlot ];

			if ( nVal1 < nVal2 )
				return ( -1 );
			
			if ( nVal1 > nVal2 )
				return 1;

			return 0;
		}
	}

	public class sortContractPlayer : IComparer< CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 >
	{
		/// <summary>
		/// Players with more contract days left come first.
		/// </summary>
		public int Compare( CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 a, CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 b )
		{
			if ( a.iLeftContractDays > b.iLeftContractDays )
				return ( -1 ); // descending order
			
			if ( a.iLeftContractDays < b.iLeftContractDays )
				return 1;

			return 0;
		}
	}
	
	public class sortAgePlayer : IComparer< CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 >
	{
		/// <summary>
		/// Older players come first.
		/// </summary>
		public int Compare( CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 a, CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 b )
		{
			if ( a.iAge > b.iAge )
				return ( -1 ); // descending order
			
			if ( a.iAge < b.iAge )
				return 1;

			return 0;
		}
	}
	
	public class sortLevelPlayer : IComparer< CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 >
	{
		/// <summary>
		/// Players with a higher iCostLevel come first.
		/// </summary>
		public int Compare( CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 a, CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 b )
		{
			if ( a.iCostLevel > b.iCostLevel )
				return ( -1 ); // descending order
			
			if ( a.iCostLevel < b.iCostLevel )
				return 1;

			return 0;
		}
	}
	
	public class sortPotenPlayer : IComparer< CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 >
	{
		/// <summary>
		/// Players with a higher iMaxCostLevel come first.
		/// </summary>
		public int Compare( CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 a, CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 b )
		{
			if ( a.iMaxCostLevel > b.iMaxCostLevel )
				return ( -1 ); // descending order
			
			if ( a.iMaxCostLevel < b.iMaxCostLevel )
				return 1;

			return 0;
		}
	}
	
	public class sortLeaguePlayer : IComparer< CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 >
	{
		/// <summary>
		/// Players with a higher iPlayingNationId come first.
		/// </summary>
		public int Compare( CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 a, CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 b )
		{
			if ( a.iPlayingNationId > b.iPlayingNationId )
				return ( -1 ); // descending order
			
			if ( a.iPlayingNationId < b.iPlayingNationId )
				return 1;

			return 0;
		}
	}
}
