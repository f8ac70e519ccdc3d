using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Client.Tests
{
	public class IntroLoginTests
	{
		static Intro_Login StartLogin()
		{
			Game.Start(2);
			// The back-key state is static: a new process starts in _STAY.
			FieldInfo f = typeof(Intro_Login).GetField("eQuitState", BindingFlags.NonPublic | BindingFlags.Static);
			// The field is set by name through Enum.Parse, so its enum type need not be named
			// here.
			f.SetValue(null, Enum.Parse(f.FieldType, "_STAY"));
			Host.Frame(1f / 30f);
			return GameObject.Find("Intro_Login").GetComponent<Intro_Login>();
		}

		static bool ToastShows(int id)
		{
			return GameObject.Find("Toast").GetComponent<Toast>()._lbMsg.text == CommonTextData.I.getGameText(id);
		}

		[Fact]
		public void TypedIdAndPasswordAreKeptAndShownAtTheNextStart()
		{
			Intro_Login login = StartLogin();
			login._inputLoginID.text = "someone";
			login.SendMessage("submitID");
			login._inputLoginPassword.text = "secret";
			login.SendMessage("submitPassword");
			Assert.Equal("someone", LoginInfo.strID);
			Assert.Equal("secret", LoginInfo.strPWD);

			login.SendMessage("eventClickLogin");
			// Clearing LoginInfo before the reload makes the check below depend on stored values,
			// not on memory.
			LoginInfo.strID = LoginInfo.strPWD = "";
			Host.LoadScene(2);
			Host.Frame(1f / 30f);

			login = GameObject.Find("Intro_Login").GetComponent<Intro_Login>();
			Assert.Equal("someone", login._inputLoginID.text);
			Assert.Equal("secret", login._inputLoginPassword.text);
		}

		[Fact]
		public void NationPickedFromTheListIsKeptAndTheListCloses()
		{
			Intro_Login login = StartLogin();
			login.SendMessage("popupBrisavioNationList");
			GameObject popup = PopupManager.GetGameObject(PopupManager.PopupType._COMMON_MENU_04);
			Assert.True(popup.activeSelf);

			popup.transform.FindChild("btn_menu03").gameObject.SendMessage("OnClick");

			Assert.Equal(2, LoginInfo.iBrisavioSelNation);
			Assert.Equal("Vietnam", login._lbBrisavioNationName.text);
			// The popup closes over time, so frames are stepped for up to three seconds.
			Game.Until(() => !popup.activeSelf, 3f);
		}

		[Fact]
		public void RegisterLinkOpensTheRegisterPage()
		{
			Intro_Login login = StartLogin();
			List<string> lines = new List<string>();
			// The log hook is swapped only for this click. The finally restores it even if the
			// click throws.
			Action<string> log = Host.Log;
			Host.Log = lines.Add;
			try { login.SendMessage("eventClickRegister"); }
			finally { Host.Log = log; }
			Assert.Contains("OpenURL: https://register.example/register/Register.aspx", lines);
		}

		[Fact]
		public void EscapeTwiceWithinThreeSecondsQuits()
		{
			StartLogin();
			Host.PressKey(KeyCode.Escape);
			Game.Until(() => ToastShows(65046), 5f);
			// At 3.2 seconds, the three-second window from the first press has passed.
			Game.Run(3.2f);
			// The window has closed: this press only opens a new one.
			Host.PressKey(KeyCode.Escape);
			Game.Run(1f);
			Assert.False(Host.QuitRequested);
			Host.PressKey(KeyCode.Escape);
			// This press comes within a second of the last one, so the quit must follow within
			// half a second.
			Game.Until(() => Host.QuitRequested, 0.5f);
		}
	}
}
