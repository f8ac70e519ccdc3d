/*
 * Shows one shop item as a tile with an image, a price and a state badge. setShopItem stores the
 * item and an optional click callback, requests the image, then sets the price and the badge.
 * Update polls the loader each frame and swaps in the downloaded texture, and a click passes the
 * tile to the callback.
 */
using UnityEngine;

public class UIFcmShopItem :MonoBehaviour
{
	/// <summary>
	/// _HOT, _NEW and _SALE are 0, 1 and 2, and they index _arrspriteItemState directly.
	/// </summary>
	private enum ShopItemState {

		_NONE = -1, 

		_HOT,

		_NEW,

		_SALE,
	}
	public UILabel										_lbCost;

	public UITexture									_texItemImg;

	public UISprite[]									_arrspriteMarkCash;

	public UISprite[]									_arrspriteMarkGameMoney;

	public UISprite[]									_arrsrpiteMarkGoldenBall;

	public UISprite[]									_arrspriteItemState;

	private CommonTableData.GameItem					m_sShopItemData;

	public CommonTableData.GameItem						sShopItemData	{	get {	return m_sShopItemData; } }

	private EventProcess.EventProcessFunction<UIFcmShopItem> 	m_eventClick;

	private WebImageLoad								m_webImageLoad = new WebImageLoad();
	
	void Update()
	{
		m_webImageLoad.wwwUpdate(setWWWUpdateItemImage);
	}

	void OnClick()
	{
		if(m_eventClick != null) {

			m_eventClick(this);
		}
	}

	public void setShopItem(CommonTableData.GameItem sShopItemData, EventProcess.EventProcessFunction<UIFcmShopItem> eventClick = null)
	{
		m_sShopItemData = sShopItemData;

		m_eventClick = eventClick;

		_texItemImg.mainTexture = m_webImageLoad.getWebImageLoad(WebImageLoad.WebImageLoadState._ITEM, m_sShopItemData.nResImgID);
		
		setShopItemType();

		setShopItemState();
	}

	private void setWWWUpdateItemImage(Texture texWebImage)
	{
		_texItemImg.mainTexture = texWebImage;
	}

	private void setShopItemType()
	{
		// Only the first positive price is shown, checked in the order game money, cash, golden
		// ball, and only that currency's marks are activated. "#,##" groups the digits, so 12500
		// shows as 12,500 in cultures that use commas.
		if(m_sShopItemData.iPriceGame > 0) {
			
			_lbCost.text = m_sShopItemData.iPriceGame.ToString("#,##");
			
			AMisc.activeGameObjectArray(_arrspriteMarkGameMoney, true);
		}
		else if(m_sShopItemData.iPriceCash > 0)	{
			
			_lbCost.text = m_sShopItemData.iPriceCash.ToString("#,##");
			
			AMisc.activeGameObjectArray(_arrspriteMarkCash, true);
		}
		else if(m_sShopItemData.iPriceGoldenball > 0) {
			
			_lbCost.text = m_sShopItemData.iPriceGoldenball.ToString("#,##");
			
			AMisc.activeGameObjectArray(_arrsrpiteMarkGoldenBall, true);
		}
		else {
			
			_lbCost.text = "null";
		}
	}

	private void setShopItemState()
	{
		// Later checks overwrite earlier ones, so an item flagged both hot and sale gets only the
		// sale badge.
		ShopItemState eItemState = ShopItemState._NONE;
		
		if(m_sShopItemData.isHot > 0) {
			eItemState = ShopItemState._HOT;
		}
		
		if(m_sShopItemData.isNew > 0) {
			eItemState = ShopItemState._NEW;
		}
		
		if(m_sShopItemData.isSale > 0) {
			eItemState = ShopItemState._SALE;
		}
		
		// -1 이면 아무것도 할당되어있지 않다.
		if((int)eItemState > -1) {
			_arrspriteItemState[(int)eItemState].gameObject.SetActive(true);
		}
	}
}
