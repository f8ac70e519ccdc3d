// Stand-in for the game server's home side: team rewards, system messages, team info of any team, and held-back replies.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TM = CommonUITeamanagement;
using ItemType = FCMGameCommon.E_ItemType_V2;

public partial class Team
{
	public DateTime RewardTaken;		// the day the team last took its daily reward
}

public partial class StandInServer
{
	// Requests whose replies are held back (env SERVER_HOLD_REPLIES, command numbers split by commas).
	public HashSet<short> HeldReplies = new HashSet<short>((Environment.GetEnvironmentVariable("SERVER_HOLD_REPLIES") ?? "")
		.Split(',', StringSplitOptions.RemoveEmptyEntries).Select(short.Parse));

	bool Held(short cmd)
	{
		if (!HeldReplies.Contains(cmd))
			return false;
		Print("held back: " + cmd);
		return true;
	}
}

public partial class World
{
	// A new player of the team, as the team's own were made.
	public TM.S_TeamManagement_TeamInfo_PlayerList_V2 AddPlayer(Team t)
	{
		TM.S_TeamManagement_TeamInfo_PlayerList_V2 p = NewPlayer(t, t.Players.Count + 1);
		p.aiTeamFormtIndex = new[] { 100, 100, 100 };
		t.Players.Add(p);
		return p;
	}
}

public partial class GameService
{
	// The daily team reward's five slots (item ids of FCMM_STATIC_Item): what each gives.
	static readonly (int item, ItemType type, int gp)[] s_aReward = {
		(90001, ItemType.ITEM_TYPE_NORMAL_MONEY, 100000), (90002, ItemType.ITEM_TYPE_TRAINING_CARD, 0), (90003, ItemType.ITEM_TYPE_PLAYER_CARD, 0),
		(90004, ItemType.ITEM_TYPE_DAILY_CONDITION_UP, 0), (90005, ItemType.ITEM_TYPE_NORMAL_MONEY, 300000) };
	// 5221 text: "%s signed %s with a player card!"
	public const int TEXT_SIGNED = 65600;

	bool RewardPending(Team t)
	{
		return t.Account != null && t.RewardTaken != DateTime.Today;
	}

	// 5219: size, S_TeamReward_List_V2 (no slots: nothing to take today).
	void TeamRewardList(Connection c, Team t)
	{
		BitStream bs = Wire.Reply(CLASS, ProtocolGame.RESPONSE2_TeamReward_List, OK);
		int at = Wire.BeginSize(bs);
		CommonUIMain.S_TeamReward_List_V2 r = new CommonUIMain.S_TeamReward_List_V2 { iTeamId = t.Id, iConnectLevel = 1 };
		if (RewardPending(t))
		{
			r.iItemSlot1 = s_aReward[0].item; r.iItemSlot2 = s_aReward[1].item; r.iItemSlot3 = s_aReward[2].item;
			r.iItemSlot4 = s_aReward[3].item; r.iItemSlot5 = s_aReward[4].item;
		}
		Wire.Write(bs, r);
		Wire.EndSize(bs, at);
		c.Send(bs);
	}

	// 5019: i32 team, i32 slot 1-5. 5220: size, S_TeamReward_Receive_V2, and for a player card
	// S_ItemUseReturn_NewPlayer. Money goes to the fund (5211 follows), another item to the team's items; a new player is told to all.
	void TeamRewardReceive(Connection c, BitStream req, Team t)
	{
		req.ReadInt();
		int slot = req.ReadInt();
		if (!RewardPending(t) || slot < 1 || slot > s_aReward.Length)
		{
			c.Send(Wire.Reply(CLASS, ProtocolGame.RESPONSE2_TeamReward_Receive, FAIL));
			return;
		}
		var r = s_aReward[slot - 1];
		t.RewardTaken = DateTime.Today;
		BitStream bs = Wire.Reply(CLASS, ProtocolGame.RESPONSE2_TeamReward_Receive, OK);
		int at = Wire.BeginSize(bs);
		Wire.Write(bs, new CommonUIMain.S_TeamReward_Receive_V2 { iRewardGP = r.gp, iRewardItem = r.item, enItemType = r.type });
		TM.S_TeamManagement_TeamInfo_PlayerList_V2 p = null;
		if (r.gp > 0)
			t.Fund += r.gp;
		else if (r.type == ItemType.ITEM_TYPE_PLAYER_CARD)
		{
			p = world.AddPlayer(t);
			Wire.Write(bs, new CommonUIInventory.S_ItemUseReturn_NewPlayer { iPlayerId = p.iPlayerID, iCostLevel = p.iCostLevel, iMaxCostLevel = p.iMaxCostLevel,
				eBestPosAbType = p.eBestPosAbType, iCondition = p.iCondition, iResImgId = p.iResImgId, iAge = p.iAge, eLicenseType = p.eLicenseType,
				iPlayingNationId = p.iPlayingNationId, licenseNumber = p.iLicenseNumber, strPlayerName = p.strPlayerName });
		}
		else
			t.AddItem(r.item, 1);
		Wire.EndSize(bs, at);
		world.WriteNews(t, NewsType.RewardReceived, "today's visit", r.gp > 0 ? r.gp.ToString("#,#") + " GP" : world.Item(r.item).strItemName);
		m_server.Print("game: " + t.Name + " took reward slot " + slot + " (item " + r.item + ")");
		c.Send(bs);
		if (r.gp > 0)
			SendBalance(c, t);
		if (p != null)
			SystemMessage(t.World, TEXT_SIGNED, t.Name, new string(p.strPlayerName).TrimEnd('\0'));
	}

