using UnityEngine;
using LuaInterface;

/// <summary>
/// One HTTP request at a time over WWW. Lua calls Update every frame; when the request is done the
/// reply text (UTF-8) or the error goes to OnDone/OnError, by default the Lua callbacks m_callbackDone
/// and m_callbackError. A new Start drops a running request.
/// </summary>
public class T3HTTPTask
{
	private WWW m_www;
	protected LuaCallback m_callbackDone;
	protected LuaCallback m_callbackError;

	protected void Begin(string strUrl, WWWForm form = null)
	{
		if (m_www != null)
			m_www.Dispose();
		m_www = (form == null) ? new WWW(strUrl) : new WWW(strUrl, form);
	}

	public void Update()
	{
		if (m_www == null || !m_www.isDone)
			return;

		WWW www = m_www;
		m_www = null;
		if (string.IsNullOrEmpty(www.error))
			OnDone(www.text);
		else
			OnError(www.error);
	}

	protected virtual void OnDone(string strText)		{ CallLua(m_callbackDone, strText); }
	protected virtual void OnError(string strError)	{ CallLua(m_callbackError, strError); }

	protected static void CallLua(LuaCallback callback, string strValue)
	{
		if (callback != null)
			callback.CallFunctionFromStack<int, string>(strValue);
	}

	// Tasks whose Start gets no URL read it from their Lua table (e.g. T3HTTPLogin.URL) and report
	// to the table's OnResult(text, error), error being "" on success and text "" on error.
	protected static string LuaTableURL(string strTable)
	{
		string strUrl = null;
		TelneDor.Instance.GetInterface().lua_getvar<string, string>(strTable, "URL", ref strUrl);
		return strUrl;
	}

	protected static void CallLuaTable(string strTable, string strText, string strError)
	{
		TelneDor.Instance.GetInterface().CallFunctionFromTbl<int, string, string>(strTable, "OnResult", strText, strError);
	}
}

/// <summary>
/// GETs the launcher check URL; the reply text goes to the check callback, an error to the error
/// callback. Visible shows or hides the loading indicator while checking.
/// </summary>
public class T3HTTPCheckLuncher : T3HTTPTask
{
	private static readonly T3HTTPCheckLuncher s_instance = new T3HTTPCheckLuncher();
	public static T3HTTPCheckLuncher Instance { get { return s_instance; } }

	public void Start(string strUrl)		{ Begin(strUrl); }
	public void Visible(bool bVisible)		{ PopupManager.ReqLoadingForce(bVisible); }
	public void CallbackCheckLuncherForLua(LuaCallback callback)		{ m_callbackDone = callback; }
	public void CallbackCheckLuncherErrorForLua(LuaCallback callback)	{ m_callbackError = callback; }
}

/// <summary>
/// GETs T3HTTPEvent.URL; the result goes to the Lua function T3HTTPEvent.OnResult(text, error).
/// </summary>
public class T3HTTPEvent : T3HTTPTask
{
	private static readonly T3HTTPEvent s_instance = new T3HTTPEvent();
	public static T3HTTPEvent Instance { get { return s_instance; } }

	public void Start()		{ Begin(LuaTableURL("T3HTTPEvent")); }

	protected override void OnDone(string strText)		{ CallLuaTable("T3HTTPEvent", strText, ""); }
	protected override void OnError(string strError)	{ CallLuaTable("T3HTTPEvent", "", strError); }
}

/// <summary>
/// Web login: POSTs the form fields id and pw to T3HTTPLogin.URL. The reply text is the token for
/// the login server: it is kept in LoginInfo.strID/strToken, then T3HTTPLogin.OnResult(text, error)
/// is called.
/// </summary>
public class T3HTTPLogin : T3HTTPTask
{
	private static readonly T3HTTPLogin s_instance = new T3HTTPLogin();
	public static T3HTTPLogin Instance { get { return s_instance; } }

	private string m_strId;

	public void Start(string strId, string strPwd)
	{
		m_strId = strId;
		WWWForm form = new WWWForm();
		form.AddField("id", strId);
		form.AddField("pw", strPwd);
		Begin(LuaTableURL("T3HTTPLogin"), form);
	}

	protected override void OnDone(string strText)
	{
		LoginInfo.strID = m_strId;
		LoginInfo.strToken = strText.Trim();
		CallLuaTable("T3HTTPLogin", strText, "");
	}

	protected override void OnError(string strError)	{ CallLuaTable("T3HTTPLogin", "", strError); }
}

/// <summary>
/// Platform login (Daltania, Naver): Start(url, platform user id) POSTs the form field id; the reply
/// text goes to the run callback, an error to the error callback.
/// </summary>
public class T3HTTPPlatformLogin : T3HTTPTask
{
	public void Start(string strUrl, string strUserId)
	{
		WWWForm form = new WWWForm();
		form.AddField("id", strUserId);
		Begin(strUrl, form);
	}

	public void CallbackRunForLua(LuaCallback callback)		{ m_callbackDone = callback; }
	public void CallbackErrorForLua(LuaCallback callback)	{ m_callbackError = callback; }
}

public class T3HTTPDaltaniaLogin : T3HTTPPlatformLogin
{
	private static readonly T3HTTPDaltaniaLogin s_instance = new T3HTTPDaltaniaLogin();
	public static T3HTTPDaltaniaLogin Instance { get { return s_instance; } }
}

public class T3HTTPNaverLogin : T3HTTPPlatformLogin
{
	private static readonly T3HTTPNaverLogin s_instance = new T3HTTPNaverLogin();
	public static T3HTTPNaverLogin Instance { get { return s_instance; } }
}

/// <summary>
/// Notices: Start(url, page, notice id) GETs url?page=P&amp;id=N. With id 0 the reply is the list
/// (DelegateNotice), otherwise that notice's body (DelegateNoticeBody); an error goes to
/// DelegateNoticeError.
/// </summary>
public class T3HTTPNotice : T3HTTPTask
{
	public delegate void DelegateNotice(string strList);
	public delegate void DelegateNoticeBody(string strBody);
	public delegate void DelegateNoticeError(string strError);

	private static readonly T3HTTPNotice s_instance = new T3HTTPNotice();
	public static T3HTTPNotice Instance { get { return s_instance; } }

	private DelegateNotice		m_delegateList;
	private DelegateNoticeBody	m_delegateBody;
	private DelegateNoticeError	m_delegateError;
	private bool				m_bBody;

	public void Start(string strUrl, int iPage, int iNoticeId)
	{
		m_bBody = (iNoticeId != 0);
		Begin(strUrl + (strUrl.Contains("?") ? "&" : "?") + "page=" + iPage + "&id=" + iNoticeId);
	}

	public void CallbackList(DelegateNotice callback)			{ m_delegateList = callback; }
	public void CallbackBody(DelegateNoticeBody callback)		{ m_delegateBody = callback; }
	public void CallbackError(DelegateNoticeError callback)		{ m_delegateError = callback; }

	protected override void OnDone(string strText)
	{
		if (m_bBody)
		{
			if (m_delegateBody != null)
				m_delegateBody(strText);
		}
		else if (m_delegateList != null)
			m_delegateList(strText);
	}

	protected override void OnError(string strError)
	{
		if (m_delegateError != null)
			m_delegateError(strError);
	}
}
