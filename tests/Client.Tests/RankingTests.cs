/*
 * Drives the ranking league screen from alice's Home and compares it with the server's World. It
 * covers the monthly table after a played ranking match, a search that is paired, one whose range
 * widens and then times out, one cancelled by a second press, and one refused without a schedule,
 * plus a friendly offer the client answers. The server here is built with new and only started in
 * ToRanking, so each test shapes World first, through pairings, removed matches or changed
 * timings, and then logs in. Searching tells whether the client's search timer runs; SearchOf
 * finds the server's open search for a team.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Client.Tests
{
	// The ranking league screen against the server stand-in: the monthly ranking, the ranking-match search, friendly offers.
	public class RankingTests : IDisposable
	{
		// Started at the login, so that a test sets its world up before the match clock runs.
		readonly StandInServer m_server = new StandInServer();

		public void Dispose()
		{
			ClientSocketManager.DisconnectAll();
			m_server.Stop();
		}

		World World { get { return m_server.World; } }
		Team Alice { get { return World.FindAccount("alice").Team; } }

		// alice logs in, picks the first world, reaches Home and opens the ranking league screen once its list is in.
		Home_CustomLeague ToRanking()
		{
			m_server.Start();
			Game.Start(2);
			Game.UseServer(m_server);
			Game.LogIn("alice", "alice123");
			Game.EnterFirstWorld();
			// A fund above 0 in GameInfo shows the team info has arrived before Home is left.
			Game.Wait(() => GameObject.Find("Home_Home") != null && GameInfo.Instance.stTeamInfo.i64Fund > 0);
			GameObject.Find("Home_Home").SendMessage("sceneCustomLeague");
			// The screen counts as ready once myInfo's points label is filled.
			Game.Wait(() => GameObject.Find("Home_CustomLeague") != null && GameObject.Find("Home_CustomLeague").GetComponent<Home_CustomLeague>().myInfo.GetComponent<UIFcmCustomLeague>().lb_num_point.text != "");
			return GameObject.Find("Home_CustomLeague").GetComponent<Home_CustomLeague>();
		}

		static void Search(Home_CustomLeague ranking)
		{
			ranking.goRankSubscribeBtn.SendMessage("OnClick");
		}

		/// <summary>
		/// IsInvoking stays true while RankingSearchTimer is scheduled on CommonTimerProcess.
		/// </summary>
		static bool Searching { get { return CommonTimerProcess.I.IsInvoking("RankingSearchTimer"); } }

		RankingSearch SearchOf(Team t)
		{
			// List.Find returns null when the team has no search, which the tests use to check a
			// search was removed.
			return World.Searches.Find(s => s.Team == t);
		}

		[Fact]
		public void RankingListsTheWorldsTeamsByPointsWithTheOwnRowMarked()
		{
			// alice and bob are paired for a ranking match, which the world plays at its first tick.
			Team bob = World.FindAccount("bob").Team;
			World.MatchSeconds = 0;
			// Both searches use range -1, the last "any" step of the widening test, so
			// PairSearches yields exactly one fixture.
			World.Search(Alice, -1, DateTime.Now);
			World.Search(bob, -1, DateTime.Now);
			Fixture match = World.PairSearches(DateTime.Now).Single();
			match.Time = DateTime.Now;

			Home_CustomLeague ranking = ToRanking();
			Assert.True(match.Played);
			Transform grid = ranking._scRankScrollControl._grid.transform;
			RankingRow[] table = World.Ranking(Alice.World, DateTime.Now.Year, DateTime.Now.Month).Values.OrderBy(r => r.Rank).ToArray();
			UIRankingListItem[] rows = Enumerable.Range(0, grid.childCount).Select(i => grid.GetChild(i).GetComponent<UIRankingListItem>()).ToArray();
			Assert.Equal(table.Select(r => r.Team.Name), rows.Select(r => r.lbTeamName.text));
			int[] points = rows.Select(r => int.Parse(r.lbPoint.text)).ToArray();
			Assert.Equal(points.OrderByDescending(p => p), points);
			Assert.Equal(new[] { Alice.Name }, rows.Where(r => r.lbTeamName.color == AMisc.SetColor(255, 195, 66)).Select(r => r.lbTeamName.text));

			RankingRow own = table.Single(r => r.Team == Alice);
			UIFcmCustomLeague mine = ranking.myInfo.GetComponent<UIFcmCustomLeague>();
			// The rank is followed by text 128, e.g. rank 3 shows as "3" plus that text.
			Assert.Equal(own.Rank + CommonTextData.I.getGameText(128), mine.lb_myRank.text);
			Assert.Equal(own.Points.ToString(), mine.lb_num_point.text);
			// The record holds exactly one game, the ranking match just played.
			Assert.Equal(1, int.Parse(mine.lb_num_win.text) + int.Parse(mine.lb_num_draw.text) + int.Parse(mine.lb_num_lose.text));
		}

		[Fact]
		public void SearchIsPairedAndTheMatchGoesIntoTheSchedule()
		{
			World.KeepSearching = true;
			Home_CustomLeague ranking = ToRanking();
			Search(ranking);
			GameObject found = PopupManager.GetGameObject(PopupManager.PopupType._COMMON_ALRAM_BTN_02_RANKING);
			Game.Wait(() => found.activeSelf);

			Fixture match = World.RankingLeague(Alice.World).Matches.Single(m => !m.Played);
			// SideOf gives alice's side, 0 or 1, so 1 minus it picks the other side; e.g. alice at
			// side 0 makes the opponent Side(1).
			Team opponent = match.Side(1 - match.SideOf(Alice));
			Assert.Null(opponent.Account);
			Assert.Equal(opponent.Name, found.GetComponent<Popup_Alram_Common>().lbTeamName.text);
			// Once the search is paired, the client's search timer has stopped.
			Assert.False(Searching);
			// Home's data asked again has the ranking match in the schedule.
			Game.Wait(() => GameInfo.Instance.listGameSchedule.Exists(s => s.eGamesType == FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_RANKINGLEAGUE && s.iOppTeamId == opponent.Id));
		}

		[Fact]
		public void SearchWidensItsRangeWithTimeThenTimesOut()
		{
			Home_CustomLeague ranking = ToRanking();
			Search(ranking);
			Game.Wait(() => Searching);
			// The first range sent is 30.
			Assert.Equal(30, SearchOf(Alice).Range);
			Assert.Equal(CommonTextData.I.getGameText(65160), ranking.lbRanking.text);

			// At 30, 60, 120 and 180 s of search the range sent widens to 70, 150, 300, then any.
			foreach (int[] step in new[] { new[] { 30, 70 }, new[] { 60, 150 }, new[] { 120, 300 }, new[] { 180, -1 } })
			{
				// Until waits on the client's elapsed search seconds with a 200f timeout that
				// covers the 180 s step, and Wait then checks that the server received the widened
				// range.
				Game.Until(() => CommonTimerProcess.I.m_iSearchSec >= step[0], 200f);
				Game.Wait(() => SearchOf(Alice).Range == step[1]);
			}
			// 180 s of search shows as 03:00.
			Assert.Equal("03:00", ranking.lbSearchSec.text);

			// The world's search time runs out: the timeout's toast, the timer and badge stopped.
			World.SearchSeconds = 0;
			Game.Wait(() => !Searching);
			Game.Wait(() => GameObject.Find("Toast").GetComponent<Toast>()._lbMsg.text == CommonTextData.I.getGameText(6027));
			Assert.False(ranking.goRankingSearch.activeSelf);
			Assert.False(ranking.lbSearchSec.gameObject.activeSelf);
			Assert.Null(SearchOf(Alice));
		}

		[Fact]
		public void SearchPressedAgainIsCancelled()
		{
			Home_CustomLeague ranking = ToRanking();
			Search(ranking);
			Game.Wait(() => Searching);
			Assert.True(ranking.goRankingSearch.activeSelf);

			// A second press while searching cancels the search: the alert shows text 6028, and
			// both the client's timer and the server's search are gone.
			Search(ranking);
			GameObject alert = PopupManager.GetGameObject(PopupManager.PopupType._COMMON_ALRAM_BTN_01);
			Game.Wait(() => alert.activeSelf);
			Assert.Equal(CommonTextData.I.getGameText(6028), alert.transform.FindChild("lb_detail").GetComponent<UILabel>().text);
			Assert.False(Searching);
			Assert.Null(SearchOf(Alice));
		}

		[Fact]
		public void SearchIsRefusedWithoutASchedule()
		{
			// Removes every league match in which alice plays a side (SideOf >= 0), leaving her
			// without a schedule.
			Alice.League.Matches.RemoveAll(m => m.SideOf(Alice) >= 0);
			Home_CustomLeague ranking = ToRanking();
			Search(ranking);
			GameObject alert = PopupManager.GetGameObject(PopupManager.PopupType._COMMON_ALRAM_BTN_01);
			// The alert is checked with no wait, so it must be up as soon as the button is
			// pressed.
			Assert.True(alert.activeSelf);
			Assert.Equal(CommonTextData.I.getGameText(65376), alert.transform.FindChild("lb_detail").GetComponent<UILabel>().text);
			// Running on for 1f gives a late search time to show up before the two checks.
			Game.Run(1f);
			Assert.False(Searching);
			Assert.Null(SearchOf(Alice));
		}

		[Fact]
		public void FriendlyOfferIsAnsweredOnItsOwnAndTheWorldKeepsTheAnswer()
		{
			// With OfferAfter at 0 an offer to alice comes at once, and the test passes when the
			// world holds it with Answer 0 set by the client without any input from the test.
			World.OfferAfter = 0;
			ToRanking();
			Game.Wait(() => World.Offers.Exists(o => o.To == Alice && o.Answer == 0));
		}
	}
}
