using UnityEngine;

/// <summary>
/// Base for item slots that show a web-loaded image.
/// </summary>
public class UIFcmBaseItem : MonoBehaviour 
{
	public UITexture		_texItemImg;

	protected WebImageLoad	m_webImageLoad = new WebImageLoad();

	// Update is called once per frame
	protected virtual void Update() 
	{
		// Polled each frame, so a texture that arrives after setItem is applied through the
		// callback.
		m_webImageLoad.wwwUpdate( setWWWUpdateItemImage );
	}

	/// <summary>
	/// update web image
	/// </summary>
	/// <param name="texWebImage">Tex web image.</param>
	private void setWWWUpdateItemImage( Texture texWebImage )
	{
		_texItemImg.mainTexture = texWebImage;
	}

	/// <summary>
	/// 웹 불러오기에 대한 이미지 설정
	/// </summary>
	/// <param name="eWebLoadState">E web load state.</param>
	/// <param name="nResItemID">N res item I.</param>
	public void	setItem( WebImageLoad.WebImageLoadState eWebLoadState, int nResItemID )
	{
		// The returned texture shows at once. The wwwUpdate callback can replace it later.
		_texItemImg.mainTexture = m_webImageLoad.getWebImageLoad( eWebLoadState, nResItemID );
	}
}
