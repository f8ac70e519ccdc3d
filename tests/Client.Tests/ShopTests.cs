/*
 * Drives the client's shop and inventory screens with Unity's SendMessage on named objects. Each
 * result is checked twice: on the labels the client shows, and on the Team the server object keeps
 * in its World. A test reads or seeds a Team through TeamOf before Home logs in, so the login
 * loads the seeded values. It then keeps that Team reference and reads it again after the UI
 * actions to see the server's changes. Dispose disconnects the client sockets and then stops the
 * server.
 */
using System;
using UnityEngine;
using Xunit;
using static Client.Tests.Game;

namespace Client.Tests
{
	// The shop and the inventory against the server stand-in: buy, refused buys, items used, a gift received.
	public class ShopTests : IDisposable
	{
		readonly StandInServer m_server = Game.Server();

		public void Dispose()
		{
			ClientSocketManager.DisconnectAll();
			m_server.Stop();
		}

		/// <summary>
		/// The tests read this Team again after UI actions and expect the server's changes in it,
		/// as with Fund after a buy.
		/// </summary>
		Team TeamOf(string id)
		{
			return m_server.World.FindAccount(id).Team;
		}

		// Logs in on the login screen, enters the first world and waits for Home's balances.
		void Home(string id)
		{
			// Home can run twice in one test, as in the gift test where bob logs in after alice.
			// Each call goes through Start, UseServer and LogIn again, with the password the world
			// holds for that account.
			Game.Start(2);
			Game.UseServer(m_server);
			Game.LogIn(id, m_server.World.FindAccount(id).Password);
			Game.EnterFirstWorld();
			// Home_Home is looked up first because Find returns null until the scene exists. The
			// && stops the label from being read before that.
			Game.Wait(() => GameObject.Find("Home_Home") != null && GameObject.Find("Home_Home").GetComponent<Home_Home>()._lbGoldenBall.text != "");
		}

		static BaseScene Scene(string name)
		{
			return GameObject.Find(name).GetComponent<BaseScene>();
		}

		// A tab of the shop, then its row: the buy popup.
		static GameObject ShopRow(Home_ShoppingCenter shop, string tab, int row)
		{
			// SendMessage calls the method of that name on shop's components, so tab is a handler
			// name such as eventClickPlayerItem. The row is then picked by its index among the
			// grid's children.
			shop.SendMessage(tab);
			shop._gridShopItem.transform.GetChild(row).gameObject.SendMessage("OnClick");
			return Popup(PopupManager.PopupType._SHOP_ITEM_BUY);
		}

		// A row of the inventory's grid, then the item popup's use (move, receive) button.
		static void UseRow(Home_Inventory inven, int row)
		{
			// Rows appear in the grid after the screen opens, so the wait for more than row
			// children comes before GetChild(row).
			Game.Wait(() => inven.gridItems.transform.childCount > row);
			inven.gridItems.transform.GetChild(row).gameObject.SendMessage("OnClick");
			Popup(PopupManager.PopupType._INVEN_ITEM).transform.FindChild("btn_menu02").gameObject.SendMessage("OnClick");
		}

		[Fact]
		public void BuyWithFundLowersTheFundAndTheItemIsInTheInventory()
		{
			// The fund is read from the server before login, and the expected label after the buy
			// is this value minus 600,000. For a fund of 1,000,000 the label must read "400,000"
			// in the "#,#" format.
			Team team = TeamOf("alice");
			long fund = team.Fund;
			Home("alice");
			Home_ShoppingCenter shop = Game.Open<Home_ShoppingCenter>(Scene("Home_Home"), "sceneShoppingCenter");

			GameObject buy = ShopRow(shop, "eventClickPlayerItem", 0);
			Assert.Equal("Player Card", Text(buy, "_lbItemName"));
			// One count-up takes the amount from one card to two. The price label reads 600,000
			// for two, so 300,000 a card, and the inventory row later shows a count of 2.
			buy.SendMessage("eventClickCountUp");
			Assert.Equal("600,000", Text(buy, "_lbPrice"));
			buy.SendMessage("eventClickBuy");
			Game.Wait(() => shop._lbFund.text == (fund - 600000).ToString("#,#"));
			Assert.Equal(fund - 600000, team.Fund);

			Home_Inventory inven = Game.Open<Home_Inventory>(shop, "sceneInventory");
			Game.Wait(() => inven.gridItems.transform.childCount == 1);
			inven.gridItems.transform.GetChild(0).gameObject.SendMessage("OnClick");
			GameObject item = Popup(PopupManager.PopupType._INVEN_ITEM);
			Assert.Equal("Player Card", Text(item, "lbItemName"));
			Assert.Equal("2", Text(item, "lbItemCount"));
		}

