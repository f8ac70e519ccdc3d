/*
 * Shows one inventory item's details in a popup and lets the player use it. SetItem fills the
 * labels, description and image from the item and the item table. Update keeps handing the web
 * loader a callback that swaps in the downloaded image. OnUse disables the button and closes the
 * popup.
 */
using UnityEngine;


public class PopupInvenItem : MonoBehaviour
{
	Home_Inventory.InvenItemEx	mItem;
	
	public UILabel				lbItemName;
	public UILabel				lbItemDetail;
	public UILabel				lbItemCount;
	public UITexture			texItemImg;
	public UISprite				_spriteCash;

	public UIImageButton		btnUse;
	
	protected WebImageLoad 		m_webImageLoad = new WebImageLoad();
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Polling runs only while a texture is set, which happens in SetItem.
		if(texItemImg.mainTexture != null)
		{
			m_webImageLoad.wwwUpdate(new WebImageLoad.delegateWWWLoadImage(this.setWWWUpdateItemImage));
		}
	}
	
	void OnEnable()
	{
		btnUse.collider.enabled	= true;	
	}
	
	void OnDisable()
	{
		
	}
	
	void OnUse()
	{
		// Disabling the collider blocks a second press before the popup closes; OnEnable turns it
		// back on for the next opening.
		btnUse.collider.enabled	= false;	
		PopupManager.ClosePopup(PopupManager.PopupType._INVEN_ITEM);
	}
	
	/// <summary>
	/// Web Image Renderer Setter
	/// </summary>
	/// <param name="texWebImage">Tex web image.</param>
	void setWWWUpdateItemImage(Texture texWebImage)
	{
		if(texItemImg != null)
		{
			texItemImg.mainTexture = texWebImage;
		}
	}
	
	public void SetItem(Home_Inventory.InvenItemEx Item)
	{
		mItem			= Item;

		lbItemCount.text = Item.iItemCount.ToString();
		lbItemName.StringID	= Item.nItemNameID;

		// Items with a present ID show their own comment text; others take the description from
		// the item table.
		if(Item.nPresentID > 0)
		{
			lbItemDetail.text	= Item.szComment;
		}
		else
		{
			CommonTableData.GameItem gIData	= CommonTableData.I.getGameItemData(mItem.iItemId);
			if(gIData != null)
			{
				lbItemDetail.text	= CommonTextData.I.getPrintLineDel(CommonTextData.I.FormatNoAddMark(CommonTextData.I.getGameText(gIData.nDescID)));
			}
			CommonTableData.I.closeGameItemData();
		}
		
		CommonTableData.GameItem gItemData = CommonTableData.I.getGameItemData(mItem.iItemId);
		texItemImg.mainTexture	= m_webImageLoad.getWebImageLoad(WebImageLoad.WebImageLoadState._ITEM, gItemData.nResImgID);
		bool isCash = gItemData.iPriceCash > 0 ? true : false;
		if( _spriteCash != null ) _spriteCash.enabled = isCash;
	}
}
