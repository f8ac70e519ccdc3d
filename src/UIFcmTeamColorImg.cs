/*
 * Shows a team color image through WebImageLoad. SetImg requests it by resource id, using
 * _TEAMCOLOR when bUse is true and _TEAMCOLOR_B otherwise. Update polls the loader while a texture
 * is present and swaps in the loaded one.
 */
using UnityEngine;

public class UIFcmTeamColorImg : MonoBehaviour {
	public UITexture texImg;

	private WebImageLoad m_webImageLoad = new WebImageLoad();

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (texImg != null && texImg.mainTexture != null)
		{
			m_webImageLoad.wwwUpdate(setWWWUpdateItemImage);
		}
	}

	//아이템 웹 이미지 로드 완료
	private void setWWWUpdateItemImage(Texture texWebImage)
	{
		if (texImg != null)	texImg.mainTexture = texWebImage;
	}	

	public void SetImg(int iResID, bool bUse)
	{
		if (texImg != null)
		{
			if(!bUse) texImg.mainTexture = m_webImageLoad.getWebImageLoad(WebImageLoad.WebImageLoadState._TEAMCOLOR_B, iResID);
			else texImg.mainTexture = m_webImageLoad.getWebImageLoad(WebImageLoad.WebImageLoadState._TEAMCOLOR, iResID);
		}
	}
}
