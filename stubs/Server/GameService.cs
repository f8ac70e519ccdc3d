// Stand-in for the game server (class 120, with league 110 and chat 130 on the same connection): what Home asks at start.
//
// Replies have the class byte, Int16 command, Int32 result (0 ok, 1 fail), then the body that the
// client's handler reads. "size" fields count the bytes from the size field to the end of the body.
// 5051 -> 5200 (the account's team, checked against the login's ticket), 5021 -> 5223, 5015 -> 5215,
// 5001 -> 5201 then pushes 5224 (cash: result = total; real, bonus, game) and 5258 (result = golden
// balls), 2700 -> 2750, 5500 -> 5600, 110/2100 and 110/2103 -> 2200 (no match on air),
// 7500 sub 1282 -> 7600 sub 1283, 5018 -> 5219. Chat 130/101, 130/120, 130/121 and 7319 carry no
// reply the client reads; they are acknowledged with their own command and result 0, which
// GameNet.Receive takes as an unknown reply that ends the request's loading indicator. Other
// requests on a connection without a checked-in team get their own command back with result 1.
using System;
using System.Collections.Generic;
using TM = CommonUITeamanagement;

public class GameService
{
	public const byte CLASS = 120, CLASS_LEAGUE = 110, CLASS_CHAT = 130;
	const int OK = 0, FAIL = 1;

	readonly StandInServer m_server;
	World world { get { return m_server.World; } }

	public GameService(StandInServer server)
	{
		m_server = server;
	}

	public void Receive(Connection c, BitStream req, byte cls, short cmd)
	{
		if (cls == CLASS_CHAT)
		{
			c.Send(Wire.Reply(CLASS_CHAT, cmd, OK));
			return;
		}
		switch (cmd)
		{
		case 5051: CheckMyTeamList(c, req); return;
		case 5015: c.Send(Wire.Reply(CLASS, 5215, OK)); return;
		case 5021:
			{
				BitStream bs = Wire.Reply(CLASS, 5223, OK);
				int at = Wire.BeginSize(bs);
				Wire.Write(bs, Wire.Time(DateTime.Now));
				Wire.EndSize(bs, at);
				c.Send(bs);
				return;
			}
		}

		Team team = SessionTeam(c);
		if (team == null)
		{
			m_server.Print("game: " + cmd + " without a team");
			c.Send(Wire.Reply(cls, (short)(cmd == 2100 || cmd == 2103 ? 2200 : cmd), FAIL));
			return;
		}
		switch (cmd)
		{
		case 5001: Main(c, team); break;
		case 2700: BuildingList(c, TeamOf(req.ReadInt(), team)); break;
		case 5500: TeamManagement(c, TeamOf(req.ReadInt(), team)); break;
		case 2100:
		case 2103: c.Send(Wire.Reply(CLASS_LEAGUE, 2200, OK)); break;
		case 7500: PacketDispatcher(c, req, team); break;
		case 5018:
			{
				BitStream bs = Wire.Reply(CLASS, 5219, OK);
				int at = Wire.BeginSize(bs);
				Wire.Write(bs, new CommonUIMain.S_TeamReward_List_V2 { iTeamId = TeamOf(req.ReadInt(), team).Id, iConnectLevel = 1 });
				Wire.EndSize(bs, at);
				c.Send(bs);
				break;
			}
		case 7319: c.Send(Wire.Reply(CLASS, cmd, OK)); break;
		default: m_server.Print("game: no answer for " + cls + "/" + cmd); break;
		}
	}

	public void Closed(Connection c)
	{
		if (c.Account != null && c.Account.GameConn == c)
			c.Account.GameConn = null;
	}

	// Another login took the account over: 5216 to its game connection, which is then closed.
	public void Drop(Account a)
	{
		Connection old = a.GameConn;
		a.GameConn = null;
		old.Account = null;
		old.Send(Wire.Reply(CLASS, 5216, OK));
		old.Close();
	}

	Team SessionTeam(Connection c)
	{
		Account a = c.Account;
		return a != null && a.Team != null && a.Team.World == a.EnteredWorld ? a.Team : null;
	}

	Team TeamOf(int id, Team mine)
	{
		return (id != 0 ? world.FindTeam(id) : null) ?? mine;
	}

