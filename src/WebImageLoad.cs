/*
 * Supplies textures for player, emblem, item, team-color, training and custom images by trying an
 * in-memory pool, then a PNG file on local storage, then an HTTP download. Pools, remote base
 * paths and placeholder textures are static and shared by every instance, while each instance owns
 * one download with its kind, key and local path. When a getter returns a loading placeholder, the
 * caller must call wwwUpdate every frame until its callback fires. A finished download is pooled
 * and written to the local path computed during the local lookup, so the next request finds it
 * earlier in the chain.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class WebImageLoad{
    /// <summary>
    /// Image kinds; each kind selects a remote base path, a local file naming rule, a loading
    /// placeholder and a no-data texture.
    /// </summary>
    public enum WebImageLoadState{
		_PLAYER = 0,
		_PLAYER_S,
		_EMBLEM,
		_ITEM,
		_TEAMCOLOR,
        _TEAMCOLOR_B,
		_TRAINING,
		/// <summary>
		/// _TOTAL counts the pooled kinds, and InitImgPool and ResetPool loop over 0 to _TOTAL-1.
		/// _CUSTOM sits after it, so it gets no pool list and its images are never cached in
		/// memory.
		/// </summary>
		_TOTAL,

		_CUSTOM,
    }

    public delegate void delegateWWWLoadImage( Texture texLoadImage );

	private static string m_strLocalPlayerImagePath = string.Empty;
	private static string m_strLocalEmblemImagePath = string.Empty;
	private static string m_strLocalItemImagePath = string.Empty;
	private static string m_strLocalTeamcolorImagePath = string.Empty;

	/// <summary>
	/// checkSomeonePlayer returns this in place of any player ID listed in m_lSomeonePlayer, and
	/// the pool lookup then uses it.
	/// </summary>
	private static readonly int m_nSomeoneImgID = 99999999;


	private static bool m_bInit = false;

    /// <summary>
    /// The one download this instance tracks; starting another disposes it, so an instance follows
    /// a single request at a time.
    /// </summary>
    private WWW                   m_WWW;
    static private Texture        m_texLoadingImage = null;
    /// <summary>
    /// Set by each getter and read later by wwwUpdate, wwwImageDone, wwwNoData and addImagePool, so
    /// a download's result is pooled under whatever kind is current when wwwUpdate runs.
    /// </summary>
    private WebImageLoadState     m_eWebImageLoadState = WebImageLoadState._TOTAL;
    private string                m_strLocalFilePath = string.Empty;

	/// <summary>
	/// ID as passed to getWebImageLoad, before checkSomeonePlayer may replace it; finished and
	/// failed downloads are pooled under it.
	/// </summary>
	private int                   m_nKey;
    /// <summary>
    /// Pool entry pairing an image key with its texture; within one kind's list the keys stay
    /// unique because addImagePool skips duplicates.
    /// </summary>
    private class WebImage {
        public int    _nKey;
        public Texture _texImage;

        public WebImage( int nKey, Texture texImage ){
            _nKey = nKey;
            _texImage = texImage;
        }
    }
    static private List<WebImage> m_ltCurImagePool = null;
    static private List<int>      m_lSomeonePlayer = new List<int>();
    static private Dictionary< WebImageLoadState, List<WebImage> > m_dicImagePool = new Dictionary<WebImageLoadState, List<WebImage>>();
    static private Dictionary< WebImageLoadState, string > m_dicImagePath = new Dictionary<WebImageLoadState, string>();

    /// <summary>
    /// Placeholders filled in InitImgPool: the LOAD ones are returned while downloading, and the
    /// NO_DATA ones replace a failed download.
    /// </summary>
    static private Texture2D TEX_LOAD_ITEM_B     = null;
    static private Texture2D TEX_LOAD_SOMEONE_B  = null;
    static private Texture2D TEX_LOAD_SOMEONE_S  = null;
    static private Texture2D TEX_LOAD_TEAM_COLOR_B  = null;
    static private Texture2D TEX_NO_DATA_ITEM_B    = null;
    static private Texture2D TEX_NO_DATA_SOMEONE_B = null;
    static private Texture2D TEX_NO_DATA_SOMEONE_S = null;
    static private Texture2D TEX_NO_DATA_TEAM_COLOR_B = null;
	static private Texture2D TEX_LOAD_CUSTOM = null;

    /// <summary>
    /// Builds the per-kind pool lists, maps each kind to its remote base path and loads the
    /// placeholders. _PLAYER and _PLAYER_S, and _TEAMCOLOR and _TEAMCOLOR_B, share a base path and
    /// differ only in file name.
    /// </summary>
    static void InitImgPool(){
        for( int i=0; i<(int)WebImageLoadState._TOTAL; ++i ){
            m_dicImagePool[ (WebImageLoadState)i ] = new List<WebImage>();
        }

		m_dicImagePath[ WebImageLoadState._PLAYER ]     = "http://cdn.example/international/png/players/";
		m_dicImagePath[ WebImageLoadState._PLAYER_S ]   = "http://cdn.example/international/png/players/";
		m_dicImagePath[ WebImageLoadState._EMBLEM ]     = "http://cdn.example/international/png/emblem/";
		m_dicImagePath[ WebImageLoadState._ITEM ]       = "http://cdn.example/international/png/item/";
		m_dicImagePath[ WebImageLoadState._TEAMCOLOR ]  = "http://cdn.example/international/png/teamcolor/";
		m_dicImagePath[ WebImageLoadState._TEAMCOLOR_B ]= "http://cdn.example/international/png/teamcolor/";
		m_dicImagePath[ WebImageLoadState._TRAINING ]   = "http://cdn.example/international/png/training/";

		m_dicImagePath[ WebImageLoadState._CUSTOM ]     = "http://cdn.example/international/png/custom/";

        TEX_LOAD_ITEM_B     = Resources.Load( "tex/load_item_b" )     as Texture2D;
        TEX_LOAD_SOMEONE_B  = Resources.Load( "tex/load_someone_b" )  as Texture2D;
        TEX_LOAD_SOMEONE_S  = Resources.Load( "tex/load_someone_s" )  as Texture2D;
        TEX_LOAD_TEAM_COLOR_B  = Resources.Load( "tex/load_team_color_b" )  as Texture2D;
        TEX_NO_DATA_ITEM_B    = Resources.Load( "tex/no_data_item_b" )    as Texture2D;
        TEX_NO_DATA_SOMEONE_B = Resources.Load( "tex/no_data_someone_b" ) as Texture2D;
        TEX_NO_DATA_SOMEONE_S = Resources.Load( "tex/no_data_someone_s" ) as Texture2D;
        TEX_NO_DATA_TEAM_COLOR_B = Resources.Load( "tex/no_data_team_color_b" ) as Texture2D;

		// Custom images get a bare 2x2 Alpha8 texture, used both while loading and on failure.
		TEX_LOAD_CUSTOM = new Texture2D( 2, 2, TextureFormat.Alpha8, false );
    }

	private static void InitPool(){
        if( m_bInit == true ){
            return;
        }
		InitImgPool ();
        ResetPool();
        m_bInit = true;
	}

	/// <summary>
	/// Drops every pooled texture and the someone-player list, so later requests go back to local
	/// files or the web. Before InitPool has run the dictionary is empty and nothing happens; base
	/// paths and placeholders are kept.
	/// </summary>
	public static void ResetPool(){
        if( m_dicImagePool.Count == 0 ){
            return;
        }

		for( int i=0; i<(int)WebImageLoadState._TOTAL; ++i ){
            m_dicImagePool[ (WebImageLoadState)i ].Clear();
        }

        m_lSomeonePlayer.Clear();
	}

	// 获取自定义角色头像
	public Texture getWebCustomImageLoad (string strFlieName)
    {
        // Custom images skip the pool: a local file is tried first, else a download from the
        // _CUSTOM base path starts and TEX_LOAD_CUSTOM is returned until wwwUpdate delivers the
        // real image.
        m_eWebImageLoadState = WebImageLoadState._CUSTOM;

        InitPool();

        Texture texImage = null;

		texImage = getCustomImageLocal(strFlieName);

		if (texImage == null)
            texImage = getCustomImageWeb(strFlieName);

        return texImage;
    }

	public Texture getWebImageLoad (WebImageLoadState eWebImageLoadState, int nResImgID){
		return getWebImageLoad (eWebImageLoadState, nResImgID, false);
	}

    /// <summary>
    /// For a first request of (_ITEM, 5): the pool misses, no local PNG exists, so a download
    /// starts and TEX_LOAD_ITEM_B is returned; after wwwUpdate completes it, the texture is pooled
    /// under 5 and saved, and the next call hits the pool.
    /// </summary>
    public Texture getWebImageLoad( WebImageLoadState eWebImageLoadState, int nResImgID, bool isVirtual ){
        m_eWebImageLoadState = eWebImageLoadState;

        m_nKey = nResImgID;

        InitPool();

        if( true == m_dicImagePool.ContainsKey( eWebImageLoadState ) ){
            m_ltCurImagePool = m_dicImagePool[ eWebImageLoadState ];
        }
        else{
            return null;
        }

        // Only player kinds go through the substitution; the lookups below use the possibly
        // replaced ID.
        if( eWebImageLoadState == WebImageLoadState._PLAYER || eWebImageLoadState == WebImageLoadState._PLAYER_S ){
            nResImgID = checkSomeonePlayer( nResImgID );
        }

        Texture texImage = null;

        texImage = getImagePool( nResImgID );
        if( null == texImage ){
            texImage = getImageLocal( nResImgID, isVirtual );
            if( null == texImage ){
                texImage = getImageWeb( nResImgID, isVirtual );
            }
        }

        return texImage;
    }

    /// <summary>
    /// Call each frame after a getter returned a placeholder. The error check comes before isDone;
    /// either outcome invokes the callback once and then disposes and clears m_WWW, so later calls
    /// return at once until a new download starts.
    /// </summary>
    public void wwwUpdate( delegateWWWLoadImage wwwLoadImage ){
        if( null == m_WWW ){
            return;
        }
        
        if( null != m_WWW.error ){
            m_WWW.Dispose();
            m_WWW = null;

			Texture texNoData = null;
			// No-data texture per kind; _EMBLEM has no case, so the callback receives null and
			// wwwNoData ignores it.
			switch (m_eWebImageLoadState ) {
			case WebImageLoadState._PLAYER:
				texNoData = TEX_NO_DATA_SOMEONE_B;
				break;
			case WebImageLoadState._PLAYER_S:
				texNoData = TEX_NO_DATA_SOMEONE_S;
				break;
			case WebImageLoadState._ITEM:
				texNoData = TEX_NO_DATA_ITEM_B;
				break;
			case WebImageLoadState._TEAMCOLOR_B:
				texNoData = TEX_NO_DATA_TEAM_COLOR_B;
				break;
			case WebImageLoadState._TEAMCOLOR:
				texNoData = TEX_NO_DATA_ITEM_B;
                break;
			case WebImageLoadState._TRAINING:
				texNoData = TEX_NO_DATA_ITEM_B;
                break;
			case WebImageLoadState._CUSTOM:
				texNoData = TEX_LOAD_CUSTOM;
                break;
			}
			if( null != wwwLoadImage ){
				wwwLoadImage( texNoData );
			}
            // Pooling the no-data texture makes later requests for this key return it from the
            // pool instead of retrying, until ResetPool.
            wwwNoData( texNoData );

            wwwLoadImage = null;
        }else if( true == m_WWW.isDone ){
            Texture texImage = wwwImageDone( m_WWW );

            if( null != wwwLoadImage ){
                wwwLoadImage( texImage );
                wwwLoadImage = null;
            }

            m_WWW.Dispose();
            m_WWW = null;
        }
    }
    
    private int checkSomeonePlayer( int nResImgID ){
        foreach( var num in m_lSomeonePlayer ){
            if( num == nResImgID ){
                return m_nSomeoneImgID;
            }
        }
        return nResImgID;
    }
    	
    private Texture getImagePool( int nResImgID ){
        Texture texImage = null;
        foreach( var webImage in m_ltCurImagePool ){
            if( nResImgID == webImage._nKey ){
                texImage = webImage._texImage;
                break;
            }
        }
        return texImage;
    }

	// 从本地获取自定义角色头像
	private Texture getCustomImageLocal ( string strFileName ) {
		Texture2D texImage = null;
		
		// Custom files share the local folder of the other kinds under their raw name; the path is
		// kept so a later download is saved here.
		m_strLocalFilePath = AMisc.getLoadDirPath(getLocalFolder()) + strFileName;
		byte[] bytePngData = getLocalByte( m_strLocalFilePath );
		if( null != bytePngData ){
			texImage = new Texture2D( 0, 0, TextureFormat.Alpha8, false );
			texImage.LoadImage( bytePngData );
		}

		return texImage;
	}

    /// <summary>
    /// Derives the local path from the kind and ID, reads the file and pools the decoded texture.
    /// Kinds looked up in CommonTableData return null when the row is missing, and getImageWeb does
    /// the same, so no download starts; .tga names become .png.
    /// </summary>
    private Texture getImageLocal( int nResImgID, bool isVirtual ) {
        Texture2D texImage  = null;

        string strLocalFolder = getLocalFolder();

        switch( m_eWebImageLoadState ){
        case WebImageLoadState._PLAYER:
			m_strLocalFilePath = AMisc.getLoadDirPath(strLocalFolder) + AMisc.GetPlayerFileName( nResImgID, isVirtual, ".png" );
            break;
        case WebImageLoadState._PLAYER_S:
			m_strLocalFilePath = AMisc.getLoadDirPath(strLocalFolder) + AMisc.GetPlayerFileName_s( nResImgID, isVirtual, ".png" );
            break;
        case WebImageLoadState._EMBLEM:
            CommonTableData.EmblemResData scEmblemResData = CommonTableData.I.getEmblemResData( nResImgID );
            if( null != scEmblemResData ){
				m_strLocalFilePath = AMisc.getLoadDirPath(strLocalFolder) + scEmblemResData.sRes[0];
            }else{
                return null;
            }
            break;
        case WebImageLoadState._TEAMCOLOR_B:
            CommonTableData.ItemResData scItemResTeamColorResData = CommonTableData.I.getItemResData( nResImgID );
            if( null != scItemResTeamColorResData ){
				m_strLocalFilePath = AMisc.getLoadDirPath(strLocalFolder) + scItemResTeamColorResData.strRes_b.Replace( ".tga", ".png" );
            }else{
                return null;
            }
            break;
        case WebImageLoadState._TEAMCOLOR:
            CommonTableData.ItemResData scItemResTeamColorBResData = CommonTableData.I.getItemResData( nResImgID );
            if( null != scItemResTeamColorBResData ){
				m_strLocalFilePath = AMisc.getLoadDirPath(strLocalFolder) + scItemResTeamColorBResData.strRes_s.Replace( ".tga", ".png" );
            }else{
                return null;
            }
            break;
        case WebImageLoadState._ITEM:
            CommonTableData.ItemResData scItemResItemBResData = CommonTableData.I.getItemResData( nResImgID );
            if( null != scItemResItemBResData ){
				m_strLocalFilePath = AMisc.getLoadDirPath(strLocalFolder) + scItemResItemBResData.strRes_b.Replace( ".tga", ".png" );
            }else{
                return null;
            }
            break;
        case WebImageLoadState._TRAINING:
			m_strLocalFilePath = AMisc.getLoadDirPath(strLocalFolder) + AMisc.getTrainingFileName( nResImgID, ".png" );
            break;
        }

	    // The path stays stored even when no file exists, so wwwImageDone can write the download
	    // there.
	    byte[] bytePngData = getLocalByte( m_strLocalFilePath );
		if( null != bytePngData ){
            texImage = new Texture2D( 0, 0, TextureFormat.Alpha8, false );
            texImage.LoadImage( bytePngData );
            WebImage webImage = new WebImage( nResImgID, texImage );
            addImagePool( webImage );
        }

		return texImage;
    }

	/// <summary>
	/// Reads the whole file into one array; returns null when the file does not exist.
	/// </summary>
	private byte[] getLocalByte( string strFilePath ){
		byte[] arrByte = null;
        FileStream scFileStream;

        if( false == File.Exists( strFilePath ) ) {
            return arrByte;
        }

        scFileStream = new FileStream( strFilePath, FileMode.Open, FileAccess.Read );
        int nLength = (int)scFileStream.Length;
        arrByte = new byte[nLength];
        scFileStream.Read( arrByte, 0, nLength ); 
        scFileStream.Close();
		return arrByte;
    }

	/// <summary>
	/// Writes the bytes to a new file and returns true; an existing file is left untouched and
	/// false is returned.
	/// </summary>
	private bool saveLocalByte( byte[] arrByte, string strFilePath ){
        bool bCreate = false;
		FileStream scfFileStream;

        if( true == File.Exists( strFilePath ) ) {
            return bCreate;
        }

		string strFileDir = strFilePath;

		scfFileStream = new FileStream( strFileDir, FileMode.Create, FileAccess.Write );
        scfFileStream.Write( arrByte, 0, arrByte.Length );
        scfFileStream.Close(); 

		bCreate = true;

        return bCreate;
    }

		
	// 下载自定义角色头像
	private Texture getCustomImageWeb ( string strFileName ) {		
		Debug.Log (strFileName);

		string strURL = string.Empty;
		// The URL is the _CUSTOM base path plus the raw file name; any earlier download on this
		// instance is disposed first.
		string strRemoteFilePath = m_dicImagePath[m_eWebImageLoadState];
		strURL = strRemoteFilePath + strFileName;
		if( null != m_WWW ){
			m_WWW.Dispose();
			m_WWW = null;
		}	

		m_WWW = new WWW( strURL );

		Debug.Log( strURL );
        
        m_texLoadingImage = getLoadingImage( m_eWebImageLoadState );
        return m_texLoadingImage;
	}

	// 下载远程图片
    private Texture getImageWeb( int nResImgID, bool isVirtual = false){
        string strURL = string.Empty;
        string strRemoteFilePath = m_dicImagePath[ m_eWebImageLoadState ];

        switch( m_eWebImageLoadState ){
        case WebImageLoadState._PLAYER:
			strURL = strRemoteFilePath + AMisc.GetPlayerFileName( nResImgID, isVirtual, ".png" );
            break;
        case WebImageLoadState._PLAYER_S:
			strURL = strRemoteFilePath + AMisc.GetPlayerFileName_s( nResImgID, isVirtual, ".png" );
            break;
        case WebImageLoadState._EMBLEM:
            CommonTableData.EmblemResData scEmblemResData = CommonTableData.I.getEmblemResData( nResImgID );
            if( null != scEmblemResData ){
                strURL = strRemoteFilePath + scEmblemResData.sRes[0];
            }else{
                return null;
            }
            break;
        case WebImageLoadState._TEAMCOLOR_B:
            CommonTableData.ItemResData scItemResTeamColorResData = CommonTableData.I.getItemResData( nResImgID );
            if( null != scItemResTeamColorResData ){
                strURL = strRemoteFilePath + scItemResTeamColorResData.strRes_b.Replace( ".tga", ".png" );
            }else{
                return null;
            }
            break;
        case WebImageLoadState._TEAMCOLOR:
            CommonTableData.ItemResData scItemResTeamColorBResData = CommonTableData.I.getItemResData( nResImgID );
            if( null != scItemResTeamColorBResData ){
                strURL = strRemoteFilePath + scItemResTeamColorBResData.strRes_s.Replace( ".tga", ".png" );
            }else{
                return null;
            }
            break;
        case WebImageLoadState._ITEM:
            CommonTableData.ItemResData scItemResItemBResData = CommonTableData.I.getItemResData( nResImgID );
            if( null != scItemResItemBResData ){
                strURL = strRemoteFilePath + scItemResItemBResData.strRes_b.Replace( ".tga", ".png" );
            }else{
                return null;
            }
            break;
		case  WebImageLoadState._TRAINING:
			strURL = strRemoteFilePath + AMisc.getTrainingFileName( nResImgID, ".png" );
			break;
        }

		if( null != m_WWW ){
			m_WWW.Dispose();
			m_WWW = null;
		}	
        m_WWW = new WWW( strURL );

        Debug.Log( strURL );
        
        m_texLoadingImage = getLoadingImage( m_eWebImageLoadState );
        return m_texLoadingImage;
    }

    /// <summary>
    /// Runs once a download finished without error: pools the texture under m_nKey for non-custom
    /// kinds and saves the raw bytes to m_strLocalFilePath, which saveLocalByte skips if a file
    /// already exists.
    /// </summary>
    private Texture wwwImageDone( WWW www ){
        Texture texImage = null;

        if( null == www ){
            return texImage;
        }
        
        texImage = m_WWW.texture;

		// judge current web is a custom pic url or not.
		if ( m_eWebImageLoadState != WebImageLoadState._CUSTOM) {
			WebImage webImage = new WebImage (m_nKey, texImage);
			addImagePool (webImage);
		}

		// save web bytes to local.
		saveLocalByte (m_WWW.bytes, m_strLocalFilePath);

        return texImage;
    }

    /// <summary>
    /// Ignores a null texture, the _EMBLEM case, and custom requests, which have no pool.
    /// </summary>
    private void wwwNoData( Texture texNoData ){
        if( null == texNoData ){
            return;
        }

		if (m_eWebImageLoadState == WebImageLoadState._CUSTOM)
			return;

        WebImage webImage = new WebImage( m_nKey, texNoData );
        addImagePool( webImage );
    }

    /// <summary>
    /// Adds to the current kind's list; does nothing for kinds without a list or when the key is
    /// already present, so the first texture stored for a key wins.
    /// </summary>
    private void addImagePool( WebImage webImage ){
        List<WebImage> ltImagePool = null;
        if( false == m_dicImagePool.TryGetValue( m_eWebImageLoadState, out ltImagePool ) || null == ltImagePool ){
            return;
        }
        foreach( var image in ltImagePool ){
            if( image._nKey == webImage._nKey ){
                return;
            }
        }
        ltImagePool.Add( webImage );
    }

    /// <summary>
    /// Returns a shared placeholder per kind; _EMBLEM gets a fresh transparent 2x2 texture on each
    /// call.
    /// </summary>
    private static Texture2D getLoadingImage( WebImageLoadState eWebImageLoadState ){
        Texture2D texImage = null;

        switch( eWebImageLoadState ){
        case WebImageLoadState._PLAYER:
            texImage = TEX_LOAD_SOMEONE_B;
            break;
        case WebImageLoadState._PLAYER_S:
            texImage = TEX_LOAD_SOMEONE_S;
            break;
        case WebImageLoadState._TEAMCOLOR:
            texImage = TEX_LOAD_TEAM_COLOR_B;
            break;
        case WebImageLoadState._TEAMCOLOR_B:
            texImage = TEX_LOAD_ITEM_B;
            break;
        case WebImageLoadState._TRAINING:
            texImage = TEX_LOAD_ITEM_B;
            break;
        case WebImageLoadState._ITEM:
            texImage = TEX_LOAD_ITEM_B;
            break;
        case WebImageLoadState._EMBLEM:
            Color[] arrColor = new Color[]{ Color.clear, Color.clear, Color.clear, Color.clear };

            texImage = new Texture2D( 2, 2, TextureFormat.Alpha8, false );
            texImage.SetPixels( arrColor );
            texImage.Apply();
            break;
		case WebImageLoadState._CUSTOM:
			texImage = TEX_LOAD_CUSTOM;
			break;
        }

        return texImage;
    }

	/// <summary>
	/// Fixed subfolder passed to AMisc.getLoadDirPath for every local read and write.
	/// </summary>
	private string getLocalFolder(){
		string strFolder = string.Empty;
		strFolder = "/png_asia/";
		
		return strFolder;
	}
}
