using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Client.Tests
{
	// Runs the program as the Player joins it: a fresh engine, the scene table, a persistent folder of the test's own.
	public static class Game
	{
		public static string Start(int scene = 0, string dir = null)
		{
			Host.Reset();
			// The Lua VM (bound to the engine's GameNetST), the sockets and the pictures' pool are the process's: new ones each start.
			ClientSocketManager.DisconnectAll();
			WebImageLoad.ResetPool();
			typeof(TelneDor).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			typeof(BaseScene).GetField("bOnce", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
			GameInfo.Instance.LogOut();
			dir = dir ?? Path.Combine(Path.GetTempPath(), "client-tests", Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dir);
			// sav.ini as a new process reads it: the settings of this folder only.
			((Hashtable)typeof(IniManager).GetField("keyPairs", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
			IniManager.Instance.Init();
			Scenes.Register();
			Host.LoadScene(scene);
			return dir;
		}

		// The server stand-in in this process on free loopback ports (the shipped accounts and web folder unless given).
		public static StandInServer Server(string webFolder = null)
		{
			StandInServer server = new StandInServer(null, webFolder);
			server.Start();
			return server;
		}

		// Points the settings the Lua scripts read, and the web hosts the code names, at that server.
		public static void UseServer(StandInServer server)
		{
			IniManager.Instance.SetString("LOGINIP", "127.0.0.1");
			IniManager.Instance.SetInt("LOGINPORT", server.LoginPort);
			IniManager.Instance.SetString("PATCHURL", "http://127.0.0.1:" + server.WebPort + "/");
			Environment.SetEnvironmentVariable("UNITY_WWW_HOST", "127.0.0.1:" + server.WebPort);
		}

		// On the login screen: the id and the password typed, then the login button.
		public static void LogIn(string id, string password)
		{
			Host.Frame(1f / 30f);
			Intro_Login login = GameObject.Find("Intro_Login").GetComponent<Intro_Login>();
			login._inputLoginID.text = id;
			login.SendMessage("submitID");
			login._inputLoginPassword.text = password;
			login.SendMessage("submitPassword");
			login.SendMessage("eventClickLogin");
		}

		// Once the world list shows: its first row, then OK.
		public static void EnterFirstWorld()
		{
			GameObject list = PopupManager.GetGameObject(PopupManager.PopupType._LOGIN_SERVER_LIST);
			Wait(() => list.activeSelf);
			list.GetComponent<PopupServerList>().gridServer.transform.GetChild(0).gameObject.SendMessage("OnClick");
			list.transform.FindChild("btn_OK").gameObject.SendMessage("OnClick");
		}

		// A popup window of PopupManager.
		public static GameObject Popup(PopupManager.PopupType type)
		{
			return PopupManager.GetGameObject(type);
		}

		// The text of the label at the child's path under the object.
		public static string Text(GameObject go, string child)
		{
			return go.transform.FindChild(child).GetComponent<UILabel>().text;
		}

		// An object by its path from the root.
		public static GameObject Find(string path)
		{
			return Host.Find(path);
		}

		// The scene a button of the current scene opens, started.
		public static T Open<T>(BaseScene from, string message) where T : BaseScene
		{
			from.SendMessage(message);
			Wait(() => GameObject.Find(typeof(T).Name) != null);
			Host.Frame(1f / 30f);
			return GameObject.Find(typeof(T).Name).GetComponent<T>();
		}

		// Steps frames of 1/30 s until the condition holds or the seconds pass; returns the game time it took.
		public static float Until(Func<bool> done, float seconds = 10f)
		{
			float start = Time.time;
			while (!done() && Time.time - start < seconds)
				Host.Frame(1f / 30f);
			Assert.True(done(), "condition not reached in " + seconds + " s of game time");
			return Time.time - start;
		}

		// Like Until, with a frame every 1/30 s of real time (as the Player runs), for waits on the network.
		public static float Wait(Func<bool> done, float seconds = 10f)
		{
			float start = Time.time;
			while (!done() && Time.time - start < seconds)
			{
				Host.Frame(1f / 30f);
				Thread.Sleep(33);
			}
			Assert.True(done(), "condition not reached in " + seconds + " s");
			return Time.time - start;
		}

		// Steps frames of 1/30 s for that much game time.
		public static void Run(float seconds)
		{
			float end = Time.time + seconds;
			while (Time.time < end)
				Host.Frame(1f / 30f);
		}
	}
}