	// 5221 to every account playing in the world: result = text id, size, the parameters
	// (comma-separated, in the client's code page).
	public void SystemMessage(uint worldId, int textId, params string[] args)
	{
		byte[] text = Encoding.GetEncoding(BaseProtocol.CODEPAGE).GetBytes(string.Join(",", args));
		foreach (Account a in world.Accounts)
		{
			if (a.GameConn == null || a.EnteredWorld != worldId)
				continue;
			BitStream bs = Wire.Reply(CLASS, ProtocolGame.RESPONSE2_SystemMessage, textId);
			bs.Add(text.Length);
			bs.Add(text);
			a.GameConn.Send(bs);
		}
	}

	// 7600/1281: stTeamInfo_Basic of any team of the world.
	void TeamInfo(Connection c, BitStream req)
	{
		Team t = world.FindTeam(req.ReadInt());
		BitStream bs = new BitStream();
		bs.Add(CLASS);
		bs.Add(ProtocolClientToGamePacketDispatcher.RESPONSE2_PacketDispatcher_Main_GameServer);
		int at = Wire.BeginSize(bs);
		bs.Add((short)ProtocolClientToGamePacketDispatcher.PACKETTYPE.EPT_TEAM_RET_TEAMINFO);
		bs.Add(t != null ? OK : FAIL);
		if (t != null)
		{
			int played = t.Win + t.Draw + t.Loss;
			PacketStruct.stTeamInfo_Basic info = new PacketStruct.stTeamInfo_Basic { iTeamNationId = t.Nation, iTeamCityId = t.City, strTeamName = t.Name, iFame = t.Fame,
				iPlayerCounts = t.Players.Count, iImaginaryPlayerCounts = t.Players.Count, iSeasonYear = World.SeasonYear, iSeasonWeek = World.SeasonWeek,
				byIsUserConnected = (byte)(t.Account != null && t.Account.GameConn != null ? 1 : 0), iGamesNationId = t.League.Nation, iGamesCityId = t.League.City,
				eGamesType = League.Type, iGamesLevel = League.Level, iGamesNode = League.Node, iTeamRank = t.Rank, iCountWins = t.Win, iCountDraws = t.Draw,
				iCountLoss = t.Loss, iPoint = t.Points, strFederationName = "", stEmblem = t.Emblem, dateCreated = Wire.Time(world.Start), timeUserLastConnected = Wire.Time(DateTime.Now) };
			info.vecTotalGamesRecord.Add(new PacketStruct.stTotalGameRecords { eGamesType = League.Type, iCountGames = played, iCountWins = t.Win, iCountDraws = t.Draw });
			Wire.Write(bs, info);
		}
		bs.ReplaceInt(at, bs.Seek - at - 4);
		c.Send(bs);
	}

	// 5602: size, S_TeamManagement_TeamColor, i32 count, the players, squad 1's formation (1024
	// bytes), the six best players by ability.
	void TeamInfoBest11(Connection c, Team t)
	{
		BitStream bs = Wire.Reply(CLASS, ProtocolTeamManagement.RESPONSE2_TeamManagement_TeamInfo_Best11, OK);
		int at = Wire.BeginSize(bs);
		Wire.Write(bs, new TM.S_TeamManagement_TeamColor { nTeamColorID = (int[,])t.Colors.Clone() });
		bs.Add(t.Players.Count);
		foreach (TM.S_TeamManagement_TeamInfo_PlayerList_V2 p in t.Players)
			Wire.Write(bs, p);
		bs.Add(t.Formation[0]);
		foreach (TM.S_TeamManagement_TeamInfo_PlayerList_V2 p in t.Players.OrderByDescending(p => p.aiAbValues.Sum()).Take(6))
			Wire.Write(bs, new TM.S_TeamManagement_TeamInfo_PlayerList_Best11_Top_V2 { iPlayerID = p.iPlayerID, strPlayerName = p.strPlayerName, eLiscenceType = p.eLicenseType,
				iCostLevel = p.iCostLevel, iTeamFormtIndex = p.aiTeamFormtIndex[0], eBestPosAbType = p.eBestPosAbType, iResImgId = p.iResImgId, iCondition = p.iCondition,
				iTopValue = p.aiAbValues.Sum(), iPlayingNationId = p.iPlayingNationId });
		Wire.EndSize(bs, at);
		c.Send(bs);
	}

	// 5603: size, i32 count, the seasons (oldest first; the client lists the newest first): the
	// current season as it stands.
	void TeamInfoHistory(Connection c, Team t)
	{
		BitStream bs = Wire.Reply(CLASS, ProtocolTeamManagement.RESPONSE2_TeamManagement_TeamInfo_TeamHistory, OK);
		int at = Wire.BeginSize(bs);
		bs.Add(1);
		Wire.Write(bs, new TM.S_TeamMagement_TeamInfo_History_V2 { iSeasonYear = World.SeasonYear, iSeasonWeek = World.SeasonWeek, eGamesType = League.Type,
			iNationId = t.League.Nation, iCityId = t.League.City, iGamesLevel = League.Level, iGamesNode = League.Node, iTeamRank = t.Rank,
			iWin = t.Win, iDraw = t.Draw, iLoss = t.Loss, iPoint = t.Points, iGoal = t.GoalsFor, iConc = t.GoalsAgainst });
		Wire.EndSize(bs, at);
		c.Send(bs);
	}
}
