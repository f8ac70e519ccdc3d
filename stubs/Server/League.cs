// Stand-in for the game, league and match servers' league side: standings, schedules, squads per match, match reports, best XI, scorers, and the match events.
using System;
using System.Collections.Generic;
using System.Linq;
using LC = CommonUILeagueCenter;
using EventType = FCMGameCommon.E_LeagueEventType;

public partial class GameService
{
	public const byte CLASS_MATCH = 111;

	// The league of a request's type, nation, city, level and node in the team's world (the rookie
	// league with no node: the city's league the team has joined since); null: none.
	League LeagueOf(Team t, BitStream req)
	{
		FCMGameCommon.E_GAMES_TYPE_T type = (FCMGameCommon.E_GAMES_TYPE_T)req.ReadInt();
		int nation = req.ReadInt(), city = req.ReadInt(), level = req.ReadInt(), node = req.ReadInt();
		bool bJoined = type == FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_ROOKIELEAGUE && node <= 0 && !t.Rookie;
		return bJoined || type == League.Type && level == League.Level && node == League.Node ? world.FindLeague(t.World, nation, city) : null;
	}

	// 5404: size, i32 count, per city (city, type, level, level 1/2/3 node counts), i32 opened types, i32 national leagues.
	void CityGamesLevel(Connection c, int nation, Team t)
	{
		BitStream bs = Wire.Reply(CLASS, ProtocolLeagueCenter.RESPONSE2_LeagueCenter_SystemGames_AllCityGamesLevel, OK);
		int at = Wire.BeginSize(bs);
		List<League> leagues = world.Leagues.Where(l => l.World == t.World && l.Nation == nation).OrderBy(l => l.City).ToList();
		bs.Add(leagues.Count);
		foreach (League lg in leagues)
		{
			bs.Add(lg.City);
			bs.Add((int)League.Type);
			bs.Add(League.Level);
			bs.Add(1);
			bs.Add(0);
			bs.Add(0);
		}
		bs.Add(0);
		bs.Add(0);
		Wire.EndSize(bs, at);
		c.Send(bs);
	}

	// 5317 → 5417: size, i32 schedules (1: the league's), its spec, i32 team count, S_lgTeam_V2 per team.
	void SystemGames(Connection c, BitStream req, Team t)
	{
		if (req.ReadInt() > 0)
			Wire.ReadFCMString(req);
		League lg = LeagueOf(t, req);
		BitStream bs = Wire.Reply(CLASS, ProtocolLeagueCenter.RET3_LeagueCenter_SystemGames, OK);
		int at = Wire.BeginSize(bs);
		bs.Add(lg != null ? 1 : 0);
		if (lg != null)
		{
			foreach (int v in new[] { lg.Nation, lg.City, (int)League.Type, League.Level, League.Node, 1, 0, 0, 0, 1, 0, 1, 0, 0, 0 })
				bs.Add(v);
			bs.Add(lg.Teams.Count);
			foreach (Team x in lg.Teams)
			{
				Wire.Write(bs, new LC.S_lgTeam_V2 { iTeamId = x.Id, iTeamRank = x.Rank, iGroupNum = 1, strTeamName = Wire.Chars(x.Name, 50), iNationId = x.Nation, iCityId = x.City,
					iGames = x.Win + x.Draw + x.Loss, iWin = x.Win, iDraw = x.Draw, iGoal = x.GoalsFor, iConc = x.GoalsAgainst, iPoint = x.Points,
					iIsComputerTeam = x.Account == null ? 1 : 0, stEmblem = x.Emblem });
			}
		}
		Wire.EndSize(bs, at);
		c.Send(bs);
	}

	// 2107/282 (i32 team, i32 previous season) → 2209: i32 size, i16 283, i32 error, u16 count, the
	// team's matches latest first (the client turns them round).
	void LeagueDispatcher(Connection c, BitStream req, Team mine)
	{
		req.ReadInt();
		short sub = req.ReadShort();
		if (sub != (short)ProtocolClientToGamePacketDispatcher.PACKETTYPE.EPT_COMPETITION_REQ_COMPETITION_LG_MATCH_SCHEDULE)
		{
			m_server.Print("game: no answer for 2107/" + sub);
			return;
		}
		Team t = TeamOf(req.ReadInt(), mine);
		bool bPrev = req.ReadInt() != 0;
		List<Fixture> schedule = bPrev ? new List<Fixture>() : world.Schedule(t);
		BitStream bs = new BitStream();
		bs.Add(CLASS_LEAGUE);
		bs.Add(ProtocolClientToLeague.RESPONSE2_PacketDispatcher_Main_LeagueServer);
		int at = Wire.BeginSize(bs);
		bs.Add((short)ProtocolClientToGamePacketDispatcher.PACKETTYPE.EPT_COMPETITION_RET_COMPETITION_LG_MATCH_SCHEDULE);
		bs.Add(OK);
		bs.Add((ushort)schedule.Count);
		for (int i = schedule.Count - 1; i >= 0; i--)
			Wire.Write(bs, ScheduleEntry(schedule[i], t));
		Wire.EndSize(bs, at);
		c.Send(bs);
	}