	// 5051: i32 isDevLogin, u32 bindX, u32 identity, Str loginId, u32 world, Str CPID.
	// 5200: size, i32 type 1, i32 team count, then S_InitMyTeam_V2 when there is a team.
	void CheckMyTeamList(Connection c, BitStream req)
	{
		req.ReadInt();
		uint bindX = req.ReadUInt(), identity = req.ReadUInt();
		Account a = world.FindAccount(Wire.ReadFCMString(req));
		uint wid = req.ReadUInt();
		string cpid = Wire.ReadFCMString(req);
		bool bOk = a != null && a.BindX != 0 && a.BindX == bindX && a.Identity == identity && a.CPID == cpid && a.EnteredWorld == wid;
		m_server.Print("game: check in " + (a != null ? a.Id : "?") + " -> " + (bOk ? "ok" : "refused"));
		BitStream bs = Wire.Reply(CLASS, 5200, bOk ? OK : FAIL);
		if (bOk)
		{
			if (a.GameConn != null && a.GameConn != c)
				Drop(a);
			a.GameConn = c;
			c.Account = a;
			Team t = SessionTeam(c);
			int at = Wire.BeginSize(bs);
			bs.Add(1);
			bs.Add(t != null ? 1 : 0);
			if (t != null)
			{
				Wire.Write(bs, new CommonUIMain.S_InitMyTeam_V2 { iTeamId = t.Id, strTeamName = Wire.Chars(t.Name, 50), iNationId = t.Nation, iCityId = t.City,
					stEmblem = t.Emblem, enGamesType = League.Type, iGamesLevel = League.Level, iGamesNode = League.Node });
			}
			Wire.EndSize(bs, at);
		}
		c.Send(bs);
	}

	// 5201 as AMiscPacket.Main reads it. Its ranking loop reads one entry whatever the count, so
	// exactly one (the team's own row) is sent.
	void Main(Connection c, Team t)
	{
		BitStream bs = Wire.Reply(CLASS, 5201, OK);
		bs.Add(t.Players.Count);
		Wire.Write(bs, new CommonUIMain.S_Main_TeamInfo_V2 { iSeasonYear = World.SeasonYear, iSeasonWeek = World.SeasonWeek, timeServerCurrent = Wire.Time(DateTime.Now),
			strTeamName = Wire.Chars(t.Name, 50), iNationId = t.Nation, iCityId = t.City, eGamesType = League.Type, iGamesLevel = League.Level, iGamesNode = League.Node,
			iFame = t.Fame, i64Fund = t.Fund, iMaxPlayerCount = 30 });
		bs.Add(1);
		Wire.Write(bs, new CommonUIMain.S_Main_TeamRanking_V2 { iTeamRank = t.Rank, iTeamId = t.Id, strTeamName = Wire.Chars(t.Name, 50), iWin = t.Win, iDraw = t.Draw, iLoss = t.Loss, iPoint = t.Points });
		bs.Add(1);
		Wire.Write(bs, new CommonUIMain.S_Main_LgCup_Report_V2 { iIsLeague = 1, eGamesType = League.Type, iTeamRank = t.Rank });

		List<Match> schedule = world.Schedule(t);
		bs.Add(schedule.Count);
		int iToday = 0;
		foreach (Match m in schedule)
		{
			bool bHome = m.Home == t;
			Team opp = bHome ? m.Away : m.Home;
			int goal = bHome ? m.HomeGoals : m.AwayGoals, conc = bHome ? m.AwayGoals : m.HomeGoals;
			CommonUIMain.S_Main_GamesSchedule_V2 s = new CommonUIMain.S_Main_GamesSchedule_V2 { iGamesId = t.League.Id, iScheduleId = m.Round * 10 + m.Num,
				eGamesType = League.Type, iGameNationId = t.League.Nation, iGameCityId = t.League.City, iGamesLevel = League.Level, iGamesNode = League.Node, iIsLeague = 1,
				iMatchCountPerRound = t.League.Teams.Count / 2, iRoundNum = m.Round, iMatchNum = m.Num, timeMatch = Wire.Time(m.Time),
				iOppTeamId = opp.Id, strOppTeamName = Wire.Chars(opp.Name, 50), iOppTeamNationId = opp.Nation, iOppTeamCityId = opp.City,
				enOppTeamGamesType = League.Type, iOppTeamGamesLevel = League.Level, stOppTeamEmblem = opp.Emblem };
			if (m.Played)
			{
				s.enMatchResultType = goal == conc ? FCMGameCommon.E_MatchResultType.MATCH_RESULT_TYPE_DRAW : FCMGameCommon.E_MatchResultType.MATCH_RESULT_TYPE_NORMAL;
				s.enMatchResult = goal > conc ? FCMGameCommon.E_MatchResult.MATCH_RESULT_WIN : (goal == conc ? FCMGameCommon.E_MatchResult.MATCH_RESULT_DRAW : FCMGameCommon.E_MatchResult.MATCH_RESULT_LOSE);
				s.iGoal = goal;
				s.iConc = conc;
			}
			if (m.Time.Date == DateTime.Today)
				iToday++;
			Wire.Write(bs, s);
		}
		bs.Add(iToday);
		bs.Add(0);		// lifetime value
		bs.Add(0);		// medals
		bs.Add(0);		// training slots in use
		bs.Add(0);		// skip training moment
		bs.Add(0);		// training slots bought with cash
		c.Send(bs);

		BitStream cash = Wire.Reply(CLASS, 5224, (int)t.Cash);
		cash.Add(t.Cash);
		cash.Add(0u);
		cash.Add(0u);
		c.Send(cash);
		c.Send(Wire.Reply(CLASS, 5258, t.GoldenBalls));
	}

