// Stand-in for the game server's ranking league: the monthly friendly ranking, the ranking-match search and its pairing, and the friendly offers.
using System;
using System.Collections.Generic;
using System.Linq;

public partial class League
{
	public bool Ranking;			// a world's ranking league: its matches are the ranking matches; it keeps no table
}

public partial class Fixture
{
	public League RankingLeague;	// the ranking league of a ranking match; null: a league match

	public FCMGameCommon.E_GAMES_TYPE_T Type { get { return RankingLeague != null ? FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_RANKINGLEAGUE : League.Type; } }
	public int GamesId(Team t) { return RankingLeague != null ? RankingLeague.Id : t.League.Id; }
}

public partial class Team
{
	public DateTime InSince;		// when the match clock first saw the account in (default: not in)
}

public class RankingRow
{
	public Team Team;
	public int Points = World.RankingStart, Games, Win, Draw, Rank;
}

public class RankingSearch
{
	public Team Team;
	public int Range;				// the points the opponent may be away; -1: any
	public DateTime Since;
}

public class FriendlyOffer
{
	public Team From, To;
	public DateTime Sent, MatchTime;
	public long Bet;
	public int? Answer;				// as the client sent it (REQ2_UFG_OfferAcceptReject's reply); null: none yet
}

public partial class World
{
	public const int RankingStart = 1000, RankingK = 16, RankingHistoryRounds = 3;
	// Seconds a search lasts before it times out (SERVER_RANKING_SEARCH_TIME); whether each world keeps
	// one of its computer teams searching (SERVER_RANKING_SEARCHING=1).
	public int SearchSeconds = Setting("SERVER_RANKING_SEARCH_TIME", 300);
	public bool KeepSearching = Setting("SERVER_RANKING_SEARCHING", 0) == 1;
	public int KickOffMinutes = 10;		// a paired match kicks off this much later
	public int OfferAfter = 10;			// seconds an account is in before the day's friendly offer reaches it
	public readonly List<RankingSearch> Searches = new List<RankingSearch>();
	public readonly List<FriendlyOffer> Offers = new List<FriendlyOffer>();

	static int Setting(string name, int value)
	{
		string s = Environment.GetEnvironmentVariable(name);
		return string.IsNullOrEmpty(s) ? value : int.Parse(s);
	}

	// The world's ranking league, made at first use with the ranking matches its computer teams
	// played earlier that day: three rounds, each team against another.
	public League RankingLeague(uint world)
	{
		League rl = Leagues.Find(l => l.Ranking && l.World == world);
		if (rl != null)
			return rl;
		rl = new League { Id = Leagues.Count + 1, World = world, Ranking = true };
		Leagues.Add(rl);
		List<Team> teams = Teams.Where(t => t.World == world && t.Account == null).ToList();
		for (int r = 0; r < RankingHistoryRounds; r++)
		{
			List<Team> order = teams.OrderBy(t => Hash(t.Id, r, 7)).ToList();
			for (int i = 0; i + 1 < order.Count; i += 2)
			{
				Fixture m = RankingMatch(rl, order[i], order[i + 1], Start.AddMinutes(-30 * (RankingHistoryRounds - r)));
				Play(m);
				Finish(m);
			}
		}
		return rl;
	}

	static Fixture RankingMatch(League rl, Team home, Team away, DateTime time)
	{
		Fixture m = new Fixture { Round = rl.Matches.Count + 1, Num = 1, Home = home, Away = away, Time = time, RankingLeague = rl };
		rl.Matches.Add(m);
		return m;
	}

	// A month's ranking of the world: each team's points, from 1000, moved by its ranking matches
	// played in the month (Elo, K 16), ranked by points among the teams that played.
	public Dictionary<Team, RankingRow> Ranking(uint world, int year, int month)
	{
		Dictionary<Team, RankingRow> rows = new Dictionary<Team, RankingRow>();
		foreach (Fixture m in RankingLeague(world).Matches.Where(m => m.Played && m.Time.Year == year && m.Time.Month == month).OrderBy(m => m.Time))
		{
			RankingRow h = Row(rows, m.Home), a = Row(rows, m.Away);
			double score = m.HomeGoals > m.AwayGoals ? 1 : (m.HomeGoals == m.AwayGoals ? 0.5 : 0);
			int delta = (int)Math.Round(RankingK * (score - 1 / (1 + Math.Pow(10, (a.Points - h.Points) / 400.0))));
			h.Points += delta;
			a.Points -= delta;
			h.Games++;
			a.Games++;
			if (score == 1) h.Win++;
			else if (score == 0) a.Win++;
			else { h.Draw++; a.Draw++; }
		}
		int rank = 0;
		foreach (RankingRow r in rows.Values.OrderByDescending(r => r.Points).ThenByDescending(r => r.Win).ThenBy(r => r.Team.Id))
			r.Rank = ++rank;
		return rows;
	}

	static RankingRow Row(Dictionary<Team, RankingRow> rows, Team t)
	{
		RankingRow r;
		if (!rows.TryGetValue(t, out r))
			rows[t] = r = new RankingRow { Team = t };
		return r;
	}

