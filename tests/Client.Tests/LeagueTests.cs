/*
 * Drives alice's client from login to the Home and league screens and compares what they show with
 * the server's World: the standings order and points, the day's schedule row and its filter popup,
 * a squad choice stored on a fixture, and the match-time labels around a kick-off. ToHome and
 * ToLeague each start the game from scene 2, so every test begins with a fresh login. Each waits
 * until its screen's labels or rows are filled before handing it back. Dispose closes the client
 * sockets first, then stops the server.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Client.Tests
{
	// The league screen and the match events against the server stand-in, whose world plays its leagues.
	public class LeagueTests : IDisposable
	{
		/// <summary>
		/// xUnit creates a new instance for each test, so each test gets its own server from
		/// Game.Server, which Dispose stops.
		/// </summary>
		readonly StandInServer m_server = Game.Server();

		public void Dispose()
		{
			ClientSocketManager.DisconnectAll();
			m_server.Stop();
		}

		/// <summary>
		/// Looked up in the world on every read, so it gives the team's current record and league
		/// as the test goes on.
		/// </summary>
		Team Alice { get { return m_server.World.FindAccount("alice").Team; } }

		// alice logs in, picks the first world and reaches Home.
		Home_Home ToHome()
		{
			Game.Start(2);
			Game.UseServer(m_server);
			Game.LogIn("alice", "alice123");
			Game.EnterFirstWorld();
			// The wait also needs _lbMatchTime filled, so Home's match time is already in when a
			// caller reads it.
			Game.Wait(() => GameObject.Find("Home_Home") != null && GameObject.Find("Home_Home").GetComponent<Home_Home>()._lbMatchTime.text != "");
			return GameObject.Find("Home_Home").GetComponent<Home_Home>();
		}

		Home_League ToLeague()
		{
			ToHome().SendMessage("sceneLeague");
			// At least one standings row must be in before the screen is returned.
			Game.Wait(() => GameObject.Find("Home_League") != null && GameObject.Find("Home_League").GetComponent<Home_League>()._gridLeagueList.transform.childCount > 0);
			return GameObject.Find("Home_League").GetComponent<Home_League>();
		}

		// The schedule page on today's tab, once its row is in.
		static Transform Schedule(Home_League league)
		{
			league.SendMessage("eventClickScheduleListShow");
			Transform grid = league._gridLeagueScheduleList.transform;
			// Waits for exactly one row, the single fixture of the day the open tab shows.
			Game.Wait(() => grid.childCount == 1);
			return grid;
		}

		static string Toast()
		{
			return GameObject.Find("Toast").GetComponent<Toast>()._lbMsg.text;
		}

		[Fact]
		public void StandingsListTheLeaguesTeamsByPointsWithTheOwnTeamMarked()
		{
			Home_League league = ToLeague();
			Transform grid = league._gridLeagueList.transform;
			Team[] table = Alice.League.Teams.OrderBy(t => t.Rank).ToArray();
			// Waits for the whole table, one row per team, since ToLeague only waited for the
			// first row.
			Game.Wait(() => grid.childCount == table.Length);

			UIFcmLeagueList[] rows = Enumerable.Range(0, grid.childCount).Select(i => grid.GetChild(i).GetComponent<UIFcmLeagueList>()).ToArray();
			Assert.Equal(table.Select(t => t.Name), rows.Select(r => r._lbTeamName.text));
			int[] points = rows.Select(r => int.Parse(r._lbPoint.text)).ToArray();
			// Points must read in non-increasing order, and the sum check rules out a list that is
			// sorted only because every value is 0.
			Assert.Equal(points.OrderByDescending(p => p), points);
			Assert.True(points.Sum() > 0);
			// Colour (255, 195, 66) marks the own team's name; only alice's row may carry it.
			Color marked = AMisc.SetColor(255, 195, 66);
			Assert.Equal(new[] { Alice.Name }, rows.Where(r => r._lbTeamName.color == marked).Select(r => r._lbTeamName.text));
		}

		[Fact]
		public void ScheduleShowsTheDaysMatchAndTheFilterHidesAnUncheckedType()
		{
			Home_League league = ToLeague();
			Transform grid = Schedule(league);
			Fixture today = m_server.World.Schedule(Alice).Single(m => m.Time.Date == DateTime.Today);
			// The row names the opponent: the away team when alice plays at home, else the home
			// team.
			Assert.Equal((today.Home == Alice ? today.Away : today.Home).Name, grid.GetChild(0).GetComponent<UIScheduleList_Popup>().lbClubName.text);

			// Uncheck the league type (the second row) and apply: the league's match is hidden.
			league.SendMessage("OnShowFilterPopup");
			GameObject filter = PopupManager.GetGameObject(PopupManager.PopupType._COMMON_DYNAMIC);
			Transform checks = filter.GetComponent<Popup_Dynamic>().getGrid().transform;
			// Six check rows, where row 0 acts as "All" and row 1 as the league type.
			Assert.Equal(6, checks.childCount);
			checks.GetChild(1).gameObject.SendMessage("OnClick");
			// Unchecking one type also clears the All box in row 0.
			Assert.False(checks.GetChild(0).FindChild("Checkbox").GetComponent<UICheckbox>().isChecked);
			// btn_menu01 applies the filter. The grid is checked at once with no wait, and the
			// filter label becomes text 78 followed by "+".
			filter.transform.FindChild("btn_menu01").gameObject.SendMessage("OnClick");
			Assert.Equal(0, grid.childCount);
			Assert.Equal(CommonTextData.I.getGameText(78) + "+", league.lbFilter.text);

			// "All" checks every type again.
			league.SendMessage("OnShowFilterPopup");
			// Clicking All in row 0 checks every type again; once applied, the day's row is back
			// and the label shows text 22172.
			checks.GetChild(0).gameObject.SendMessage("OnClick");
			filter.transform.FindChild("btn_menu01").gameObject.SendMessage("OnClick");
			Assert.Equal(1, grid.childCount);
			Assert.Equal(CommonTextData.I.getGameText(22172), league.lbFilter.text);
		}

		[Fact]
		public void SquadPickedForAComingMatchIsKeptAndShownAtTheNextRead()
		{
			Home_League league = ToLeague();
			Transform grid = Schedule(league);
			// The tab of the next match's day: once today's match has kicked off, that is tomorrow.
			Fixture next = m_server.World.Schedule(Alice).First(m => !m.Started);
			// Tab names are "tab_" plus the day of the week as two digits, e.g. Sunday gives
			// tab_00 and Wednesday tab_03.
			GameObject day = league._goScheduleListSubTap.transform.FindChild("tab_" + ((int)next.Time.DayOfWeek).ToString("00")).gameObject;
			day.SendMessage("OnClick");
			UIScheduleList_Popup row = grid.GetChild(0).GetComponent<UIScheduleList_Popup>();
			// Index 1 of _arrFmtNum is the second squad box, and toast text 1077 confirms the
			// choice.
			row._arrFmtNum[1].gameObject.SendMessage("OnClick");
			Game.Wait(() => Toast() == CommonTextData.I.getGameText(1077));

			// The server keeps the choice as squad number 2 on alice's side of the fixture, so box
			// index 1 maps to number 2.
			Assert.Equal(2, next.Formt[next.SideOf(Alice)]);
			Home_League.reqCompetitionLgMatchSchedule();
			// Asks for the schedule again and waits until the grid's row is a new object, so the
			// checks read rows built from the fresh reply, not the old row.
			Game.Wait(() => grid.childCount == 1 && grid.GetChild(0) != row.transform);
			day.SendMessage("OnClick");
			UICheckbox[] squads = grid.GetChild(0).GetComponent<UIScheduleList_Popup>()._arrFmtNum;
			// Only the second box is checked, which shows the stored squad came back from the
			// server.
			Assert.Equal(new[] { false, true, false }, squads.Select(c => c.isChecked));
		}

		[Fact]
		public void NextMatchIsAnnouncedKicksOffAndEndsAtHome()
		{
			Home_Home home = ToHome();
			// MatchSeconds of 3 and NextMatchIn(6) keep the wait for kick-off and full time short.
			m_server.World.MatchSeconds = 3;
			m_server.NextMatchIn(6);
			Fixture next = m_server.World.Schedule(Alice).First(m => !m.Started);
			Team opponent = next.Home == Alice ? next.Away : next.Home;

			// The five-minute warning, then the kick-off's toast; Home shows the match as soon, then live.
			Game.Wait(() => home._lbMatchTime.text == CommonTextData.I.getGameText(112));
			// The label first shows text 112; the toast naming the opponent then comes, with a 15f
			// timeout, before the label turns to text 111.
			Game.Wait(() => Toast().Contains(opponent.Name), 15f);
			Game.Wait(() => home._lbMatchTime.text == CommonTextData.I.getGameText(111));

			// Full time: Home asks again and shows the result in its record and the next match's countdown.
			Game.Wait(() => next.Played && home._lbVictory.text == Alice.Win + "W " + Alice.Draw + "D " + Alice.Loss + "L (Pts " + Alice.Points + ")", 15f);
			// Alice's games add up to exactly one more than World.PlayedRounds: the match just
			// played.
			Assert.Equal(World.PlayedRounds + 1, Alice.Win + Alice.Draw + Alice.Loss);
			// After full time the label shows a countdown of two digits, a colon and two digits,
			// e.g. 05:59.
			Game.Wait(() => System.Text.RegularExpressions.Regex.IsMatch(home._lbMatchTime.text, "^[0-9]{2}:[0-9]{2}$"));
		}
	}
}
