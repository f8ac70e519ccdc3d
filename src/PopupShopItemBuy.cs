using UnityEngine;

/// <summary>
/// Buy popup of the shop: shows one item and its price, and buys a count of it for the team or
/// sends it as a gift to a team found by name.
/// </summary>
public class PopupShopItemBuy : MonoBehaviour
{
	public UITexture	_texItemImg;
	public UILabel		_lbItemName;
	public UILabel		_lbItemDesc;
	public UILabel		_lbPrice;
	public UILabel		_lbBuyCount;
	public UIInput		_inputGiftTeamName;
	public UIInput		_inputGiftMsg;
	public UILabel		_lbGiftRecvTeam;

	private CommonTableData.GameItem	m_sShopItem;
	private int							m_nBuyCount = 1;
	private int							m_iGiftRecvTeamID = 0;
	private WebImageLoad				m_webImageLoad = new WebImageLoad();

	void Update()
	{
		m_webImageLoad.wwwUpdate(setWWWUpdateItemImage);
	}

	void setWWWUpdateItemImage(Texture texWebImage)
	{
		_texItemImg.mainTexture = texWebImage;
	}

	public void setShopItemBuy(CommonTableData.GameItem sShopItem)
	{
		m_sShopItem = sShopItem;

		_lbItemName.StringID = sShopItem.nItemNameID;
		_lbItemDesc.text = CommonTextData.I.getPrintLineDel(CommonTextData.I.FormatNoAddMark(CommonTextData.I.getGameText(sShopItem.nDescID)));
		_texItemImg.mainTexture = m_webImageLoad.getWebImageLoad(WebImageLoad.WebImageLoadState._ITEM, sShopItem.nResImgID);

		clearGift();
		setBuyCount(1);
	}

	/// <summary>
	/// The price is taken in the order the shop row shows it: game money, then cash, then golden
	/// ball.
	/// </summary>
	private FCMGameCommon.E_MoneyType_V2 getMoneyType()
	{
		if (m_sShopItem.iPriceGame > 0)
			return FCMGameCommon.E_MoneyType_V2.MONEY_TYPE_GAME_MONEY;
		if (m_sShopItem.iPriceCash > 0)
			return FCMGameCommon.E_MoneyType_V2.MONEY_TYPE_CASH_MONEY;
		return FCMGameCommon.E_MoneyType_V2.MONEY_TYPE_GOLDENBALL;
	}

	private int getUnitPrice()
	{
		switch (getMoneyType())
		{
		case FCMGameCommon.E_MoneyType_V2.MONEY_TYPE_GAME_MONEY:
			return m_sShopItem.iPriceGame;
		case FCMGameCommon.E_MoneyType_V2.MONEY_TYPE_CASH_MONEY:
			return m_sShopItem.iPriceCash;
		}
		return m_sShopItem.iPriceGoldenball;
	}

	/// <summary>
	/// The count stays between 1 and the item's maximum, when the table gives one.
	/// </summary>
	private void setBuyCount(int nCount)
	{
		if (m_sShopItem.nMaxBuyCount > 0)
			nCount = Mathf.Min(nCount, m_sShopItem.nMaxBuyCount);

		m_nBuyCount = Mathf.Max(nCount, 1);

		_lbBuyCount.text = m_nBuyCount.ToString();
		_lbPrice.text = (getUnitPrice() * m_nBuyCount).ToString("#,##0");
	}

	void eventClickCountUp()
	{
		setBuyCount(m_nBuyCount + 1);
	}

	void eventClickCountDown()
	{
		setBuyCount(m_nBuyCount - 1);
	}

	void eventClickBuy()
	{
		requestBuy(0, 0, string.Empty);
	}

	/// <summary>
	/// Nothing is sent before a search has found a team that may receive the gift.
	/// </summary>
	void eventClickGift()
	{
		if (m_iGiftRecvTeamID == 0)
			return;

		requestBuy(1, m_iGiftRecvTeamID, _inputGiftMsg.text);
	}

	void eventClickGiftSearch()
	{
		if (string.IsNullOrEmpty(_inputGiftTeamName.text))
			return;

		m_iGiftRecvTeamID = 0;
		_lbGiftRecvTeam.text = string.Empty;

		GameNetST.N.REQ2_ShoppingCenter_GiftRecvTeamSearch(_inputGiftTeamName.text);
	}

	private void requestBuy(int iGift, int iGiftRecvTeamID, string strGiftMsg)
	{
		GameNetST.N.REQ2_ShoppingCenter_Item_Buy(GameInfo.Instance.stInitMyTeam.iTeamId, m_sShopItem.nItemID, m_sShopItem.strItemName
			, getUnitPrice(), m_nBuyCount, (int)getMoneyType(), iGift, iGiftRecvTeamID, strGiftMsg);
	}

	/// <summary>
	/// A finished buy or gift clears the gift receiver and closes the popup.
	/// </summary>
	public void setSuccessGift()
	{
		clearGift();

		PopupManager.ClosePopup(PopupManager.PopupType._SHOP_ITEM_BUY);
	}

	/// <summary>
	/// The search result comes one team per call; the first team of a search that may receive
	/// gifts becomes the receiver.
	/// </summary>
	public void setRecvGiftSearch(PacketStruct.stGiftRecvTeamValues sValues)
	{
		if (m_iGiftRecvTeamID != 0 || sValues.isGiftRecvOK == 0)
			return;

		m_iGiftRecvTeamID = sValues.iTeamID;
		_lbGiftRecvTeam.text = new string(sValues.strTeamName).TrimEnd('\0');
	}

	private void clearGift()
	{
		m_iGiftRecvTeamID = 0;
		_lbGiftRecvTeam.text = string.Empty;
		_inputGiftTeamName.text = string.Empty;
		_inputGiftMsg.text = string.Empty;
	}
}
