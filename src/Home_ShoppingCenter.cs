// ------------------------------------------------------------------------------
using UnityEngine;
using System.Collections.Generic;

// ------------------------------------------------------------------------------

public class Home_ShoppingCenter : BaseScene
{
    /// <summary>
    /// ShopItemTab selects which filter getShopItemType applies. _ITEM_SHOP needs a nonzero game or
    /// cash price plus a passing category predicate. _GOLDEN_BALL needs only a nonzero golden ball
    /// price.
    /// </summary>
    private enum ShopItemTab
    {
        _ITEM_SHOP = 0,
        _GOLDEN_BALL,
    }

    /// <summary>
    /// An item's nShopIndex is cast straight to this enum, so these numeric values must match the
    /// table's shop index values; for example, an nShopIndex of 2 casts to _TRAINING. No filter
    /// here tests _HOT_NEW or _TOTAL.
    /// </summary>
    private enum ShopItemType
    {
        _HOT_NEW = 0,
        _PLAYER,
        _TRAINING,
        _PACKAGE,
        _ETC,
        _TOTAL,
    }
    //------------------------------------------------------------------------------
    public UIGrid _gridShopItem;
    public GameObject _goResShopItem;
    public GameObject _goGoldenBallHidden;
    //------------------------------------------------------------------------------
    List<CommonTableData.GameItem> m_ltHotNewItem;
    List<CommonTableData.GameItem> m_ltPlayerCardItem;
    List<CommonTableData.GameItem> m_ltTrainingCardItem;
    List<CommonTableData.GameItem> m_ltPackageItem;
    List<CommonTableData.GameItem> m_ltEtcItem;
    List<CommonTableData.GameItem> m_ltGoldenBallItem;

    /// <summary>
    /// getShopItemType calls this predicate for each sellable, priced item to decide whether the
    /// item joins a category list.
    /// </summary>
    delegate bool delegateGetShopItemType(CommonTableData.GameItem sGameItem);

    // 유니티 실행 후 바로 호출
    //------------------------------------------------------------------------------
    protected override void Awake()
    {
        base.Awake();

        initGameNetLink();
    }
    
    protected override void Start()
    {
        base.Start();

        initTeamInfo();

        TutorialManager.showInitialTutorial( TutorialManager.TutorialType._SHOPPING_CENTER );

        // The five item shop lists are filtered independently, so one item can appear in several;
        // for example, a hot player item is in both the hot/new list and the player list.
        m_ltHotNewItem = getShopItemType( ShopItemTab._ITEM_SHOP, getIsHotNew );

        m_ltPlayerCardItem = getShopItemType( ShopItemTab._ITEM_SHOP, getIsPlayerShopItem );

        m_ltTrainingCardItem = getShopItemType( ShopItemTab._ITEM_SHOP, getIsTrainingShopItem );

        m_ltPackageItem = getShopItemType( ShopItemTab._ITEM_SHOP, getIsPackageShopItem );

        m_ltEtcItem = getShopItemType( ShopItemTab._ITEM_SHOP, getIsEtcShopItem );

        // No predicate is passed here because the golden ball case adds every item that has a
        // golden ball price.
        m_ltGoldenBallItem = getShopItemType( ShopItemTab._GOLDEN_BALL );

        // The hot/new list is the one shown when the scene opens.
        showShopItem( m_ltHotNewItem );
    }

    private void OnDestroy()
    {
        CommonTableData.I.closeGameItemData();
    }

    public override void eventClickTutorial()
    {
        TutorialManager.showTutorial( TutorialManager.TutorialType._SHOPPING_CENTER );

        // The grid's position is reset after the tutorial is shown, the same step showShopItem
        // ends with.
        AMisc.setGridResetPos( _gridShopItem );
    }
    
    //------------------------------------------------------------------------------
    private void showShopItem( List<CommonTableData.GameItem> ltShopItem )
    {
        // Existing entries are cleared before new ones are created, so switching tabs replaces the
        // grid's contents rather than adding to them; an empty list leaves an empty grid.
        AMisc.ClearTransform( _gridShopItem.transform );
        foreach (CommonTableData.GameItem ss in ltShopItem)
        {            
            // Each entry is a clone of _goResShopItem, which must carry a UIFcmShopItem component,
            // or the setShopItem call below throws a NullReferenceException.
            GameObject go = Instantiate( _goResShopItem ) as GameObject;

            AMisc.SetAttach( _gridShopItem.transform, go.transform );

            UIFcmShopItem shopItem = go.GetComponent< UIFcmShopItem >();
            shopItem.setShopItem( ss, linkClickPopupShopItem );
        }

        // Reposition runs once, after all children are attached, so the grid lays them out
        // together before its position is reset.
        _gridShopItem.Reposition();

        AMisc.setGridResetPos( _gridShopItem );
    }

