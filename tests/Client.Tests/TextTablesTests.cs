/*
 * Points the persistent data path at a new temp directory, writes a patched string table there and
 * checks that CommonTextData returns its text.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

namespace Client.Tests
{
	public class TextTablesTests
	{
		static string FreshData()
		{
			Host.Reset();
			string dir = Path.Combine(Path.GetTempPath(), "client-tests", Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dir);
			// Text data is closed here and again at the test's end.
			CommonTableData.I.closeGameTextData();
			return dir;
		}

		[Fact]
		public void PatchedTableWinsOverShippedOne()
		{
			string dir = FreshData();
			Directory.CreateDirectory(Path.Combine(dir, "table_asia"));
			File.WriteAllText(Path.Combine(dir, "table_asia", "FCMM_STATIC_STRING_LANG.dat_u"),
				"ID,KOR,ENG,JPN\n65046,,Patched text,\n", Encoding.Unicode);

			Assert.Equal("Patched text", CommonTextData.I.getGameText(65046));
			CommonTableData.I.closeGameTextData();
		}
	}
}