	// The team's row in this month's ranking (rank 0: it has not played).
	public RankingRow RankingOf(Team t)
	{
		DateTime now = DateTime.Now;
		return Row(Ranking(t.World, now.Year, now.Month), t);
	}

	// Starts the team's search, or sets the range of the one it has.
	public void Search(Team t, int range, DateTime now)
	{
		RankingSearch s = Searches.Find(x => x.Team == t);
		if (s == null)
			Searches.Add(s = new RankingSearch { Team = t, Since = now });
		s.Range = range;
	}

	// Pairs the searches of each world whose teams' points are within the range of both, the nearest
	// first; the earlier searcher plays at home, KickOffMinutes later.
	public List<Fixture> PairSearches(DateTime now)
	{
		List<Fixture> made = new List<Fixture>();
		Dictionary<Team, int> points = Searches.ToDictionary(s => s.Team, s => RankingOf(s.Team).Points);
		Func<RankingSearch, RankingSearch, bool> within = (a, b) => a.Range < 0 || Math.Abs(points[a.Team] - points[b.Team]) <= a.Range;
		foreach (RankingSearch a in Searches.OrderBy(s => s.Since).ToList())
		{
			if (!Searches.Contains(a))
				continue;
			RankingSearch b = Searches.Where(x => x != a && x.Team.World == a.Team.World && within(a, x) && within(x, a))
				.OrderBy(x => Math.Abs(points[a.Team] - points[x.Team])).ThenBy(x => x.Since).FirstOrDefault();
			if (b == null)
				continue;
			Searches.Remove(a);
			Searches.Remove(b);
			made.Add(RankingMatch(RankingLeague(a.Team.World), a.Team, b.Team, now.AddMinutes(KickOffMinutes)));
		}
		return made;
	}

	// With KeepSearching, each world with no computer team searching puts its first one with no
	// ranking match to play into the search, at any range.
	public void KeepOneSearching(DateTime now)
	{
		if (!KeepSearching)
			return;
		foreach (uint w in Teams.Select(t => t.World).Distinct().ToList())
		{
			if (Searches.Exists(s => s.Team.World == w && s.Team.Account == null))
				continue;
			League rl = RankingLeague(w);
			Team t = Teams.Where(x => x.World == w && x.Account == null && !rl.Matches.Exists(m => !m.Played && m.SideOf(x) >= 0)).OrderBy(x => x.Id).FirstOrDefault();
			if (t != null)
				Search(t, -1, now);
		}
	}

	// The day's friendly offer to each account team in for OfferAfter seconds: from the computer team
	// of its world nearest it in ranking points, for noon the next day, a hundredth of that team's fund bet.
	public List<FriendlyOffer> OffersDue(DateTime now)
	{
		List<FriendlyOffer> due = new List<FriendlyOffer>();
		foreach (Team t in Teams.Where(x => x.Account != null))
		{
			if (!Online(t))
			{
				t.InSince = default(DateTime);
				continue;
			}
			if (t.InSince == default(DateTime))
				t.InSince = now;
			if ((now - t.InSince).TotalSeconds < OfferAfter || Offers.Exists(o => o.To == t && o.Sent.Date == now.Date))
				continue;
			Dictionary<Team, RankingRow> rows = Ranking(t.World, now.Year, now.Month);
			int p = Row(rows, t).Points;
			Team from = Teams.Where(x => x.World == t.World && x.Account == null).OrderBy(x => Math.Abs(Row(rows, x).Points - p)).ThenBy(x => x.Id).FirstOrDefault();
			if (from == null)
				continue;
			FriendlyOffer o = new FriendlyOffer { From = from, To = t, Sent = now, MatchTime = now.Date.AddDays(1).AddHours(12), Bet = from.Fund / 100 };
			Offers.Add(o);
			due.Add(o);
		}
		return due;
	}
}

public partial class GameService
{
	Connection ConnOf(Team t)
	{
		return t.Account != null && t.Account.EnteredWorld == t.World ? t.Account.GameConn : null;
	}

	static CommonUILeagueCenter.S_FriendlyRankingList_V2 RankingEntry(RankingRow r)
	{
		Team t = r.Team;
		return new CommonUILeagueCenter.S_FriendlyRankingList_V2 { iRank = r.Rank, iNationId = t.Nation, iCityId = t.City, iTeamId = t.Id, strTeamName = Wire.Chars(t.Name, 50),
			iRankingPoint = r.Points, iGames = r.Games, iWin = r.Win, iDraw = r.Draw };
	}

	// 5307 (year, month) → 5407: size, the ranking's time, i32 the team's ranking matches still to
	// play, i32 count (the ranked teams and one more), the ranked teams by rank, the team's own row,
	// then its own row as it is now.
	void RankingList(Connection c, BitStream req, Team t)
	{
		int year = req.ReadInt(), month = req.ReadInt();
		Dictionary<Team, RankingRow> rows = world.Ranking(t.World, year, month);
		RankingRow own;
		if (!rows.TryGetValue(t, out own))
			own = new RankingRow { Team = t };
		BitStream bs = Wire.Reply(CLASS, ProtocolLeagueCenter.RESPONSE2_LeagueCenter_FriendlyRankingList, OK);
		int at = Wire.BeginSize(bs);
		Wire.Write(bs, Wire.Time(DateTime.Now));
		bs.Add(world.RankingLeague(t.World).Matches.Count(m => !m.Played && m.SideOf(t) >= 0));
		bs.Add(rows.Count + 1);
		foreach (RankingRow r in rows.Values.OrderBy(r => r.Rank))
			Wire.Write(bs, RankingEntry(r));
		Wire.Write(bs, RankingEntry(own));
		Wire.Write(bs, RankingEntry(own));
		Wire.EndSize(bs, at);
		c.Send(bs);
	}

