// Stand-in for the Daltania platform SDK bridge: answers as the service would for the user named by SIGNIN_USER (none: nobody can sign in).
using System;
using System.Collections.Generic;

public class DaltaniaAppsEvent
{
	public delegate void Handler(object e);
}

public class DaltaniaAppsPlugin
{
	readonly Dictionary<string, DaltaniaAppsEvent.Handler> m_listeners = new Dictionary<string, DaltaniaAppsEvent.Handler>();
	string m_user;
	// Set once the user signed in through the login dialog, until logout.
	bool m_authorized;

	public void init(string appKey, bool debug)
	{
		m_user = Environment.GetEnvironmentVariable("SIGNIN_USER");
		if (string.IsNullOrEmpty(m_user)) m_user = null;
	}

	public void onConfigurationChanged() { }

	public void addEventListener(string eventType, DaltaniaAppsEvent.Handler handler)
	{
		m_listeners.TryGetValue(eventType, out DaltaniaAppsEvent.Handler h);
		m_listeners[eventType] = h + handler;
	}

	void raise(string eventType, string data)
	{
		if (m_listeners.TryGetValue(eventType, out DaltaniaAppsEvent.Handler h) && h != null) h(data);
	}

	// 401: the app is not authorized yet (DaltaniaAppsConnector then opens the login dialog).
	public void authorized()
	{
		if (m_authorized) raise("didAuthorizedComplete", "{\"status\":200,\"result\":{\"requestBoxCount\":0}}");
		else raise("didAuthorizedFail", "{\"status\":401}");
	}

	// 10002: the service needs a login first.
	public void request(string path)
	{
		if (!m_authorized) raise("didRequestFail", "{\"status\":10002}");
		else if (path == "/mobile/getuser.daltania") raise("didRequestComplete", "{\"status\":200,\"result\":{\"urlname\":" + System.Text.Json.JsonSerializer.Serialize(m_user) + "}}");
		else raise("didRequestFail", "{\"status\":404}");
	}

	// The login page answers with the address it returns to; 20002: the user closed it.
	public void dialog(string path)
	{
		m_authorized = m_user != null;
		UnityEngine.Debug.Log("Daltania login dialog: " + (m_user == null ? "nobody is signed in on this device." : "signed in as " + m_user + "."));
		if (m_user == null) raise("didDialogFail", "{\"status\":20002}");
		else raise("didDialogComplete", "daltania://dialog/login?user_id=" + Uri.EscapeDataString(m_user));
	}

	public void logout()
	{
		m_authorized = false;
		raise("didLogoutComplete", "{\"status\":200}");
	}
}