	PacketStruct.stCompetitionMatchSchedule ScheduleEntry(Fixture m, Team t)
	{
		int s = m.SideOf(t);
		Team opp = m.Side(1 - s);
		int played = world.PlayedSeconds(m, DateTime.Now);
		int goal = m.GoalsBy(s, played), conc = m.GoalsBy(1 - s, played);
		PacketStruct.stCompetitionMatchSchedule e = new PacketStruct.stCompetitionMatchSchedule { iGamesId = m.GamesId(t), iScheduleId = m.ScheduleId, strGamesTitle = "",
			eGamesType = m.Type, iGamesLevel = League.Level, eGroupCount = 1, bLg = true, iRoundNum = m.Round, iGroupNum = 1, iMatchNum = m.Num,
			iMatchPlaceId = m.Home.Id, isLeftSideTeam = s == 1 ? 1 : 0, iGoal = goal, iConc = conc, iOppTeamId = opp.Id, strOppTeamName = opp.Name,
			iTeamFormtNum = m.Formt[s], iTeamFormtCount = 3, iMatchServerId = 1, timeMatch = Wire.Time(m.Time),
			eMatchState = m.Played ? CommonLeagueServer.E_MatchState.MATCH_STATE_FINISHED : (m.Started ? CommonLeagueServer.E_MatchState.MATCH_STATE_PLAYING : CommonLeagueServer.E_MatchState.MATCH_STATE_WAIT) };
		if (m.Played)
			Result(goal, conc, out e.eMatchResultType, out e.eMatchResult);
		return e;
	}

	Fixture FindMatch(Team t, int gamesId, int scheduleId)
	{
		League lg = world.Leagues.Find(l => l.Id == gamesId && l.World == t.World);
		return lg == null ? null : lg.Matches.Find(m => m.ScheduleId == scheduleId);
	}

	// 5315: ten (games, schedule, squad) entries; the team's own matches not yet kicked off take the squad. 5415: the result.
	void SquadUpdate(Connection c, BitStream req, Team t)
	{
		int result = OK;
		for (int i = 0; i < LC.MAX_GAMES_SCHEDULE_TEAM_FORMT_NUM_UPDATE_COUNT; i++)
		{
			int gamesId = req.ReadInt(), scheduleId = req.ReadInt(), formt = req.ReadInt();
			if (gamesId == 0)
				continue;
			Fixture m = FindMatch(t, gamesId, scheduleId);
			if (m == null || m.SideOf(t) < 0 || m.Started || formt < 1 || formt > 3)
				result = FAIL;
			else
				m.Formt[m.SideOf(t)] = formt;
		}
		c.Send(Wire.Reply(CLASS, ProtocolLeagueCenter.RESPONSE2_LeagueCenter_GamesSchedule_TeamFormt_Update, result));
	}

	// 5306 (games, schedule, previous season) → 5406: size, both sides' S_MatchResult_VM, then per
	// side its players, per side its goals, per side its shoot-out kicks, and the team colours.
	void MatchReport(Connection c, BitStream req, Team t)
	{
		Fixture m = FindMatch(t, req.ReadInt(), req.ReadInt());
		if (req.ReadInt() != 0 || m == null || !m.Played)
		{
			c.Send(Wire.Reply(CLASS, ProtocolLeagueCenter.RESPONSE2_LeagueCenter_GamesSchedule_DetailView, FAIL));
			return;
		}
		BitStream bs = Wire.Reply(CLASS, ProtocolLeagueCenter.RESPONSE2_LeagueCenter_GamesSchedule_DetailView, OK);
		int at = Wire.BeginSize(bs);
		Wire.Write(bs, m.Result[0]);
		Wire.Write(bs, m.Result[1]);
		foreach (var list in new System.Collections.IList[] { m.Lines[0], m.Lines[1], m.Goals[0], m.Goals[1] })
		{
			bs.Add(list.Count);
			foreach (object o in list)
				Wire.Write(bs, o);
		}
		bs.Add(0);
		bs.Add(0);
		bs.Add(0);
		Wire.EndSize(bs, at);
		c.Send(bs);
	}

