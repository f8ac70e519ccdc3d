using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Client.Tests
{
	// The logins through a sign-in service (Naver, Daltania, the web view's Facebook page) for the user SIGNIN_USER names.
	public class SignInTests : IDisposable
	{
		readonly StandInServer m_server = Game.Server();
		readonly List<string> m_log = new List<string>();
		readonly Action<string> m_hostLog = Host.Log;
		Intro_Login m_login;

		public SignInTests()
		{
			Environment.SetEnvironmentVariable("SIGNIN_USER", "alice");
			Game.Start(2);
			Game.UseServer(m_server);
			Host.Log = line => { lock (m_log) m_log.Add(line); };
			Game.Run(0.1f);
			m_login = GameObject.Find("Intro_Login").GetComponent<Intro_Login>();
		}

		public void Dispose()
		{
			Host.Log = m_hostLog;
			Environment.SetEnvironmentVariable("SIGNIN_USER", null);
			ClientSocketManager.DisconnectAll();
			m_server.Stop();
		}

		// The world list of the account the service signed in.
		void WaitForWorldList()
		{
			Game.Wait(() => PopupManager.GetGameObject(PopupManager.PopupType._LOGIN_SERVER_LIST).activeSelf);
			Assert.Equal("alice", LoginInfo.strLoginID);
		}

		[Fact]
		public void NaverLoginReachesTheWorldList()
		{
			m_login._cbNaver.SendMessage("OnClick");
			m_login.SendMessage("eventClickLogin");
			WaitForWorldList();
		}

		[Fact]
		public void WebViewLoginReachesTheWorldList()
		{
			m_login.SendMessage("eventClickFaceBook");
			WaitForWorldList();
			Assert.Null(Webview.scWebViewObject);
		}

		// Without the user's consent: the alert, the consent page, and no login.
		[Fact]
		public void DaltaniaLoginWithoutConsentShowsTheConsentPage()
		{
			m_login._cbDaltania.SendMessage("OnClick");
			m_login.SendMessage("eventClickLogin");

			GameObject alert = PopupManager.GetGameObject(PopupManager.PopupType._COMMON_ALRAM_BTN_01);
			Game.Wait(() => alert.activeSelf);
			alert.transform.FindChild("btn_OK").gameObject.SendMessage("OnClick");
			lock (m_log)
				Assert.Contains("OpenURL: https://game.daltania.net/priv/privagree.daltania?gameid=fcm&url=http://fcm.game.daltania.net", m_log);
			Game.Run(1f);
			Assert.Null(m_server.World.FindAccount("alice").LoginConn);
		}
	}
}
