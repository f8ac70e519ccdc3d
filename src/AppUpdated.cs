/*
 * Decides whether the installed app must be updated. It downloads a key=value text file for the
 * chosen region, reads the entries for the current platform and compares that version with the
 * running app's version. wwwNetworkState only probes the same URL and records whether it
 * connected. wwwAppUpdated is the main path: it stores the platform, the region and the
 * over-version callback in static fields, which parseData and getCheckAppVer read later, so they
 * are set before wwwResult runs. The resulting state chooses between quitting with a popup,
 * prompting an update, or calling the progress callback.
 */
using System.Collections;
using UnityEngine;
using System.Text;

public class AppUpdated
{
	public enum NetworkState	{ _INIT, _CONNECT, _ERROR }
	public enum AppType			{ _ANDROID, _IOS }
	public enum NationType		{ _KOR, _ASIA, _JPN }
	public enum UpdateState		{ _INIT, _ERROR_URL, _UPDATE, _STAY, _DONE }


	public struct AppData
	{
		public bool _bUpdated;
		public string _strAppVer;
		public string _strMsg;
		public string _strDownLinkURL;
	}


	/// <summary>
	/// Replaced on each successful download; loadDownLink and the update popup's message read it
	/// afterwards.
	/// </summary>
	static public AppData appData = new AppData();

	private static UpdateState eState = UpdateState._INIT;

	private static NetworkState eNetworkState = NetworkState._INIT;
	private static AppType eAppType = AppType._ANDROID;
	static private NationType eNationType = NationType._KOR;

	/// <summary>
	/// Fired at most once per check, because each call site clears it right after invoking it.
	/// </summary>
	static private EventProcess.EventProcessFunction eventOverVer = null;

	private static readonly string[] arrNationURL		= {	string.Empty,
															"http://updates-asia.example/LIVE1/mobile/updated.txt",
															"http://updates-jp.example/fcm/patch/mobile/updated.txt" };

	/// <summary>
	/// Version parts after the major one that are compared (indices 1 and 2), so both version
	/// strings need at least three dot-separated parts.
	/// </summary>
	private static readonly int VER_CHECK_COUNT = 2;


	public static NetworkState networkState
	{
		get { return eNetworkState; }
	}

	private static WWW www = null;

	/// <summary>
	/// Shows the forced loading indicator and waits fWaitTime before yielding on the request. On
	/// error it shows an alert whose close quits the app; on success eventInit runs before the
	/// state becomes _CONNECT. The indicator is hidden in both cases.
	/// </summary>
	public static IEnumerator wwwNetworkState(NationType eNationType, float fWaitTime, EventProcess.EventProcessFunction eventInit = null)
	{
		int nNation = (int)eNationType;		
		www = new WWW(arrNationURL[nNation]);

		PopupManager.ReqLoadingForce(true);

		yield return new WaitForSeconds(fWaitTime);

		yield return www;

		if (www.error != null)
		{
			Debug.Log(www.error);
			www.Dispose();
			www = null;

			PopupManager.popupAlert(NetErrorMsgPack.strTitle, NetErrorMsgPack.strMsg, NetErrorMsgPack.strClose, BaseScene.appQuit);
			eNetworkState = NetworkState._ERROR;
		}
		else
		{
			if (eventInit != null)
				eventInit();
			
			eNetworkState = NetworkState._CONNECT;
		}

		PopupManager.ReqLoadingForce(false);
	}

	public static IEnumerator wwwAppUpdated(AppType eAppType, NationType eNationType, EventProcess.EventProcessFunction eventProgress = null, EventProcess.EventProcessFunction eventOverVer = null)
	{
		// Reset first so the check does not start from the previous run's state.
		eState = UpdateState._INIT;
		AppUpdated.eAppType = eAppType;
		AppUpdated.eNationType = eNationType;
		AppUpdated.eventOverVer = eventOverVer;

		int nNation = (int)AppUpdated.eNationType;
		
		www = new WWW(arrNationURL[nNation]);

		yield return www;

		eState = wwwResult(www);

		switch(eState)
		{
		// Only _DONE lets startup continue; each other state opens a popup whose close or quit
		// button exits the app.
		case UpdateState._DONE:
			if (eventProgress != null)
			{
				eventProgress();
				eventProgress = null;
			}
			break;
		case UpdateState._ERROR_URL:			PopupManager.popupAlert(CommonTextData.I.getGameText(41282), CommonTextData.I.getGameText(65066), BaseScene.appQuit);						break;
		case UpdateState._STAY:					PopupManager.popupAlert(CommonTextData.I.getGameText(41282), CommonTextData.I.getGameText(65195), BaseScene.appQuit);				break;
		case UpdateState._UPDATE:				{
														// Two-button popup: the first opens the parsed
														// download link, the second quits.
														Popup_Alram_Common popup = PopupManager.popupBasic<Popup_Alram_Common>(PopupManager.PopupType._COMMON_ALRAM_BTN_02, CommonTextData.I.getGameText(41282), 3119, loadDownLink, 1068, BaseScene.appQuit, 0, null, 0, null, null);
														popup.SetMessge(AppUpdated.appData._strMsg);
													}
													break;
		}
	}


