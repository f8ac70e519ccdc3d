/*
 * Drives the team management screen's line-up, roster and player popup. After each step it checks
 * the server's Team: formation indices, fund, contract days and ability values.
 * EnterTeamManagement logs alice in and waits for the line-up's keeper card. Row waits for a
 * player's row in a grid, and RosterAction goes from a ticked roster row through the action popup
 * to the confirm popup. The last two tests select players by the experience World.Exp,
 * World.TargetExp and World.BlockSum give for an ability block; the last one writes that
 * experience through World.Exp before login.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using PlayerRecord = CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2;
using static Client.Tests.Game;

namespace Client.Tests
{
	// The team management screen against the server stand-in: line-up, roster, player popup.
	public class TeamManagementTests : IDisposable
	{
		readonly StandInServer m_server = Game.Server();
		readonly Team m_team;

		public TeamManagementTests()
		{
			m_team = m_server.World.FindAccount("alice").Team;
		}

		public void Dispose()
		{
			ClientSocketManager.DisconnectAll();
			m_server.Stop();
		}

		static void Click(GameObject go)
		{
			go.SendMessage("OnClick");
		}

		// Logs alice in, enters the first world and opens the screen once Home has the team's players.
		void EnterTeamManagement()
		{
			// Cleared so the count check below waits for this login's players, not ones left in
			// the list by an earlier login.
			GameInfo.Instance.listTeamInfoPlayers.Clear();
			Game.Start(2);
			Game.UseServer(m_server);
			Game.LogIn("alice", "alice123");
			Game.EnterFirstWorld();
			Game.Wait(() => GameObject.Find("Home_Home") != null && GameInfo.Instance.listTeamInfoPlayers.Count == m_team.Players.Count);
			GameObject.Find("Home_Home").SendMessage("sceneTeamManagement");
			Game.Wait(() => Find("Home_TeamManagement/_scTeamManagementLineUp/GK/UIFcmLineUpSmallCard(Clone)") != null);
		}

		static UIFcmLineUpSmallCard Card(string place)
		{
			// place is a line-up position object such as GK or DF0, and the card is the clone
			// placed under it.
			return Find("Home_TeamManagement/_scTeamManagementLineUp/" + place + "/UIFcmLineUpSmallCard(Clone)").GetComponent<UIFcmLineUpSmallCard>();
		}

		// The row of a player in a list of rows of type T.
		static T Row<T>(string grid, int playerId) where T : UIFcmLineupPlayerList
		{
			// Until comes before First, which throws while no row with that id is shown.
			Game.Until(() => Find(grid).GetComponentsInChildren<T>().Any(r => r.teamPlayerInfo.iPlayerID == playerId));
			return Find(grid).GetComponentsInChildren<T>().First(r => r.teamPlayerInfo.iPlayerID == playerId);
		}

		// The roster tab, one player ticked and the action popup's button n (0-3 kinds, 4 release, 5 renew) confirmed.
		void RosterAction(PlayerRecord p, int n)
		{
			Click(Find("Home_TeamManagement/_checkPlayers"));
			Click(Row<UIFcmPlayersPlayerList>("Home_TeamManagement/_scTeamManagementPlayers/_grid", p.iPlayerID).gameObject);
			Find("Home_TeamManagement/_scTeamManagementPlayers").SendMessage("eventClickAction");
			// n is the name of a child of the popup's grid, such as "4" for release and "5" for
			// renew.
			Click(Popup(PopupManager.PopupType._COMMON_DYNAMIC).GetComponent<Popup_Dynamic>().grid.transform.FindChild(n.ToString()).gameObject);
			GameObject confirm = Popup(PopupManager.PopupType._COMMON_ALRAM_PIC_BTN_02);
			Assert.True(confirm.activeSelf);
			Click(confirm.transform.FindChild("btn_OK").gameObject);
		}

		[Fact]
		public void SwapWithAReserveAndAnotherFormationAreSavedAndShownAfterTheNextLogin()
		{
			PlayerRecord starter = m_team.Players.Find(p => p.aiTeamFormtIndex[0] == 1);
			// The reserve is the first non-keeper record whose first formation index is 100, the
			// value the starter holds after the swap.
			PlayerRecord reserve = m_team.Players.Find(p => p.aiTeamFormtIndex[0] == 100 && p.eBestPosAbType != FCMGameCommon.E_PlayerPosAbType.PLAYER_POS_AB_TYPE_GK);
			EnterTeamManagement();
			Assert.Equal(starter.iPlayerID, Card("DF0").teamPlayerInfo.iPlayerID);
			GameObject lineUp = Find("Home_TeamManagement/_scTeamManagementLineUp");

			lineUp.SendMessage("eventClickReserve");
			string grid = "PopupManager/_TEAM_MANAGEMENT_LINEUP_PLAYERLIST/_grid";
			Click(Row<UIFcmLineupPlayerList>(grid, starter.iPlayerID).gameObject);
			Click(Row<UIFcmLineupPlayerList>(grid, reserve.iPlayerID)._btnChange.gameObject);
			Click(Popup(PopupManager.PopupType._TEAM_MANAGEMENT_LINEUP_PLAYERLIST).transform.FindChild("btn_OK").gameObject);
			Game.Until(() => Card("DF0").teamPlayerInfo.iPlayerID == reserve.iPlayerID);
			lineUp.SendMessage("eventClickFormationType");
			// Option "1" of the formation popup gives 4-3-3, and the stored formation then has
			// three FW locations.
			Click(Popup(PopupManager.PopupType._COMMON_DYNAMIC).GetComponent<Popup_Dynamic>().grid.transform.FindChild("1").gameObject);
			Assert.Equal("4-3-3", lineUp.GetComponent<TeamManagementLineUp>()._lbFormationTypeName.text);
			lineUp.SendMessage("eventClickConfirm");

			Game.Wait(() => reserve.aiTeamFormtIndex[0] == 1);
			Assert.Equal(100, starter.aiTeamFormtIndex[0]);
			Assert.Equal(3, AMisc.FmtDecodeFormation(m_team.Formation[0]).loc_normal.Count(l => l.line == vsmMatchFormation.EFmtLocVertical.eFmtLocVerticalFW));

			EnterTeamManagement();
			Assert.Equal("4-3-3", Find("Home_TeamManagement/_scTeamManagementLineUp/_lbFormationTypeName").GetComponent<UILabel>().text);
			Assert.Equal(reserve.iPlayerID, Card("DF0").teamPlayerInfo.iPlayerID);
			Assert.Equal(11, Find("Home_TeamManagement/_scTeamManagementLineUp").GetComponentsInChildren<UIFcmLineUpSmallCard>().Length);
		}

		[Fact]
		public void ReleaseRemovesThePlayerAndPaysHisRefundIntoTheFund()
		{
			// The player has 100 in every formation index. The expected fund adds getRefundPlayer
			// of his cost level to the fund read before login.
			PlayerRecord p = m_team.Players.Find(x => x.aiTeamFormtIndex.All(i => i == 100));
			long fund = m_team.Fund + TeamManagementMGR.I.getRefundPlayer(p.iCostLevel);
			EnterTeamManagement();

			RosterAction(p, 4);

			UILabel label = Find("Home_TeamManagement/_lbFund").GetComponent<UILabel>();
			Game.Wait(() => label.text == fund.ToString("#,#"));
			Assert.DoesNotContain(p, m_team.Players);
			Assert.Equal(fund, m_team.Fund);
			// The client's player list must shrink along with the server's.
			Assert.Equal(m_team.Players.Count, GameInfo.Instance.listTeamInfoPlayers.Count);
		}

		[Fact]
		public void RenewalTheFundCantPayIsRefusedAndChangesNothing()
		{
			PlayerRecord p = m_team.Players.Find(x => x.iLeftContractDays < 30 && x.iMaxCostLevel > 1);
			// The fund is set one below the renewal fee, so the renewal is refused with game text
			// 3010. Neither the contract days nor the fund change.
			m_team.Fund = GameService.RenewFee(p) - 1;
			int days = p.iLeftContractDays;
			EnterTeamManagement();

			RosterAction(p, 5);

			GameObject alert = Popup(PopupManager.PopupType._COMMON_ALRAM_BTN_01);
			Game.Wait(() => alert.activeSelf);
			Assert.Equal(CommonTextData.I.getGameText(3010), alert.transform.FindChild("lb_detail").GetComponent<UILabel>().text);
			Assert.Equal(days, p.iLeftContractDays);
			Assert.Equal(GameService.RenewFee(p) - 1, m_team.Fund);
		}

		[Fact]
		public void AbilityUpRaisesTheCategorysLowestAbilityAndShowsTheLevelUpPopup()
		{
			// A player whose experience in one of the categories the plus buttons show (att, tec, men, phy, def) is full.
			int[] blocks = { 0, 12, 16, 8, 4 };
			PlayerRecord p = m_team.Players.First(x => x.eBestPosAbType != FCMGameCommon.E_PlayerPosAbType.PLAYER_POS_AB_TYPE_GK && x.iCostLevel < x.iMaxCostLevel
				&& blocks.Any(b => World.Exp(x, b) >= World.TargetExp(World.BlockSum(x, b))));
			int button = Array.FindIndex(blocks, b => World.Exp(p, b) >= World.TargetExp(World.BlockSum(p, b)));
			// ab is that category's lowest ability, the lower index on a tie. With values 50, 48,
			// 48, 60 at 12 to 15, ab is 13 and the label must read "48->49[+1]".
			int ab = Enumerable.Range(blocks[button], 4).OrderBy(i => p.aiAbValues[i]).ThenBy(i => i).First(), before = p.aiAbValues[ab];
			EnterTeamManagement();
			Click(Find("Home_TeamManagement/_checkPlayers"));
			Row<UIFcmPlayersPlayerList>("Home_TeamManagement/_scTeamManagementPlayers/_grid", p.iPlayerID).SendMessage("eventClickPlayerDetail");
			PopupPlayerInfo info = Popup(PopupManager.PopupType._COMMON_PLAYER_INFO).GetComponent<PopupPlayerInfo>();
			Game.Wait(() => PopupPlayerInfo.m_playerInfo != null && PopupPlayerInfo.m_playerInfo.iPlayerID == p.iPlayerID);
			Click(info.transform.FindChild("pl_subtap/tab02").gameObject);
			GameObject plus = info._scPopupPlayerInfoAbility.abtnPlus[button].gameObject;
			Assert.True(plus.activeSelf);

			Click(plus);
			// btn_menu01 confirms the ability up; afterwards the plus button is hidden.
			Click(Popup(PopupManager.PopupType._COMMON_ALRAM_BTN_02).transform.FindChild("btn_menu01").gameObject);

			PopupPlayerLevelUp levelUp = Popup(PopupManager.PopupType._COMMON_PLAYER_LEVEL_UP).GetComponent<PopupPlayerLevelUp>();
			Game.Wait(() => levelUp.gameObject.activeSelf);
			Assert.Equal(before + 1, p.aiAbValues[ab]);
			Assert.Equal(CommonTextData.I.getStatTypeName(ab), levelUp._lbStatName.text);
			Assert.Equal(before + "->" + (before + 1) + "[+1]", levelUp._lbStat.text);
			Assert.False(plus.activeSelf);
		}

		// A player whose one full experience is in defence: his roster row is marked for a level-up.
		[Fact]
		public void PlayerWhoseDefenceExperienceIsFullIsMarkedForALevelUp()
		{
			PlayerRecord p = m_team.Players.First(x => x.eBestPosAbType != FCMGameCommon.E_PlayerPosAbType.PLAYER_POS_AB_TYPE_GK && x.iCostLevel < x.iMaxCostLevel);
			// The loop zeroes the experience of the six blocks at 0, 4, 8, 12, 16 and 20 through
			// the ref World.Exp returns. After that, only block 4 is full.
			for (int b = 0; b < 24; b += 4)
				World.Exp(p, b) = 0;
			World.Exp(p, 4) = World.TargetExp(World.BlockSum(p, 4));
			EnterTeamManagement();
			Click(Find("Home_TeamManagement/_checkPlayers"));
			Assert.True(Row<UIFcmPlayersPlayerList>("Home_TeamManagement/_scTeamManagementPlayers/_grid", p.iPlayerID)._spriteLevelUp.enabled);
		}
	}
}
