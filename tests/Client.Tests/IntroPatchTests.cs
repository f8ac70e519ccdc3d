/*
 * Runs the patch step of scene 1 twice: once with the server from Game.Server serving a patch, and
 * once with an unreachable patch URL. The first test checks the progress label, the written
 * patch1.lua and FILEVERSION in sav.ini. It then deletes the file and reloads scene 1 to see that
 * nothing is downloaded again. The second test waits for toast text 65483 and checks that
 * FILEVERSION stays 0. Each test stops its server in finally.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

namespace Client.Tests
{
	public class IntroPatchTests
	{
		static UILabel Label(string path)
		{
			return Host.Find(path).GetComponent<UILabel>();
		}

		[Fact]
		public void ServedPatchIsAppliedOnceAndThenTheStepGoesStraightOn()
		{
			StandInServer server = Game.Server();
			try
			{
				string dir = Game.Start(1);
				Game.UseServer(server);

				UILabel progress = Label("Intro_Patch/PatchProgress/_lbProgress");
				Game.Wait(() => Application.loadedLevel == 2);
				Assert.Equal("1/1", progress.text);
				string file = Path.Combine(dir, "lua_asia", "patch1.lua");
				Assert.Contains("PATCH_NAME", File.ReadAllText(file));
				Assert.Contains("FILEVERSION=1", File.ReadAllText(Path.Combine(dir, "sav.ini")));

				// Nothing newer than version 1: no download, straight to the login scene.
				File.Delete(file);
				Host.LoadScene(1);
				Game.Wait(() => Application.loadedLevel == 2);
				Assert.False(File.Exists(file));
				Assert.Equal(1, IniManager.Instance.GetInt("FILEVERSION", 0));
			}
			finally
			{
				server.Stop();
			}
		}

		[Fact]
		public void UnreachableWebSideShowsAToastAndGoesOn()
		{
			// Binding port 0 lets the OS pick a free port, and stopping the listener at once
			// leaves nothing listening there, so a patch URL built from it cannot be reached.
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			StandInServer server = Game.Server();
			try
			{
				Game.Start(1);
				Game.UseServer(server);
				IniManager.Instance.SetString("PATCHURL", "http://127.0.0.1:" + port + "/");

				Game.Wait(() => Application.loadedLevel == 2);
				Game.Until(() => Label("Toast/_lbMsg").text == CommonTextData.I.getGameText(65483));
				Assert.Equal(0, IniManager.Instance.GetInt("FILEVERSION", 0));
			}
			finally
			{
				server.Stop();
			}
		}
	}
}
