using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

namespace Client.Tests
{
	// The start-up's web services against the server stand-in: the app version check, pictures, the web cache.
	public class WebServicesTests : IDisposable
	{
		readonly List<string> m_log = new List<string>();
		readonly Action<string> m_hostLog = Host.Log;
		StandInServer m_server;

		public WebServicesTests()
		{
			Host.Log = line => { lock (m_log) m_log.Add(line); };
		}

		public void Dispose()
		{
			Host.Log = m_hostLog;
			m_server?.Stop();
		}

		bool Logged(string line)
		{
			lock (m_log) return m_log.Contains(line);
		}

		// The server stand-in with a web folder holding only this updated.txt.
		void Serve(string updated)
		{
			string web = Path.Combine(Path.GetTempPath(), "client-tests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(web, "LIVE1", "mobile"));
			File.WriteAllText(Path.Combine(web, "LIVE1", "mobile", "updated.txt"), updated);
			m_server = Game.Server(web);
		}

		// A newer minor version, and a newer major one, each ask the 1.0.0 client to update.
		[Theory]
		[InlineData("1.1.0")]
		[InlineData("2.0.0")]
		public void NewerAppVersionOffersItsLinkAndQuitsInsteadOfPatching(string version)
		{
			Serve("ANDROID_UPDATED=1\r\nANDROID_VER=" + version + "\r\nANDROID_MESSAGE=Update me\r\nANDROID_DOWNLINK=https://store.example/client\r\n");
			Game.Start(1);
			Game.UseServer(m_server);

			GameObject popup = PopupManager.GetGameObject(PopupManager.PopupType._COMMON_ALRAM_BTN_02);
			Game.Wait(() => popup.activeSelf);
			Assert.Equal("Update me", popup.GetComponent<Popup_Alram_Common>().lbMSG.text);
			popup.transform.FindChild("btn_menu01").gameObject.SendMessage("OnClick");
			Assert.True(Logged("OpenURL: https://store.example/client"));
			popup.transform.FindChild("btn_menu02").gameObject.SendMessage("OnClick");
			Assert.True(Host.QuitRequested);
			Assert.Equal(1, Application.loadedLevel);
		}

		[Fact]
		public void UnreachableVersionServerShowsTheNetworkAlertAndQuits()
		{
			Serve("");
			Game.Start(1);
			Game.UseServer(m_server);
			m_server.Stop();

			GameObject popup = PopupManager.GetGameObject(PopupManager.PopupType._COMMON_ALRAM_BTN_01);
			Game.Wait(() => popup.activeSelf);
			Assert.Equal(NetErrorMsgPack.strMsg, popup.transform.FindChild("lb_detail").GetComponent<UILabel>().text);
			popup.transform.FindChild("btn_OK").gameObject.SendMessage("OnClick");
			Assert.True(Host.QuitRequested);
		}

		// A player's picture comes from the web side once, is kept in png_asia and read from there after
		// the memory pool is gone; a picture the web side lacks gives the no-data one.
		[Fact]
		public void PlayerPictureIsFetchedOnceThenReadFromPngAsia()
		{
			m_server = Game.Server();
			string dir = Game.Start(2);
			Game.UseServer(m_server);
			int id = m_server.World.FindAccount("alice").Team.Players[0].iResImgId;
			string file = Path.Combine(dir, "png_asia", AMisc.GetPlayerFileName(id, true, ".png"));

			WebImageLoad load = new WebImageLoad();
			Texture loading = load.getWebImageLoad(WebImageLoad.WebImageLoadState._PLAYER, id, true);
			Texture shown = null;
			Game.Wait(() => { load.wwwUpdate(t => shown = t); return shown != null; });
			Assert.NotSame(loading, shown);
			Assert.True(File.Exists(file));

			WebImageLoad.ResetPool();
			string get = "web: GET /international/png/players/" + Path.GetFileName(file) + " 200";
			StringWriter server = new StringWriter();
			m_server.Log = server;
			Assert.NotSame(loading, new WebImageLoad().getWebImageLoad(WebImageLoad.WebImageLoadState._PLAYER, id, true));
			Assert.DoesNotContain(get, server.ToString());

			load = new WebImageLoad();
			load.getWebImageLoad(WebImageLoad.WebImageLoadState._PLAYER, 99, true);
			shown = null;
			Game.Wait(() => { load.wwwUpdate(t => shown = t); return shown != null; });
			Assert.Equal("no_data_someone_b", shown.name);
		}

		// A download kept only when it is a PNG or JPEG; each callback, Lua's or C#'s, is told which.
		[Fact]
		public void WebCacheKeepsAnImageAndRefusesAnythingElse()
		{
			m_server = Game.Server();
			string dir = Game.Start(2);
			Game.UseServer(m_server);
			string cache = Path.Combine(dir, "cache");
			string picture = AMisc.GetPlayerFileName(m_server.World.Teams[0].Players[0].iResImgId, true, ".png");
			Assert.Equal(0, TelneDor.Instance.GetInterface().lua_dostring("Gl.m_webcachemanager('AddWebCache', '" + cache + "', 'p.png', "
				+ "'http://cdn.example/international/png/players/" + picture + "', function(wc) if wc.isDone then CACHED = wc.error or '' end return true end, nil)"));
			string error = null;
			TelneDor.m_webcachemanager.AddWebCache(cache, "list.txt", "http://updates-asia.example/LIVE1/mobile/updated.txt",
				wc => { if (wc.isDone) error = wc.error ?? ""; return true; }, null);

			string cached = null;
			MonoBehaviour scene = GameObject.Find("Intro_Login").GetComponent<Intro_Login>();
			Game.Wait(() => { TelneDor.m_webcachemanager.Check(scene); TelneDor.GetData("CACHED", ref cached); return error != null && cached != null; });
			Assert.Equal("", cached);
			Assert.True(File.Exists(Path.Combine(cache, "p.png")));
			Assert.Equal("invalid file format", error);
			Assert.False(File.Exists(Path.Combine(cache, "list.txt")));
		}
	
		// Volumes set from Lua (Gl._SoundSystem) are in sav.ini, and the next start plays with them.
		[Fact]
		public void SoundVolumeSetFromLuaIsKeptAfterARestart()
		{
			string dir = Game.Start(2);
			Assert.Equal(0, TelneDor.Instance.GetInterface().lua_dostring("Gl._SoundSystem.soundVolume = 0.25 Gl._SoundSystem.musicVolume = 0.5"));
			// A new process: the volumes are what sav.ini gives.
			foreach (string name in new[] { "SfxVolume", "MusicVolume" })
				typeof(SoundSystem).GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, 1f);

			Game.Start(2, dir);
			Host.Frame(1f / 30f);
			Assert.Equal(0.25f, SoundSystem.soundVolume);
			Assert.Equal(0.5f, SoundSystem.musicVolume);
		}
}
}
