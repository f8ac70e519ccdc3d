/*
 * Login scene that lets the "Intro" script table run first in Awake, Start, Update and the login
 * click, and skips the C# default whenever that call returns nonzero. The connect callbacks read
 * VERSION_SERVER and send either a token login or a dev ID/password login built from the static
 * LoginInfo. Input fields, server buttons and nation menus write their choices back into LoginInfo
 * so later requests can use them. The Escape key runs a small state machine that needs two presses
 * within three seconds to quit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Intro_Login : BaseScene 
{
	private const float 			APP_QUIT_TIME = 3f;
	private enum QuitState
	{
		_INIT,
		_STAY,
		_QUIT_STAY,
		_QUIT,
	};
	/// <summary>
	/// Static, so the quit state outlives this scene object; the switch in updateKey handles _STAY,
	/// _QUIT_STAY and _QUIT.
	/// </summary>
	private static QuitState		eQuitState = QuitState._STAY;
	private float					m_fQuitAddTime;

	// 로그인 InputLabel
	public UIInput 					_inputLoginID;
	public UIInput					_inputLoginPassword;
	// AppVersion Label
	public UILabel					_lbAppVer;


	// 국가별 로그인 Tab
	public Transform[]				_arrtrTabNationLogin;
	private enum NationLoginTab
	{
		_ASIA,
		_JPN,
		_KOR,
	};

	protected override void Awake()
	{
		base.Awake();
		// Any nonzero result returns before the default ASIA tab is selected, leaving tab setup to
		// the script.
		if(TelneDor.Instance.GetInterface().CallFunctionFromTbl<int, Intro_Login>("Intro", "Awake", this) != 0)
			return;

		setTabNationLogin(NationLoginTab._ASIA);
	}

	protected override void Start()
	{
		base.Start();
		// Set before the script hook so the home request state is reset even when the hook returns
		// early.
		Home_Home._eReqState = Home_Home.HomeReqState._ONCE_MY_TEAM_LIST;
		if (TelneDor.Instance.GetInterface().CallFunctionFromTbl<int>("Intro", "Start") != 0)
			return;

		initInputLogin();

		Locale.Instance().Init();

		_eventEscape						= null;
	}

	protected override void Update()
	{
		// Runs before the script hook, so the back key keeps working whatever the hook returns.
		updateKey();
		if (TelneDor.Instance.GetInterface().CallFunctionFromTbl<int>("Intro", "Update") != 0)
			return;
	}

	/// <summary>
	/// First Escape, when keyEscape reports _BACK, shows a 2-second toast and enters _QUIT_STAY. A
	/// second Escape before m_fQuitAddTime reaches 3 moves to _QUIT, and the next frame calls
	/// appQuit. Otherwise the timer resets to 0 and the state returns to _STAY.
	/// </summary>
	protected override void updateKey()
	{
		switch (eQuitState)
		{
		case QuitState._STAY:
			if(Input.GetKeyDown(KeyCode.Escape) && keyEscape() == EscapeState._BACK)
			{
				Toast.ToastMsg(65046, 2f);
				eQuitState = QuitState._QUIT_STAY;
			}
			break;

		case QuitState._QUIT_STAY:
			if(m_fQuitAddTime >= APP_QUIT_TIME)
			{
				m_fQuitAddTime = 0f;
				eQuitState = QuitState._STAY;
			}
			else
			{
				if(Input.GetKeyDown(KeyCode.Escape))
				{
					eQuitState = QuitState._QUIT;
				}
				m_fQuitAddTime += Time.deltaTime;
			}
			break;

		case QuitState._QUIT:
			appQuit();
			break;
		}
	}

	// 로그인 완료 후 서버에서 결과값을 받는 부분을 호출해야 처리가 된다.
	public void RES_UserInfo(string stReturn)
	{
		NativeHandler.Ins().Res_UserInfo(stReturn);
	}

	public void OnConnectedLogin()
	{
		Debug.Log("OnConnectedLogin");
		// Starts at 0 and is sent as read from the script variable VERSION_SERVER.
		int iVersion = 0;
		TelneDor.Instance.GetInterface().lua_getvar("VERSION_SERVER", ref iVersion);

		Debug.Log(LoginInfo.strID);

		_loginNet.RequestHBOLogin(LoginInfo.strID, LoginInfo.strToken, false, iVersion);
	}

	/// <summary>
	/// Same token login as OnConnectedLogin but with the flag set to true, then closes the
	/// two-button alarm popup.
	/// </summary>
	public void OnDropUserConnectedLogin()
	{
		Debug.Log("OnDropUserConnectedLogin");
		int iVersion = 0;
		TelneDor.Instance.GetInterface().lua_getvar("VERSION_SERVER", ref iVersion);

		Debug.Log(LoginInfo.strID);

		_loginNet.RequestHBOLogin(LoginInfo.strID, LoginInfo.strToken, true, iVersion);
		
		PopupManager.ClosePopup(PopupManager.PopupType._COMMON_ALRAM_BTN_02);
	}

	public void OnConnectedLoginDev()
	{
		// Marks the session as a dev login; unlike the token path, this sends the stored ID and
		// password plus a fixed SYSTEMTIME byte buffer.
		GameInfo.Instance.m_isDevLogin = 1;

		Debug.Log("OnConnectedLoginDev");
		int iVersion = 0;
		TelneDor.Instance.GetInterface().lua_getvar("VERSION_SERVER", ref iVersion);
		SYSTEMTIME systemtime = new SYSTEMTIME();
		systemtime.SetDate(1960, 1, 1, 1, 11, 10, 20, 100);

		Debug.Log(LoginInfo.strID);

		_loginNet.RequestLogin(LoginInfo.strID, LoginInfo.strPWD, false, systemtime.GetBytes(), iVersion);
	}

	/// <summary>
	/// Dev counterpart of OnDropUserConnectedLogin: sends with the flag set to true and closes the
	/// two-button alarm popup.
	/// </summary>
	public void OnDropUserConnectedLoginDev()
	{
		Debug.Log("OnDropUserConnectedLoginDev");
		int iVersion = 0;
		TelneDor.Instance.GetInterface().lua_getvar("VERSION_SERVER", ref iVersion);
		SYSTEMTIME systemtime = new SYSTEMTIME();
		systemtime.SetDate(1960, 1, 1, 1, 11, 10, 20, 100);
		
		Debug.Log(LoginInfo.strID);
		
		_loginNet.RequestLogin(LoginInfo.strID, LoginInfo.strPWD, true, systemtime.GetBytes(), iVersion);

		PopupManager.ClosePopup(PopupManager.PopupType._COMMON_ALRAM_BTN_02);
	}

	void initInputLogin()
	{
		_inputLoginID.text = LoginInfo.strID;
		_inputLoginPassword.text = LoginInfo.strPWD;

		// With no stored password, masking is turned off on the field's label, so its text shows
		// as plain text.
		if (LoginInfo.strPWD.Length == 0)
		{
			_inputLoginPassword.GetComponentInChildren<UILabel>().password = false;
		}
	}

	/// <summary>
	/// Enables only the tab whose array index equals the enum ordinal. For example, _JPN (1) shows
	/// element 1 and hides the rest. If the array is shorter than the ordinal, every tab is hidden.
	/// </summary>
	void setTabNationLogin(NationLoginTab eNationLoginTab)
	{
		int nNationIdx = (int)eNationLoginTab;
		for (int i = 0; i < _arrtrTabNationLogin.Length; ++i)
		{
			if (i.Equals(nNationIdx))
			{
				_arrtrTabNationLogin[i].gameObject.SetActive(true);
			}
			else
			{
				_arrtrTabNationLogin[i].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Runs scenePatch, then writes 0 to FILEVERSION; in this class it is reached only as the
	/// confirm callback of resetLuaPatch's popup.
	/// </summary>
	void initLua()
	{
		scenePatch();
		IniManager.Instance.SetInt("FILEVERSION", 0);
	}


	/// <summary>
	/// Waits one second before connecting, after ConnectForLua has already put up the loading
	/// popup.
	/// </summary>
	IEnumerator connectForLua(string name, string ip, int port, LuaInterface.LuaCallback c, LuaInterface.LuaCallback d, LuaInterface.LuaCallback r)
	{
		yield return new WaitForSeconds(1);
		ClientSocketManager.ConnectForLua(name, ip, port, c, d, r);
	}


	// Public
	public void submitID()
	{
		// Copies the field into LoginInfo so the connect callbacks send what was typed.
		LoginInfo.strID = _inputLoginID.text;
		DisableSystemUI.DisableNavUI();
	}

	public void submitPassword()
	{
		LoginInfo.strPWD = _inputLoginPassword.text;
		DisableSystemUI.DisableNavUI();
		//소프트 키보드가 제겨진 후 소프트 네비게이션바 자동 숨김
	}

	public void ConnectForLua(string name, string ip, int port, LuaInterface.LuaCallback c, LuaInterface.LuaCallback d, LuaInterface.LuaCallback r)
	{
		PopupManager.ReqLoading(true, 0,CommonTextData.I.getGameText(65482));
		StartCoroutine(connectForLua(name, ip, port, c, d, r));
	}

	public void resetLuaPatch()
	{
		PopupManager.popupAlertPic("warning", null, "FV init", initLua, null, null);
	}

	public void eventClickLogin()
	{
		if(TelneDor.Instance.GetInterface().CallFunctionFromTbl<int>("Intro", "EventClickLogin") != 0)
			return;
	}

	public void eventClickRegister()
	{
		Application.OpenURL("https://register.example/register/Register.aspx");
	}

	public void eventClickFaceBook()
	{
		// Stays false unless _bQAServer is provided, which selects the normal Facebook page over
		// the test one.
		bool		bQAServer = false;
		TelneDor.GetData("_bQAServer", ref bQAServer);

		if (bQAServer == false)
			Webview.showWeb(Webview.WebType._FACE_BOOK);
		else
			Webview.showWeb(Webview.WebType.FACE_BOOK_TEST);
	}

	public void eventClickServerList()
	{
		// A zero world id, meaning none of eventServer1 to 4 has been chosen, disconnects instead
		// of entering. Otherwise the same id is passed twice.
		if (LoginInfo.existTeamworldId == 0)
		{
			eventClickLoginDisConnect();
			return;
		}
		_loginNet.RequestWorldEnter(LoginInfo.strLoginID, LoginInfo.existTeamworldId, LoginInfo.existTeamworldId);
	}

	public void eventClickLoginDisConnect()
	{
		AMisc.LoginDisConnect();
	}

	public void eventServer1()
	{
		LoginInfo.existTeamworldId = 1;
	}

	public void eventServer2()
	{
		LoginInfo.existTeamworldId = 2;
	}

	public void eventServer3()
	{
		LoginInfo.existTeamworldId = 3;
	}
	
	public void eventServer4()
	{
		LoginInfo.existTeamworldId = 4;
	}


	public string[]					_arrstrBrisavioNation;
	public UILabel					_lbBrisavioNationName;
	private enum BrisavioNation
	{
		_THAILAND,			// 태국
		_SEA_PLAYER_ID,		// 동남아 PlayerID
		_VIETNAM,			// 베트남
		_DZO_ID,			// DZO ID
	};

	public UICheckbox				_cbObsanor;
	public UICheckbox				_cbDaltania;
	public UICheckbox				_cbNaver;
	public GameObject[]				_arrgoJapanActive;

	public void popupBrisavioNationList()
	{
		// Each text id is paired with the callback that stores it, and the order follows the
		// BrisavioNation enum.
		PopupManager.popupMenu04(CommonTextData.I.getGameText(37015)
														, CommonTextData.I.getGameText(65234)
														, setBrisavioThailand
														, CommonTextData.I.getGameText(65235)
														, setBrisavioSEAPlayerID
														, CommonTextData.I.getGameText(65236)
														, setBrisavioVietnam
														, CommonTextData.I.getGameText(42458)
														, setBrisavioDZOID
														, null
														, null);
	}

	/// <summary>
	/// The stored nation is the enum ordinal, which must stay in step with the menu order and text
	/// ids in popupBrisavioNationList.
	/// </summary>
	void setBrisavioNation(BrisavioNation eNationID, int nStringID)
	{
		// For example, setBrisavioVietnam stores ordinal 2 and makes the label show text 65236.
		int nBrisavioNation = (int)eNationID;
		LoginInfo.iBrisavioSelNation			= nBrisavioNation;
		_lbBrisavioNationName.StringID			= nStringID;

		PopupManager.ClosePopup(PopupManager.PopupType._COMMON_MENU_04);
	}

	void setBrisavioThailand()
	{
		setBrisavioNation(BrisavioNation._THAILAND, 65234);
	}

	void setBrisavioSEAPlayerID()
	{
		setBrisavioNation(BrisavioNation._SEA_PLAYER_ID, 65235);
	}

	void setBrisavioVietnam()
	{
		setBrisavioNation(BrisavioNation._VIETNAM, 65236);
	}

	void setBrisavioDZOID()
	{
		setBrisavioNation(BrisavioNation._DZO_ID, 42458);
	}
}
