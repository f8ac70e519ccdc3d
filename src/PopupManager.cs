/*
 * Keeps one persistent instance that opens, stacks and closes a fixed set of scene popups, and
 * counts pending request-loading overlays. Each static show method passes its PopupType to
 * getPopupBase. That method maps the enum value to the same index in _arrgoPopup, gives the popup
 * a z depth from the shared block-panel list, sets its title and activates it. Button labels and
 * EventProcessFunction handlers are then wired to children found by inspector-set names. The
 * static eActivePopupType records the last type shown, and m_goFocusPopup the last popup
 * activated. ReqLoading raises a counter at once and lowers it after a delay, hiding the overlay
 * when the counter reaches zero.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using EventProcess;
using static CommonUIInventory;
using static CommonUITeamanagement;

public class PopupManager : MonoBehaviour {
	
	/// <summary>
	/// Each value's integer is used as an index into _arrgoPopup, so the inspector array must list
	/// the popups in exactly this order; getPopupType returns __NOPOPUP__ when no popup is active.
	/// </summary>
	public enum PopupType
	{
		_COMMON_ALRAM_BTN_01,
		_COMMON_ALRAM_BTN_02,
		_COMMON_ALRAM_BTN_02_DETAIL,
		_COMMON_ALRAM_PIC_BTN_02,
		_COMMON_DROP_DOWN_BTN10,
		_COMMON_CHECK_FILTER_06,
		_COMMON_MATCH_INFO,
		_COMMON_MENU_02,
		_COMMON_MENU_04,
		_COMMON_MENU_05,
		_COMMON_PLAYER_INFO,
		_COMMON_TEAM_INFO,
		_LOGIN_SERVER_LIST,
		_HOME_DAILY,
		_INVEN_ITEM,
		_INVEN_ITEM_PACKAGE,
		_INVEN_ITEM_PLAYER,	
		_INVEN_ITEM_RANDOM_BOX,
		_NEWS_NEWS,
		_TEAM_MANAGEMENT_LINEUP_PLAYERLIST,
		_TEAM_MANAGEMENT_PLAYER_MULTI_SELECT,
		_TEAM_MANAGEMENT_TEAMCOLOR_PLAYERS,
		_TEAM_MANAGEMENT_TEAMCOLOR_SELECT,	
		_TEAM_MANAGEMENT_TRAINNING_CONFIRM,
		_TEAM_MANAGEMENT_TRANNING_FINISHED,
		_TEAM_MANAGEMENT_TRANNING_USE_ITEM_SELECT,	
		_TEAM_MANAGEMENT_TRANNING_USE_PLAYER_LIST_TAB,
		_TEAM_MANAGEMENT_TRANNING_USE_TRANNING_SELECT,	
		_LEAGUE_BEST_11,
		_LEAGUE_PLAYER_RANK,	
		_COMMON_DYNAMIC,
		_COMMON_ALRAM_BTN_02_RANKING,
		_SHOP_ITEM_BUY,
		_COMMON_PLAYER_LEVEL_UP,
		HOME_DAILY_VER2,
		__NOPOPUP__,
	};
	
	public static bool bisGameEndDisConnect = false;
	
	private static PopupManager m_Ins = null;
	
	/// <summary>
	/// Returns the instance registered in Awake; when none exists it logs an error but still
	/// returns null, so the caller then fails on the null reference.
	/// </summary>
	public static PopupManager Ins {
		get {
			if( m_Ins == null ) {
				Debug.LogError( "Not Create PopupManager Instance!" );
			}
				
			return m_Ins;
		}
	}
	
	/// <summary>
	/// Popup roots indexed by (int)PopupType.
	/// </summary>
	public GameObject[] _arrgoPopup;
	/// <summary>
	/// Child names of the numbered menu buttons; show methods read entries 0 to 4, so the array
	/// needs at least as many entries as the largest menu used.
	/// </summary>
	public string[] _arrstrSearchMenuBtn;
	
	/// <summary>
	/// Depth step per stacked panel: level n sits at z = -50n, e.g. the fourth panel (n = 3) at z =
	/// -150.
	/// </summary>
	private static Vector3 VEC_POPUP_DEPTH_INTERVAL = new Vector3(0f, 0f, -50f);
	
	/// <summary>
	/// Child names, set in the inspector, that getPopupBase and setPopupBtn look up for the title
	/// label and the OK, cancel, sub and X buttons.
	/// </summary>
	public string _strSearchLabelTitle = string.Empty;
	public string _strSearchBtnOk = string.Empty;
	public string _strSearchBtnCancel = string.Empty;
	public string _strSearchBtnSub = string.Empty;
	public string _strSearchBtnX = string.Empty;
	
	public GameObject _goSceneLoading;
	public GameObject _goReqLoading;
	public UILabel _lbLoadingMsg;
	
	/// <summary>
	/// Popup most recently activated by getPopupBase; it is the depth partner when an already open
	/// popup is opened again.
	/// </summary>
	private GameObject m_goFocusPopup;
	
	/// <summary>
	/// Number of ReqLoading(true) calls not yet matched by a delayed decrement; clamped so it never
	/// goes below zero.
	/// </summary>
	private int m_nReqLoadingCount;
	public int nReqLoadingCount {
		get {
			return m_nReqLoadingCount;
		}
	}
	
	private static int iEnablePopupCount = 0;
	/// <summary>
	/// Counts active popups by scanning every entry of _arrgoPopup; it reads m_Ins directly, so a
	/// missing instance is not logged, and the static field is reset on each call.
	/// </summary>
	public static int getEnablePopupCCount()
	{
		iEnablePopupCount=0;

		foreach( GameObject goPopup in m_Ins._arrgoPopup )
		{
			if(goPopup.active)
			{
				iEnablePopupCount++;
			}
		}
		return iEnablePopupCount;
	}
	
	
	/// <summary>
	/// Type set by the most recent show method; popupBasic does not change it.
	/// </summary>
	static PopupManager.PopupType eActivePopupType = PopupType.__NOPOPUP__;
	/// <summary>
	/// Returns __NOPOPUP__ once no popup is active; otherwise returns the last recorded type, which
	/// may belong to a popup that has closed while another stays open.
	/// </summary>
	public static PopupManager.PopupType getPopupType()
	{
		if(getEnablePopupCCount()==0)
		{
			eActivePopupType = PopupType.__NOPOPUP__;			
		}
		return eActivePopupType;
	}
	
	/// <summary>
	/// True while at least one ReqLoading(true) call is still counted.
	/// </summary>
	public static bool bIsReqLoading {
		get {
			return (Ins.m_nReqLoadingCount > 0) ? true : false;
		}
	}	
	
	/// <summary>
	/// Keeps the first instance across scene loads; any later copy destroys its own GameObject, so
	/// the static reference is never replaced.
	/// </summary>
	void Awake()
	{
		if( m_Ins != null ) {
			if( m_Ins != this )
				DestroyObject( gameObject );
		}
		else {
			m_Ins = this;
			DontDestroyOnLoad( gameObject );
		}
	}	
		
	/// <summary>
	/// Uses game text 3119 as the button label.
	/// </summary>
	public static void popupAlert(string strTitleName, string strTextMessage, EventProcess.EventProcessFunction eventPopupProcessOk = null)
	{		
		popupAlert(strTitleName, strTextMessage, CommonTextData.I.getGameText(3119), eventPopupProcessOk);
	}
	
	/// <summary>
	/// The same handler goes to both the OK and X buttons, so closing with X also runs
	/// eventPopupProcessOk; passing null leaves both buttons' existing handlers and labels in
	/// place.
	/// </summary>
	public static void popupAlert(string strTitleName, string strTextMessage, string strBtnName, EventProcess.EventProcessFunction eventPopupProcessOk)
	{					
		GameObject goPopup = Ins.getPopupBase(PopupManager.PopupType._COMMON_ALRAM_BTN_01, strTitleName);
		
		eActivePopupType = PopupManager.PopupType._COMMON_ALRAM_BTN_01;
		
		Transform lb = getTransformChild(goPopup, "lb_detail");
		UILabel uiLb = lb.GetComponent<UILabel>();		
		if( uiLb != null ) {
			uiLb.text = strTextMessage;
		}		
		
		Ins.setPopupBtn(goPopup, strBtnName, eventPopupProcessOk, "", null, "", null, eventPopupProcessOk);
	}
	
	/// <summary>
	/// Menu entries are found by _arrstrSearchMenuBtn[0] and [1]; an entry whose handler is null
	/// keeps its old label and handler, because the string overload of setPopupEventBtnLink returns
	/// early.
	/// </summary>
	public static void popupMenu02(string strTitleName, string strBtn01, EventProcess.EventProcessFunction eventBtn01
								 , string strBtn02, EventProcess.EventProcessFunction eventBtn02
								 , EventProcess.EventProcessFunction eventPopupProcessOk = null
								 , EventProcess.EventProcessFunction eventPopupProcessX = null)
	{								
		GameObject goPopup = Ins.getPopupBase(PopupManager.PopupType._COMMON_MENU_02, strTitleName);
		
		eActivePopupType = PopupManager.PopupType._COMMON_MENU_02;
		
		Ins.setPopupEventBtnLink(goPopup, Ins._arrstrSearchMenuBtn[0], strBtn01, eventBtn01);
		Ins.setPopupEventBtnLink(goPopup, Ins._arrstrSearchMenuBtn[1], strBtn02, eventBtn02);
	
		Ins.setPopupBtn(goPopup, CommonTextData.I.getGameText(3119), eventPopupProcessOk, "", null, "", null, eventPopupProcessX);		
	}
	
	/// <summary>
	/// Same wiring as popupMenu02 with four entries, so _arrstrSearchMenuBtn must hold at least
	/// four names.
	/// </summary>
	public static void popupMenu04(string strTitleName, string strBtn01, EventProcess.EventProcessFunction eventBtn01
								 , string strBtn02, EventProcess.EventProcessFunction eventBtn02
								 , string strBtn03, EventProcess.EventProcessFunction eventBtn03
								 , string strBtn04, EventProcess.EventProcessFunction eventBtn04
								 , EventProcess.EventProcessFunction eventPopupProcessOk = null
								 , EventProcess.EventProcessFunction eventPopupProcessX = null)
	{								
		GameObject goPopup = Ins.getPopupBase(PopupManager.PopupType._COMMON_MENU_04, strTitleName);
		
		eActivePopupType = PopupManager.PopupType._COMMON_MENU_04;
		
		Ins.setPopupEventBtnLink(goPopup, Ins._arrstrSearchMenuBtn[0], strBtn01, eventBtn01);
		Ins.setPopupEventBtnLink(goPopup, Ins._arrstrSearchMenuBtn[1], strBtn02, eventBtn02);
		Ins.setPopupEventBtnLink(goPopup, Ins._arrstrSearchMenuBtn[2], strBtn03, eventBtn03);
		Ins.setPopupEventBtnLink(goPopup, Ins._arrstrSearchMenuBtn[3], strBtn04, eventBtn04);
		
		Ins.setPopupBtn(goPopup, CommonTextData.I.getGameText(3119), eventPopupProcessOk, "", null, "", null, eventPopupProcessX);
	}
	
	/// <summary>
	/// Same wiring with five entries, so _arrstrSearchMenuBtn must hold at least five names.
	/// </summary>
	public static void popupMenu05(string strTitleName, string strBtn01, EventProcess.EventProcessFunction eventBtn01
								 , string strBtn02, EventProcess.EventProcessFunction eventBtn02
								 , string strBtn03, EventProcess.EventProcessFunction eventBtn03
								 , string strBtn04, EventProcess.EventProcessFunction eventBtn04
								 , string strBtn05, EventProcess.EventProcessFunction eventBtn05
								 , EventProcess.EventProcessFunction eventPopupProcessOk = null
								 , EventProcess.EventProcessFunction eventPopupProcessX = null)
	{								
		GameObject goPopup = Ins.getPopupBase(PopupManager.PopupType._COMMON_MENU_05, strTitleName);
		
		eActivePopupType = PopupManager.PopupType._COMMON_MENU_05;
		
		Ins.setPopupEventBtnLink(goPopup, Ins._arrstrSearchMenuBtn[0], strBtn01, eventBtn01);
		Ins.setPopupEventBtnLink(goPopup, Ins._arrstrSearchMenuBtn[1], strBtn02, eventBtn02);
		Ins.setPopupEventBtnLink(goPopup, Ins._arrstrSearchMenuBtn[2], strBtn03, eventBtn03);
		Ins.setPopupEventBtnLink(goPopup, Ins._arrstrSearchMenuBtn[3], strBtn04, eventBtn04);
		Ins.setPopupEventBtnLink(goPopup, Ins._arrstrSearchMenuBtn[4], strBtn05, eventBtn05);
		
		Ins.setPopupBtn(goPopup, CommonTextData.I.getGameText(3119), eventPopupProcessOk, "", null, "", null, eventPopupProcessX);	}
						
	/// <summary>
	/// PopupAlramPic places goImage and the message. OK, cancel and X then get their handlers, with
	/// text ids 3119 and 1068 as labels; the sub button is left alone.
	/// </summary>
	public static void popupAlertPic(string strTitleName
								   , GameObject goImage, string strTextMessage
								   , EventProcess.EventProcessFunction eventPopupProcessOk, EventProcess.EventProcessFunction eventPopupProcessCancel
								   , EventProcess.EventProcessFunction eventPopupProcessX)
	{
		GameObject goPopup = Ins.getPopupBase(PopupManager.PopupType._COMMON_ALRAM_PIC_BTN_02, strTitleName);
		
		eActivePopupType = PopupManager.PopupType._COMMON_ALRAM_PIC_BTN_02;
		
		goPopup.GetComponent<PopupAlramPic>().setAlramPic(goImage, strTextMessage);
		
		Ins.setPopupBtn(goPopup, CommonTextData.I.getGameText(3119), eventPopupProcessOk
			, CommonTextData.I.getGameText(1068), eventPopupProcessCancel, "", null, eventPopupProcessX);
	}	
	
	
	/// <summary>
	/// Builds the image from a prefab stored on the popup's PopupAlramPic, chosen by using
	/// eAlramImageType as an index into _goResImgObject. It fills the copy with the player's card
	/// data and passes it to the other overload. A new instance is created on every call.
	/// </summary>
	public static void popupAlertPic(string strTitleName
								   , PopupAlramPic.AlramImageType eAlramImageType
								   , S_TeamManagement_TeamInfo_PlayerList_V2 sTeamPlayerInfo								   
								   , string strTextMessage
								   , EventProcess.EventProcessFunction eventPopupProcessOk, EventProcess.EventProcessFunction eventPopupProcessCancel
								   , EventProcess.EventProcessFunction eventPopupProcessX)
	{
		// Fetches the popup without activating it; activation happens later, inside the other
		// overload's getPopupBase call.
		GameObject goPopup = GetGameObject(PopupManager.PopupType._COMMON_ALRAM_PIC_BTN_02);
		
		eActivePopupType = PopupManager.PopupType._COMMON_ALRAM_PIC_BTN_02;
		
		GameObject resImageObject = goPopup.GetComponent<PopupAlramPic>()._goResImgObject[(int)eAlramImageType];
		GameObject ImageObject = Instantiate(resImageObject) as GameObject;
		
		(ImageObject.GetComponent<UIFcmTeamSmallCard>()).setIconPlayerInfo( sTeamPlayerInfo, false );
		
		popupAlertPic(strTitleName, ImageObject, strTextMessage, eventPopupProcessOk, eventPopupProcessCancel, eventPopupProcessX);
	}

	/// <summary>
	/// The cancel handler is null, so the text 168 label is never applied to that button; only OK
	/// and X are rewired.
	/// </summary>
	public static void popupLoginServerList(string strTitleName, S_WorldList sWorldList, GameObject goSendMsg, string[] arrstrName, string[] arrstrMsg
											, EventProcess.EventProcessFunction eventPopupProcessOk, EventProcess.EventProcessFunction eventPopupProcessX)
	{
		GameObject goPopup = Ins.getPopupBase(PopupManager.PopupType._LOGIN_SERVER_LIST, strTitleName);
		
		eActivePopupType = PopupManager.PopupType._LOGIN_SERVER_LIST;
		
		PopupServerList comPopup = (goPopup.GetComponent<PopupServerList>());
								
		comPopup.setServerList(sWorldList, goSendMsg, arrstrName, arrstrMsg);
		
		Ins.setPopupBtn(goPopup, CommonTextData.I.getGameText(3119), eventPopupProcessOk
			, CommonTextData.I.getGameText(168), null, "", null, eventPopupProcessX);
	}	
	
	
	/// <summary>
	/// Button labels here are text ids: an id of 0 keeps the button's current label, and a null
	/// handler leaves the existing handler attached.
	/// </summary>
	public static void popupInvenItem(string strTitleName
									, Home_Inventory.InvenItemEx Item
									, int Btn01, EventProcess.EventProcessFunction eventBtn01
									, int Btn02, EventProcess.EventProcessFunction eventBtn02
									, int Btn03, EventProcess.EventProcessFunction eventBtn03
									, EventProcess.EventProcessFunction eventPopupProcessX)
	{
		GameObject goPopup = Ins.getPopupBase(PopupManager.PopupType._INVEN_ITEM, strTitleName);
		
		eActivePopupType = PopupManager.PopupType._INVEN_ITEM;
		
		Ins.setPopupEventBtnLink(goPopup, Ins._arrstrSearchMenuBtn[0], Btn01, eventBtn01);
		Ins.setPopupEventBtnLink(goPopup, Ins._arrstrSearchMenuBtn[1], Btn02, eventBtn02);
		Ins.setPopupEventBtnLink(goPopup, Ins._arrstrSearchMenuBtn[2], Btn03, eventBtn03);
		// This uses the string overload, so when eventPopupProcessX is not null, the X button's
		// label, if it has one, is set to empty text.
		Ins.setPopupEventBtnLink(goPopup, Ins._strSearchBtnX, "", eventPopupProcessX);
		
		PopupInvenItem comPopup = (goPopup.GetComponent<PopupInvenItem>());
								
		comPopup.SetItem(Item);
	}	
	
	
	/// <summary>
	/// Works on the popup directly instead of through getPopupBase, so no depth, title or
	/// activation is applied here; the rest is left to TeamInfoPopupMgr.CallTeamInfo.
	/// </summary>
	public static void popupTeamInfo(int nTeamId)
	{
		int arrnPopupId = (int)PopupManager.PopupType._COMMON_TEAM_INFO;
		GameObject goPopup = Ins._arrgoPopup[arrnPopupId];
		
		eActivePopupType = PopupManager.PopupType._COMMON_TEAM_INFO;		
		
		TeamInfoPopupMgr popupComponent = (goPopup.GetComponent<TeamInfoPopupMgr>());
								
		popupComponent.CallTeamInfo(nTeamId);
	}
	
	/// <summary>
	/// Only OK and X receive handlers; the cancel label from text 168 is skipped because its
	/// handler is null.
	/// </summary>
	public static void popupLineUpPlayerList(string strTitleName
											, EventProcess.EventProcessFunction eventPopupProcessOk
											, EventProcess.EventProcessFunction eventPopupProcessX = null)
	{
		GameObject goPopup = Ins.getPopupBase(PopupManager.PopupType._TEAM_MANAGEMENT_LINEUP_PLAYERLIST, strTitleName);

		eActivePopupType = PopupManager.PopupType._TEAM_MANAGEMENT_LINEUP_PLAYERLIST;

		PopupLineUpPlayer popupComponent = (goPopup.GetComponent<PopupLineUpPlayer>());
		
		Ins.setPopupBtn(goPopup, CommonTextData.I.getGameText(3119), eventPopupProcessOk
			, CommonTextData.I.getGameText(168), null, "", null, eventPopupProcessX);
	}
	
	/// <summary>
	/// No X handler is passed, so the X button keeps whatever handler it had from an earlier use of
	/// this popup.
	/// </summary>
	public static void popupTrainingSelect(string strTitleName
											, EventProcess.EventProcessFunction eventPopupProcessOk)
	{
		GameObject goPopup = Ins.getPopupBase(PopupManager.PopupType._TEAM_MANAGEMENT_TRANNING_USE_TRANNING_SELECT, strTitleName);

		eActivePopupType = PopupManager.PopupType._TEAM_MANAGEMENT_TRANNING_USE_TRANNING_SELECT;

		Ins.setPopupBtn(goPopup, CommonTextData.I.getGameText(3119), eventPopupProcessOk
			, CommonTextData.I.getGameText(168), null, "", null, null);
	}
	
	/// <summary>
	/// PopupTrainingItemSelect receives the item list before the buttons are wired; only OK gets a
	/// new handler.
	/// </summary>
	public static void popupTrainingItemSelect(string strTitleName
											, PopupTrainingItemSelect.eTrainingType eTrainingType
											, List<S_TeamItemInvenSlot> ltTrainingItem
											, EventProcess.EventProcessFunction eventPopupProcessOk)
	{
		GameObject goPopup = Ins.getPopupBase(PopupManager.PopupType._TEAM_MANAGEMENT_TRANNING_USE_ITEM_SELECT, strTitleName);

		eActivePopupType = PopupManager.PopupType._TEAM_MANAGEMENT_TRANNING_USE_ITEM_SELECT;

		PopupTrainingItemSelect popupComponent = (goPopup.GetComponent<PopupTrainingItemSelect>());
		
		popupComponent.setTrainingItem(eTrainingType, ltTrainingItem);
		
		Ins.setPopupBtn(goPopup, CommonTextData.I.getGameText(3119), eventPopupProcessOk
			, CommonTextData.I.getGameText(168), null, "", null, null);
	}
	
	/// <summary>
	/// Only the OK button is rewired; cancel and X keep their earlier handlers.
	/// </summary>
	public static void popupPlayerLevelUp(string strTitleName
											, S_TeamManagement_PlayerInfo_V2 sPlayerInfo											
											, int[] arrnStatBase
											, S_PlayerInfo_AbilUp_Result sAbilResult
											, EventProcess.EventProcessFunction eventPopupProcessOk)
	{
		GameObject goPopup = Ins.getPopupBase(PopupManager.PopupType._COMMON_PLAYER_LEVEL_UP, strTitleName);
		
		eActivePopupType = PopupManager.PopupType._COMMON_PLAYER_LEVEL_UP;
		
		PopupPlayerLevelUp popupComponent = (goPopup.GetComponent<PopupPlayerLevelUp>());
		
		popupComponent.setPlayerLevelUp(sPlayerInfo, arrnStatBase, sAbilResult);
		
		Ins.setPopupBtn(goPopup, CommonTextData.I.getGameText(3119), eventPopupProcessOk
			, CommonTextData.I.getGameText(168), null, "", null, null);

	}
	
	public static void popupDailyReward(string strTitleName
											, object objData
											, bool bPCRoom
											, EventProcess.EventProcessFunction eventPopupProcessOk)
	{
		GameObject goPopup = Ins.getPopupBase(PopupManager.PopupType.HOME_DAILY_VER2, strTitleName);
		
		eActivePopupType = PopupManager.PopupType.HOME_DAILY_VER2;
		
		PopupDailyKor popupComponent = (goPopup.GetComponent<PopupDailyKor>());
		
		// objData must hold a CommonUIMain.S_DailyTeamReward_List; any other type makes this cast
		// throw an InvalidCastException.
		CommonUIMain.S_DailyTeamReward_List sDailyReward = (CommonUIMain.S_DailyTeamReward_List)objData;
		popupComponent.setDailyReward(sDailyReward, bPCRoom);
		
		Ins.setPopupBtn(goPopup, CommonTextData.I.getGameText(3119), eventPopupProcessOk
			, CommonTextData.I.getGameText(168), null, "", null, null);


	}
	
	/// <summary>
	/// This method binds no button handlers; it only opens the popup and passes the data to
	/// PopupTrainingConfirm.
	/// </summary>
	public static void popupTrainingDetail(string strTitleName
											, CommonUITrainingCenter.S_TrainingScheduleList sTrainingSchedule
											, UIFcmTrainingGroupList scTargetTraining			
											, GameObject goTraining
											, GameObject goItem
											, GameObject[] arrgoPlayers)
	{
		GameObject goPopup = Ins.getPopupBase(PopupManager.PopupType._TEAM_MANAGEMENT_TRAINNING_CONFIRM, strTitleName);

		eActivePopupType = PopupManager.PopupType._TEAM_MANAGEMENT_TRAINNING_CONFIRM;

		PopupTrainingConfirm popupComponent = (goPopup.GetComponent<PopupTrainingConfirm>());
		
		popupComponent.setTrainingConfirm(sTrainingSchedule, scTargetTraining, goTraining, goItem, arrgoPlayers);
	}
	
									
	/// <summary>
	/// Generic show: opens the popup, labels up to four menu buttons by text id, wires the X
	/// button, and returns the popup's T component, or null when it has none.
	/// </summary>
	public static T popupBasic<T>(PopupType Type
									, string strTitleName = ""
									, int iBtn01 = 0, EventProcess.EventProcessFunction eventBtn01 = null
									, int iBtn02 = 0, EventProcess.EventProcessFunction eventBtn02 = null
									, int iBtn03 = 0, EventProcess.EventProcessFunction eventBtn03 = null
									, int iBtn04 = 0, EventProcess.EventProcessFunction eventBtn04 = null
									, EventProcess.EventProcessFunction eventPopupProcessX = null) where T : MonoBehaviour
	{
			GameObject goPopup = Ins.getPopupBase(Type, strTitleName);
			
			Ins.setPopupEventBtnLink(goPopup, Ins._arrstrSearchMenuBtn[0], iBtn01, eventBtn01);
			Ins.setPopupEventBtnLink(goPopup, Ins._arrstrSearchMenuBtn[1], iBtn02, eventBtn02);
			Ins.setPopupEventBtnLink(goPopup, Ins._arrstrSearchMenuBtn[2], iBtn03, eventBtn03);
			Ins.setPopupEventBtnLink(goPopup, Ins._arrstrSearchMenuBtn[3], iBtn04, eventBtn04);
			
			// The int overload with id 0 leaves the X label as it is, unlike setPopupBtn, which
			// passes empty text.
			Ins.setPopupEventBtnLink(goPopup, Ins._strSearchBtnX, 0, eventPopupProcessX);
			
			T popupCompnent = (goPopup.GetComponent<T>());
						
			return popupCompnent;			
	}
	
	/// <summary>
	/// Reads activeSelf, so a popup switched on under an inactive parent still counts as enabled.
	/// </summary>
	public static bool EnablePopup(PopupType Type)
	{
		int arrnPopupId = (int)Type;
		GameObject goPopup = Ins._arrgoPopup[arrnPopupId];

		return goPopup.activeSelf;
	}
	
	/// <summary>
	/// Returns the component without opening or changing the popup.
	/// </summary>
	public static T GetComponent<T>(PopupType Type) where T : MonoBehaviour
	{
		int arrnPopupId = (int)Type;
		GameObject goPopup = Ins._arrgoPopup[arrnPopupId];

		return goPopup.GetComponent<T>();
	}
	
	public static GameObject GetGameObject(PopupType Type)
	{
		int arrnPopupId = (int)Type;
		GameObject goPopup = Ins._arrgoPopup[arrnPopupId];

		return goPopup;
	}
	
	/// <summary>
	/// Does not deactivate the popup directly: it plays the child btn_X's UIButtonTween forward,
	/// the same path as pressing X. An inactive popup, or one without btn_X or its tween, is left
	/// unchanged. The child name is fixed here rather than taken from _strSearchBtnX.
	/// </summary>
	public static void ClosePopup(PopupType Type)
	{		
		GameObject goPopup = GetGameObject(Type);
		
		if( ! goPopup.active ) { return; }
	
		Transform trans = goPopup.transform.FindChild("btn_X");
		if( trans != null ) {

			UIButtonTween tween = trans.GetComponent<UIButtonTween>();
			if( tween != null ) {
				tween.Play(true);
			}
		}
	}
	
	/// <summary>
	/// Finds the popup's index by reference and closes it as that type; a GameObject that is not in
	/// _arrgoPopup is ignored.
	/// </summary>
	public static void ClosePopup(GameObject goPopup)
	{
		int idx = 0;
		foreach( GameObject o in Ins._arrgoPopup ) {
			if( goPopup.Equals(o) ) {
				PopupType type = (PopupType)idx;
				ClosePopup(type);
				break;
			}
			idx++;
		}
	}
	
	/// <summary>
	/// The default of -1 matches no index, so every popup is closed; otherwise the given type stays
	/// open.
	/// </summary>
	public static void CloseAllPopup(PopupType typeLeave = (PopupType)(-1))
	{
		for( int i = 0; i < m_Ins._arrgoPopup.Length; ++i ) {

			if( i == (int)typeLeave ) { continue; }
			ClosePopup((PopupType)i);

		}
	}
	
	/// <summary>
	/// Hides a managed popup at once, without the close tween; getPopupBase calls it before
	/// reactivating a popup that is already open.
	/// </summary>
	void CloseImmediatePopup(GameObject goPopup)
	{
		foreach( GameObject o in Ins._arrgoPopup ) {
			if( goPopup.Equals(o) ) { goPopup.SetActive(false); }
		}
	}
	
	/// <summary>
	/// Toggles the scene loading overlay, which is separate from the request counter.
	/// </summary>
	public static void SceneLoading(bool bActivity)
	{
		Ins._goSceneLoading.SetActive(bActivity);
	}
	
	/// <summary>
	/// A true call counts up at once. A false call schedules the count down after fAdjustTime
	/// seconds through Invoke by method name, so renaming invokeAdjustReqLoadingCount silently
	/// stops the decrement. Example: two true calls give a count of 2; two false calls with the
	/// default delay bring it to 0 one second later, and the overlay hides at 0.
	/// </summary>
	public static void ReqLoading(bool bActivity, float fAdjustTime = 1.0f, string strMsg = "")
	{
	
		if( bActivity ) {
			Ins.IncreaseReqLoadingCount();
		}
		else {

			Ins.Invoke("invokeAdjustReqLoadingCount", fAdjustTime);
		}
		// Runs for both true and false, so a false call with the default argument clears the
		// message.
		Ins._lbLoadingMsg.text = strMsg;
					
	}
	
	/// <summary>
	/// Shows or hides the overlay without touching the counter; a later decrement that leaves the
	/// count at 0 hides it again.
	/// </summary>
	public static void ReqLoadingForce(bool bActivity)
	{
		Ins._goReqLoading.SetActive(bActivity);
	}
	
	/// <summary>
	/// Transform.FindChild looks up a name or slash-separated path below goParent and returns null
	/// when nothing matches.
	/// </summary>
	static Transform getTransformChild(GameObject goParent, string strSearchName)
	{
		
		Transform trans = goParent.transform.FindChild(strSearchName);
		
		return trans;
	}
	
	/// <summary>
	/// Also starts the network delay timer on every increment.
	/// </summary>
	void IncreaseReqLoadingCount()
	{
        ++m_nReqLoadingCount;
		
		if( !_goReqLoading.activeSelf )
            _goReqLoading.SetActive(true);
		
		CommonTimerProcess.I.netWorkDelay.startNetWorkDelay();
	}
	
	/// <summary>
	/// Clamps at zero so surplus false calls cannot drive the count negative. The network delay
	/// timer is cancelled on every decrement, even while other requests are still counted.
	/// </summary>
	void invokeAdjustReqLoadingCount()
	{
        --m_nReqLoadingCount;
		
		if( m_nReqLoadingCount <= 0 ) { m_nReqLoadingCount = 0; }
        
		if( m_nReqLoadingCount == 0 ) { _goReqLoading.SetActive(false); }
		
		CommonTimerProcess.I.netWorkDelay.cancelNetWorkDelay();
	}
	
	/// <summary>
	/// Opens or reorders a popup and returns it. Every show method except popupTeamInfo goes
	/// through here, and depth is based on the number of panels in EventTweenUIPanelActiveState's
	/// block list.
	/// </summary>
	GameObject getPopupBase(PopupType popupType, string strTitleName)
	{
		int arrnPopupId = (int)popupType;
		GameObject goPopup = _arrgoPopup[arrnPopupId];

        int iCountBlockUsePanel = EventTweenUIPanelActiveState._ltgoUseBlockPanelObjects.Count;
		
        // Reopening an already active popup: it trades z with the focus popup, or with the top
        // list panel if the focus popup is no longer active. It is then deactivated briefly, so
        // the SetActive(true) below activates it afresh.
        if( goPopup.activeSelf )
        {
            if( ! m_goFocusPopup.activeSelf ) {
                m_goFocusPopup = EventTweenUIPanelActiveState._ltgoUseBlockPanelObjects[iCountBlockUsePanel-1];
            }

            Vector3 vecPopupLocalPos = goPopup.transform.localPosition;
            Vector3 vecBlockUsePanelLocalPos = m_goFocusPopup.transform.localPosition;

            // The partner takes this popup's old z, and this popup takes the partner's z.
            m_goFocusPopup.transform.localPosition = Vector3.forward * vecPopupLocalPos.z;
            goPopup.transform.localPosition = Vector3.forward * vecBlockUsePanelLocalPos.z;

            CloseImmediatePopup(goPopup);
        }
        else
        {
            // A new popup goes one step beyond the panels already listed, e.g. with 3 listed
            // panels, z = -150.
            goPopup.transform.localPosition = VEC_POPUP_DEPTH_INTERVAL * iCountBlockUsePanel;
            if( EventTweenUIPanelActiveState._ltgoUseBlockPanelObjects.Count > 0 )
            {
                // The last list entry is treated as the top panel.
                GameObject goTargetPopup = EventTweenUIPanelActiveState._ltgoUseBlockPanelObjects[iCountBlockUsePanel - 1];

                // A depth collision with the top panel resets the counter to 0. The loop then
                // restacks every listed panel one depth step apart, starting at z = 0.
                if( goTargetPopup.transform.localPosition.z == goPopup.transform.localPosition.z )
                {
                    // Example: with 3 listed panels, the top one colliding at -150, the panels
                    // move to 0, -50 and -100 while the new popup stays at -150; the counter ends
                    // back at 3.
                    iCountBlockUsePanel = 0;
                    foreach( GameObject go in EventTweenUIPanelActiveState._ltgoUseBlockPanelObjects )
                    {
                        go.transform.localPosition = VEC_POPUP_DEPTH_INTERVAL * iCountBlockUsePanel;
                        iCountBlockUsePanel++;
                   }
                }
            }
        }

		// The title changes only when the label child exists and strTitleName is non-empty; an
		// empty title keeps the label's previous text.
		Transform lb = getTransformChild(goPopup, _strSearchLabelTitle);
		if( lb != null ) {
		
			if( ! string.IsNullOrEmpty(strTitleName) ) {
				UILabel popupLb = lb.GetComponent<UILabel>();
				if( popupLb != null ) { popupLb.text = strTitleName; }
			}
		}
				
		UITweener tween = goPopup.GetComponent<UITweener>();
        // Only a tweener whose exact type is TweenPosition is matched, not a subclass. Its from
        // and to z are both set to -50 × counter, so the tween holds the popup at that depth while
        // it runs.
        if( tween != null && typeof( TweenPosition ) == tween.GetType() )
        {
            TweenPosition temp = (TweenPosition)tween;
            temp.from.z = VEC_POPUP_DEPTH_INTERVAL.z * iCountBlockUsePanel;
            temp.to.z = VEC_POPUP_DEPTH_INTERVAL.z * iCountBlockUsePanel;
        }

		// A tweener that is already enabled, i.e. still running, is not restarted.
		if( tween != null && tween.enabled == false ) {
			
			tween.Play(true);
		}
		
		goPopup.SetActive(true);		
		
		
		// Recorded as the focus popup for the next reopen.
		m_goFocusPopup = goPopup;
		
		return goPopup;
	}	
	
	/// <summary>
	/// A positive StringID relabels the button; 0 keeps the label. A null handler returns after the
	/// label step and leaves the old handler attached. Otherwise every UIEventProcessFunction under
	/// the button, inactive ones included, is destroyed, and a single new one is added on the
	/// button itself.
	/// </summary>
	void setPopupEventBtnLink(GameObject goPopup, string strSearchBtn, int StringID, EventProcess.EventProcessFunction eventPopupProcess)
	{
		Transform button = getTransformChild(goPopup, strSearchBtn);
		if( button != null )
		{
			UILabel lb = button.GetComponentInChildren<UILabel>();
			if( lb != null && StringID > 0 ) {
				lb.StringID = StringID;
			}
			
			if( eventPopupProcess == null ) {
				return;
			}
			
			EventProcess.UIEventProcessFunction[] eventUIPopups 
				= button.GetComponentsInChildren<EventProcess.UIEventProcessFunction>(true);
			
			foreach( EventProcess.UIEventProcessFunction eventUIPopup in eventUIPopups ) {
				// DestroyImmediate removes them right away, so the lookup below finds none and a
				// fresh component is added.
				UnityEngine.Object.DestroyImmediate(eventUIPopup);
			}
			
			EventProcess.UIEventProcessFunction eventUIFunction = button.GetComponentInChildren<EventProcess.UIEventProcessFunction>();
			
			if( eventUIFunction == null ) {
				eventUIFunction = button.gameObject.AddComponent<EventProcess.UIEventProcessFunction>();
			}				

			eventUIFunction._eventProcessFunction = eventPopupProcess;
		}
	}
	
	/// <summary>
	/// A null handler returns before anything changes, so neither the label nor the handler is
	/// touched. Otherwise StringID is cleared before the text is assigned. The first existing
	/// UIEventProcessFunction under the button is reused with the new delegate, and any other
	/// handler components below it remain.
	/// </summary>
	void setPopupEventBtnLink(GameObject goPopup, string strSearchBtn, string strBtnName, EventProcess.EventProcessFunction eventPopupProcess)
	{
		if( eventPopupProcess == null ) {
			return;
		}
		
		Transform button = getTransformChild(goPopup, strSearchBtn);
		if( button != null )
		{
			UILabel lb = button.GetComponentInChildren<UILabel>();
			if( lb != null ) {
				
				lb.StringID = 0;
				lb.text = strBtnName;
			}
			
			EventProcess.UIEventProcessFunction eventUIPopup 
				= button.GetComponentInChildren<EventProcess.UIEventProcessFunction>();
			
			if( eventUIPopup == null ) {

				eventUIPopup = button.gameObject.AddComponent<EventProcess.UIEventProcessFunction>();
			}				

			eventUIPopup._eventProcessFunction = eventPopupProcess;
		}
	}
	
	/// <summary>
	/// Wires the four standard buttons by their inspector names; a slot given a null handler is
	/// skipped entirely, and its label text is ignored.
	/// </summary>
	void setPopupBtn(GameObject goPopup, string strBtnOkName, EventProcess.EventProcessFunction eventPopupProcessOk
		, string strBtnCancelName = "", EventProcess.EventProcessFunction eventPopupProcessCancel = null
		, string strBtnSubName = "", EventProcess.EventProcessFunction eventPopupProcessSub = null
		, EventProcess.EventProcessFunction eventPopupProcessX = null)
	{

		setPopupEventBtnLink(goPopup, _strSearchBtnOk, strBtnOkName, eventPopupProcessOk);
		setPopupEventBtnLink(goPopup, _strSearchBtnCancel, strBtnCancelName, eventPopupProcessCancel);
		setPopupEventBtnLink(goPopup, _strSearchBtnSub, strBtnSubName, eventPopupProcessSub);
		setPopupEventBtnLink(goPopup, _strSearchBtnX, string.Empty, eventPopupProcessX);
	}			
}