	// A league's players over its played matches: games, goals, assists and the sum of ratings.
	class Season { public Team Team; public LC.S_MatchResultPlayer_V2 Line; public int Games, Goals, Assists; public double Points; }

	static List<Season> Seasons(League lg)
	{
		Dictionary<int, Season> all = new Dictionary<int, Season>();
		foreach (Fixture m in lg.Matches.Where(m => m.Played))
			for (int s = 0; s < 2; s++)
				foreach (LC.S_MatchResultPlayer_V2 r in m.Lines[s].Where(r => r.iStartingTeamFormtIndex < 11))
				{
					Season p;
					if (!all.TryGetValue(r.iPlayerID, out p))
						all[r.iPlayerID] = p = new Season { Team = m.Side(s), Line = r };
					p.Games++;
					p.Goals += r.iGoal;
					p.Assists += r.iAssist;
					p.Points += r.fPoint;
				}
		return all.Values.ToList();
	}

	// 5301 → 5401: size, i32 1, i32 count, S_Best11Player_V2 per place of the line-up: for each
	// place the best average rating among the players whose best position it is.
	void BestEleven(Connection c, BitStream req, Team t)
	{
		League lg = LeagueOf(t, req);
		List<Season> all = lg != null ? Seasons(lg) : new List<Season>();
		List<LC.S_Best11Player_V2> best = new List<LC.S_Best11Player_V2>();
		for (int k = 0; k < 11 && all.Count > 0; k++)
		{
			Season p = all.Where(x => (int)x.Line.eStartingBestPosAbType == World.BestPos(k)).OrderByDescending(x => x.Points / x.Games).ThenBy(x => x.Line.iPlayerID).FirstOrDefault();
			if (p == null)
				continue;
			all.Remove(p);
			best.Add(new LC.S_Best11Player_V2 { iTeamId = p.Team.Id, strTeamName = Wire.Chars(p.Team.Name, 50), iFormationNum = k + 1, iPlayerID = p.Line.iPlayerID,
				strPlayerName = p.Line.strPlayerName, iResImgId = p.Line.iResImgId, iTeamNationId = p.Team.Nation, iTeamCityId = p.Team.City, iCostLevel = p.Line.iStartingCostLevel,
				eBestPosAbType = p.Line.eStartingBestPosAbType, eLicenseType = p.Line.eLicenseType, iCondition = 100, licenseNumber = p.Line.lincenseNumber });
		}
		BitStream bs = Wire.Reply(CLASS, ProtocolLeagueCenter.RESPONSE2_LeagueCenter_SystemGames_Best11Players, OK);
		int at = Wire.BeginSize(bs);
		bs.Add(best.Count > 0 ? 1 : 0);
		if (best.Count > 0)
		{
			bs.Add(best.Count);
			foreach (LC.S_Best11Player_V2 b in best)
				Wire.Write(bs, b);
		}
		Wire.EndSize(bs, at);
		c.Send(bs);
	}

	// 5302 → 5402: size, i32 1, the top ten scorers, then the top ten by assists (S_PlayerRanking_V2, value = goals or assists).
	void Scorers(Connection c, BitStream req, Team t)
	{
		League lg = LeagueOf(t, req);
		List<Season> all = lg != null ? Seasons(lg) : new List<Season>();
		BitStream bs = Wire.Reply(CLASS, ProtocolLeagueCenter.RESPONSE2_LeagueCenter_SystemGames_PlayerRanking, OK);
		int at = Wire.BeginSize(bs);
		bs.Add(1);
		foreach (Func<Season, int> value in new Func<Season, int>[] { p => p.Goals, p => p.Assists })
		{
			List<Season> top = all.Where(p => value(p) > 0).OrderByDescending(value).ThenBy(p => p.Games).ThenBy(p => p.Line.iPlayerID).Take(10).ToList();
			bs.Add(top.Count);
			foreach (Season p in top)
			{
				Wire.Write(bs, new LC.S_PlayerRanking_V2 { iTeamId = p.Team.Id, iPlayerId = p.Line.iPlayerID, iResImgId = p.Line.iResImgId, strPlayerName = p.Line.strPlayerName,
					strTeamName = Wire.Chars(p.Team.Name, 50), iCostLevel = p.Line.iStartingCostLevel, eBestPosAbType = p.Line.eStartingBestPosAbType, enLicenseType = p.Line.eLicenseType,
					iCondition = 100, iTeamNationId = p.Team.Nation, iTeamCityId = p.Team.City, iRankingValue = value(p), iGames = p.Games, licenseNumber = p.Line.lincenseNumber });
			}
		}
		Wire.EndSize(bs, at);
		c.Send(bs);
	}

