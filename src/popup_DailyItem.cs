/*
 * Shows one daily item icon loaded from the web, or a lock with input off when there is no item.
 * Update keeps polling the loader while a texture is set and swaps in the downloaded image.
 */
using UnityEngine;

public class popup_DailyItem : MonoBehaviour {
    public UITexture TexItemImg;
    public UISprite sprLock;

    private WebImageLoad m_webImageLoad = new WebImageLoad();

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (TexItemImg.mainTexture != null)
        {
            // Polled every frame; the callback replaces the texture once the loader delivers one.
            m_webImageLoad.wwwUpdate(new WebImageLoad.delegateWWWLoadImage(setWWWUpdateItemImage));
        }

    }

    void setWWWUpdateItemImage(Texture texWebImage)
    {
        if (TexItemImg != null)
        {
            TexItemImg.mainTexture = texWebImage;
        }
    }

    public void SetItemImg(CommonTableData.GameItem ItemData)
    {
        if (ItemData != null)
        {
            TexItemImg.mainTexture = m_webImageLoad.getWebImageLoad(WebImageLoad.WebImageLoadState._ITEM, ItemData.nResImgID);
            sprLock.gameObject.SetActive(false);
            gameObject.collider.enabled = true;
        }
        else
        {
            sprLock.gameObject.SetActive(true);
            // The collider follows the lock, so a locked slot receives no hits.
            gameObject.collider.enabled = false;
        }
    }
}
