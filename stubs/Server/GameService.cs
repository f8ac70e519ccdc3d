// Stand-in for the game server (class 120, with league 110 and chat 130 on the same connection): what Home asks at start.
using System;
using System.Collections.Generic;
using TM = CommonUITeamanagement;

public partial class GameService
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
		case ProtocolGame.REQUEST2_Init_CheckMyTeamList_V2: CheckMyTeamList(c, req); return;
		case ProtocolGame.REQUEST2_TeamCreation_TeamName_Check: case ProtocolGame.REQUEST2_TeamCreation_LicensePlayerList: case ProtocolGame.REQUEST2_TeamCreation_NationCityList:
		case ProtocolGame.REQUEST2_TeamCreation_End_V2: case ProtocolTeamManagement.REQUEST2_TeamManagement_PlayerInfo_LicensePlayer: TeamCreation(c, req, cmd); return;
		case ProtocolGame.REQUEST2_KeepAlive: c.Send(Wire.Reply(CLASS, ProtocolGame.RESPONSE2_KeepAlive, OK)); return;
		case ProtocolGame.REQUEST2_GetServerTime:
			{
				BitStream bs = Wire.Reply(CLASS, ProtocolGame.RESPONSE2_GetServerTime, OK);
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
			c.Send(Wire.Reply(cls, (cmd == ProtocolClientToLeague.REQUEST_LeagueServer_MatchOnAirInfo || cmd == ProtocolClientToLeague.REQUEST_LeagueServer_MatchOnAirInfo_FriendlyMatch ? ProtocolClientToLeague.RESPONSE_LeagueServer_MatchOnAirInfo : cmd), FAIL));
			return;
		}
		switch (cmd)
		{
		case ProtocolGame.REQUEST2_Main: Main(c, team); break;
		case ProtocolGame.REQ2_TeamBuildingList: BuildingList(c, TeamOf(req.ReadInt(), team)); break;
		case ProtocolTeamManagement.REQUEST2_TeamManagement: TeamManagement(c, TeamOf(req.ReadInt(), team)); break;
		case ProtocolClientToLeague.REQUEST_LeagueServer_MatchOnAirInfo:
		case ProtocolClientToLeague.REQUEST_LeagueServer_MatchOnAirInfo_FriendlyMatch: c.Send(Wire.Reply(CLASS_LEAGUE, ProtocolClientToLeague.RESPONSE_LeagueServer_MatchOnAirInfo, OK)); break;
		case ProtocolClientToGamePacketDispatcher.REQUEST2_PacketDispatcher_Main_GameServer: PacketDispatcher(c, req, team); break;
		case ProtocolGame.REQUEST2_TeamReward_List: TeamRewardList(c, TeamOf(req.ReadInt(), team)); break;
		case ProtocolGame.REQUEST2_TeamReward_Receive: TeamRewardReceive(c, req, team); break;
		case ProtocolTeamManagement.REQUEST2_TeamManagement_TeamInfo_Best11: TeamInfoBest11(c, TeamOf(req.ReadInt(), team)); break;
		case ProtocolTeamManagement.REQUEST2_TeamManagement_TeamInfo_TeamHistory: TeamInfoHistory(c, TeamOf(req.ReadInt(), team)); break;
		case ProtocolFederation.REQ2_Federation_Report_Online: c.Send(Wire.Reply(CLASS, cmd, OK)); break;
		case ProtocolGame.REQUEST2_GetTeamFund: c.Send(Fund(TeamOf(req.ReadInt(), team))); break;
		case ProtocolLeagueCenter.REQUEST2_LeagueCenter_SystemGames_AllCityGamesLevel: CityGamesLevel(c, req.ReadInt(), team); break;
		case ProtocolLeagueCenter.REQ3_LeagueCenter_SystemGames: SystemGames(c, req, team); break;
		case ProtocolClientToLeague.REQUEST2_PacketDispatcher_Main_LeagueServer: LeagueDispatcher(c, req, team); break;
		case ProtocolLeagueCenter.REQUEST2_LeagueCenter_GamesSchedule_TeamFormt_Update: SquadUpdate(c, req, team); break;
		case ProtocolLeagueCenter.REQUEST2_LeagueCenter_GamesSchedule_DetailView: MatchReport(c, req, team); break;
		case ProtocolLeagueCenter.REQUEST2_LeagueCenter_SystemGames_Best11Players: BestEleven(c, req, team); break;
		case ProtocolLeagueCenter.REQUEST2_LeagueCenter_SystemGames_PlayerRanking: Scorers(c, req, team); break;
		case ProtocolShopping.REQ2_ShoppingCenter_Item_Buy: case ProtocolShopping.REQ2_ShoppingCenter_GiftRecvTeamSearch:
		case ProtocolInventory.REQUEST2_Inventory_Item_Load: case ProtocolInventory.REQUEST2_PremiumInven_Item_Load: case ProtocolInventory.REQUEST2_ItemPresent_List:
		case ProtocolInventory.REQUEST2_Inventory_Item_Use: case ProtocolInventory.REQUEST2_Inventory_Item_Use_PlayerCard_Exp: case ProtocolInventory.REQUEST2_PremiumInven_Item_MoveToInven:
		case ProtocolInventory.REQUEST2_ItemPresent_Receive: case ProtocolInventory.REQ2_ItemPresent_ReceiveAll: Shop(c, req, cmd, team); break;
		case ProtocolGame.REQ3_News_List: NewsList(c, req, team); break;
		case ProtocolGame.REQ3_News_Read: NewsRead(c, req, team); break;
		case REQUEST_MatchLiveBroadcast: case REQUEST_MatchLiveBroadcast_Friendly: case REQUEST_MobileScoreInfo: case REQUEST_MatchLiveBroadcastExit: LiveBroadcast(c, req, team, cmd); break;
		case ProtocolLeagueCenter.REQUEST2_LeagueCenter_FriendlyRankingList: RankingList(c, req, team); break;
		case ProtocolGameUFG.REQ3_UFG_Ranking: RankingSearch(c, req, team); break;
		case ProtocolGameUFG.REQ2_UFG_OfferAcceptReject: OfferAnswer(c, req, team); break;
		case ProtocolTeamManagement.REQUEST2_TeamManagement_TeamFormt_Update: FormtUpdate(c, req, team); break;
		case ProtocolTeamManagement.REQUEST2_TeamManagement_TeamFormt_On: FormtOnOff(c, req, team, true); break;
		case ProtocolTeamManagement.REQUEST2_TeamManagement_TeamFormt_Off: FormtOnOff(c, req, team, false); break;
		case ProtocolTeamManagement.REQUEST2_TeamManagement_PlayerTeamKindSet: KindSet(c, req, team); break;
		case ProtocolTeamManagement.REQUEST2_TeamManagement_PlayerReamove_Exp: Release(c, req, team); break;
		case ProtocolTeamManagement.REQUEST2_TeamManagement_PlayerRenewContract: Renew(c, req, team); break;
		case ProtocolTeamManagement.REQUEST2_TeamManagement_Player_Set_PlayingNationId: SetNation(c, req, team); break;
		case ProtocolTeamManagement.REQUEST2_TeamManagement_PlayerInfo: PlayerInfo(c, req); break;
		case ProtocolTeamManagement.REQUEST2_PlayerInfo_AbilUp: AbilUp(c, req, team); break;
		case ProtocolTeamManagement.REQ2_TeamManagement_ReExperience_Info: c.Send(KeptGrowth(ProtocolTeamManagement.RET2_TeamManagement_ReExperience_Info, TeamOf(req.ReadInt(), team))); break;
		case ProtocolFederation.REQ2_Federation_MemberList: FederationList(c, req, true); break;
		case ProtocolFederation.REQ2_Federation_Buff_List: FederationList(c, req, false); break;
		case PtotocolTraining.REQUEST2_TrainingCenter_TrainingScheduleLoad: TrainingSchedule(c, team); break;
		case PtotocolTraining.REQUEST2_TrainingCenter_TrainingUpdate: TrainingUpdate(c, req, team); break;
		case PtotocolTraining.REQUEST2_TrainingCenter_TrainingStart: TrainingStart(c, req, team); break;
		case PtotocolTraining.REQUEST2_TrainingCenter_TrainingCancel: TrainingCancel(c, req, team); break;
		case PtotocolTraining.REQUEST2_TrainingCenter_TrainingFinish: TrainingFinish(c, req, team); break;
		case ProtocolTeamManagement.REQUEST2_TeamManagement_TeamColor_Set: TeamColourSet(c, req, team); break;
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
		old.Send(Wire.Reply(CLASS, ProtocolGame.RESPONSE_DropNotiByGameServer, OK));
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
		BitStream bs = Wire.Reply(CLASS, ProtocolGame.RESPONSE2_Init_CheckMyTeamList, bOk ? OK : FAIL);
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
	// exactly one (the team's own row) is sent. A rookie team with no node gets the team info only.
	void Main(Connection c, Team t)
	{
		BitStream bs = Wire.Reply(CLASS, ProtocolGame.RESPONSE2_Main, OK);
		bs.Add(t.Players.Count);
		Wire.Write(bs, new CommonUIMain.S_Main_TeamInfo_V2 { iSeasonYear = World.SeasonYear, iSeasonWeek = World.SeasonWeek, timeServerCurrent = Wire.Time(DateTime.Now),
			strTeamName = Wire.Chars(t.Name, 50), iNationId = t.Nation, iCityId = t.City, eGamesType = t.Rookie ? FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_ROOKIELEAGUE : League.Type,
			iGamesLevel = League.Level, iGamesNode = t.Rookie ? 0 : League.Node, iFame = t.Fame, i64Fund = t.Fund, iMaxPlayerCount = t.MaxPlayers, iFederationId = t.Federation });
		if (t.Rookie)
		{
			c.Send(bs);
			SendBalance(c, t, false);
			return;
		}
		bs.Add(1);
		Wire.Write(bs, new CommonUIMain.S_Main_TeamRanking_V2 { iTeamRank = t.Rank, iTeamId = t.Id, strTeamName = Wire.Chars(t.Name, 50), iWin = t.Win, iDraw = t.Draw, iLoss = t.Loss, iPoint = t.Points });
		bs.Add(1);
		Wire.Write(bs, new CommonUIMain.S_Main_LgCup_Report_V2 { iIsLeague = 1, eGamesType = League.Type, iTeamRank = t.Rank });

		List<Fixture> schedule = world.Schedule(t);
		bs.Add(schedule.Count);
		int iToday = 0;
		foreach (Fixture m in schedule)
		{
			bool bHome = m.Home == t;
			Team opp = bHome ? m.Away : m.Home;
			int goal = bHome ? m.HomeGoals : m.AwayGoals, conc = bHome ? m.AwayGoals : m.HomeGoals;
			CommonUIMain.S_Main_GamesSchedule_V2 s = new CommonUIMain.S_Main_GamesSchedule_V2 { iGamesId = m.GamesId(t), iScheduleId = m.ScheduleId,
				eGamesType = m.Type, iGameNationId = t.League.Nation, iGameCityId = t.League.City, iGamesLevel = League.Level, iGamesNode = League.Node, iIsLeague = 1,
				iMatchCountPerRound = t.League.Teams.Count / 2, iRoundNum = m.Round, iMatchNum = m.Num, timeMatch = Wire.Time(m.Time),
				iOppTeamId = opp.Id, strOppTeamName = Wire.Chars(opp.Name, 50), iOppTeamNationId = opp.Nation, iOppTeamCityId = opp.City,
				enOppTeamGamesType = m.Type, iOppTeamGamesLevel = League.Level, stOppTeamEmblem = opp.Emblem };
			if (m.Played)
			{
				Result(goal, conc, out s.enMatchResultType, out s.enMatchResult);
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

		SendBalance(c, t, false);
	}

	// A played match's result type and result for the side that scored goal and conceded conc.
	static void Result(int goal, int conc, out FCMGameCommon.E_MatchResultType type, out FCMGameCommon.E_MatchResult result)
	{
		type = goal == conc ? FCMGameCommon.E_MatchResultType.MATCH_RESULT_TYPE_DRAW : FCMGameCommon.E_MatchResultType.MATCH_RESULT_TYPE_NORMAL;
		result = goal > conc ? FCMGameCommon.E_MatchResult.MATCH_RESULT_WIN : (goal == conc ? FCMGameCommon.E_MatchResult.MATCH_RESULT_DRAW : FCMGameCommon.E_MatchResult.MATCH_RESULT_LOSE);
	}

	// The team's balance as the server pushes it: 5211 fund (unless only cash and golden balls are
	// asked), 5224 cash (result = the total; real, bonus, game), 5258 golden balls (in the result).
	public void SendBalance(Connection c, Team t, bool bFund = true)
	{
		if (c == null)
			return;
		if (bFund)
			c.Send(Fund(t));
		BitStream cash = Wire.Reply(CLASS, ProtocolGame.RESPONSE_ObsanorCashAmount, (int)t.Cash);
		cash.Add(t.Cash);
		cash.Add(0u);
		cash.Add(0u);
		c.Send(cash);
		c.Send(Wire.Reply(CLASS, ProtocolGame.RET2_GoldenballAmount, t.GoldenBalls));
	}

	// 5211: size, i64 fund.
	static BitStream Fund(Team t)
	{
		BitStream bs = Wire.Reply(CLASS, ProtocolGame.RESPONSE2_GetTeamFund, OK);
		int at = Wire.BeginSize(bs);
		bs.Add(t.Fund);
		Wire.EndSize(bs, at);
		return bs;
	}

	static readonly string[] s_astrBuilding = { "Stadium", "Training Centre", "Medical Centre", "Youth Academy", "Club House" };

	// 2750: size, i32 theme, five S_BUILDING.
	void BuildingList(Connection c, Team t)
	{
		BitStream bs = Wire.Reply(CLASS, ProtocolGame.RET2_TeamBuildingList, OK);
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
		BitStream bs = Wire.Reply(CLASS, ProtocolTeamManagement.RESPONSE2_TeamManagement, OK);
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
		if (sub == (short)ProtocolClientToGamePacketDispatcher.PACKETTYPE.EPT_TEAM_REQ_TEAMINFO)
		{
			TeamInfo(c, req);
			return;
		}
		if (sub != (short)ProtocolClientToGamePacketDispatcher.PACKETTYPE.EPT_TEAM_REQ_GET_OPTION)
		{
			m_server.Print("game: no answer for 7500/" + sub);
			return;
		}
		Team t = TeamOf(req.ReadInt(), mine);
		BitStream bs = new BitStream();
		bs.Add(CLASS);
		bs.Add(ProtocolClientToGamePacketDispatcher.RESPONSE2_PacketDispatcher_Main_GameServer);
		int at = Wire.BeginSize(bs);
		bs.Add((short)ProtocolClientToGamePacketDispatcher.PACKETTYPE.EPT_TEAM_RET_GET_OPTION);
		bs.Add(OK);
		int len = Wire.BeginSize(bs);
		Wire.Write(bs, t.Option);
		Wire.EndSize(bs, len);
		bs.ReplaceInt(at, bs.Seek - at - 4);
		c.Send(bs);
	}
}