	// 6506 (range: 0 stops the search, -1 any; betting) → 6605: result 1 for a search started or
	// widened, 0 and the match when paired (to both sides), 4 for a search stopped.
	void RankingSearch(Connection c, BitStream req, Team t)
	{
		int range = req.ReadInt();
		req.ReadInt();
		if (range == 0)
		{
			world.Searches.RemoveAll(s => s.Team == t);
			m_server.Print("ranking: " + t.Name + " stops searching");
			c.Send(Wire.Reply(CLASS, ProtocolGameUFG.RET2_UFG_Ranking, 4));
			return;
		}
		world.Search(t, range, DateTime.Now);
		m_server.Print("ranking: " + t.Name + " searches within " + range);
		if (!Pair(DateTime.Now).Exists(m => m.SideOf(t) >= 0))
			c.Send(Wire.Reply(CLASS, ProtocolGameUFG.RET2_UFG_Ranking, 1));
	}

	// The pairs the world makes, each told to both sides: 6605 result 0, i32 0, S_UFG_Ranking_GameInfo.
	List<Fixture> Pair(DateTime now)
	{
		List<Fixture> made = world.PairSearches(now);
		foreach (Fixture m in made)
		{
			m_server.Print("ranking: " + m.Home.Name + " - " + m.Away.Name + " at " + m.Time.ToString("HH:mm:ss"));
			RankingRow[] rows = { world.RankingOf(m.Home), world.RankingOf(m.Away) };
			for (int s = 0; s < 2; s++)
			{
				Connection conn = ConnOf(m.Side(s));
				if (conn == null)
					continue;
				BitStream bs = Wire.Reply(CLASS, ProtocolGameUFG.RET2_UFG_Ranking, OK);
				bs.Add(0);
				Wire.Write(bs, new UIUFG.S_UFG_Ranking_GameInfo { teamId = new[] { m.Home.Id, m.Away.Id }, teamName1 = Wire.Chars(m.Home.Name, 50), teamName2 = Wire.Chars(m.Away.Name, 50),
					rankingPoint = new[] { rows[0].Points, rows[1].Points }, rank = new[] { rows[0].Rank, rows[1].Rank }, matchTime = Wire.Time(m.Time) });
				conn.Send(bs);
			}
		}
		return made;
	}

	// The ranking clock: a search past its time is answered 3; then the world keeps its computer team
	// searching, pairs the searches and sends the day's friendly offers (6602, result = the offering
	// team, S_UFG_Offer_Step3).
	public void RankingClock(DateTime now)
	{
		foreach (RankingSearch s in world.Searches.Where(s => (now - s.Since).TotalSeconds >= world.SearchSeconds).ToList())
		{
			world.Searches.Remove(s);
			Connection conn = ConnOf(s.Team);
			if (conn != null)
			{
				m_server.Print("ranking: " + s.Team.Name + " found no opponent");
				conn.Send(Wire.Reply(CLASS, ProtocolGameUFG.RET2_UFG_Ranking, 3));
			}
		}
		world.KeepOneSearching(now);
		Pair(now);
		foreach (FriendlyOffer o in world.OffersDue(now))
		{
			BitStream bs = Wire.Reply(CLASS, ProtocolGameUFG.RET_UFG_Offer_Step3, o.From.Id);
			Wire.Write(bs, new UIUFG.S_UFG_Offer_Step3 { offerTeamGamesType = (int)League.Type, offerTeamGamesLevel = League.Level, bettingMoneyAmount = o.Bet,
				offerTeamName = Wire.Chars(o.From.Name, 50), matchTime = Wire.Time(o.MatchTime) });
			m_server.Print("offer: " + o.From.Name + " offers " + o.To.Name + " a friendly");
			ConnOf(o.To).Send(bs);
		}
	}

	// 6502 (i32 answer, i32 offering team, the match time, i64 bet) → 6603: the open offer from that
	// team keeps the answer; FAIL when there is none.
	void OfferAnswer(Connection c, BitStream req, Team t)
	{
		int answer = req.ReadInt(), from = req.ReadInt();
		FriendlyOffer o = world.Offers.Find(x => x.To == t && x.From.Id == from && x.Answer == null);
		if (o != null)
		{
			o.Answer = answer;
			m_server.Print("offer: " + t.Name + " answers " + answer + " to " + o.From.Name);
		}
		c.Send(Wire.Reply(CLASS, ProtocolGameUFG.RET2_UFG_OfferAcceptReject, o != null ? OK : FAIL));
	}
}
