/*
 * Lets the player act on several selected players at once. setPlayersMultiSelect puts one small
 * card per player into the fixed slots. The event handlers pick a work type and recheck every
 * card, and eventProcess, after any confirmation popup, sends the requests one card at a time from
 * the last card back to the first. m_nProcessNum tracks the current card, and each
 * ProcessWork(true) call retires that card before the next request is sent. When no cards remain,
 * a result toast is shown and the popup closes.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class PopupPlayersMultiSelect : MonoBehaviour
{
	public Transform[]		arrtrSlots;
	public GameObject		goResPlayerSmallCard;
	public UICheckbox[]		arrcheckBtn;

	List<UIFcmTeamSmallCard>	m_lTeamSmallCard = new List<UIFcmTeamSmallCard>();
	UIFcmTeamSmallCard			m_CurrentProcessPlayer;

	/// <summary>
	/// Holds the player info of the card retired by the latest ProcessWork(true) call; being
	/// static, it stays readable after this popup object is gone.
	/// </summary>
	static public CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2	sCurrentTeamPlayerInfo = null;

	/// <summary>
	/// The static ErrorCheck treats _1ST through _ETC as one range by their numeric values, so
	/// their order matters.
	/// </summary>
	public enum eMultiWorkType
	{
		_None	 = 0,
		_1ST	= 1,
		_2ND	= 2,
		_3RD	= 3,
		_ETC	= 4,
		_REMOVE	= 5,
		_RENEW	= 6,
		_TOTAL	= 7,
	}

	/// <summary>
	/// Returns the live list itself, not a copy, so callers see cards removed during processing.
	/// </summary>
	public List<UIFcmTeamSmallCard>	lTeamSmallCard					{ get { return m_lTeamSmallCard; } }

	eMultiWorkType								m_eWorkType = eMultiWorkType._None;
	/// <summary>
	/// Set by the instance ErrorCheck when any card fails for the current type; eventProcess
	/// refuses to send anything while it is true.
	/// </summary>
	bool										m_bError;

	/// <summary>
	/// Index of the card whose request is in flight; it counts down from the last index to 0.
	/// </summary>
	int											m_nProcessNum = 0;

	// Use this for initialization
	void OnEnable ()
	{
		initCheckBoxBtn();
	}

	/// <summary>
	/// Unchecks every action box when the popup is enabled. The radio root is detached during the
	/// uncheck, so each box is cleared by itself rather than through radio-group handling. It is
	/// restored afterwards so the boxes act as one group again.
	/// </summary>
	void initCheckBoxBtn()
	{
		foreach( UICheckbox ck in arrcheckBtn )
		{
			ck.radioButtonRoot = null;
			ck.isChecked = false;
			ck.radioButtonRoot = ck.transform.parent;
		}
	}

	/// <summary>
	/// All six click handlers share this shape: clicking the active type does nothing, otherwise
	/// the type changes and every card is rechecked so delete buttons and m_bError match the new
	/// type.
	/// </summary>
	public void eventClickMajor()
	{
		if( m_eWorkType == eMultiWorkType._1ST )
			return;

		m_eWorkType = eMultiWorkType._1ST;
		ErrorCheck();
	}
	public void eventClickMinor()
	{
		if( m_eWorkType == eMultiWorkType._2ND )
			return;

		m_eWorkType = eMultiWorkType._2ND;
		ErrorCheck();
	}

	public void eventClick3rd()
	{
		if( m_eWorkType == eMultiWorkType._3RD )
			return;
		
		m_eWorkType = eMultiWorkType._3RD;
		ErrorCheck();
	}

	public void eventClickEtc()
	{
		if( m_eWorkType == eMultiWorkType._ETC )
			return;

		m_eWorkType = eMultiWorkType._ETC;
		ErrorCheck();
	}


	public void eventClickRelease()
	{
		if( m_eWorkType == eMultiWorkType._REMOVE )
			return;

		m_eWorkType = eMultiWorkType._REMOVE;
		ErrorCheck();
	}

	public void eventClickRenewal()
	{
		if( m_eWorkType == eMultiWorkType._RENEW )
			return;

		m_eWorkType = eMultiWorkType._RENEW;
		ErrorCheck();
	}

	/// <summary>
	/// Stops with an alert while any card fails its check. Release may ask for confirmation first;
	/// every other type goes straight to processConfirm.
	/// </summary>
	public void eventProcess()
	{
		if( m_bError == true )
		{
			PopupManager.popupAlert( CommonTextData.I.getGameText(41282),
																CommonTextData.I.getGameText(65450) );
			return;
		}
		switch( m_eWorkType )
		{
			case eMultiWorkType._REMOVE:
			{
				// With byIsRelease at 0, a confirmation appears only when bIsKeepGrowExpMax is
				// set; otherwise the release starts at once.
				if(GameInfo.Instance.stTeamOption.byIsRelease == 0)
				{
					if (TeamManagementMGR.I.sTeamKeepGrowExp.bIsKeepGrowExpMax)
					{
						Popup_Alram_Common alramPop = PopupManager.popupBasic<Popup_Alram_Common>(PopupManager.PopupType._COMMON_ALRAM_BTN_02,
							CommonTextData.I.getGameText(41282), 3119, processConfirm, 1068, null, 0, null, 0, null, null);

						alramPop.SetMessge(CommonTextData.I.getGameText( 65470 ) );// 방출 팝업 내용 수정
					}
					else
						processConfirm();

				}
				else
				{
					// In this branch the confirmation always appears, showing the number of
					// players and, in red, the refund computed from each card's iCostLevel.
					Popup_Alram_Common alramPop = PopupManager.popupBasic<Popup_Alram_Common>(PopupManager.PopupType._COMMON_ALRAM_BTN_02,
						CommonTextData.I.getGameText(41282), 3119, processConfirm, 1068, null, 0, null, 0, null, null);

					List<int> convertList = new List<int>();
					convertList.Clear();
					foreach( var Info in m_lTeamSmallCard )
					{
						convertList.Add(Info.teamPlayerInfo.iCostLevel);
					}
					string strAlram = CommonTextData.I.FormatCpp( CommonTextData.I.getGameText( 1060 ), new string[]{ m_lTeamSmallCard.Count.ToString() } ) + "\n";
					strAlram += ColorText.getColorText( ColorText.ColorType._RED, string.Format(CommonTextData.I.getGameText(65060), TeamManagementMGR.I.getRefundPlayer(convertList.ToArray())));
					((Popup_Alram_Common)alramPop).SetMessge(strAlram);

				}

			} break;

			default:
			{
				processConfirm();
			} break;
		}
	}

	/// <summary>
	/// Starts the batch: closes the confirmation popup, points m_nProcessNum at the last card and
	/// clears the players screen's selection list. Passing false sends the first request without
	/// retiring a card. Example with three cards: index 2 is sent first, then each
	/// ProcessWork(true) retires one card and sends index 1, then index 0.
	/// </summary>
	void processConfirm()
	{
		PopupManager.ClosePopup(PopupManager.PopupType._COMMON_ALRAM_BTN_02);

		
		m_nProcessNum = (m_lTeamSmallCard.Count - 1);

		TeamManagementPlayers.ltSelectPlayerList.Clear();

		ProcessWork( false );
	}

	/// <summary>
	/// With bDelete true, the current card is retired: its info is recorded, it is removed from the
	/// list, the card object in its slot is destroyed and the index steps down. Then the method
	/// either finishes or sends the next request. Three cards take three true calls to reach the
	/// finishing branch.
	/// </summary>
	public void ProcessWork( bool bDelete = true )
	{
		if( bDelete == true )
		{
			sCurrentTeamPlayerInfo = m_lTeamSmallCard[m_nProcessNum].teamPlayerInfo;

			m_lTeamSmallCard.Remove( m_CurrentProcessPlayer );
			Transform trDestroySlot = arrtrSlots[m_nProcessNum].GetChild(0);
			Object.DestroyObject( trDestroySlot.gameObject );
			m_nProcessNum--;
		}


		// Once the list is empty, shows the toast for the work type, and for release and renewal
		// also asks the server for the team fund, then closes this popup.
		if( m_lTeamSmallCard.Count <= 0 )
		{
			switch( m_eWorkType )
			{
				case eMultiWorkType._1ST:
					Toast.ToastMsg( CommonTextData.I.getGameText(65061), 3.0f );
					break;
				case eMultiWorkType._2ND:
					Toast.ToastMsg( CommonTextData.I.getGameText(65062), 3.0f );
					break;
				case eMultiWorkType._3RD:
					Toast.ToastMsg( CommonTextData.I.getGameText(65063), 3.0f );
					break;
				case eMultiWorkType._ETC:
					Toast.ToastMsg( CommonTextData.I.getGameText(65064), 3.0f );
					break;
				case eMultiWorkType._REMOVE:
                    GameNetST.N.REQUEST2_GetTeamFund(LoginInfo.iTeamId);
					Toast.ToastMsg( CommonTextData.I.getGameText(1061), 3.0f );//성공적으로 방출되었습니다.
					// The second toast appears only when byIsRelease is 0.
					if(GameInfo.Instance.stTeamOption.byIsRelease == 0)
						Toast.ToastMsg( CommonTextData.I.getGameText(21549), 3.0f );//방출과 함께 기량향상이 초기화 되었습니다.
					break;
				case eMultiWorkType._RENEW:
                    GameNetST.N.REQUEST2_GetTeamFund(LoginInfo.iTeamId);
					Toast.ToastMsg( CommonTextData.I.getGameText(3122), 3.0f );//성공적으로 계약연장 되었습니다.
					break;
			}
			PopupManager.ClosePopup(PopupManager.PopupType._TEAM_MANAGEMENT_PLAYER_MULTI_SELECT);

			return;
		}
		else
		{
			// The card at the current index becomes m_CurrentProcessPlayer, which the next true
			// call removes from the list.
			UIFcmTeamSmallCard Card = m_lTeamSmallCard[ m_nProcessNum ];
			m_CurrentProcessPlayer = Card;

			switch( m_eWorkType )
			{
				case eMultiWorkType._1ST:
				{
					// The values 100, 200, 300 and 999 sent here are the ones the static
					// ErrorCheck compares with aiTeamFormtIndex[0] to reject a player who already
					// holds that value.
					GameNetST.N.REQUEST2_TeamManagement_PlayerTeamKindSet( 1, Card.teamPlayerInfo.iPlayerID, 100 );
				} break;

				case eMultiWorkType._2ND:
				{
					GameNetST.N.REQUEST2_TeamManagement_PlayerTeamKindSet( 1, Card.teamPlayerInfo.iPlayerID, 200 );
				} break;

				case eMultiWorkType._3RD:
				{
					GameNetST.N.REQUEST2_TeamManagement_PlayerTeamKindSet( 1, Card.teamPlayerInfo.iPlayerID, 300 );
				} break;

				case eMultiWorkType._ETC:
				{
					GameNetST.N.REQUEST2_TeamManagement_PlayerTeamKindSet( 1, Card.teamPlayerInfo.iPlayerID, 999 );
				} break;

				case eMultiWorkType._REMOVE:
				{
					GameNetST.N.REQUEST2_TeamManagement_PlayerReamove_Exp( GameInfo.Instance.stInitMyTeam.iTeamId, Card.teamPlayerInfo.iPlayerID );
				} break;

				case eMultiWorkType._RENEW:
				{
					// Renews with 30; the static ErrorCheck allows renewal only while
					// iLeftContractDays is 29 or less.
					GameNetST.N.REQUEST2_TeamManagement_PlayerRenewContract( Card.teamPlayerInfo.iPlayerID, 30 );
				} break;

				// With no type chosen, no request is sent.
				case eMultiWorkType._None:
				default:
					return;
			}
		}
	}

	// 선수 상세보기 리스트 받아옴.
	public void setPlayersMultiSelect( List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2> lPlayerList )
	{
		// Destroys the previous cards and resets the type and error state. Players beyond the
		// number of slots are skipped, so there are never more cards than arrtrSlots.Length.
		AMisc.clearMonoBehaviourList( ref m_lTeamSmallCard );

		m_eWorkType = eMultiWorkType._None;
		m_bError = false;

		int nSlotIndex = 0;
		foreach( CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 PlayerList in lPlayerList )
		{
			if( arrtrSlots.Length <= nSlotIndex )
			{ continue; }

			GameObject goSmallCard = (GameObject)Instantiate( goResPlayerSmallCard );
			Transform Slot = arrtrSlots[nSlotIndex];
			AMisc.SetAttach( Slot, goSmallCard.transform, -1f, 1.2f );

			UIFcmTeamSmallCard scSmallCard = goSmallCard.GetComponent<UIFcmTeamSmallCard>();
			scSmallCard.setIconPlayerInfo( PlayerList, false );


			// Each card's delete button sends deleteList to this object and passes the button's
			// GameObject.
			UIButtonMessage button = scSmallCard._btnDelete.GetComponent<UIButtonMessage>();
			if( button != null )
			{
				button.target	= gameObject;
				button.functionName = "deleteList";
			}



			m_lTeamSmallCard.Add( scSmallCard );
			nSlotIndex++;
		}

		// Clears the checked players on the team players screen once the cards are built.
		TeamManagementMGR.I.m_teamMenu._scTeamManagementPlayers.setCheckClear();
	}

	/// <summary>
	/// The button is a direct child of its card, so its parent holds the UIFcmTeamSmallCard. After
	/// the card's slot is cleared, the remaining cards are reattached to slots 0 onward in list
	/// order, closing the gap, and the checks run again. Example: removing the card in slot 1 of
	/// three moves the third card into slot 1.
	/// </summary>
	void deleteList( GameObject go )
	{
		UIFcmTeamSmallCard scTeamSmallCard = go.transform.parent.GetComponent<UIFcmTeamSmallCard>();
		AMisc.ClearTransform( scTeamSmallCard.transform.parent );

		m_lTeamSmallCard.Remove( scTeamSmallCard );

		for( int i=0; i<m_lTeamSmallCard.Count; i++ )
		{
			AMisc.SetAttach( arrtrSlots[i], m_lTeamSmallCard[i].transform, -1f, 1.2f );
		}

		ErrorCheck();
	}

	/// <summary>
	/// Shows a card's delete button only when the card fails for the current type or has a negative
	/// player ID. m_bError becomes true at the first failing card and stays true for the rest of
	/// the loop.
	/// </summary>
	void ErrorCheck()
	{
		bool bErrActive = false;

		m_bError = false;
		foreach( UIFcmTeamSmallCard Card in m_lTeamSmallCard )
		{
			bErrActive = ( ErrorCheck( m_eWorkType, Card.teamPlayerInfo ) != 0 ) ? true : false;
			Card._btnDelete.gameObject.SetActive( bErrActive );

			if( Card.teamPlayerInfo.iPlayerID <  0 )
			{
				Card._btnDelete.gameObject.SetActive( true );
			}


			if( m_bError == false )
			{
				m_bError = bErrActive;
			}
		}
	}

	/// <summary>
	/// Returns 0 when the player may take the action, otherwise a reason code. Checks run in order
	/// and the first hit wins: squad players give 1 for the four kind types, the listed states give
	/// 2 for every type, and type-specific checks follow. Example: renewing a player with 30 days
	/// left returns 11 before the cost check is reached.
	/// </summary>
	public static int ErrorCheck( eMultiWorkType eWorkType, CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 Player )
	{
		// 스쿼드에 참여하는 선수 체크
		if( (int)eMultiWorkType._1ST <= (int)eWorkType &&
			(int)eWorkType <= (int)eMultiWorkType._ETC )
			if( Player.isSqudPlayer() == true )
				return 1;

		// 방출되지 않는 선수 상태 체크
		switch( Player.ePlayerState )
		{
			case FCMGameCommon.E_PlayerState_V2.PLAYER_STATE_AUCTION_OFFER:
			case FCMGameCommon.E_PlayerState_V2.PLAYER_STATE_TRADE_DRAFT:
			case FCMGameCommon.E_PlayerState_V2.PLAYER_STATE_TRADE_FA:
			case FCMGameCommon.E_PlayerState_V2.PLAYER_STATE_PLAYER_I_RENT:
				return 2;
		}

		switch( eWorkType )
		{
			case eMultiWorkType._1ST:
				if( Player.ePlayerState == FCMGameCommon.E_PlayerState_V2.PLAYER_STATE_CAPTAIN_COMMING )
					return 14;
				if( Player.aiTeamFormtIndex[0] == 100 )
					return 3;
				break;

			case eMultiWorkType._2ND:
				if( Player.ePlayerState == FCMGameCommon.E_PlayerState_V2.PLAYER_STATE_CAPTAIN_COMMING )
					return 14;
				if( Player.aiTeamFormtIndex[0] == 200 )
					return 4;
				break;

			case eMultiWorkType._3RD:
				if( Player.ePlayerState == FCMGameCommon.E_PlayerState_V2.PLAYER_STATE_CAPTAIN_COMMING )
					return 14;
				if( Player.aiTeamFormtIndex[0] == 300 )
					return 5;
				break;

			case eMultiWorkType._ETC:
				if( Player.ePlayerState == FCMGameCommon.E_PlayerState_V2.PLAYER_STATE_CAPTAIN_COMMING )
					return 14;
				if( Player.aiTeamFormtIndex[0] == 999 )
					return 6;
				break;

			// Release rejects squad players (7) and players in training (8), registered for
			// auction (9), borrowed (10) or in the captain state (15).
			case eMultiWorkType._REMOVE:
				if( Player.isSqudPlayer() == true )
					return 7;

				// 훈련지원중인 선수 방출 금지
				switch( Player.ePlayerState )
				{
					case FCMGameCommon.E_PlayerState_V2.PLAYER_STATE_TRAINING_WAITING:
					case FCMGameCommon.E_PlayerState_V2.PLAYER_STATE_TRAINING_STARTED:
						return 8;

					// 경매식 드래프트에 등록된 선수 방출 금지
					case FCMGameCommon.E_PlayerState_V2.PLAYER_STATE_AUCTION_REGISTER:
						return 9;

					// 임대선수 방출 금지
					case FCMGameCommon.E_PlayerState_V2.PLAYER_STATE_BORROWED_PLAYER:
						return 10;
					
					// 주장되기 대전중인 선수 방출 금지
					case FCMGameCommon.E_PlayerState_V2.PLAYER_STATE_CAPTAIN_COMMING:
						return 15;
				}

				break;

			case eMultiWorkType._RENEW:
				if( 29 < Player.iLeftContractDays )
					return 11;

				// A player whose cost level and max cost level are both 1 can't be renewed (12).
				if( Player.iMaxCostLevel == 1 && Player.iCostLevel == 1 )
					return 12;

				// 임대선수 계약연장 금지
				if( Player.ePlayerState == FCMGameCommon.E_PlayerState_V2.PLAYER_STATE_BORROWED_PLAYER )
					return 13;

				if( Player.ePlayerState == FCMGameCommon.E_PlayerState_V2.PLAYER_STATE_CAPTAIN_COMMING )
					return 16;

				break;
		}

		return 0;
	}
}