    /// <summary>
    /// This callback is handed to every entry; it opens the buy popup with the clicked entry's
    /// sShopItemData.
    /// </summary>
    private void linkClickPopupShopItem( UIFcmShopItem scShopItem )
    {
        PopupShopItemBuy popup = PopupManager.popupBasic< PopupShopItemBuy >( PopupManager.PopupType._SHOP_ITEM_BUY );
        popup.setShopItemBuy( scShopItem.sShopItemData );
    }

    private bool getIsHotNew( CommonTableData.GameItem sGameItem )
    {
        // Either flag above zero qualifies the item; zero or negative values count as not set.
        if( 0 < sGameItem.isHot ||
            0 < sGameItem.isNew )
        {
            return true;
        }

        return false;
    }

    private bool getIsPlayerShopItem( CommonTableData.GameItem sGameItem )
    {      
        // The cast does no range check, so an out-of-range index simply matches none of the
        // categories.
        ShopItemType shopIndex = (ShopItemType)sGameItem.nShopIndex;
        if( shopIndex == ShopItemType._PLAYER )
        {
            return true;
        }
        return false;
    }

    private bool getIsTrainingShopItem( CommonTableData.GameItem sGameItem )
    {
        ShopItemType shopIndex = (ShopItemType)sGameItem.nShopIndex;
        if( shopIndex == ShopItemType._TRAINING )
        {
            return true;
        }
        return false;
    }

    private bool getIsPackageShopItem( CommonTableData.GameItem sGameItem )
    {
        ShopItemType shopIndex = (ShopItemType)sGameItem.nShopIndex;
        if( shopIndex == ShopItemType._PACKAGE )
        {
            return true;
        }
        return false;
    }

