/*
 * Drives the training and team colour tabs of team management. It checks the server's Team:
 * TrainingSlots, News, Items, Colors, and the players' state and abilities. Enter clears
 * TeamManagementMGR's schedule and slot-change flags before logging alice in, then Visit opens the
 * screen and clicks a tab. Visit alone reopens the screen from the one on show, which the training
 * test uses to load the server's state anew. The last test calls
 * TeamColorMgr.SetUseTeamColorBuffer directly on new records, with no login.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using PlayerRecord = CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2;
using static Client.Tests.Game;

namespace Client.Tests
{
	// Training and team colours on the team management screen against the server stand-in.
	public class TrainingTests : IDisposable
	{
		/// <summary>
		/// Slot objects are named by their index in brackets, from "[0]" to the fourth slot's
		/// "[3]".
		/// </summary>
		const string Slots = "Home_TeamManagement/_scTeamManagementTraining/_arrscTrainingList";
		readonly StandInServer m_server = Game.Server();
		readonly Team m_team;

		public TrainingTests()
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

		static string Text(string path)
		{
			return Find(path).GetComponent<UILabel>().text;
		}

		// Logs alice in (the screen's slots as a new process has them) and opens a tab of team management.
		void Enter(string tab)
		{
			// TeamManagementMGR keeps its schedule and flags between logins, so both are reset to
			// a new process's state. The flags array is sized TR_LIST_MAX.
			TeamManagementMGR.I.dicTrainingSchedule.Clear();
			TeamManagementMGR.I.m_abSlotChange = new bool[TeamManagementMGR.TR_LIST_MAX];
			Game.Start(2);
			Game.UseServer(m_server);
			Game.LogIn("alice", "alice123");
			Game.EnterFirstWorld();
			Game.Wait(() => GameObject.Find("Home_Home") != null && GameInfo.Instance.listTeamInfoPlayers.Count == m_team.Players.Count);
			Visit("Home_Home", tab);
		}

		// Opens the team management screen anew from the scene now on and clicks the tab.
		static void Visit(string from, string tab)
		{
			GameObject old = GameObject.Find(from);
			old.SendMessage("sceneTeamManagement");
			// The old screen keeps its name until it is gone. The wait therefore requires a
			// Home_TeamManagement other than old, plus its keeper card, before the tab is clicked.
			Game.Wait(() => GameObject.Find("Home_TeamManagement") != null && GameObject.Find("Home_TeamManagement") != old
				&& Find("Home_TeamManagement/_scTeamManagementLineUp/GK/UIFcmLineUpSmallCard(Clone)") != null);
			Click(Find("Home_TeamManagement/" + tab));
		}

		// The first player the player popup of a slot's place lists.
		static int AddPlayer(string slot, string place)
		{
			Click(Find(slot + "/" + place));
			Transform grid = Find("PopupManager/_TEAM_MANAGEMENT_TRANNING_USE_PLAYER_LIST_TAB/_grid").transform;
			Game.Until(() => grid.childCount > 0);
			UIFcmLineupPlayerList row = grid.GetChild(0).GetComponent<UIFcmLineupPlayerList>();
			Click(row.gameObject);
			// Returns the clicked row's id, which the test maps back to the server's records.
			return row.teamPlayerInfo.iPlayerID;
		}

		[Fact]
		public void TrainingSetUpStartedCancelledStartedAgainEndsWithItsResultAndTheNews()
		{
			long fund = m_team.Fund;
			Enter("_checkTraining");
			string slot = Slots + "[0]";
			Game.Wait(() => Text(slot + "/_lbTrainingName") == "Training");
			Click(Find(slot + "/programme"));
			GameObject select = Popup(PopupManager.PopupType._TEAM_MANAGEMENT_TRANNING_USE_TRANNING_SELECT);
			Game.Until(() => select.GetComponent<PopupTrainingSelect>()._lbTrainingName.text == "Shooting Drill");
			Click(select.transform.FindChild("btn_OK").gameObject);
			int[] ids = { AddPlayer(slot, "player03"), AddPlayer(slot, "player04") };
			PlayerRecord[] players = ids.Select(id => m_team.Players.Find(p => p.iPlayerID == id)).ToArray();
			// kept is the server's first slot. Its Start stays default until the training starts,
			// and is default again after a cancel.
			TrainingSlot kept = m_team.TrainingSlots[0];

			Click(Find(slot + "/_btnTrainingStart"));
			Game.Wait(() => kept.Start != default(DateTime));
			DayOfWeek day = DateTime.Now.DayOfWeek;
			// Two players at 20,000 each, halved on Saturday or Sunday by the local clock: 40,000
			// on a weekday, 20,000 at the weekend.
			Assert.Equal(fund - 2 * 20000 / (day == DayOfWeek.Saturday || day == DayOfWeek.Sunday ? 2 : 1), m_team.Fund);
			Assert.All(players, p => Assert.Equal(FCMGameCommon.E_PlayerState_V2.PLAYER_STATE_TRAINING_STARTED, p.ePlayerState));
			Game.Wait(() => Text(slot + "/_btnTrainingStart/_lbTrainingState") == "Cancel");

			Click(Find(slot + "/_btnTrainingStart"));
			Click(Popup(PopupManager.PopupType._COMMON_ALRAM_BTN_02).transform.FindChild("btn_menu01").gameObject);
			// Cancelling shows game text 9005 in the toast and keeps both players in the slot, so
			// the next start needs no new setup.
			Game.Wait(() => kept.Start == default(DateTime) && Text("Toast/_lbMsg") == CommonTextData.I.getGameText(9005));
			Game.Wait(() => Text(slot + "/_btnTrainingStart/_lbTrainingState") == "Start");
			Assert.Equal(ids, kept.Players);

			m_server.World.TrainingSpeed = 3600;
			// Ability 0 of both players is read before the second start; after the result popup
			// each must be one higher.
			int[] before = players.Select(p => p.aiAbValues[0]).ToArray();
			Click(Find(slot + "/_btnTrainingStart"));
			Game.Wait(() => m_team.News.Exists(n => n.Type == NewsType.TrainingEnded));
			Assert.Equal("Shooting Drill;2", m_team.News.Last().Param);

			// The screen is reopened so the slot shows Complete, after which the start button
			// opens the result popup.
			Visit("Home_TeamManagement", "_checkTraining");
			Game.Wait(() => Text(slot + "/_btnTrainingStart/_lbTrainingState") == "Complete");
			Click(Find(slot + "/_btnTrainingStart"));
			GameObject result = Popup(PopupManager.PopupType._TEAM_MANAGEMENT_TRANNING_FINISHED);
			Game.Wait(() => result.activeSelf && Find("PopupManager/_TEAM_MANAGEMENT_TRANNING_FINISHED/uiTRSlot[1]/trResult/resultAbility(Clone)") != null);
			Assert.Equal(before[0] + "->" + (before[0] + 1) + "[+1]", Text("PopupManager/_TEAM_MANAGEMENT_TRANNING_FINISHED/uiTRSlot[0]/trResult/resultAbility(Clone)/lb_stat00"));
			Assert.Equal(before.Select(b => b + 1), players.Select(p => p.aiAbValues[0]));
			// Collecting the result sets the slot's TrainingId to 0 and the players back to
			// normal.
			Assert.Equal(0, kept.TrainingId);
			Assert.All(players, p => Assert.Equal(FCMGameCommon.E_PlayerState_V2.PLAYER_STATE_NORMAL, p.ePlayerState));
		}

		// The programme popup opened again after its expert list: the ability programmes, once each.
		[Fact]
		public void ProgrammePopupOpenedAgainAfterTheExpertListShowsEachProgrammeOnce()
		{
			Enter("_checkTraining");
			string slot = Slots + "[0]";
			Game.Wait(() => Text(slot + "/_lbTrainingName") == "Training");
			GameObject select = Popup(PopupManager.PopupType._TEAM_MANAGEMENT_TRANNING_USE_TRANNING_SELECT);
			PopupTrainingSelect programmes = select.GetComponent<PopupTrainingSelect>();
			Click(Find(slot + "/programme"));
			Game.Until(() => programmes._lbTrainingName.text == "Shooting Drill");
			// The second check box opens the expert list before the popup is cancelled.
			Click(programmes._arrcheckTrainingSelect[1].gameObject);
			Game.Run(0.5f);
			Click(select.transform.FindChild("btn_Cancel").gameObject);
			Game.Until(() => !select.activeSelf);

			Click(Find(slot + "/programme"));
			Game.Run(0.5f);
			Assert.True(select.activeSelf);
			// Reopened, the grid holds as many rows as getAbilityTrainingData has entries, with no
			// rows left from the expert list.
			Assert.Equal(CommonTableData.I.getAbilityTrainingData().Count, programmes._gridTrainingSelectList.transform.childCount);
		}

		[Fact]
		public void SlotItemOpensTheFourthSlotForItsDays()
		{
			// Item 15003 is added before login. Used on the fourth slot, it gives Num 4 with 7
			// UseDays and is consumed.
			m_team.AddItem(15003, 1);
			Enter("_checkTraining");
			Game.Wait(() => Text(Slots + "[3]/_lbTrainingName") == "Training");

			Click(Find(Slots + "[3]/_btnTrainingPlus"));
			GameObject popup = Popup(PopupManager.PopupType._TEAM_MANAGEMENT_TRANNING_USE_ITEM_SELECT);
			Transform grid = popup.GetComponent<PopupTrainingItemSelect>()._gridTrainingItemList.transform;
			Game.Until(() => grid.childCount == 1);
			Click(grid.GetChild(0).gameObject);
			Click(popup.transform.FindChild("btn_OK").gameObject);

			Game.Wait(() => m_team.TrainingSlots.Exists(s => s.Num == 4 && s.UseDays == 7));
			Assert.Empty(m_team.Items);
			Game.Wait(() => Text(Slots + "[3]/_lbAvailable") == "Slot open : 7 days");
		}

		// The equipped colour of slot 1 set from the list of all colours, and applied.
		static void Wear(int id)
		{
			string tc = "Home_TeamManagement/_scTeamMangementTeamColor";
			Click(Find(tc + "/atrEquipTeamColor[1]/UIFcmTeamColorList(Clone)"));
			// btnPlus is clicked only when shown, so the full colour list is on before the pick by
			// nID.
			if (Find(tc + "/btnPlus").activeSelf)
				Click(Find(tc + "/btnPlus"));
			Click(Find(tc + "/_grid").GetComponentsInChildren<UIFcmTeamColorList>().First(r => r.TeamColorData.nID == id).gameObject);
			Click(Find(tc + "/btnApply"));
		}

		static bool[] Active()
		{
			// One flag per effect line; the test expects two lines.
			return Find("Home_TeamManagement/_scTeamMangementTeamColor").GetComponent<TeamManagementTC>()._arrgoTeamColorEffectLine.Select(l => l.activeSelf).ToArray();
		}

		[Fact]
		public void ColoursAppliedAreKeptAndShownActiveOnlyWhenTheSquadMeetsThem()
		{
			Enter("_checkTeamColor");
			Game.Until(() => Find("Home_TeamManagement/_scTeamMangementTeamColor/_grid/UIFcmTeamColorList(Clone)") != null);

			Wear(6);
			Game.Wait(() => m_team.Colors[0, 1] == 6);
			Visit("Home_TeamManagement", "_checkTeamColor");
			// With colour 6 in equipped slot 1, only the first effect line is on.
			Assert.Equal(new[] { true, false }, Active());

			Wear(13);
			// Colour 13 is refused with game text 56905. The next test's Lv.2 Korean Core check
			// with id 13 needs 11 Korean players.
			Assert.Equal(CommonTextData.I.getGameText(56905), Text("PopupManager/_COMMON_ALRAM_BTN_01/lb_detail"));
			Wear(11);
			Game.Wait(() => m_team.Colors[0, 1] == 11);
			Visit("Home_TeamManagement", "_checkTeamColor");
			Assert.Equal(new[] { true, true }, Active());
			// The client's colour state keeps 1 in slot 0 next to the applied 11.
			Assert.Equal(new[] { 1, 11 }, new[] { GameInfo.Instance.stTeamColor.nTeamColorID[0, 0], GameInfo.Instance.stTeamColor.nTeamColorID[0, 1] });
		}

		[Fact]
		public void ColourConditionCountsTheFirst18ContractedPlayers()
		{
			// Lv.2 Korean Core: 11 Korean players (nation 1). Twenty players, the first nine English:
			// only nine Koreans are among the first 18.
			List<PlayerRecord> players = Enumerable.Range(0, 20).Select(i => new PlayerRecord { iPlayingNationId = i < 9 ? 2 : 1, iLeftContractDays = 30 }).ToList();
			// Indices 0 to 8 are English and 9 to 19 Korean. The first 18 are 0 to 17, of which 9
			// to 17 are Korean, so the count is 9.
			int count = 0;
			Assert.False(TeamColorMgr.I.SetUseTeamColorBuffer(players, 13, ref count));
			Assert.Equal(9, count);

			// Two English players without a contract don't count: the 18 then hold all eleven Koreans.
			players[0].iLeftContractDays = players[1].iLeftContractDays = 0;
			// With 0 and 1 out of contract, the first 18 contracted players are 2 to 19: seven
			// English and all 11 Koreans.
			Assert.True(TeamColorMgr.I.SetUseTeamColorBuffer(players, 13, ref count));
			Assert.Equal(11, count);
		}
	}
}
