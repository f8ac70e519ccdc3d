// Stand-in for the Naver login SDK bridge: signs in the user named by SIGNIN_USER (none: the sign-in fails and the user info is empty).
using System;
using UnityEngine;

public class NaverAppsPlugin
{
	public bool bHaveLoginId;
	public string sRes_UserId = string.Empty;
	public string sNaverId = string.Empty;

	AndroidJavaObject m_activity;

	public void setActivity(ref AndroidJavaObject activity) { m_activity = activity; }

	// The SDK's activity hands the user info back to the login scene (UnitySendMessage to
	// Intro_Login.RES_UserInfo): the signed-in user's id, or nothing when the sign-in failed.
	public void init()
	{
		string user = Environment.GetEnvironmentVariable("SIGNIN_USER");
		GameObject login = GameObject.Find("Intro_Login");
		if (login != null) login.SendMessage("RES_UserInfo", user ?? string.Empty);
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
