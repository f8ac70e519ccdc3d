/*
 * Holds build settings chosen in the inspector: locale, server target, market and a version string
 * per locale. On Start, the version for the selected locale is copied into the static
 * strAppVersion for other code to read. Ins returns the most recently awakened instance, because
 * Awake overwrites it without checking, and logs an error when none exists.
 */
using UnityEngine;

public class VersionSetManager : MonoBehaviour 
{
    public enum LocaleState
    {
        _INIT,
        _KOR,
        _ENG,
        _JPN,
        _CHN,
    }

    public enum ServerConnectState
    {
        _INIT,
        _QA,
        _LIVE,
    }

    public enum MarketState
    {
        _INIT,
        _IOS_APP,      //iOS앱 플랫폼
        _GOOGLE_STORE, //구글플레이 플랫폼
        _T_STORE,      //텔레콤 앱스토어 플랫폼
        _OLLEH_MARKET, //KT올레마켓 앱스토어 플랫폼
        _OZ_STORE,     //LG Oz스토어 앱스토어 플랫폼
        _SAMSUNG_APPS, //삼성 apps 플랫폼
        _SMART_WORLD,  //SK브로드밴드 앱스토어(스마트월드) 플랫폼
        _APPS_PLAY,    //다음 앱스토어 플랫폼
        _GAME_BETA,
    }

    private static VersionSetManager	m_Ins;
    public  bool                        _bDevMode;

    public LocaleState                  _LocaleState = LocaleState._KOR;
    public ServerConnectState           _ServerConnectState;
    public MarketState                  _MarketState = MarketState._GOOGLE_STORE;

    public string					    _strKorAppVersion = "0.0.0"; // 한국 버전
    public string					    _strEngAppVersion = "0.0.0"; // 글로벌 버전
    public string					    _strJpnAppVersion = "0.0.0"; // 일본 버전
    public string					    _strChnAppVersion = "0.0.0"; // 중국 버전
    /// <summary>
    /// Stays empty until Start runs, so reads made before then see string.Empty.
    /// </summary>
    public static string			    strAppVersion = string.Empty;

    public static VersionSetManager Ins
    {
        get
        {
            if (!m_Ins)
            {
                Debug.LogError("VersionSetManager did not generate the relevant settings.");
                return null;
            }

            return m_Ins;
        }
    }

    void Awake()
    {
        m_Ins = this;
    }

    void Start()
    {
        strAppVersion = getUseAppVersion(_LocaleState);
    }
    
    /// <summary>
    /// _QA sets no password check and uses the QA server. _LIVE sets the password check and does
    /// not use the QA server. _INIT clears both flags.
    /// </summary>
    private void getUseServer(ServerConnectState serverConnectState, ref bool bPWCheck, ref bool bQAServer)
    {
        switch (serverConnectState)
        {
            case ServerConnectState._QA:
                bPWCheck = false;
                bQAServer = true;
                break;

            case ServerConnectState._LIVE:
                bPWCheck = true;
                bQAServer = false;
                break;

            default:
                bPWCheck = bQAServer = false;
                break;
        }
    }

    /// <summary>
    /// A locale with no version field, such as _INIT, falls through and returns "0.0.0".
    /// </summary>
    private string getUseAppVersion(LocaleState localeState)
    {
        string strResult = "0.0.0";

        switch (localeState)
        {
            case VersionSetManager.LocaleState._KOR: strResult = _strKorAppVersion; break;
            case VersionSetManager.LocaleState._ENG: strResult = _strEngAppVersion; break;
            case VersionSetManager.LocaleState._JPN: strResult = _strJpnAppVersion; break;
            case VersionSetManager.LocaleState._CHN: strResult = _strChnAppVersion; break;
        }

        return strResult;
    }
}
