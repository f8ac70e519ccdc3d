using System;
using UnityEngine;
using Xunit;
using static Client.Tests.Game;

namespace Client.Tests
{
	// Home against the server stand-in: the daily reward, another team's info, log out, the loading watchdog.
	public class HomeTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets a fresh, started server,
		/// and Dispose stops it.
		/// </summary>
		readonly StandInServer m_server = Game.Server();

		public void Dispose()
		{
			// The client sockets are closed before the server stops, so no connection of this test
			// is left for the next one.
			ClientSocketManager.DisconnectAll();
			m_server.Stop();
		}

		static void Click(GameObject go, string child)
		{
			go.transform.FindChild(child).gameObject.SendMessage("OnClick");
		}

		// On the login screen: id, password, login, the first world, OK; then Home with its replies.
		static Home_Home LogIn(string id, string password)
		{
			Game.LogIn(id, password);
			Game.EnterFirstWorld();
			// A filled golden-ball label marks Home's data as arrived. The second wait lets any
			// pending request finish before the test acts.
			Game.Wait(() => GameObject.Find("Home_Home") != null && GameObject.Find("Home_Home").GetComponent<Home_Home>()._lbGoldenBall.text != "");
			Game.Wait(() => !PopupManager.bIsReqLoading);
			return GameObject.Find("Home_Home").GetComponent<Home_Home>();
		}

		Home_Home Start(string id, string password)
		{
			// Scene 2 is the login screen. Home is scene 3, as the log-out test checks.
			Game.Start(2);
			Game.UseServer(m_server);
			return LogIn(id, password);
		}

		[Fact]
		public void PickedRewardSlotGivesItsFundsOnceAndTheFundLabelFollows()
		{
			Team team = m_server.World.FindAccount("alice").Team;
			// The fund is taken from the server before login, so the reward can be measured
			// against it.
			long fund = team.Fund;
			Home_Home home = Start("alice", "alice123");
			GameObject daily = Popup(PopupManager.PopupType._HOME_DAILY);
			Assert.True(daily.activeSelf);

			// Receive with no slot picked asks for one.
			Click(daily, "btn_menu01");
			// Until is enough here: the toast is shown locally, with no request sent.
			Game.Until(() => GameObject.Find("Toast").GetComponent<Toast>()._lbMsg.text == CommonTextData.I.getGameText(65458));
			Click(daily, "item_00");
			Click(daily, "btn_menu01");
			GameObject item = Popup(PopupManager.PopupType._INVEN_ITEM_RANDOM_BOX);
			// The label uses "#,#". For example, a fund of 500000 plus the 100000 reward must read
			// "600,000".
			Game.Wait(() => item.activeSelf && home._lbFund.text == (fund + 100000).ToString("#,#"));
			Assert.Equal("100,000", Text(item, "plItem/lbMoney"));
			Assert.Equal(fund + 100000, team.Fund);
			Game.Until(() => !daily.activeSelf);

			// The next reward list (as the next login asks it) has nothing left to take.
			Home_Home.reqTeamRewardList();
			Game.Wait(() => !PopupManager.bIsReqLoading);
			Assert.False(daily.activeSelf);
		}

		[Fact]
		public void PickedRewardItemIsInTheInventoryList()
		{
			Home_Home home = Start("alice", "alice123");
			GameObject daily = Popup(PopupManager.PopupType._HOME_DAILY);
			Click(daily, "item_01");
			Click(daily, "btn_menu01");
			// The server stamps the day of the pick. That stamp, with no request pending, marks
			// the reward as stored.
			Game.Wait(() => m_server.World.FindAccount("alice").Team.RewardTaken == DateTime.Today && !PopupManager.bIsReqLoading);

			Home_Inventory inven = Game.Open<Home_Inventory>(home, "sceneInventory");
			Game.Wait(() => inven.gridItems.transform.childCount == 1);
			GameObject row = inven.gridItems.transform.GetChild(0).gameObject;
			Assert.Equal("1", Text(row, "lbItemCount"));
			row.SendMessage("OnClick");
			Assert.Equal(CommonTableData.I.getGameItemData(90002).strItemName, Text(Popup(PopupManager.PopupType._INVEN_ITEM), "lbItemName"));
		}

		[Fact]
		public void AnotherTeamsRowOpensItsInfoPlayersAndHistory()
		{
			Team bob = m_server.World.FindAccount("bob").Team;
			Start("alice", "alice123");
			// btn_menu02 closes the daily popup without taking a reward, as the log-out test waits
			// for.
			Click(Popup(PopupManager.PopupType._HOME_DAILY), "btn_menu02");

			// A ranking row of that team, touched.
			GameObject row = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("UIRankingListItem"));
			row.GetComponent<UIRankingListItem>().setData(new CommonUILeagueCenter.S_FriendlyRankingList_V2 { iTeamId = bob.Id });
			row.SendMessage("ReqTeamInfo");
			GameObject info = Popup(PopupManager.PopupType._COMMON_TEAM_INFO);
			Game.Wait(() => info.activeSelf && Text(info, "pl_Info01/upperGroup/lb_teamName") == bob.Name);
			// One more frame passes before the score label is read.
			Host.Frame(1f / 30f);
			// For rank 3 with 5 wins, 2 draws, 1 loss and 17 points, the label reads "3th/5W 2D
			// 1L(Pts 17)"; the suffix is always "th".
			Assert.Equal(bob.Rank + "th/" + bob.Win + "W " + bob.Draw + "D " + bob.Loss + "L(Pts " + bob.Points + ")", Text(info, "pl_Info01/upperGroup/lb_scoreState"));

