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
			Game.Start(2);
			Game.UseServer(m_server);
			Game.LogIn("alice", "alice123");
			Game.EnterFirstWorld();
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
			// The match of the world with the soonest goal at least ten minutes of play (3 s) ahead.
			int ahead = m_server.World.PlayedSeconds(round[0], DateTime.Now) + 600;
			Func<Fixture, int> next = x => x.Goals.SelectMany(g => g).Select(g => g.iTimeMin * 60 + g.iTimeSec).Where(t => t > ahead).DefaultIfEmpty(int.MaxValue).Min();
			Fixture m = round.OrderBy(next).First();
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
			UIMatchMentList goal = Enumerable.Range(0, lines.childCount).Select(i => lines.GetChild(i).GetComponent<UIMatchMentList>()).First(l => l.trCard.childCount == 1);
			string[] at = goal.lbTime.text.Trim('[', ']').Split(':');
			int second = int.Parse(at[0]) * 60 + int.Parse(at[1]);
			CommonUILeagueCenter.S_MatchResultGoal_V2 scored = m.Goals.SelectMany(g => g).First(g => g.iTimeMin * 60 + g.iTimeSec == second);
			Assert.Contains(new string(scored.strGoalPlayerName).TrimEnd('\0'), goal.lbMent.text);
			Assert.Equal(new[] { m.GoalsBy(0, second), m.GoalsBy(1, second) }, live.m_TeamScore);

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
