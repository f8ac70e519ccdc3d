/*
 * Drives the tactics screen by clicking objects by their hierarchy paths. It checks what the
 * server keeps by decoding m_team.Formation[0] with AMisc.FmtDecodeFormation in Stored(). The team
 * is fetched in the constructor, so a test can pick players by their first formation index before
 * EnterTactics logs in. Touch opens a player-tab card's tooltip, and OpenPlayer follows that
 * tooltip into the personal tactics grid. Assign and Slot set and read the assign tab's slots. A
 * second EnterTactics in one test shows what the next login loads.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using PlayerRecord = CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2;
using static Client.Tests.Game;

namespace Client.Tests
{
	// The tactics screen against the server stand-in: team, player and assign tabs, Apply and Cancel.
	public class TacticsTests : IDisposable
	{
		readonly StandInServer m_server = Game.Server();
		readonly Team m_team;

		public TacticsTests()
		{
			m_team = m_server.World.FindAccount("alice").Team;
		}

		public void Dispose()
		{
			ClientSocketManager.DisconnectAll();
			m_server.Stop();
		}

		static void Click(string path)
		{
			Find(path).SendMessage("OnClick");
		}

		vsmMatchFormation.FmtFormation Stored()
		{
			return AMisc.FmtDecodeFormation(m_team.Formation[0]);
		}

		// Logs alice in, enters the first world and opens the screen once Home has the team's players.
		void EnterTactics()
		{
			// The wait below compares this list's count with the team's. Cleared, the list can't
			// match before this login fills it, which matters when EnterTactics runs a second
			// time.
			GameInfo.Instance.listTeamInfoPlayers.Clear();
			Game.Start(2);
			Game.UseServer(m_server);
			Game.LogIn("alice", "alice123");
			Game.EnterFirstWorld();
			Game.Wait(() => GameObject.Find("Home_Home") != null && GameInfo.Instance.listTeamInfoPlayers.Count == m_team.Players.Count);
			GameObject.Find("Home_Home").SendMessage("sceneTactics");
			Game.Wait(() => Find("Home_Tactics/mTT/_trFormationGK/UIFcmLineUpSmallCard(Clone)") != null);
			Game.Run(0.5f);
		}

		// The player tab's card of the starter in slot n, touched: its tooltip opens.
		static UIFcmLineUpToolTip Touch(int n)
		{
			Click("Home_Tactics/goLineUpTap/tab_02");
			// The card is found by the first entry of aiTeamFormtIndex, the starter's slot. First
			// throws when no player-tab card has slot n.
			UIFcmLineUpSmallCard card = Find("Home_Tactics/mTP").GetComponentsInChildren<UIFcmLineUpSmallCard>().First(c => c.teamPlayerInfo.aiTeamFormtIndex[0] == n);
			card.SendMessage("OnPress", true);
			card.SendMessage("OnPress", false);
			card.SendMessage("OnClick");
			return card._scTacticsToolTip;
		}

		// The tactics of the starter in slot n.
		static UITacticsPersonalTactics[] OpenPlayer(int n)
		{
			Touch(n)._btnPlayerChange.gameObject.SendMessage("OnClick");
			return Find("Home_Tactics/mTP/pl_tactics/goGrid").GetComponentsInChildren<UITacticsPersonalTactics>();
		}

		// The assign tab's slot n touched: the players its list offers, then p picked.
		static int[] Assign(int n, PlayerRecord p)
		{
			// An empty slot is opened through btnOff, a filled one through its player row.
			// Assign(2, p) on an empty slot clicks "Home_Tactics/mTA/slot_02/btnOff"; the "slot_0"
			// prefix fits single-digit n only.
			Click("Home_Tactics/mTA/slot_0" + n + "/" + (Slot(n) == 0 ? "btnOff" : "player"));
			GameObject popup = PopupManager.GetGameObject(PopupManager.PopupType._TEAM_MANAGEMENT_LINEUP_PLAYERLIST);
			Game.Until(() => popup.GetComponentsInChildren<UIFcmLineupPlayerList>().Length > 0);
			UIFcmLineupPlayerList[] rows = popup.GetComponentsInChildren<UIFcmLineupPlayerList>();
			// The offered ids are read before the pick, because the list popup closes after it.
			int[] offered = rows.Select(r => r.teamPlayerInfo.iPlayerID).ToArray();
			rows.First(r => r.teamPlayerInfo.iPlayerID == p.iPlayerID).gameObject.SendMessage("OnClick");
			Game.Until(() => !popup.activeSelf);
			return offered;
		}

		// The player a slot shows (0: none).
		static int Slot(int n)
		{
			GameObject row = Find("Home_Tactics/mTA/slot_0" + n + "/player");
			return row.activeInHierarchy ? row.GetComponent<UIFcmLineupPlayerList>().teamPlayerInfo.iPlayerID : 0;
		}

		[Fact]
		public void TeamPlayerAndAssignTacticsAppliedAreKeptByTheServerAndShownAfterTheNextLogin()
		{
			PlayerRecord taker = m_team.Players.Find(p => p.aiTeamFormtIndex[0] == 9);
			EnterTactics();

			Click("Home_Tactics/mTT/pl_view/btn_tactics");
			Click("Home_Tactics/mTT/pl_select/pl_att/check_att_04");
			Click("Home_Tactics/goBottomButton/btn_02");
			Game.Wait(() => Find("Home_Tactics/mTT/pl_view/att_04").activeInHierarchy);
			// The fourth attack option, check_att_04, is stored as 3.
			Assert.Equal(3, Stored().iAtkSimpleStrategyOption);

			Touch(5)._btnPositionMove.gameObject.SendMessage("OnClick");
			Click("Home_Tactics/mTP/goPositionGroup/ref_07");
			UITacticsPersonalTactics role = OpenPlayer(5)[1];
			role.btnChangeData.gameObject.SendMessage("OnClick");
			Click("PopupManager/_COMMON_DYNAMIC/grid/4");
			Click("Home_Tactics/goBottomButton/btn_02");
			// The role picked as grid item 4 is stored as 5 at [5, 1] of the personal options. The
			// move to ref_07 is stored as an always-overlap at AM, centre-left.
			Game.Wait(() => Stored().iDetailStrategyOptionPersonal[5, 1] == 5);
			Assert.Equal(vsmMatchFormation.EFmtOverlapType.eFmtOvrTypeAlways, Stored().overlap[5].ovrType);
			Assert.Equal(vsmMatchFormation.EFmtLocVertical.eFmtLocVerticalAM, Stored().overlap[5].ovrLoc.line);
			Assert.Equal(vsmMatchFormation.EFmtLocHorizontal.eFmtLocCenterLeft, Stored().overlap[5].ovrLoc.seq);

			Click("Home_Tactics/goLineUpTap/tab_03");
			Assign(2, taker);
			Click("Home_Tactics/goBottomButtonPick/btn_blue");
			vsmMatchFormation.FmtLocation at = Stored().loc_normal[9];
			// The set-piece taker is kept by position, not id. The second key-player entry holds
			// CommonBase.MAKEWORD of the line and seq of slot 9's normal location.
			Game.Wait(() => Stored().iKeyPlayerUniqueIndex[1] == (uint)CommonBase.MAKEWORD((byte)at.line, (byte)at.seq));
			Assert.Equal("The tactics are saved.", Find("PopupManager/_COMMON_ALRAM_BTN_01/lbMSG").GetComponent<UILabel>().text);

			EnterTactics();
			Assert.True(Find("Home_Tactics/mTT/pl_view/att_04").activeInHierarchy);
			Assert.False(Find("Home_Tactics/mTT/pl_view/att_01").activeInHierarchy);
			Assert.Equal("Free role", OpenPlayer(5)[1].lbCurrent.text);
			// btn_red closes the player's tactics unapplied, and then the assign tab shows the
			// taker the server returned for slot 2.
			Click("Home_Tactics/goBottomButton/btn_red");
			Click("Home_Tactics/goLineUpTap/tab_03");
			Assert.Equal(taker.iPlayerID, Slot(2));
		}

		[Fact]
		public void AssignmentsTakeAPlayerTwiceReplaceAndRemoveAndCancelDropsThem()
		{
			PlayerRecord keeper = m_team.Players.Find(p => p.aiTeamFormtIndex[0] == 0);
			PlayerRecord first = m_team.Players.Find(p => p.aiTeamFormtIndex[0] == 10), second = m_team.Players.Find(p => p.aiTeamFormtIndex[0] == 7);
			EnterTactics();
			Click("Home_Tactics/goLineUpTap/tab_03");

			// The captain may be the keeper; a set-piece taker may not.
			Assert.Contains(keeper.iPlayerID, Assign(1, first));
			// first fills both slot 1 and slot 2. Putting second into slot 2 then leaves slot 1
			// with first.
			Assert.DoesNotContain(keeper.iPlayerID, Assign(2, first));
			Assert.Equal(first.iPlayerID, Slot(1));
			Assert.Equal(first.iPlayerID, Slot(2));
			Assign(2, second);
			Assert.Equal(first.iPlayerID, Slot(1));
			Assert.Equal(second.iPlayerID, Slot(2));

			Click("Home_Tactics/mTA/slot_01/btnDel");
			Assert.Equal(0, Slot(1));
			Assert.True(Find("Home_Tactics/mTA/slot_01/btnOff").activeSelf);
			// After the delete, the manager's first key-player entry reads 9999 and the slot shows
			// btnOff again.
			Assert.Equal(9999u, Tactics_Mgr.I.m_fmt.iKeyPlayerUniqueIndex[0]);

			Click("Home_Tactics/goBottomButtonPick/btn_red");
			Assert.Equal(0, Slot(2));
			Assert.Equal(9999u, Tactics_Mgr.I.m_fmt.iKeyPlayerUniqueIndex[1]);
			// btn_red drops the unapplied slot-2 assignment. The client entry goes back to 9999,
			// and the server's stored entry also reads 9999.
			Assert.Equal(9999u, Stored().iKeyPlayerUniqueIndex[1]);
		}
	}
}
