/*
 * Displays one inventory item slot: the item table supplies the image resource id and the cash
 * price, the count label shows the quantity, and the cash marker appears only for items with a
 * cash price. While the texture is non-null, Update keeps passing WebImageLoad a callback that
 * replaces it with the fetched image.
 */
using UnityEngine;

public class UIFcmItem : MonoBehaviour {
    public UITexture texItemImg;
    public UILabel lbItemCount;
    public UISprite sprSelect;
    public UISprite sprCash;
    private Home_Inventory.InvenItemEx mItem;
    protected WebImageLoad m_webImageLoad = new WebImageLoad();

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    protected virtual void Update()
    {
        if (texItemImg.mainTexture != null)
        {
            m_webImageLoad.wwwUpdate(setWWWUpdateItemImage);
        }

    }
    private void setWWWUpdateItemImage(Texture texWebImage)
    {
        if (texItemImg != null)
        {
            texItemImg.mainTexture = texWebImage;
        }
    }

    /// <summary>
    /// Unlike the id-based overload, this keeps the item for UpdateItem and clears the selection
    /// marker.
    /// </summary>
    public void SetItem(Home_Inventory.InvenItemEx Item)
    {
        mItem = Item;


        CommonTableData.GameItem mGameItemData = CommonTableData.I.getGameItemData(mItem.iItemId);
        texItemImg.mainTexture = m_webImageLoad.getWebImageLoad(WebImageLoad.WebImageLoadState._ITEM, mGameItemData.nResImgID);

        lbItemCount.text = Item.iItemCount.ToString();
        bool active = (mGameItemData.iPriceCash > 0) ? true : false;

        if (sprCash != null)
        {
            sprCash.enabled = active;
        }

        SetSelect(false);
    }

    /// <summary>
    /// Leaves mItem and the selection marker as they were.
    /// </summary>
    public virtual void SetItem(int iItemID, int iItemCount)
    {
        CommonTableData.GameItem mGameItemData = CommonTableData.I.getGameItemData(iItemID);
        texItemImg.mainTexture = m_webImageLoad.getWebImageLoad(WebImageLoad.WebImageLoadState._ITEM, mGameItemData.nResImgID);

        lbItemCount.text = iItemCount.ToString();
        bool active = (mGameItemData.iPriceCash > 0) ? true : false;
        if (sprCash != null)
        {
            sprCash.enabled = active;
        }
    }

    public void SetSelect(bool bSelect)
    {
        sprSelect.gameObject.SetActive(bSelect);
    }

    /// <summary>
    /// Refreshes only the stored item and its count; the image is not reloaded.
    /// </summary>
    public void UpdateItem(Home_Inventory.InvenItemEx Item)
    {
        mItem = Item;
        lbItemCount.text = Item.iItemCount.ToString();
    }
}