			// Players: the eleven starters of that team on the pitch.
			Click(info, "pl_subtap/tab_02");
			// The second tab shows exactly eleven small cards.
			Game.Wait(() => info.transform.FindChild("pl_Info02").GetComponentsInChildren<UIFcmTeamSmallCard>().Length == 11);
			Assert.Contains(info.transform.FindChild("pl_Info02").GetComponentsInChildren<UIFcmTeamSmallCard>(),
				c => c._lbPlayerName.text.Contains(new string(bob.Players[0].strPlayerName).TrimEnd('\0')));

			// History: its season so far.
			Click(info, "pl_subtap/tab_04");
			Game.Wait(() => info.GetComponentsInChildren<UIHistoryLeague_popup>().Length == 1);
			Assert.Equal(bob.Win + "/" + bob.Draw + "/" + bob.Loss, info.GetComponentsInChildren<UIHistoryLeague_popup>()[0].lbWDL.text);

			// Escape closes the popup and stays on Home.
			Game.Wait(() => !PopupManager.bIsReqLoading);
			Host.PressKey(KeyCode.Escape);
			Game.Until(() => !info.activeSelf);
			// The Escape went to the popup, so Home's leave question did not open.
			Assert.False(Popup(PopupManager.PopupType._COMMON_ALRAM_BTN_02).activeSelf);
		}

		[Fact]
		public void LogOutDisconnectsAndTheLoginScreenLogsInAgain()
		{
			Account alice = m_server.World.FindAccount("alice");
			Start("alice", "alice123");
			Click(Popup(PopupManager.PopupType._HOME_DAILY), "btn_menu02");
			Game.Until(() => !Popup(PopupManager.PopupType._HOME_DAILY).activeSelf);

			// Escape on Home asks first; Cancel closes the question and stays, OK logs out.
			Host.PressKey(KeyCode.Escape);
			GameObject ask = Popup(PopupManager.PopupType._COMMON_ALRAM_BTN_02);
			Game.Until(() => ask.activeSelf);
			Assert.Equal(CommonTextData.I.getGameText(65467), Text(ask, "lbMSG"));
			Click(ask, "btn_menu02");
			Game.Until(() => !ask.activeSelf);
			// After Cancel the client is still on Home, scene 3.
			Assert.Equal(3, Application.loadedLevel);
			Host.PressKey(KeyCode.Escape);
			Game.Until(() => ask.activeSelf);
			Click(ask, "btn_menu01");
			// Both sides are awaited: the client is back on the login scene, and the server no
			// longer holds alice's game connection.
			Game.Wait(() => Application.loadedLevel == 2 && alice.GameConn == null);

			Assert.Equal(alice.Team.Name, LogIn("alice", "alice123")._lbTeamName.text);
		}

		[Fact]
		public void ReplyHeldBackPastTheWatchdogAlertsDisconnectsAndQuits()
		{
			Start("alice", "alice123");
			Click(Popup(PopupManager.PopupType._HOME_DAILY), "btn_menu02");
			// The server keeps back its reply to the Best11 request, so the tab below waits in
			// vain.
			m_server.HeldReplies.Add(ProtocolTeamManagement.REQUEST2_TeamManagement_TeamInfo_Best11);
			GameObject info = Popup(PopupManager.PopupType._COMMON_TEAM_INFO);
			GameObject.Find("Home_Home").SendMessage("OnShowTeamInfo");
			Game.Wait(() => info.activeSelf && !PopupManager.bIsReqLoading);
			// Two seconds of game time pass before the tab is touched.
			Game.Run(2f);

			Click(info, "pl_subtap/tab_02");
			GameObject alert = Popup(PopupManager.PopupType._COMMON_ALRAM_BTN_01);
			// The alert must come 20 to 21 seconds of game time after the touch. The 25-second
			// limit leaves room for a late alert to fail the range check instead of the wait.
			float took = Game.Until(() => alert.activeSelf, 25f);
			Assert.InRange(took, 20f, 21f);
			Assert.Equal(CommonTextData.I.getGameText(65481), Text(alert, "lb_detail"));
			// The client closes its connection as part of the alert, which the server sees.
			Game.Wait(() => m_server.World.FindAccount("alice").GameConn == null);

			Click(alert, "btn_OK");
			Assert.True(Host.QuitRequested);
		}
	}
}
