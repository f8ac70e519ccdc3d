/*
 * Shows a team's item inventory as a grid with three top tabs (regular inventory, premium storage,
 * received presents) and five category sub-tabs, and lets the player use, move or receive the
 * selected item. Each top tab sends a load request. Its response handler clears and refills
 * dicInvenData, filing every known item under its category key and under key 0, and refreshTab
 * then redraws the grid for the current category. Clicking a grid entry (OnSelect) reads the
 * entry's name as an index into the sorted category list, stores that item in mSelectItem and
 * opens the item popup, whose action calls ItemUse. ItemUse sends a request chosen by tab and item
 * type; the matching RESPONSE2 handler reads a type-dependent payload, decrements the local count,
 * and either refreshes the entry or removes the item from both of its lists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Home_Inventory : BaseScene
{
	// 설정
	private enum UseType
	{
		/// <summary>
		/// Both _INIT and _ONCE are 0, so m_eUseType compares equal to _ONCE whenever it holds
		/// _INIT. Only _REPEAT differs, and the package branch of RESPONSE2_Inventory_Item_Use uses
		/// that difference to decide whether to offer another use.
		/// </summary>
		_INIT = 0,
		_ONCE = 0,
		_REPEAT,
	}

	/// <summary>
	/// The first five values double as the keys 0 to 4 of dicInvenData and are cast to int for that
	/// lookup; _TOTAL has no list and no case in refreshTab.
	/// </summary>
	private enum eShowItemType
	{
		_ALL = 0,
		_Player,
		_Training,
		_Pakage,
		_ETC,
		_TOTAL,
	}

	/// <summary>
	/// One record type serves all three tabs. Each load response fills only the fields its packet
	/// carries, plus the item type and name ID copied from the item table: the slot number for
	/// inventory items, the request and registration dates for premium items, and the present ID,
	/// sender and comment for presents.
	/// </summary>
	public class InvenItemEx : CommonUIInventory.S_TeamItemInvenSlot
	{
		public int nItemType;
		public int nItemNameID;
		public int nPresentID;
		public int nPresentTeamID;
		public int isUseInven;
		public int nPageType;

		public string szPresentTeamName = string.Empty;
		public string szComment		= string.Empty;
		public SYSTEMTIME regDate	= new SYSTEMTIME();
		public SYSTEMTIME reqDate	= new SYSTEMTIME();
	}

	/// <summary>
	/// The item the open popups act on, set by OnSelect and cleared by OnUnselect; the use, move
	/// and receive requests and their responses all read it. mSelectItemIndex is the grid entry
	/// name of that item and is set to -1 on unselect.
	/// </summary>
	InvenItemEx mSelectItem;
	int		mSelectItemIndex;

	/// <summary>
	/// Category currently shown; ShowItemType stores it, and GetItem uses it to pick the list that
	/// grid indices refer to.
	/// </summary>
	eShowItemType m_eItemType;

	InvenItemEx	SelectItem;

	/// <summary>
	/// Orders by ascending iItemId. Equal IDs compare as 0 and List.Sort is not stable, so items
	/// sharing an ID may swap grid positions between sorts.
	/// </summary>
	public class sortInvenItem : IComparer<InvenItemEx>
	{
		public int Compare(InvenItemEx a, InvenItemEx b)
		{
			// 아이템 ID순으로 정렬
			if (a.iItemId < b.iItemId)
				return -1;
			else if (a.iItemId > b.iItemId)
				return 1;
			else
				return 0;
		}
	}

	/// <summary>
	/// Static handle to the live instance, set first thing in Awake; a later instance overwrites
	/// it.
	/// </summary>
	private static Home_Inventory m_Ins = null;
	public static Home_Inventory Ins { get { return m_Ins; } }

	protected override void Awake()
	{
		m_Ins = this;
		base.Awake();
		initTeamInfo();

		initGameNetLink();

		// RESPONSE2_Inventory_Item_Use_PlayerCard_Exp is not an override, so its reply is routed
		// through this delegate. It must be registered before ItemUse sends
		// REQUEST2_Inventory_Item_Use_PlayerCard_Exp.
		GameNetST.N._delegateRESPONSE2_Inventory_Item_Use_PlayerCard_Exp = RESPONSE2_Inventory_Item_Use_PlayerCard_Exp;
	}

	// Use this for initialization
	protected override void Start()
	{
		base.Start();

        // Creates the five category lists (keys 0 to 4) once. clearItemList, addItem and
        // ShowItemType index them without checking, and Dictionary throws KeyNotFoundException for
        // a missing key.
        if (dicInvenData.Count == 0)
        {
            for (int i = 0; i < 5; i++)
            {
                dicInvenData.Add(i, new List<InvenItemEx>());
            }
        }

        // -1 matches no tab, so the guard in OnTapInven lets the first load request through.
        nSelectTap = -1;

        mSelectItem = null;

        OnTapInven();
	}

	// Update is called once per frame
	protected override void Update()
	{
		base.Update();
	}

    /// <summary>
    /// OnDisable runs whenever the component is disabled, not only before it is destroyed, so both
    /// item tables of CommonTableData are closed on every disable.
    /// </summary>
    private void OnDisable()
    {
        CommonTableData.I.closeGameItemData();
        CommonTableData.I.closeItemResData();
    }

	// 각 탭 버튼 입력
	public void TapAll()
	{
		Debug.Log("TapAll");
		ShowItemType(eShowItemType._ALL);
	}
	public void TapPlayer()
	{
		Debug.Log("TapPlayer");
		ShowItemType(eShowItemType._Player);
	}
	public void TapTraining()
	{
		Debug.Log("TapTraining");
		ShowItemType(eShowItemType._Training);
	}
	public void TapPakage()
	{
		Debug.Log("TapPakage");
		ShowItemType(eShowItemType._Pakage);
	}
	public void TapETC()
	{
		Debug.Log("TapETC");
		ShowItemType(eShowItemType._ETC);
	}

    /// <summary>
    /// Re-runs the sub-tab handler for the category already shown, so a freshly loaded list is
    /// drawn without changing the sub-tab. _TOTAL matches no case and draws nothing.
    /// </summary>
    public void refreshTab()
    {
        switch (m_eItemType)
        {
            case eShowItemType._ALL:
                TapAll();
                break;
            case eShowItemType._Player:
                TapPlayer();
                break;
            case eShowItemType._Training:
                TapTraining();
                break;
            case eShowItemType._Pakage:
                TapPakage();
                break;
            case eShowItemType._ETC:
                TapETC();
                break;
        }
    }

	/// <summary>
	/// Rebuilds the grid from scratch for one category. The list is sorted in place inside
	/// dicInvenData, which lets GetItem find an item from a grid entry's name: entry "k" is element
	/// k of the sorted list. For example, a list sorted to [A count 3, B count 0, C count 1] gives
	/// entry "0" for A and entry "2" for C, and no entry for B.
	/// </summary>
	void ShowItemType(eShowItemType eItemType)
	{
		List<InvenItemEx> lstSelectItemType = new List<InvenItemEx>();
        lstSelectItemType = dicInvenData[(int)eItemType];
		// 아이템 삭제
		for (int i = 0; i < gridItems.transform.childCount; i++)
		{
			Transform tr = gridItems.transform.GetChild(i);
			GameObject go = tr.gameObject;
			Destroy(go);
		}
		// Destroy only takes effect at the end of the frame, so the old children are detached
		// here. Otherwise childCount in the title and Reposition would still include them, and
		// FindChild could hit an old entry with the same name.
		gridItems.transform.DetachChildren();

		int nItemCnt = 0;

		lstSelectItemType.Sort(new sortInvenItem());

		// 아이템 추가
		foreach (InvenItemEx item in lstSelectItemType)
		{
			// Items with a count of 0 get no grid entry, but the name counter still advances for
			// them so that names stay list indices.
			if (item.iItemCount == 0)
			{
				nItemCnt++;
				continue;
			}

			GameObject go = Instantiate(goResItem) as GameObject;
			AMisc.SetAttach(gridItems.transform, go.transform, 0f, 1f);
			go.name = nItemCnt.ToString();

			UIFcmItem _itemInfo = go.GetComponent<UIFcmItem>();
            _itemInfo.SetItem(item);

			UIButtonMessage uiButtonMesaage = go.GetComponent<UIButtonMessage>();
			// Sends the entry's button message to this scene object.
			uiButtonMesaage.target = gameObject;

			nItemCnt++;
		}

		// Lays out the new entries; the parent panel, if it is a UIDraggablePanel, is then
		// scrolled back to its start.
		gridItems.Reposition();

		m_eItemType = eItemType;

		UIDraggablePanel dpanel = gridItems.transform.parent.GetComponent<UIDraggablePanel>();
		if (dpanel != null)
		{
			dpanel.ResetPosition();
		}

		string sMaxInven = string.Empty; 
		sMaxInven = "60";

		// Counts only the entries actually created, over a fixed 60, so items with count 0 are not
		// counted; 12 shown entries give "… ( 12 / 60 )".
		lbTitle.text = CommonTextData.I.getGameText(53) + " ( " + gridItems.transform.childCount
			+ " / " + sMaxInven + " )";
	}

	/// <summary>
	/// Ticks the first sub-tab checkbox; inactive checkboxes are included because
	/// GetComponentsInChildren is called with true.
	/// </summary>
	void InitSubtap()
	{
		UICheckbox[] lstCheck = plSubTap.transform.GetComponentsInChildren<UICheckbox>(true);
		lstCheck[0].Set(true);
	}

    
    
    /// <!-- 탭버튼 /-->
    
	public void OnTapInven()
    {
        // Tapping the tab that is already selected does nothing and reloads nothing; Start sets
        // nSelectTap to -1 so that the first call passes.
        if (nSelectTap == 0)
        {
            return;
        }

        InitSubtap();
		nSelectTap = 0;
        Debug.Log("OnTapInven");
		GameNetST.N.REQUEST2_Inventory_Item_Load(GameInfo.Instance.stInitMyTeam.iTeamId);
		
		btnReciveAll.gameObject.SetActive(false);
		
		// Set here so that the refreshTab at the end of RESPONSE2_Inventory_Item_Load draws the
		// _ALL list, matching the first sub-tab ticked by InitSubtap.
		m_eItemType = eShowItemType._ALL;
	}
	
	/// <summary>
	/// Same flow as OnTapInven for premium storage (tab 1). Its reply fills the lists with premium
	/// items, and ItemUse moves the selected one into the regular inventory.
	/// </summary>
	public void OnTapPremier ()
    {
        if (nSelectTap == 1)
        {
            return;
        }

        InitSubtap();
		nSelectTap = 1;
		Debug.Log("OnTapPremier");
		GameNetST.N.REQUEST2_PremiumInven_Item_Load();

		btnReciveAll.gameObject.SetActive(false);
		m_eItemType = eShowItemType._ALL;
	}
	
	/// <summary>
	/// Tab 2, for received presents. Unlike the other tabs it leaves btnReciveAll alone;
	/// RESPONSE2_ItemPresent_List shows the button when the packet lists more than one present.
	/// </summary>
	public void OnTapPresent ()
    {
        if(nSelectTap == 2)
        {
            return;
        }

        InitSubtap();
		nSelectTap = 2;
		Debug.Log("OnTapPresent");
		GameNetST.N.REQUEST2_ItemPresent_List();

		m_eItemType = eShowItemType._ALL;
	}




    /// <summary>
    /// Key 0 holds every loaded item and keys 1 to 4 each hold one category, so each item object
    /// sits in two lists and every removal must take it out of both. The lists hold only one top
    /// tab's data at a time, because every load response clears them first.
    /// </summary>
    private Dictionary<int, List<InvenItemEx>> dicInvenData = new Dictionary<int, List<InvenItemEx>>();
	/// <summary>
	/// 0 inventory, 1 premium, 2 presents, -1 none. It picks the button text in OnSelect and the
	/// request in ItemUse.
	/// </summary>
	int nSelectTap = -1;

	/// <summary>
	/// Empties the lists in place, keeping the five keys that the other methods index without
	/// checking.
	/// </summary>
	void clearItemList()
	{
        for (int i = 0; i < 5; i++)
        {
            dicInvenData[i].Clear();
        }
    }

    /// <summary>
    /// Files the item twice: under its category key and under key 0 (_ALL). For example, shop index
    /// 2 puts it in lists 2 and 0.
    /// </summary>
    void addItem(int nShopIdx, InvenItemEx Item)
    {
        dicInvenData[getListKey(nShopIdx)].Add(Item);
        dicInvenData[0].Add(Item);
    }

    /// <summary>
    /// The list an item of this shop index is kept in: 1 to 3 their own, anything else 4.
    /// </summary>
    private int getListKey(int nShopIdx)
    {
        return (nShopIdx >= 1 && nShopIdx <= 3) ? nShopIdx : 4;
    }

	/// <summary>
	/// nIndex is a position in the sorted list of the current category, as written into the entry
	/// names by ShowItemType.
	/// </summary>
	InvenItemEx GetItem(int nIndex)
	{
        return dicInvenData[(int)m_eItemType][nIndex];
	}
	/// <summary>
	/// Holds a PopupManager.PopupType as int. It is set to the package, player or random-box type
	/// while one of those popups is shown, and reset to _INVEN_ITEM when that popup closes or a use
	/// fails.
	/// </summary>
	int mCurrentSelectItemPopup = (int)PopupManager.PopupType._INVEN_ITEM;
	public void OnSelect(GameObject obj)
	{
		// While a follow-up popup is active, grid clicks are ignored, so mSelectItem cannot change
		// underneath it.
		if ((PopupManager.PopupType)mCurrentSelectItemPopup != PopupManager.PopupType._INVEN_ITEM)
		{
			return;
		}
		// Entry names are decimal indices set by ShowItemType; Convert.ToInt32 throws
		// FormatException for any other name.
		int nIndex = System.Convert.ToInt32(obj.name);

		int nTextType = 0;
		// Button caption per tab: use, move or receive. Any other nSelectTap leaves the value at
		// 0.
		switch (nSelectTap)
		{
			case 0:
				nTextType = Constant.TEXTTABLE_BUTTON_S_USE;
				break;															
			case 1:															
				nTextType = Constant.TEXTTABLE_BUTTON_S_MOVE;
				break;															
			case 2:															
				nTextType = Constant.TEXTTABLE_BUTTON_S_RECIVE;
				break;
		}

		mSelectItem = GetItem(nIndex);
		mSelectItemIndex = nIndex;

        // ItemUse and OnUnselect are handed to the popup as its callbacks.
        PopupManager.popupInvenItem(CommonTextData.I.getGameText(65352), mSelectItem, 0, null, nTextType, new EventProcess.EventProcessFunction(ItemUse), 0, null, OnUnselect);
		
		// 아이템 선택 표시
		Transform tr = gridItems.transform.FindChild(mSelectItemIndex.ToString());
		UIFcmItem element = tr.GetComponent<UIFcmItem>();

		element.SetSelect(true);
	}

	/// <summary>
	/// Removes the highlight only if an entry with that name still exists, then forgets the
	/// selection. With nothing selected it returns at once.
	/// </summary>
	public void OnUnselect()
	{
		if (mSelectItem == null)
			return;
		
		// 아이템 선택 표시
		Transform tr = gridItems.transform.FindChild(mSelectItemIndex.ToString());
		if( tr != null )
		{
			UIFcmItem element = tr.GetComponent<UIFcmItem>();
			element.SetSelect(false);
		}
		mSelectItemIndex = -1;
		mSelectItem = null;
	}

	/// <summary>
	/// Sends the use request for the current item without ItemUse's type dispatch. It sets
	/// m_eUseType to _REPEAT so the package reply reopens the package popup while copies remain.
	/// </summary>
	public void ItemForceUse()
    {
        if (mSelectItem == null)
            return;

        m_eUseType = UseType._REPEAT;

        if (mSelectItem.nItemType == (int)FCMGameCommon.E_ItemType_V2.ITEM_TYPE_PACKAGE_ITEM)
        {
            var popuppackage = PopupManager.GetComponent<PopupInvenPackage>(PopupManager.PopupType._INVEN_ITEM_PACKAGE);
            if (popuppackage != null)
            {
                popuppackage.UseButActive = mSelectItem.iItemCount > 1;
                popuppackage.BtnUse.collider.enabled = !popuppackage.UseButActive;
            }
        }
        GameNetST.N.REQUEST2_Inventory_Item_Use(GameInfo.Instance.stInitMyTeam.iTeamId, mSelectItem.iISlotNum, mSelectItem.iItemId, (FCMGameCommon.E_ItemType_V2)mSelectItem.nItemType);
	}
    /// <summary>
    /// After ItemForceUse, m_eUseType goes back to _INIT, which equals _ONCE. When the package
    /// reply then checks it, the reply closes the popup instead of offering another use.
    /// </summary>
    public void ItemOnceForceUse()
    {
        ItemForceUse();
        m_eUseType = UseType._INIT;
    }

	/// <summary>
	/// Action for the selected item's popup, dispatched by top tab. Inventory items are used
	/// according to their item type, premium items are moved into the inventory, and presents are
	/// received. Each result arrives in the RESPONSE2 handler for that request.
	/// </summary>
	public void ItemUse()
	{
		if (mSelectItem == null)
			return;

		Debug.Log("ItemUse");
        switch (nSelectTap)
        {
            case 0:
                FCMGameCommon.E_ItemType_V2 eItemType = (FCMGameCommon.E_ItemType_V2)mSelectItem.nItemType;
                switch (eItemType)
                {
                    case FCMGameCommon.E_ItemType_V2.ITEM_TYPE_PACKAGE_ITEM:
                        // Opens a package popup whose buttons call ItemOnceForceUse and
                        // ItemForceUse. The item popup is closed with bUnselect false so
                        // mSelectItem survives for those buttons.
                        PopupInvenPackage package = PopupManager.popupBasic<PopupInvenPackage>(PopupManager.PopupType._INVEN_ITEM_PACKAGE, string.Empty, 0, ItemOnceForceUse, 0, ItemForceUse, 0, null, 0, null, CurrentItemPopupClose);
                        package.SetPackageItem(mSelectItem.iItemId);
                        if (package != null)
                        {
                            package.UseButActive = mSelectItem.iItemCount > 0;
                            package.BtnUse.collider.enabled = package.UseButActive;
                        }
                        ItemPopupClose(false);
                        // Makes OnSelect ignore grid clicks and tells CurrentItemPopupClose which
                        // popup to close.
                        mCurrentSelectItemPopup = (int)PopupManager.PopupType._INVEN_ITEM_PACKAGE;
                        break;

                    case FCMGameCommon.E_ItemType_V2.ITEM_TYPE_TRAINING_ASSIST_CARD:
                        CommonTableData.GameItem pItemData = CommonTableData.I.getGameItemData(mSelectItem.iItemId);

                        // A training assist card is sent straight away only when its first table
                        // parameter is EXP_REACTION_TRAINING; otherwise a warning is shown and the
                        // selection is dropped.
                        if (pItemData.nParmaType1 == Constant.EXP_REACTION_TRAINING)
                        {
                            GameNetST.N.REQUEST2_Inventory_Item_Use(GameInfo.Instance.stInitMyTeam.iTeamId, mSelectItem.iISlotNum, mSelectItem.iItemId, (FCMGameCommon.E_ItemType_V2)mSelectItem.nItemType);
                        }
                        else
                        {
                            PopupManager.popupAlert(
                                    CommonTextData.I.getGameText(Constant.TEXTTABLE_COMMON_ALRAM),
                                    CommonTextData.I.getGameText(Constant.TEXTTABLE_ITEM_USE_ERROR_WARNING),
                                    OnUnselect);
                        }
                        break;

                    case FCMGameCommon.E_ItemType_V2.ITEM_TYPE_PLAYER_CARD:
                        // Player cards use the separate experience request, whose reply arrives in
                        // RESPONSE2_Inventory_Item_Use_PlayerCard_Exp through the delegate set in
                        // Awake.
                        GameNetST.N.REQUEST2_Inventory_Item_Use_PlayerCard_Exp(GameInfo.Instance.stInitMyTeam.iTeamId, mSelectItem.iISlotNum, mSelectItem.iItemId, (FCMGameCommon.E_ItemType_V2)mSelectItem.nItemType);
                        break;

                    case FCMGameCommon.E_ItemType_V2.ITEM_TYPE_PLAYER_CARD_IMAGINARY:
                        GameNetST.N.REQUEST2_Inventory_Item_Use(GameInfo.Instance.stInitMyTeam.iTeamId, mSelectItem.iISlotNum, mSelectItem.iItemId, (FCMGameCommon.E_ItemType_V2)mSelectItem.nItemType);
                        break;

                    case FCMGameCommon.E_ItemType_V2.ITEM_TYPE_DAILY_CONDITION_UP:
                    case FCMGameCommon.E_ItemType_V2.ITEM_TYPE_PLAYER_ABIL_RESET:
                        // These two types need a target player, so the lineup picker opens instead
                        // of a request being sent.
                        popupSelectPlayerType();
                        break;

                    case FCMGameCommon.E_ItemType_V2.ITEM_TYPE_INCREASE_PLAYER:
                    case FCMGameCommon.E_ItemType_V2.ITEM_TYPE_RAND_MONEY:
                    case FCMGameCommon.E_ItemType_V2.ITEM_TYPE_RAND_ITEM:
                    case FCMGameCommon.E_ItemType_V2.ITEM_TYPE_NORMAL_MONEY:
                    case FCMGameCommon.E_ItemType_V2.ITEM_TYPE_NORMAL_MONEY_PCROOM:
                    case FCMGameCommon.E_ItemType_V2.ITEM_TYPE_BONUS_CARD:
                    case FCMGameCommon.E_ItemType_V2.ITEM_TYPE_NORMAL_MONEY_WEEKEND:
                        Debug.LogWarning("mSelectItem.iItemCount : " + mSelectItem.iItemCount);
                        GameNetST.N.REQUEST2_Inventory_Item_Use(GameInfo.Instance.stInitMyTeam.iTeamId, mSelectItem.iISlotNum, mSelectItem.iItemId, (FCMGameCommon.E_ItemType_V2)mSelectItem.nItemType);
                        break;

                    // Any type not listed gets an error alert, and the selection is cleared when
                    // the alert closes.
                    default:
                        PopupManager.popupAlert(
                                    CommonTextData.I.getGameText(Constant.TEXTTABLE_COMMON_ALRAM),
                                    CommonTextData.I.getGameText(Constant.TEXTTABLE_ITEM_USE_ERROR),
                                    OnUnselect);
                        break;
                }
                break;

            case 1:
                // The move request gets a fresh premium slot filled with the stored request and
                // purchase times, ID and count.
                CommonUIInventory.S_TeamItemPremiumInvenSlot sDate = new CommonUIInventory.S_TeamItemPremiumInvenSlot();
				sDate.timeBuyReq = mSelectItem.reqDate;
				sDate.timeBuy	= mSelectItem.regDate;
				sDate.iItemId = mSelectItem.iItemId;
				sDate.iItemCount = mSelectItem.iItemCount;
                GameNetST.N.REQUEST2_PremiumInven_Item_MoveToInven(sDate);
                break;

            case 2:
                GameNetST.N.REQUEST2_ItemPresent_Receive(mSelectItem.nPresentID, mSelectItem.iItemId, mSelectItem.regDate);
                break;
        }
	}

	void OnPresentReciveAll()
	{
		GameNetST.N.REQ2_ItemPresent_ReceiveAll();
	}

	/// <summary>
	/// Pass false to keep mSelectItem alive when a follow-up popup or a pending response still
	/// needs it.
	/// </summary>
	void ItemPopupClose(bool bUnselect = true)
	{
		if (bUnselect)
		{
			OnUnselect();
		}

		PopupManager.ClosePopup(PopupManager.PopupType._INVEN_ITEM);
	}

	/// <summary>
	/// Closes whichever popup mCurrentSelectItemPopup names, drops the selection, and resets the
	/// tracker so grid clicks work again.
	/// </summary>
	void CurrentItemPopupClose()
	{
		OnUnselect();
		PopupManager.ClosePopup((PopupManager.PopupType)mCurrentSelectItemPopup);
		mCurrentSelectItemPopup = (int)PopupManager.PopupType._INVEN_ITEM;
	}

	/// <summary>
	/// Re-enables the use button of the item popup if that popup is showing; popupSelectPlayerType
	/// passes it as both lineup callbacks.
	/// </summary>
	void setRejectInvenItemBtn()
	{
		if ( PopupManager.EnablePopup(PopupManager.PopupType._INVEN_ITEM))
		{
			PopupInvenItem popup = PopupManager.GetGameObject(PopupManager.PopupType._INVEN_ITEM).GetComponent<PopupInvenItem>();
			popup.btnUse.collider.enabled = true;
		}
	}
	// 엔트리 화면을 띄워 팀원을 선정하게 함
	void popupSelectPlayerType()
	{
		// Single-select mode, so exactly one player is picked as the target.
		PopupLineUpPlayer.LineupType = (int)PopupEntry.EntryType.SINGLE_SELECT;
		PopupManager.popupLineUpPlayerList(CommonTextData.I.getGameText(Constant.TEXTTABLE_ENTRY), setRejectInvenItemBtn, setRejectInvenItemBtn);
	}

    //선수능력 초기화, 역량증가, 플레이어 케어 리셋 아이템 사용하기
	public void reqUseInvenItemPlayer()
	{
		// Sends a use request for the selected item, aimed at the player stored in
		// InventoryMGR.I.sUseItemPlayer, and returns without sending if none is stored.
		// Condition-up items are first checked against that player's daily condition.
		if (InventoryMGR.I.sUseItemPlayer == null)
			return;
		
		CommonUIInventory.S_ItemUseParam_PlayerName sUseParm = new CommonUIInventory.S_ItemUseParam_PlayerName();
		sUseParm.iPlayerId = InventoryMGR.I.sUseItemPlayer.iPlayerID;
        sUseParm.iResImgId = InventoryMGR.I.sUseItemPlayer.iResImgId;
        sUseParm.strNewPlayerName = string.Empty;

		FCMGameCommon.E_ItemType_V2 itemType = (FCMGameCommon.E_ItemType_V2)mSelectItem.nItemType;
		switch (itemType)
		{
		case FCMGameCommon.E_ItemType_V2.ITEM_TYPE_DAILY_CONDITION_UP:
		{
			CommonTableData.GameItem pItemData = CommonTableData.I.getGameItemData(mSelectItem.iItemId);
			// The double parameter is cast to int, dropping any fraction, before being matched
			// against the constants.
			switch ((int)pItemData.dParmaValue1)
			{
			case Constant.SHOP_COMPLETE_CHECK:
				// A full-check item is refused once the condition has reached CONDITION_MAX.
				if (InventoryMGR.I.sUseItemPlayer.iDaily_Condition >= Constant.CONDITION_MAX)
				{
                    PopupManager.popupAlert(
                                    CommonTextData.I.getGameText(Constant.TEXTTABLE_COMMON_ALRAM),
                                    CommonTextData.I.getGameText(Constant.TEXTTABLE_ITEM_USE_CONDITION_CHECK),
                                    null);
					return;
				}
				break;

			case Constant.SHOP_DAILY_CONDITION_UP_MIN:
			case Constant.SHOP_DAILY_CONDITION_UP_NORMAL:
				// Integer division counts how many whole SHOP_COMPLETE_CHECK steps the condition
				// lies above CONDITION_MAX; with a positive step, CONDITION_MAX + 10 steps gives
				// 10 and is refused, one point less gives 9 and passes, and any condition at or
				// below CONDITION_MAX gives 0 or less.
				int iUseCount = (InventoryMGR.I.sUseItemPlayer.iDaily_Condition - Constant.CONDITION_MAX) / Constant.SHOP_COMPLETE_CHECK;
				if (iUseCount >= 10)
				{
                    PopupManager.popupAlert(
                                    CommonTextData.I.getGameText(Constant.TEXTTABLE_COMMON_ALRAM),
                                    CommonTextData.I.getGameText(Constant.TEXTTABLE_ITEM_USE_CONDITION_CHECK),
                                    null);
					return;
				}

				break;
			}
		}
			break;
		}
		
		// Items of every other type skip the checks and go straight to the request with the player
		// parameter.
		GameNetST.N.REQUEST2_Inventory_Item_Use(GameInfo.Instance.stInitMyTeam.iTeamId, mSelectItem.iISlotNum,
			mSelectItem.iItemId, (FCMGameCommon.E_ItemType_V2)mSelectItem.nItemType, sUseParm);
	}


    #region RESPONSE
    /// <summary>
    /// The fields before the count are read in order so that the stream is positioned at the count
    /// and then the slots. Entries whose item ID is not in the item table are skipped.
    /// </summary>
    public override void RESPONSE2_Inventory_Item_Load(int iResult, BitStream val)
    {
        Debug.Log(iResult);
        // On failure the lists and the grid keep what they held.
        if (iResult != (int)E_Result.SUCCESS)
            return;

        // 초기화
        clearItemList();

        // 이전아이템인벤충전시간
        int timeInvenItemCharged = val.ReadInt();
        // 이전구단충전포인트
        int prevTeamPoint = val.ReadInt();
        // 아이템개수
        int count = val.ReadInt();
        for (int i = 0; i < count; i++)
        {
            CommonUIInventory.S_TeamItemInvenSlot sSlot = new CommonUIInventory.S_TeamItemInvenSlot();
            sSlot.Read(val);

            CommonTableData.GameItem pItemData = CommonTableData.I.getGameItemData(sSlot.iItemId);

            if (pItemData == null)
                continue;

            InvenItemEx _item = new InvenItemEx();
            _item.iISlotNum	= sSlot.iISlotNum;
            _item.iItemId	= sSlot.iItemId;
            _item.iItemCount	= sSlot.iItemCount;
            _item.iIsBeingUsed = sSlot.iIsBeingUsed;
            _item.iUseTime	= sSlot.iUseTime;
            _item.nItemType	= pItemData.nItemType;
            _item.nItemNameID	= pItemData.nItemNameID;
			_item.isUseInven = pItemData.isUseInven;

            addItem(pItemData.nShopIndex, _item);
        }

        // Redraws the current category; the tap handlers set it to _ALL before requesting.
        refreshTab();
    }

    /// <summary>
    /// Here only one int precedes the count, one fewer than in the inventory reply. Entries keep
    /// the purchase request and purchase times that ItemUse sends back when moving an item.
    /// </summary>
    public override void RESPONSE2_PremiumInven_Item_Load(int iResult, BitStream val)
    {

        Debug.Log(iResult);
        if (iResult != (int)E_Result.SUCCESS)
            return;

        // 초기화
        clearItemList();

        // 이전구단충전포인트
        int prevTeamPoint = val.ReadInt();
        // 아이템개수
        int count = val.ReadInt();
        for (int i = 0; i < count; i++)
        {
            CommonUIInventory.S_TeamItemPremiumInvenSlot sSlot = new CommonUIInventory.S_TeamItemPremiumInvenSlot();
            sSlot.Read(val);

            CommonTableData.GameItem pItemData = CommonTableData.I.getGameItemData(sSlot.iItemId);

            if (pItemData == null)
                continue;

            InvenItemEx _item = new InvenItemEx();
			_item.reqDate	= sSlot.timeBuyReq;
            _item.iItemId	= sSlot.iItemId;
            _item.iItemCount	= sSlot.iItemCount;
            _item.regDate = sSlot.timeBuy;
            _item.nItemType	= pItemData.nItemType;
            _item.nItemNameID	= pItemData.nItemNameID;

            addItem(pItemData.nShopIndex, _item);
        }
        
        refreshTab();
    }

    public override void RESPONSE2_ItemPresent_List(int iResult, BitStream val)
    {

        Debug.Log(iResult);
        if (iResult != (int)E_Result.SUCCESS)
            return;

        // 초기화
        clearItemList();

        // 이전구단충전포인트
        int prevTeamPoint = val.ReadInt();
        // 아이템개수
        int count = val.ReadInt();
        for (int i = 0; i < count; i++)
        {
            CommonUIInventory.S_ItemPresent_List sSlot = new CommonUIInventory.S_ItemPresent_List();
            sSlot.Read(val);

            CommonTableData.GameItem pItemData = CommonTableData.I.getGameItemData(sSlot.iItemId);

            if (pItemData == null)
                continue;

            InvenItemEx _item = new InvenItemEx();
            _item.nPresentID = sSlot.iPresentId;
            _item.nPresentTeamID = sSlot.iFromTeamId;
			// Sender name and comment arrive as char arrays and are copied into strings.
			_item.szPresentTeamName = new string(sSlot.strFromTeamName);
			_item.iItemId = sSlot.iItemId;
			_item.iItemCount = sSlot.iItemCount;
			_item.szComment = new string(sSlot.strComments);
            _item.regDate = sSlot.timeRegdate;
            _item.nItemType = pItemData.nItemType;
            _item.nItemNameID = pItemData.nItemNameID;

            addItem(pItemData.nShopIndex, _item);
        }

        // The receive-all button appears for two or more listed presents, counting entries later
        // skipped for missing table data.
        if (count > 1)
        {
            btnReciveAll.gameObject.SetActive(true);
        }
        refreshTab();
    }

	/// <summary>
	/// Handles the reply to every REQUEST2_Inventory_Item_Use sent here. On failure it resets the
	/// popup tracker, drops the selection, closes popups and shows an alert for the listed codes
	/// only. On success the packet is read as the item type, a type-specific block, then two ints,
	/// and each block must be read in full before those ints.
	/// </summary>
	public override void RESPONSE2_Inventory_Item_Use(int iResult, BitStream val)
	{
		if (iResult != (int)E_Result.SUCCESS)
		{
            mCurrentSelectItemPopup = (int)PopupManager.PopupType._INVEN_ITEM;
            ItemPopupClose();

            PopupManager.CloseAllPopup( PopupManager.PopupType._COMMON_ALRAM_BTN_01 );

			switch (iResult)
			{
			case (int)E_Result.ERROR_PLAYERITEM_WARNING_USE_PACKAGE_ITEM:
				{
                    PopupManager.popupAlert(CommonTextData.I.getGameText(Constant.TEXTTABLE_COMMON_ALRAM), CommonTextData.I.getGameText(21076), null);
					break;
				}
			case (int)E_Result.ERROR_TEAMITEM_WARNING_USE_ACHIEVE_DISABLE:
				{
                    PopupManager.popupAlert(CommonTextData.I.getGameText(Constant.TEXTTABLE_COMMON_ALRAM), CommonTextData.I.getGameText(Constant.TEXTTABLE_ITEM_USE_PLAYER_MAX_INVEN), null);
					break;
				}

			case (int)E_Result.ERROR_PURCHASE_NOT_ENOUGH_GP:
				{
                    PopupManager.popupAlert(CommonTextData.I.getGameText(Constant.TEXTTABLE_COMMON_ALRAM), CommonTextData.I.getGameText(17018), null);
					break;
				}
			case (int)E_Result.ERROR_GACHA_ERROR_USE_COIN:
				{
                    PopupManager.popupAlert(CommonTextData.I.getGameText(Constant.TEXTTABLE_COMMON_ALRAM), CommonTextData.I.getGameText(Constant.TEXTTABLE_GACHA_RESULT_MISS_COIN), null);
					break;
				}

			case 2603:
				{
                	PopupManager.popupAlert(CommonTextData.I.getGameText(Constant.TEXTTABLE_COMMON_ALRAM), CommonTextData.I.getGameText(Constant.TEXTTABLE_GAIN_RESTORATION_FAILURE_EXP_REACHED), null);
					break;
				}
			}
			return;
		}

		bool bPopup = false;

		// The reply's own item type, not mSelectItem, chooses how the payload is read.
		int nItemType	= val.ReadInt();
		// 아이템 사용 결과 데이터
		CommonUIInventory.S_ItemUseReturn sReturn = new CommonUIInventory.S_ItemUseReturn();

		switch ((FCMGameCommon.E_ItemType_V2)nItemType)
		{
			case FCMGameCommon.E_ItemType_V2.ITEM_TYPE_PLAYER_CARD_IMAGINARY:
			case FCMGameCommon.E_ItemType_V2.ITEM_TYPE_PLAYER_CARD:
            {
				sReturn.stNewPlayer.Read(val);

                // Shows the new player in a popup whose action calls ItemUse again. That action is
                // enabled while more than one copy was held before this use, since the local count
                // is decremented only further down.
                PopupInvenPlayer playerGetInfo = PopupManager.popupBasic<PopupInvenPlayer>(PopupManager.PopupType._INVEN_ITEM_PLAYER, string.Empty, 0, CurrentItemPopupClose, 0, ItemUse, 0, null, 0, null, CurrentItemPopupClose);
				playerGetInfo.SetAddCard(sReturn.stNewPlayer);

				if (playerGetInfo != null)
				{
					playerGetInfo.UseButActive = mSelectItem.iItemCount > 1;
				}
			
				bPopup = true;
				mCurrentSelectItemPopup = (int)PopupManager.PopupType._INVEN_ITEM_PLAYER;
                
                break;
            }

			case FCMGameCommon.E_ItemType_V2.ITEM_TYPE_RAND_MONEY:
			case FCMGameCommon.E_ItemType_V2.ITEM_TYPE_NORMAL_MONEY:
			{
				sReturn.iRewardGP = val.ReadInt();
				// "#,#" inserts the current culture's group separators, so 1234567 becomes
				// "1,234,567" under English rules; a reward of 0 formats as an empty string.
				string _money = sReturn.iRewardGP.ToString("#,#");

				PopupInvenSingleItem single = PopupManager.popupBasic<PopupInvenSingleItem>(
					PopupManager.PopupType._INVEN_ITEM_RANDOM_BOX, string.Empty, 0, CurrentItemPopupClose, 0, ItemUse, 0, null, 0, null, CurrentItemPopupClose);
				if (single != null)
				{
					single.UseButActive = mSelectItem.iItemCount > 1;
					single.SetMoneyItem(_money);
				}

				bPopup = true;
				mCurrentSelectItemPopup = (int)PopupManager.PopupType._INVEN_ITEM_RANDOM_BOX;

				// 돈이 있을 경우였다.
				GameNetST.N.REQUEST2_GetTeamFund(GameInfo.Instance.stInitMyTeam.iTeamId);

				// 이펙트 표시
				PopupManager.ReqLoading(false, 1.0f, string.Empty);
			}
			break;
			case FCMGameCommon.E_ItemType_V2.ITEM_TYPE_RAND_ITEM:
            {
				// Requests a fresh inventory list; when its reply arrives,
				// RESPONSE2_Inventory_Item_Load clears and refills all lists.
				GameNetST.N.REQUEST2_Inventory_Item_Load(GameInfo.Instance.stInitMyTeam.iTeamId);

				sReturn.stRandomBoxSubItems.Read(val);

				PopupInvenSingleItem single = PopupManager.popupBasic<PopupInvenSingleItem>(
					PopupManager.PopupType._INVEN_ITEM_RANDOM_BOX, string.Empty, 0, CurrentItemPopupClose, 0, ItemUse, 0, null, 0, null, CurrentItemPopupClose);
				if (single != null)
				{
					single.UseButActive = mSelectItem.iItemCount > 1;
				}
				single.SetAddItem(sReturn.stRandomBoxSubItems);

				bPopup = true;
				mCurrentSelectItemPopup = (int)PopupManager.PopupType._INVEN_ITEM_RANDOM_BOX;

				break;
            }

			case FCMGameCommon.E_ItemType_V2.ITEM_TYPE_BONUS_CARD:
            {
				sReturn.iBonusCardId = val.ReadInt();

				PopupInvenSingleItem single = PopupManager.popupBasic<PopupInvenSingleItem>(
					PopupManager.PopupType._INVEN_ITEM_RANDOM_BOX, string.Empty, 0, CurrentItemPopupClose, 0, ItemUse, 0, null, 0, null, CurrentItemPopupClose);
				if (single != null)
				{
					single.UseButActive = mSelectItem.iItemCount > 1;
				}
				single.SetAddItem(sReturn.iBonusCardId);

				bPopup = true;
				mCurrentSelectItemPopup = (int)PopupManager.PopupType._INVEN_ITEM_RANDOM_BOX;
			}
			break;

            case FCMGameCommon.E_ItemType_V2.ITEM_TYPE_PACKAGE_ITEM: // 패키지 아이템
			{
				GameNetST.N.REQUEST2_Inventory_Item_Load(GameInfo.Instance.stInitMyTeam.iTeamId);

				// Because _ONCE equals _INIT, the popup closes after a package use unless
				// ItemForceUse has left _REPEAT.
				if (m_eUseType == UseType._ONCE)
				{
					CurrentItemPopupClose();
				}
				else
				{
					// The count is checked before the decrement further down, so more than one
					// here means at least one copy remains: 2 reopens the popup, while 1 closes
					// it.
					if (mSelectItem.iItemCount > 1)
					{
						PopupInvenPackage package = PopupManager.popupBasic<PopupInvenPackage>(
							PopupManager.PopupType._INVEN_ITEM_PACKAGE, string.Empty, 0, CurrentItemPopupClose, 0, ItemForceUse, 0, null, 0, null, CurrentItemPopupClose);
						package.SetPackageItem(mSelectItem.iItemId);

						if (package != null)
						{
							package.UseButActive = mSelectItem.iItemCount > 1;
							package.BtnUse.collider.enabled = package.UseButActive;
						}
						mCurrentSelectItemPopup = (int)PopupManager.PopupType._INVEN_ITEM_PACKAGE;

						bPopup = true;
					}
					else
					{
						CurrentItemPopupClose();
					}
				}
			}
			break;

            // No block is read for this type; the code moves straight on to the trailing ints.
            case FCMGameCommon.E_ItemType_V2.ITEM_TYPE_TRAINING_ASSIST_CARD:
                break;

			case FCMGameCommon.E_ItemType_V2.ITEM_TYPE_DAILY_CONDITION_UP:
			case FCMGameCommon.E_ItemType_V2.ITEM_TYPE_PLAYER_ABIL_RESET:
				{
					// 팀 로드 해야 한다
					GameNetST.N.REQUEST2_TeamManagement(GameInfo.Instance.stInitMyTeam.iTeamId);
				}
				break;

			case FCMGameCommon.E_ItemType_V2.ITEM_TYPE_PLAYER_GROW_EXPEREANCE_RANDOM:
			case FCMGameCommon.E_ItemType_V2.ITEM_TYPE_PLAYER_GROW_EXPEREANCE_NORMAL:
				{
					sReturn.stGrowExp.nParamType = val.ReadInt();
					sReturn.stGrowExp.nParamValue = val.ReadInt();
					string szMsg = ColorText.getColorText(ColorText.ColorType._RED, CommonTextData.I.getGameText(Constant.TEXTTABLE_ITEM_USE_POPUP_MSG));
					szMsg += System.Environment.NewLine + System.Environment.NewLine;

					string szStat = ColorText.getColorText(ColorText.ColorType._RED, sReturn.stGrowExp.nParamValue.ToString());
					// The message is a red header, a blank line, the ability text, and a line with
					// the red value in place of %s. A param type not listed leaves only the
					// header.
					switch (sReturn.stGrowExp.nParamType)
					{
					case Constant.PARAM_TYPE_EXP_ABIL_ALL_GROW:
						{
							szMsg += CommonTextData.I.getGameText(21558) + System.Environment.NewLine;
							szMsg += "모든 능력의 경험치가 %s씩 증가합니다.".Replace("%s", szStat);
						}
						break;
					case Constant.PARAM_TYPE_EXP_ABIL_SPEED:
						{
							szMsg += CommonTextData.I.getGameText(Constant.TEXTTABLE_EXP_ABIL_SPEED) + System.Environment.NewLine;
							szMsg += "경험치가 %s 증가합니다.".Replace("%s", szStat);
						}
						break;
					case Constant.PARAM_TYPE_EXP_ABIL_STAMINA:
						{
							szMsg += CommonTextData.I.getGameText(Constant.TEXTTABLE_EXP_ABIL_STAMINA) + System.Environment.NewLine;
							szMsg += "경험치가 %s 증가합니다.".Replace("%s", szStat);
						}
						break;
					case Constant.PARAM_TYPE_EXP_ABIL_SHOT:
						{
							szMsg += CommonTextData.I.getGameText(Constant.TEXTTABLE_EXP_ABIL_SHOT) + System.Environment.NewLine;
							szMsg += "경험치가 %s 증가합니다.".Replace("%s", szStat);
						}
						break;
					case Constant.PARAM_TYPE_EXP_ABIL_PASS:
						{
							szMsg += CommonTextData.I.getGameText(Constant.TEXTTABLE_EXP_ABIL_PASS) + System.Environment.NewLine;
							szMsg += "경험치가 %s 증가합니다.".Replace("%s", szStat);
						}
						break;
					case Constant.PARAM_TYPE_EXP_ABIL_DRIBBLE:
						{
							szMsg += CommonTextData.I.getGameText(9051) + System.Environment.NewLine;
							szMsg += "경험치가 %s 증가합니다.".Replace("%s", szStat);
						}
						break;
                        case Constant.PARAM_TYPE_EXP_ABIL_OPEN_DRIBBLE:
						{
							szMsg += CommonTextData.I.getGameText(9055) + System.Environment.NewLine;
							szMsg += "경험치가 %s 증가합니다.".Replace("%s", szStat);
						}
						break;
					case Constant.PARAM_TYPE_EXP_ABIL_DEFENSE:
						{
                            szMsg += CommonTextData.I.getGameText(21558) + System.Environment.NewLine;
							szMsg += "모든 능력의 경험치가 %s씩 증가합니다.".Replace("%s", szStat);
						}
						break;
					}

					PopupManager.popupAlert(
							CommonTextData.I.getGameText(Constant.TEXTTABLE_COMMON_ALRAM), szMsg, null);
				}
				break;
        }

		// These two ints are read after every type's block; the local count is kept by
		// decrementing instead.
		int iSlotCount	= val.ReadInt();
		int iItemCount	= val.ReadInt();

        // One use removes one copy locally. While copies remain, the grid entry and the item popup
        // are refreshed.
        if (mSelectItem != null)
		    mSelectItem.iItemCount--;

		if (mSelectItem != null && mSelectItem.iItemCount > 0)
		{
			// 아이템 선택 표시
			Transform tr = gridItems.transform.FindChild(mSelectItemIndex.ToString());
			UIFcmItem element = tr.GetComponent<UIFcmItem>();

			element.UpdateItem(mSelectItem);
			PopupManager.GetGameObject(PopupManager.PopupType._INVEN_ITEM).GetComponent<PopupInvenItem>().SetItem(mSelectItem);
		}

		// When the last copy is gone or a result popup has taken over, the base popup closes and
		// the selection is kept. An emptied item is removed from its category list, found again
		// through the table's shop index, and from key 0, and the grid is rebuilt, which renames
		// the entries.
		if ((mSelectItem != null && mSelectItem.iItemCount <= 0 ) || bPopup)
		{
			ItemPopupClose(false);

            if (mSelectItem.iItemCount <= 0)
			{
				CommonTableData.GameItem itemData = CommonTableData.I.getGameItemData(mSelectItem.iItemId);
                dicInvenData[getListKey(itemData.nShopIndex)].Remove(mSelectItem);
                dicInvenData[0].Remove(mSelectItem);
                ShowItemType(m_eItemType);
			}
		}
		// Runs on every success path, so the item popup is always closed and the toast shown.
		ItemPopupClose(false);
		Toast.ToastMsg(CommonTextData.I.getGameText(21546), 3f);
	}

	// 플레이어 카드 사용시 ( 역량 증가 )
	public void RESPONSE2_Inventory_Item_Use_PlayerCard_Exp(int iResult, BitStream val)
	{
		// Reply to the player card request. On failure it shows a common alert with text for two
		// codes only, then closes both popups. On success only player-card types go on, and any
		// other type returns before the rest is read. After the player block it reads two ints,
		// six ints and one more int in that order, then updates the local count as
		// RESPONSE2_Inventory_Item_Use does, without the toast.
		Debug.Log(iResult);
		if (iResult != (int)E_Result.SUCCESS)
		{
			Popup_Alram_Common popup = PopupManager.popupBasic<Popup_Alram_Common>(PopupManager.PopupType._COMMON_ALRAM_BTN_01, " ", 3119, null, 0, null, 0, null, 0, null, null);
			switch (iResult)
			{
			case (int)E_Result.ERROR_PLAYERITEM_WARNING_USE_PACKAGE_ITEM:
				{
					popup.SetMessge(CommonTextData.I.getGameText(21076));
				}
				break;
			case 110:
				{
					popup.SetMessge(CommonTextData.I.getGameText(Constant.TEXTTABLE_ITEM_USE_PLAYER_EXP));
				}
				break;
			}
			ItemPopupClose();
			CurrentItemPopupClose();
			return;
		}

		bool bPopup = false;

		int nItemType = val.ReadInt();

		// 아이템 사용 결과 데이터
		CommonUIInventory.S_ItemUseReturn sReturn = new CommonUIInventory.S_ItemUseReturn();
		switch ((FCMGameCommon.E_ItemType_V2)nItemType)
		{
		case FCMGameCommon.E_ItemType_V2.ITEM_TYPE_PLAYER_CARD_IMAGINARY:
		case FCMGameCommon.E_ItemType_V2.ITEM_TYPE_PLAYER_CARD:
			{
				sReturn.stNewPlayer.Read(val);

				PopupInvenPlayer getPlayer = PopupManager.popupBasic<PopupInvenPlayer>(
				PopupManager.PopupType._INVEN_ITEM_PLAYER, string.Empty, 0, CurrentItemPopupClose, 0, ItemUse, 0, null, 0, null, CurrentItemPopupClose);

				getPlayer.SetAddCard(sReturn.stNewPlayer);

				if (getPlayer != null)
				{
					getPlayer.UseButActive = mSelectItem.iItemCount > 1;
				}

				bPopup = true;
				mCurrentSelectItemPopup = (int)PopupManager.PopupType._INVEN_ITEM_PLAYER;
			}
			break;

		default:
			return;
		}

        int nValue1 = val.ReadInt();
		int nValue2 = val.ReadInt();
		int[] nValues = new int[6];
		for(int i = 0; i < nValues.Length; i++)
		{
			nValues[i] = val.ReadInt();
		}

		int iItemCount = val.ReadInt();

        if (mSelectItem != null)
		    mSelectItem.iItemCount--;

        if (mSelectItem != null && mSelectItem.iItemCount > 0)
		{
			// 아이템 선택 표시
			Transform tr = gridItems.transform.FindChild(mSelectItemIndex.ToString());
			UIFcmItem element = tr.GetComponent<UIFcmItem>();

			element.UpdateItem(mSelectItem);
			PopupManager.GetGameObject(PopupManager.PopupType._INVEN_ITEM).GetComponent<PopupInvenItem>().SetItem(mSelectItem);
		}

        if ((mSelectItem != null && mSelectItem.iItemCount <= 0) || bPopup)
		{
			ItemPopupClose(false);

            if (mSelectItem.iItemCount <= 0)
			{
				CommonTableData.GameItem itemData = CommonTableData.I.getGameItemData(mSelectItem.iItemId);
                dicInvenData[getListKey(itemData.nShopIndex)].Remove(mSelectItem);
                dicInvenData[0].Remove(mSelectItem);
                ShowItemType(m_eItemType);
			}
		}

	}

	// 프리미엄 인벤 아이템에서 이동
	public override void RESPONSE2_PremiumInven_Item_MoveToInven(int iResult, BitStream val)
	{
		// On failure only code 1005 gets a message, the deleted-item toast. On success the fund is
		// overwritten unless the packet holds -1, which leaves it as it was; the moved item then
		// leaves both lists and the grid is rebuilt.
		Debug.Log(iResult);
		if (iResult != (int)E_Result.SUCCESS)
		{
			switch (iResult)
			{
			case 1005:
				Toast.ToastMsg(CommonTextData.I.getGameText(Constant.TEXTTABLE_DELETED_ITEM), 3f);
				break;
			}
			ItemPopupClose();
			return;
		}

		long nFund = val.ReadInt64();
		if (nFund != -1)
		{
			GameInfo.Instance.stTeamInfo.i64Fund = nFund;
		}

		CommonTableData.GameItem itemData = CommonTableData.I.getGameItemData(mSelectItem.iItemId);
        dicInvenData[getListKey(itemData.nShopIndex)].Remove(mSelectItem);
        dicInvenData[0].Remove(mSelectItem);

		ItemPopupClose(false);
		ShowItemType(m_eItemType);
	}

	/// <summary>
	/// Same flow for a single present. Afterwards the receive-all button is shown only while key 0
	/// still lists two or more presents.
	/// </summary>
	public override void RESPONSE2_ItemPresent_Receive(int iResult, BitStream val)
	{
		Debug.Log(iResult);
		if (iResult != (int)E_Result.SUCCESS)
		{
			switch (iResult)
			{
			case 1005:
				Toast.ToastMsg(CommonTextData.I.getGameText(Constant.TEXTTABLE_DELETED_ITEM), 3f);
				break;
			}
			ItemPopupClose();
			return;
		}

		long nFund = val.ReadInt64();
		if (nFund != -1)
		{
			GameInfo.Instance.stTeamInfo.i64Fund = nFund;
		}

		CommonTableData.GameItem itemData = CommonTableData.I.getGameItemData(mSelectItem.iItemId);
        dicInvenData[getListKey(itemData.nShopIndex)].Remove(mSelectItem);
        dicInvenData[0].Remove(mSelectItem);

		ItemPopupClose(false);
        ShowItemType(m_eItemType);
		if (dicInvenData[(int)eShowItemType._ALL].Count > 1)
		{
			btnReciveAll.gameObject.SetActive(true);
		}
		else
		{
			btnReciveAll.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Clears only the list of the shown category, redraws, hides the button, and requests the
	/// present list again; that reply rebuilds all lists.
	/// </summary>
	public override void RESPONSE2_ItemPresent_ReceiveAll(int iResult, BitStream val)
	{
		Debug.Log(iResult);
		if (iResult != (int)E_Result.SUCCESS)
		{
			switch (iResult)
			{
			case 1005:
				Toast.ToastMsg(CommonTextData.I.getGameText(17018), 3f);
				break;
			}
			ItemPopupClose();
			return;
		}

		long nFund = val.ReadInt64();
		if (nFund != -1)
		{
			GameInfo.Instance.stTeamInfo.i64Fund = nFund;
		}

		dicInvenData[(int)m_eItemType].Clear();

		ItemPopupClose(false);
		ShowItemType(m_eItemType);

		btnReciveAll.gameObject.SetActive(false);
		// 선물함을 다시 읽어야 한다.
		GameNetST.N.REQUEST2_ItemPresent_List();
	}

    #endregion


    /// <summary>
    /// Cloned once per shown item. It must carry UIFcmItem and UIButtonMessage, which ShowItemType
    /// fetches without null checks.
    /// </summary>
    public GameObject goResItem;
    /// <summary>
    /// Parent of the entries, whose names are list indices; its own parent may hold the
    /// UIDraggablePanel that is reset after each redraw.
    /// </summary>
    public UIGrid gridItems;
    /// <summary>
    /// Holds the sub-tab checkboxes; InitSubtap ticks the first one.
    /// </summary>
    public GameObject plSubTap;
    /// <summary>
    /// Hidden by the inventory and premium tabs; the present handlers show or hide it by present
    /// count.
    /// </summary>
    public UIImageButton btnReciveAll;
    public UILabel lbTitle;

    /// <summary>
    /// Set to _REPEAT by ItemForceUse and back to _INIT only by ItemOnceForceUse. It is read only
    /// in the package branch of RESPONSE2_Inventory_Item_Use.
    /// </summary>
    UseType m_eUseType = UseType._INIT;

}
