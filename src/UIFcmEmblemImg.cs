/*
 * Loads an emblem texture through WebImageLoad: SetImg requests it by resource id, and while
 * texImg is set, Update hands the loader a callback that swaps in the fetched texture and sets
 * m_bComplete.
 */
using UnityEngine;

public class UIFcmEmblemImg : MonoBehaviour {
	public Texture2D texImg;
	
	public bool			m_bComplete = false;
	private WebImageLoad m_webImageLoad = new WebImageLoad();
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (texImg != null) {
			m_webImageLoad.wwwUpdate(setWWWUpdateItemImage);
		}
	}
	private void		setWWWUpdateItemImage(Texture texWebImage) {
		if (texImg != null) {
			texImg = (Texture2D)texWebImage;
			m_bComplete = true;
		}
	}
	
	public void SetImg(int iResID, int iW, int iH)
	{
		if (texImg == null)
			texImg = new Texture2D(iW, iH);
		
		texImg = (Texture2D)m_webImageLoad.getWebImageLoad(WebImageLoad.WebImageLoadState._EMBLEM, iResID);
		
		// A returned texture that is already at least as tall as requested counts as finished at
		// once.
		if (texImg.height >= iH)
		{
			m_bComplete = true;
		}
	}
}