    private bool getIsEtcShopItem( CommonTableData.GameItem sGameItem )
    {
        ShopItemType shopIndex = (ShopItemType)sGameItem.nShopIndex;
        if( shopIndex == ShopItemType._ETC )
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Walks the whole item table, and items with iSellType of zero or less are never listed. For
    /// the item shop tab, an item also needs iPriceGame or iPriceCash to be nonzero and a non-null
    /// predicate that returns true; with a null predicate the list comes back empty. For the golden
    /// ball tab, a nonzero iPriceGoldenball is enough. The result follows the dictionary's
    /// enumeration order.
    /// </summary>
    private List<CommonTableData.GameItem> getShopItemType( ShopItemTab eShopItemTab, delegateGetShopItemType getIsShopItemType = null )
    {
        List<CommonTableData.GameItem> ltShopItem = new List<CommonTableData.GameItem>();

        Dictionary<int, CommonTableData.GameItem> dicGameItemTable = CommonTableData.I.getGameItem();
        foreach (KeyValuePair<int, CommonTableData.GameItem> pair in dicGameItemTable)
        {
            CommonTableData.GameItem sGameItem = pair.Value;
            if (0 < sGameItem.iSellType)
            {
                switch (eShopItemTab)
                {
                case ShopItemTab._ITEM_SHOP:
                    // This break leaves only the switch, skipping the current item; the foreach
                    // carries on with the next pair.
                    if (sGameItem.iPriceGame == 0 && sGameItem.iPriceCash == 0)
                        break;
                    if (null != getIsShopItemType && getIsShopItemType(sGameItem))
                    {
                        ltShopItem.Add(sGameItem);
                    }
                    break;
                case ShopItemTab._GOLDEN_BALL:
                    if (sGameItem.iPriceGoldenball == 0)
                        break;
                    ltShopItem.Add(sGameItem);
                    break;
                }
            }
        }

        return ltShopItem;
    }
    //------------------------------------------------------------------------------
    // Shopping Menu 버튼
    //------------------------------------------------------------------------------
    public void eventClickHotNewItem()
    {
        showShopItem( m_ltHotNewItem );        
    }

    public void eventClickPlayerItem()
    {
        showShopItem( m_ltPlayerCardItem );        
    }

    public void eventClickTrainingItem()
    {
        showShopItem( m_ltTrainingCardItem );        
    }

    public void eventClickPackageItem()
    {
        showShopItem( m_ltPackageItem );        
    }

    public void eventClickEtcItem()
    {
        showShopItem( m_ltEtcItem );
    }

    public void eventClickGoldenBallItem()
    {
        showShopItem( m_ltGoldenBallItem );
    }
    // Packet
    //------------------------------------------------------------------------------
    // 상점 상품 구입
    public override void RET2_ShoppingCenter_Item_Buy( int iResult, BitStream val )
    {
        base.RET2_ShoppingCenter_Item_Buy( iResult, val );

        // Any nonzero result returns before the stream is read. Only 2004 shows an alert; 13 and
        // any other code are silent.
        if( iResult != 0 )
        {
            switch( iResult )
            {
            case 13:
                // 13 : 팀 돈이 부족합니다. 팜 상점에 상품을 구입하려면 돈이 필요합니다.
                break;

            case 2004:	// 2004 : 선수가 가득 차서 더 이상 구입할 수 없습니다. 팀 해체를 통해 선수의 명수를 줄인 뒤에 다시 시도해보세요.
                {
                    string msg = CommonTextData.I.getGameText( 41129 );
                    PopupManager.popupAlert( CommonTextData.I.getGameText( 41282 ), msg );
                }
                break;
            }

            return;
        }

        // BitStream is read in sequence, so the order must be kept: buy count, money type, result
        // type, fund, and then a tail whose layout depends on the money type.
        int buyCount = val.ReadInt();

        FCMGameCommon.E_MoneyType_V2 nShopMoneyType = (FCMGameCommon.E_MoneyType_V2)val.ReadInt();
        int nType = val.ReadInt();
        // The fund is always read from the stream but is applied to the team only for game money
        // purchases.
        long i64Fund = val.ReadInt64();

        switch( nShopMoneyType )
        {
        case FCMGameCommon.E_MoneyType_V2.MONEY_TYPE_GAME_MONEY:
            GameInfo.Instance.stTeamInfo.i64Fund = i64Fund;
            break;

        // A cash purchase carries four uint values, read in this order: total, real, bonus, game.
        case FCMGameCommon.E_MoneyType_V2.MONEY_TYPE_CASH_MONEY:
            GameInfo.Instance.stCash.uiTotal = val.ReadUInt();
            GameInfo.Instance.stCash.uiReal = val.ReadUInt();
            GameInfo.Instance.stCash.uiBonus = val.ReadUInt();
            GameInfo.Instance.stCash.uiGame = val.ReadUInt();
            break;

        case FCMGameCommon.E_MoneyType_V2.MONEY_TYPE_GOLDENBALL:
            GameInfo.Instance.m_iGoldenball = val.ReadInt();
            break;
        }

        Debug.Log( GameInfo.Instance.m_iGoldenball );

        // nType picks the toast. -1 shows none, 0 shows a purchase message chosen by money type, 1
        // shows a gift message, and any other value shows nothing.
        switch( nType )
        {
        case -1:
            break;
        case 0:        // BUY
            if( nShopMoneyType == FCMGameCommon.E_MoneyType_V2.MONEY_TYPE_CASH_MONEY )
            {
                // 캐쉬로 *개를 구매하셨습니다.
                Toast.ToastMsg( CommonTextData.I.getGameText( 65436 ), 3f );
            }
            else
            {
                // 게임머니로 *개를 구매하셨습니다.
                Toast.ToastMsg( CommonTextData.I.getGameText( 65437 ), 3f );
            }
            break;

        case 1:        // Gift
            Toast.ToastMsg( CommonTextData.I.getGameText( 65438 ), 3f );
            break;
        }

        // This runs after the balance fields above are written, so the refresh reads the updated
        // values.
        initTeamInfo();

        // The buy popup is told of the success only if it is enabled; when it is closed, this step
        // is skipped.
        if( PopupManager.EnablePopup( PopupManager.PopupType._SHOP_ITEM_BUY ) )
        {
            PopupShopItemBuy popup = PopupManager.GetComponent< PopupShopItemBuy >( PopupManager.PopupType._SHOP_ITEM_BUY );
            popup.setSuccessGift();
        }
    }

    //------------------------------------------------------------------------------
    // 선물 받을 수 있는 팀 검색
    public override void RET2_ShoppingCenter_GiftRecvTeamSearch( int iResult, BitStream val )
    {
        base.RET2_ShoppingCenter_GiftRecvTeamSearch( iResult, val );

        if( iResult != 0 )
        {
            return;
        }

        // iOption is read only to move the stream forward to the count.
        int iOption = val.ReadInt();

        int iCount = val.ReadInt();
        if( 0 < iCount )
        {
            // Every record is read from the stream even when the popup is not enabled, which keeps
            // the stream position right for the next record. Each record is passed to the popup
            // one at a time through setRecvGiftSearch.
            for( int i = 0; i < iCount; ++i )
            {
                PacketStruct.stGiftRecvTeamValues sValues = new PacketStruct.stGiftRecvTeamValues();
                sValues.Read( val );

                if( PopupManager.EnablePopup( PopupManager.PopupType._SHOP_ITEM_BUY ) )
                {
                    PopupShopItemBuy popup = PopupManager.GetComponent< PopupShopItemBuy >( PopupManager.PopupType._SHOP_ITEM_BUY );
                    popup.setRecvGiftSearch( sValues );
                }
            }
        }
        else
        {
            // A count of zero or less shows an alert instead of filling the popup.
            PopupManager.popupAlert( CommonTextData.I.getGameText( 41282 ), CommonTextData.I.getGameText( 65439 ) );
        }
    }

    //------------------------------------------------------------------------------
}