	// The world's match events to that side's account, if it is in: 2201 (result = the event) for the
	// five-minute warning (size, S_MatchOnAirInfo) and the post-match message (size); from the match
	// server 2600 at kick-off (size, S_StartMatchInfo) and 2608 at full time.
	public void MatchEvent(Fixture m, int side, EventType ev)
	{
		Team t = m.Side(side);
		Connection c = t.Account != null && t.Account.EnteredWorld == t.World ? t.Account.GameConn : null;
		if (c == null)
			return;
		BitStream bs;
		if (ev == EventType.EVENT_START_MATCH)
		{
			bs = Wire.Reply(CLASS_MATCH, ProtocolMatchServer.RESPONSE_MatchServer_StartMatch, OK);
			int at = Wire.BeginSize(bs);
			Wire.Write(bs, new CommonMatchServer.S_StartMatchInfo { iGamesType = (int)m.Type, iTeamNameID = new[] { m.Home.Id, m.Away.Id },
				strTeamName1 = Wire.Chars(m.Home.Name, 50), strTeamName2 = Wire.Chars(m.Away.Name, 50) });
			Wire.EndSize(bs, at);
		}
		else if (ev == EventType.EVENT_END_MATCH)
			bs = Wire.Reply(CLASS_MATCH, ProtocolMatchServer.RESPONSE_MatchServer_MatchLiveBroadcastEnd_V2, OK);
		else
		{
			bs = Wire.Reply(CLASS_LEAGUE, ProtocolClientToLeague.RESPONSE_LeagueServer_MatchEventMessage, (int)ev);
			int at = Wire.BeginSize(bs);
			if (ev == EventType.EVENT_FIVE_MINUTES_MATCH)
			{
				Wire.Write(bs, new CommonLeagueServer.S_MatchOnAirInfo { iGamesType = (int)m.Type, iRoundNum = m.Round, iMmatchNum = m.Num, iGroupNum = 1, iMmatchNode = League.Node,
					aiTeamId = new[] { m.Home.Id, m.Away.Id }, strTeamName1 = Wire.Chars(m.Home.Name, 50), strTeamName2 = Wire.Chars(m.Away.Name, 50), strGamesTitle = new char[50],
					aiTeamCityID = new[] { m.Home.City, m.Away.City }, aiTeamNationID = new[] { m.Home.Nation, m.Away.Nation } });
			}
			Wire.EndSize(bs, at);
		}
		m_server.Print("match " + m.Home.Name + " - " + m.Away.Name + ": " + ev + " to " + t.Account.Id);
		c.Send(bs);
	}
}

// A team made by the wizard waits in the rookie league, with no node, until the world forms the
// rookie leagues at the next hh:55 (the time the client counts down to); then it plays in its city's league.
public partial class Team
{
	public DateTime Joins;
	public bool Rookie { get { return DateTime.Now < Joins; } }

	public static DateTime RookieLeagueFormed(DateTime now)
	{
		DateTime at = now.Date.AddHours(now.Hour).AddMinutes(55);
		return at > now ? at : at.AddHours(1);
	}
}

public partial class StandInServer
{
	System.Threading.Timer m_matchClock;

	// The world's match clock, twice a second under the server's lock. SERVER_NEXT_MATCH puts each
	// league's next round that many seconds away.
	void StartMatchClock()
	{
		string next = Environment.GetEnvironmentVariable("SERVER_NEXT_MATCH");
		if (!string.IsNullOrEmpty(next))
			NextMatchIn(int.Parse(next));
		World.OnMatchEvent = Game.MatchEvent;
		m_matchClock = new System.Threading.Timer(_ =>
		{
			lock (m_lock)
			{
				try { World.PlayMatches(DateTime.Now); Game.Broadcast(DateTime.Now); Game.RankingClock(DateTime.Now); World.EndTrainings(DateTime.Now); }
				catch (Exception e) { Print("match clock: " + e); }
			}
		}, null, 500, 500);
	}

	// Puts each league's next round the given seconds away.
	public void NextMatchIn(int seconds)
	{
		lock (m_lock)
			World.NextRoundIn(seconds);
	}

	void StopMatchClock()
	{
		if (m_matchClock != null)
			m_matchClock.Dispose();
	}
}
