/*
 * At Start, requests an image named _strFileName plus the extension for _eImageType through
 * WebImageLoad and shows the returned texture. Each frame, Update passes the loader a setter so
 * that a later texture can replace it. Without a UITexture, the object deactivates itself.
 */
using UnityEngine;

public class UIWebImageCustom : MonoBehaviour 
{
	public enum eImageType
	{
		_PNG = 0,
	}

	UITexture				m_texCustom;

	public eImageType		_eImageType;
	public string			_strFileName = string.Empty;

	string					m_strFile = string.Empty;

	WebImageLoad			m_webImageLoad = new WebImageLoad();

	void Start()
	{
		m_texCustom = GetComponent<UITexture>();
		if( m_texCustom != null )
		{
			// For example, "emblem" with _PNG gives "emblem.png"; a type with no case gives no
			// extension.
			m_strFile = _strFileName + getImage( _eImageType );
			m_texCustom.material.mainTexture = m_webImageLoad.getWebCustomImageLoad( m_strFile );
		}
		else
		{
			this.gameObject.SetActive( false );
		}
	}
	

	void Update()
	{
		m_webImageLoad.wwwUpdate( setWWWUpdateItemImage );
	}

	void setWWWUpdateItemImage( Texture texWebImage )
	{
		m_texCustom.material.mainTexture = texWebImage;
	}

	string	getImage( eImageType imageType )
	{
		string result = string.Empty;
		switch( imageType )
		{
			case eImageType._PNG :
			result = ".png";
			break;
		}

		return result;
	}
}