	private static UpdateState wwwResult(WWW www)
	{
		UpdateState eCheckUpdateState = UpdateState._INIT;
		if (www.error != null)
		{
			www.Dispose();
			www = null;

			eCheckUpdateState = UpdateState._ERROR_URL;
			return eCheckUpdateState;
		}

		// The bytes are decoded with code page 949 before being split into lines.
		string strTextData = Encoding.GetEncoding(949).GetString(www.bytes);
		appData = parseData(strTextData);
		www.Dispose();
		www = null;

		eCheckUpdateState = checkAppVer(AppUpdated.appData);
		return eCheckUpdateState;
	}


	private static UpdateState checkAppVer(AppData appData)
	{
		string curVer = string.Empty;
		UpdateState eCheckUpdateState = UpdateState._INIT;
		// Reads the running version from the scripting variable "VERSION_APP". A newer server
		// version gives _UPDATE when the updated flag is set and _STAY otherwise; an equal or
		// older one gives _DONE.
		TelneDor.Instance.GetInterface().lua_getvar("VERSION_APP", ref curVer); // AppVer
		
		if (getCheckAppVer(appData._strAppVer, curVer))
		{
			if (appData._bUpdated)
			{
				eCheckUpdateState = UpdateState._UPDATE;
			}
			else
			{
				eCheckUpdateState = UpdateState._STAY;
			}
		}
		else
		{
			eCheckUpdateState = UpdateState._DONE;
		}

		return eCheckUpdateState;
	}

	//  문자열 파싱
	private static AppData parseData(string strTextData)
	{
		//  개행문자로 구분하여 문자열 리스트에 저장
		AppData tmpAppData = new AppData();
		// Splits on all three line-ending styles so the file parses whichever one it uses.
		string[] strTempArray = strTextData.Split(new string[] { "\r\n", "\r", "\n" }, System.StringSplitOptions.None);

		switch(eAppType)
		{
		case AppType._ANDROID:			tmpAppData = getParseData(strTempArray, "ANDROID");	break;
		case AppType._IOS :				tmpAppData = getParseData(strTempArray, "IOS");		break;
		}

		return tmpAppData;
	}

	private static AppData getParseData(string[] arrstrData, string strDeviceName)
	{
		// Keys are the device name plus a suffix, e.g. "ANDROID_VER" or "IOS_DOWNLINK".
		return new AppData()
		{ 
			_bUpdated		= getBool(arrstrData, strDeviceName + "_UPDATED"),
			_strAppVer		= getString(arrstrData, strDeviceName + "_VER"),
			_strMsg			= getString(arrstrData, strDeviceName + "_MESSAGE"),
			_strDownLinkURL = getString(arrstrData, strDeviceName + "_DOWNLINK"),
		};
	}

	private static void loadDownLink()
	{
		Application.OpenURL(appData._strDownLinkURL);
	}


	private static string getString(string[] arrstrData, string strTarget)
	{
		string strReturn = string.Empty;
		foreach (string str in arrstrData)
		{
			// The first line containing the key wins, and "KEY=" is stripped from it:
			// "IOS_VER=2.1.0" gives "2.1.0". When no line matches, an empty string is returned.
			if (str.Contains(strTarget))
			{
				strReturn = str.Replace(strTarget + "=", string.Empty);
				break;
			}
		}
		return strReturn;
	}

	private static bool getBool(string[] arrstrData, string strTarget)
	{
		int nReturn = getInt(arrstrData, strTarget);
		// Any nonzero integer counts as true.
		return (nReturn == 0) ? false : true;
	}

	private static int getInt(string[] arrstrData, string strTarget)
	{
		string strReturn = getString(arrstrData, strTarget);
		return int.Parse(strReturn);
	}


	private static float getFloat(string[] arrstrData, string strTarget)
	{
		string strReturn = getString(arrstrData, strTarget);
		return float.Parse(strReturn);
	}

	//  버젼코드 파싱
	private static bool getCheckAppVer(string strUpdateAppVer,
		string strCurAppVer)
	{
		bool bResult = false;
		string[] strUpdateArray = strUpdateAppVer.Split('.');
		string[] strCurArray = strCurAppVer.Split('.');

		// Majors are compared as strings first. If they match, minor and then patch are compared
		// numerically, and the first difference decides.
		if(strUpdateArray[0].Equals(
			strCurArray[0]))
		{			
			for (int i = 1; i <= VER_CHECK_COUNT; ++i)
			{
				int usub = int.Parse(strUpdateArray[i]);
				int csub = int.Parse(strCurArray[i]);
				if (usub > csub)
				{
					// Server 1.3.0 against current 1.2.5 is newer at the minor part and fires
					// eventOverVer. Server 1.2.7 against 1.2.5 is newer by 2 at the patch part and
					// also fires it. Server 1.2.6 returns true without firing it.
					if (i == 1)
					{
						if (eventOverVer != null)
						{
							eventOverVer();
							eventOverVer = null;
						}
					}
					else
					{
						if ((usub - csub) > 1)
						{
							if (eventOverVer != null)
							{
								eventOverVer();
								eventOverVer = null;
							}
						}
					}

					bResult = true;
					break;
				}
				else if (usub < csub)
				{
					break;
				}
			}
		}
		else if (int.Parse(strUpdateArray[0]) > int.Parse(strCurArray[0]))
		{
			if (eventOverVer != null)
			{
				eventOverVer();
				eventOverVer = null;
			}

			bResult = true;
		}

		return bResult;
	}
}