	static readonly string[] s_astrBuilding = { "Stadium", "Training Centre", "Medical Centre", "Youth Academy", "Club House" };

	// 2750: size, i32 theme, five S_BUILDING.
	void BuildingList(Connection c, Team t)
	{
		BitStream bs = Wire.Reply(CLASS, 2750, OK);
		int at = Wire.BeginSize(bs);
		bs.Add(1);
		for (int i = 0; i < 5; i++)
			Wire.Write(bs, new CommonUIMain.S_BUILDING { dwBuildingID = i + 1, byLevel = 1, strBuildingName = Wire.Chars(s_astrBuilding[i], CommonUIMain.MAX_BUILDING_NAME_LENGTH), sTime = Wire.Time(world.Start) });
		Wire.EndSize(bs, at);
		c.Send(bs);
	}

	// 5600: size, S_TeamManagement_TeamInfo_V2, i32 player count, the players, S_TeamManagement_TeamColor.
	void TeamManagement(Connection c, Team t)
	{
		BitStream bs = Wire.Reply(CLASS, 5600, OK);
		int at = Wire.BeginSize(bs);
		TM.S_TeamManagement_TeamInfo_V2 info = new TM.S_TeamManagement_TeamInfo_V2 { strTeamName = Wire.Chars(t.Name, 50), iFame = t.Fame, i64Fund = t.Fund,
			stEmblem = t.Emblem, stUniform = t.Uniform, isFormtOn = (int[])t.FormtOn.Clone() };
		for (int s = 0; s < 3; s++)
		{
			for (int i = 0; i < 1024; i++)
				info.formationTextEncoded[s, i] = t.Formation[s][i];
			info.aslc[s] = new TM.S_TeamManagement_AutoStartingLineupConfig { iAbilPrio = 1, iPosPrio = 2, iPhyPrio = 3, iCondPrio = 4 };
		}
		Wire.Write(bs, info);
		bs.Add(t.Players.Count);
		foreach (TM.S_TeamManagement_TeamInfo_PlayerList_V2 p in t.Players)
			Wire.Write(bs, p);
		Wire.Write(bs, new TM.S_TeamManagement_TeamColor { nTeamColorID = (int[,])t.Colors.Clone() });
		Wire.EndSize(bs, at);
		c.Send(bs);
	}

	// 7500: i32 sub size, i16 sub command, its fields. 7600: i32 sub size (bytes after it), i16 sub
	// command, i32 error, the body.
	void PacketDispatcher(Connection c, BitStream req, Team mine)
	{
		req.ReadInt();
		short sub = req.ReadShort();
		if (sub != 1282)
		{
			m_server.Print("game: no answer for 7500/" + sub);
			return;
		}
		Team t = TeamOf(req.ReadInt(), mine);
		BitStream bs = new BitStream();
		bs.Add(CLASS);
		bs.Add((short)7600);
		int at = Wire.BeginSize(bs);
		bs.Add((short)1283);
		bs.Add(OK);
		int len = Wire.BeginSize(bs);
		Wire.Write(bs, t.Option);
		Wire.EndSize(bs, len);
		bs.ReplaceInt(at, bs.Seek - at - 4);
		c.Send(bs);
	}
}