		[Fact]
		public void BuyWithCashWaitsInThePremiumInventoryAndMovesToTheItems()
		{
			Team team = TeamOf("alice");
			// Cash is set on the server Team before login. The package costs 100, so 150 leaves
			// 50; Cash is unsigned, hence 50u.
			team.Cash = 150;
			Home("alice");
			Home_ShoppingCenter shop = Game.Open<Home_ShoppingCenter>(Scene("Home_Home"), "sceneShoppingCenter");

			GameObject buy = ShopRow(shop, "eventClickPackageItem", 1);
			Assert.Equal("Premium Package", Text(buy, "_lbItemName"));
			buy.SendMessage("eventClickBuy");
			Game.Wait(() => shop._lbCash.text == "50");
			Assert.Equal(50u, team.Cash);
			// A cash buy puts nothing into Items: the package waits in Premium until UseRow moves
			// it.
			Assert.Empty(team.Items);

			Home_Inventory inven = Game.Open<Home_Inventory>(shop, "sceneInventory");
			inven.SendMessage("OnTapPremier");
			UseRow(inven, 0);
			Game.Wait(() => team.Premium.Count == 0 && team.Items.Count == 1);
			Assert.Equal(13002, team.Items[0].ItemId);
		}

		[Fact]
		public void BuysTheTeamCantPayOrHoldAreRefused()
		{
			Team team = TeamOf("alice");
			Home("alice");
			Home_ShoppingCenter shop = Game.Open<Home_ShoppingCenter>(Scene("Home_Home"), "sceneShoppingCenter");

			// Three bonus cards cost 12 golden balls; the team has 10.
			GameObject buy = ShopRow(shop, "eventClickGoldenBallItem", 2);
			Assert.Equal("Bonus Card", Text(buy, "_lbItemName"));
			// Two count-ups from one make three cards: 3 × 4 = 12 golden balls against 10, so the
			// buy is refused.
			buy.SendMessage("eventClickCountUp");
			buy.SendMessage("eventClickCountUp");
			buy.SendMessage("eventClickBuy");
			// After one frame, and once the request flag is down, the checks find the balance, the
			// label, the items and the open popup unchanged.
			Host.Frame(1f / 30f);
			Game.Wait(() => !PopupManager.bIsReqLoading);
			Assert.Equal(10, team.GoldenBalls);
			Assert.Equal("10", shop._lbGoldenBall.text);
			Assert.Empty(team.Items);
			Assert.True(buy.activeSelf);

			// A player card when the squad is full.
			long fund = team.Fund;
			// MaxPlayers equal to the squad size makes the squad full, so the card buy gets game
			// text 41129 and the fund stays.
			team.MaxPlayers = team.Players.Count;
			ShopRow(shop, "eventClickPlayerItem", 0).SendMessage("eventClickBuy");
			GameObject alert = Popup(PopupManager.PopupType._COMMON_ALRAM_BTN_01);
			Game.Wait(() => alert.activeSelf);
			Assert.Equal(CommonTextData.I.getGameText(41129), Text(alert, "lb_detail"));
			Assert.Equal(fund, team.Fund);
			Assert.Empty(team.Items);
		}

