using UnityEngine;
using Xunit;

namespace Client.Tests
{
	// Stands in for the login scene: the server rows send it eventServerN.
	public class ServerPick : MonoBehaviour
	{
		public string picked = "";
		void eventServer1() { picked += "1"; }
		void eventServer2() { picked += "2"; }
	}

	public class ScreensTests
	{
		[Fact]
		public void ServerListHasOneRowPerReportedWorldAndARowSendsItsOwnMessage()
		{
			Host.Reset();
			var popup = ((GameObject)Object.Instantiate(Resources.Load("PopupServerList"))).GetComponent<PopupServerList>();
			var login = new GameObject("login").AddComponent<ServerPick>();
			var worlds = new S_WorldList { WORLD_COUNT = 2 };
			worlds.worldUserCount[0] = 900; worlds.WORLD_MAX_USER_COUNT[0] = 1000;
			worlds.worldUserCount[1] = 10; worlds.WORLD_MAX_USER_COUNT[1] = 1000;

			// Three names but two worlds: the third has no counts and must get no row.
			popup.setServerList(worlds, login.gameObject, new[] { "A", "B", "C" }, new[] { "eventServer1", "eventServer2", "eventServer3" });

			Transform grid = popup.gridServer.transform;
			Assert.Equal(2, grid.childCount);
			var row = grid.GetChild(1).GetComponent<UIFcmServerItem>();
			Assert.Equal("B", row._lbCityName.text);
			Assert.Equal("sever_02", row._spriteCityState.spriteName);
			row.gameObject.SendMessage("OnClick");
			Assert.Equal("2", login.picked);
		}
	}
}
