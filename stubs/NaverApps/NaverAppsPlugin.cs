// Stand-in for the Naver login SDK bridge: signs in the user named by NAVER_USER (none: not signed in, no login id arrives).
using System;
using UnityEngine;

public class NaverAppsPlugin
{
	public bool bHaveLoginId;
	public string sRes_UserId = string.Empty;
	public string sNaverId = string.Empty;

	AndroidJavaObject m_activity;

	public void setActivity(ref AndroidJavaObject activity) { m_activity = activity; }

	// The SDK hands the signed-in user's id back as the user info string.
	public void init()
	{
		string user = Environment.GetEnvironmentVariable("NAVER_USER");
		if (string.IsNullOrEmpty(user)) return;
		sRes_UserId = user;
		bHaveLoginId = true;
	}

	// 0 when the user info held an id, -1 otherwise.
	public int NaverLoginIdParsing()
	{
		sNaverId = (sRes_UserId ?? string.Empty).Trim();
		return sNaverId.Length > 0 ? 0 : -1;
	}

	public void REQ_Logout()
	{
		bHaveLoginId = false;
		sRes_UserId = string.Empty;
		sNaverId = string.Empty;
	}

	public void Destroy() { m_activity = null; }
}