		[Fact]
		public void MoneyItemUsedAddsToTheFund()
		{
			Team team = TeamOf("alice");
			// Two money items are added before login. Using one pays 200,000 into the fund and
			// leaves a count of 1 on the server and in the row.
			team.AddItem(14001, 2);
			long fund = team.Fund;
			Home("alice");
			Home_Inventory inven = Game.Open<Home_Inventory>(Scene("Home_Home"), "sceneInventory");

			UseRow(inven, 0);
			GameObject result = Popup(PopupManager.PopupType._INVEN_ITEM_RANDOM_BOX);
			Game.Wait(() => result.activeSelf);
			Assert.Equal("200,000", Text(result.transform.FindChild("plItem").gameObject, "lbMoney"));
			Game.Wait(() => inven._lbFund.text == (fund + 200000).ToString("#,#"));
			Assert.Equal(1, team.Items[0].Count);
			Assert.Equal("1", Text(inven.gridItems.transform.GetChild(0).gameObject, "lbItemCount"));
		}

		[Fact]
		public void ConditionUpIsUsedOnThePickedPlayer()
		{
			Team team = TeamOf("alice");
			team.AddItem(12001, 1);
			Home("alice");
			Home_Inventory inven = Game.Open<Home_Inventory>(Scene("Home_Home"), "sceneInventory");

			UseRow(inven, 0);
			GameObject list = Popup(PopupManager.PopupType._TEAM_MANAGEMENT_LINEUP_PLAYERLIST);
			Game.Wait(() => list.transform.FindChild("_grid").childCount > 2);
			UIFcmLineupPlayerList row = list.transform.FindChild("_grid").GetChild(2).GetComponent<UIFcmLineupPlayerList>();
			string name = row._lbPlayerName.text;
			row.SendMessage("OnClick");
			GameObject ask = Popup(PopupManager.PopupType._COMMON_ALRAM_PIC_BTN_02);
			Game.Wait(() => ask.activeSelf);
			ask.transform.FindChild("btn_OK").gameObject.SendMessage("OnClick");

			// strPlayerName is a char array padded with '\0', so it is trimmed before it is
			// compared with the label's name.
			CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 player = team.Players.Find(p => new string(p.strPlayerName).TrimEnd('\0') == name);
			Game.Wait(() => player.iDaily_Condition == 20);
			Assert.Empty(team.Items);
			Game.Wait(() => inven.gridItems.transform.childCount == 0);
		}

		[Fact]
		public void GiftToBobsTeamIsInBobsPresentsAndReceived()
		{
			Team alice = TeamOf("alice"), bob = TeamOf("bob");
			long fund = alice.Fund;
			Home("alice");
			Home_ShoppingCenter shop = Game.Open<Home_ShoppingCenter>(Scene("Home_Home"), "sceneShoppingCenter");
			GameObject buy = ShopRow(shop, "eventClickTrainingItem", 0);
			// A team name no team has brings the alert with game text 65439.
			buy.transform.FindChild("_inputGiftTeamName").GetComponent<UIInput>().text = "nobody";
			buy.SendMessage("eventClickGiftSearch");
			GameObject alert = Popup(PopupManager.PopupType._COMMON_ALRAM_BTN_01);
			Game.Wait(() => alert.activeSelf);
			Assert.Equal(CommonTextData.I.getGameText(65439), Text(alert, "lb_detail"));

			buy.transform.FindChild("_inputGiftTeamName").GetComponent<UIInput>().text = "han river";
			buy.SendMessage("eventClickGiftSearch");
			Game.Wait(() => Text(buy, "_lbGiftRecvTeam") == bob.Name);
			buy.transform.FindChild("_inputGiftMsg").GetComponent<UIInput>().text = "Good luck";
			buy.SendMessage("eventClickGift");
			// Alice pays 50,000 for the first training item, but the item goes to bob, so alice's
			// Items stay empty.
			Game.Wait(() => shop._lbFund.text == (fund - 50000).ToString("#,#"));
			Assert.Empty(alice.Items);

			Home("bob");
			Home_Inventory inven = Game.Open<Home_Inventory>(Scene("Home_Home"), "sceneInventory");
			inven.SendMessage("OnTapPresent");
			UseRow(inven, 0);
			GameObject item = Popup(PopupManager.PopupType._INVEN_ITEM);
			Assert.Equal("Condition Up", Text(item, "lbItemName"));
			Assert.Equal("Good luck", Text(item, "lbItemDetail").TrimEnd('\0'));
			Game.Wait(() => bob.Presents.Count == 0 && inven.gridItems.transform.childCount == 0);
			Assert.Equal(12001, bob.Items[0].ItemId);
		}
	}
}
