/*
 * Checks that IniManager writes sav.ini under the folder named by UNITY_PERSISTENT_DATA_PATH, and
 * that a fresh load reads the values back. Forget clears the instance and the static key table, so
 * the second read comes from the file alone.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using Xunit;

namespace Client.Tests
{
	public class IniManagerTests
	{
		// A new process: no instance and no keys in memory.
		static void Forget()
		{
			typeof(IniManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			((Hashtable)typeof(IniManager).GetField("keyPairs", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
		}

		[Fact]
		public void SavedValueIsReadBackByFreshLoad()
		{
			string dir = Path.Combine(Path.GetTempPath(), "client-tests", Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dir);
			Forget();
			IniManager.Instance.SetString("serverIp", "127.0.0.1");
			IniManager.Instance.SetString("url", "http://127.0.0.1/?a=b");

			string strFile = File.ReadAllText(Path.Combine(dir, "sav.ini"));
			// The section header and the key line end in CRLF, and the key is stored in upper
			// case.
			Assert.Contains("[SAV]\r\n", strFile);
			Assert.Contains("SERVERIP=127.0.0.1\r\n", strFile);

			Forget();
			// Reading back with a differently cased key and a URL holding "?" and "=" still
			// returns the saved values.
			Assert.Equal("127.0.0.1", IniManager.Instance.GetString("ServerIP", null));
			Assert.Equal("http://127.0.0.1/?a=b", IniManager.Instance.GetString("URL", null));
		}
	}
}
