using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Client.Tests
{
	// The live match viewer against the server stand-in's match server, opened as Lua opens it.
	public class LiveMatchTests : IDisposable
	{
		readonly StandInServer m_server = Game.Server();

		public void Dispose()
		{
			ClientSocketManager.DisconnectAll();
			m_server.Stop();
		}

		// alice logs in, picks the first world and reaches Home.
		Team ToHome()
		{
			GameInfo.Instance.LogOut();
			Game.Start(2);
			Game.UseServer(m_server);
			Host.Frame(1f / 30f);
			Intro_Login login = GameObject.Find("Intro_Login").GetComponent<Intro_Login>();
			login._inputLoginID.text = "alice";
			login.SendMessage("submitID");
			login._inputLoginPassword.text = "alice123";
			login.SendMessage("submitPassword");
			login.SendMessage("eventClickLogin");
			GameObject list = PopupManager.GetGameObject(PopupManager.PopupType._LOGIN_SERVER_LIST);
			Game.Wait(() => list.activeSelf);
			list.GetComponent<PopupServerList>().gridServer.transform.GetChild(0).gameObject.SendMessage("OnClick");
			list.transform.FindChild("btn_OK").gameObject.SendMessage("OnClick");
			Game.Wait(() => GameObject.Find("Home_Home") != null && GameObject.Find("Home_Home").GetComponent<Home_Home>()._lbMatchTime.text != "");
			return m_server.World.FindAccount("alice").Team;
		}

		// What a Lua script does to watch a match: the request through Gl._gameNet.
		static void Watch(League lg, Fixture m)
		{
			Assert.Equal(0, TelneDor.Instance.GetInterface().lua_dostring("Gl._gameNet('REQUEST_MatchServer_MatchLiveBroadcast', 1, " + lg.Id + ", " + m.ScheduleId + ")"));
		}

		static void Click(Transform button)
		{
			button.gameObject.SendMessage("OnClick");
		}

		[Fact]
		public void ViewerFollowsAMatchOnAirWithItsCommentaryScoreInfoAndLineupsThenReturnsHome()
		{
			Team alice = ToHome();
			m_server.World.MatchSeconds = 30;
			m_server.NextMatchIn(0);
			Fixture[] round = m_server.World.Leagues.Where(l => l.World == alice.World).SelectMany(l => l.Matches).Where(x => x.Time <= DateTime.Now).Where(x => !x.Played).ToArray();
			Game.Wait(() => round.All(x => x.Result[1] != null));
			// The match of the world whose first goal after the fifth minute comes soonest.
			Fixture m = round.Where(x => x.Goals.Any(g => g.Any(y => y.iTimeMin >= 5))).OrderBy(x => x.Goals.SelectMany(g => g).Where(y => y.iTimeMin >= 5).Min(y => y.iTimeMin)).First();
			Watch(m.Home.League, m);

			Game.Wait(() => GameObject.Find("LiveMatch") != null && GameObject.Find("LiveMatch").GetComponent<LiveMatch>().lbScore.text != "");
			LiveMatch live = GameObject.Find("LiveMatch").GetComponent<LiveMatch>();
			Assert.Equal(new[] { m.Home.Name, m.Away.Name }, live.lbTeamName.Select(l => l.text.TrimEnd('\0')));
			Assert.All(live.trEmblem, e => Assert.NotNull(e.GetComponentInChildren<testEdit>()));
			Game.Wait(() => live.trEmblem.All(e => e.GetComponentInChildren<testEdit>().renderer.material.mainTexture != null));
			string score = live.lbScore.text;
			Assert.Equal(CommonTextData.I.getGameText(22210), live.lbTime.text);

			// A goal comes: a commentary line with the scorer's card, and the score goes up.
			Transform lines = live.m_LMB.grid.transform;
			Game.Wait(() => live.lbScore.text != score, 30f);
			UIMatchMentList goal = lines.GetChild(lines.childCount - 1).GetComponent<UIMatchMentList>();
			Assert.NotEqual("", goal.lbMent.text);
			Assert.Equal(1, goal.trCard.childCount);
			int[] goals = { m.GoalsBy(0, m_server.World.PlayedSeconds(m, DateTime.Now)), m.GoalsBy(1, m_server.World.PlayedSeconds(m, DateTime.Now)) };
			Assert.Equal(goals[0] + goals[1], live.m_TeamScore.Sum());

			// The info tab: the figures so far and a row per goal.
			Transform tabs = live.transform.FindChild("pl_tab");
			Click(tabs.FindChild("tab_02"));
			Game.Wait(() => live.m_LMI.gameObject.activeSelf && live.m_LMI.gridLeft.transform.childCount + live.m_LMI.gridRight.transform.childCount > 0);
			Assert.True(int.Parse(live.m_LMI.lbLeftInfo[0].text) >= live.m_TeamScore[0]);
			Assert.Equal(100, int.Parse(live.m_LMI.lbLeftInfo[2].text) + int.Parse(live.m_LMI.lbRightInfo[2].text));
			Assert.False(live.m_LMB.gameObject.activeSelf);

			// The line-up tab: eleven cards of the home side, then of the away side.
			Click(tabs.FindChild("tab_03"));
			LiveMatchLineup lineup = live.m_LML;
			Assert.True(lineup.gameObject.activeSelf);
			Assert.Equal(11, lineup.GetComponentsInChildren<UIFcmTeamSmallCard>().Length);
			Game.Until(() => lineup.lbTeamName[1].text.TrimEnd('\0') == m.Away.Name);
			Click(lineup.goCheckTeam[1].transform);
			string[] away = lineup.GetComponentsInChildren<UIFcmTeamSmallCard>().Select(c => new string(c.teamPlayerInfo.strPlayerName)).ToArray();
			Assert.Equal(11, away.Length);
			Assert.All(away, n => Assert.Contains(m.Lines[1], r => new string(r.strPlayerName) == n));

			// Exit: back to Home.
			Click(live.transform.FindChild("btn_exit"));
			Game.Wait(() => GameObject.Find("Home_Home") != null);
		}

		[Fact]
		public void MatchNotOnAirGivesItsToast()
		{
			Team alice = ToHome();
			Watch(alice.League, m_server.World.Schedule(alice).First(x => x.Played));
			Game.Wait(() => GameObject.Find("Toast").GetComponent<Toast>()._lbMsg.text == CommonTextData.I.getGameText(21008));
			Assert.Null(GameObject.Find("LiveMatch"));
		}
	}
}
