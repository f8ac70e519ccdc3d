// Stand-in for the game server's team management: line-ups and squads, roster moves, release, renewal, player details, ability up, nation, kept growth, federation lists.
using System;
using System.Collections.Generic;
using System.Linq;
using PlayerRecord = CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2;
using TM = CommonUITeamanagement;

public partial class Team
{
	// The account teams of a league with two or more of them form its federation (0: none).
	public int Federation { get { return Account != null && League.Teams.Count(x => x.Account != null) > 1 ? League.Id : 0; } }
	public int[] KeptExp = new int[6];				// growth kept from released players: att, tec, men, phy, def, gk
	public Dictionary<int, int[]> BaseAbilities = new Dictionary<int, int[]>();	// a player's abilities when he joined
}

public partial class World
{
	// The rules of the static data the client ships: FCMM_STATIC_Player_Stats_Trans gives four
	// abilities' sum as its trans value and 10 x the sum as the experience one raise takes;
	// FCMM_STATIC_Player_Cost puts cost level L at trans totals 40L to 40L + 40.
	public const int CostStep = 40, MaxCostLevel = 10;

	public static int TargetExp(int sum) { return 10 * sum; }

	public static int BlockSum(PlayerRecord p, int start)
	{
		return p.aiAbValues[start] + p.aiAbValues[start + 1] + p.aiAbValues[start + 2] + p.aiAbValues[start + 3];
	}

	// The five categories a player shows (attack, technique, mental, physique, and defence or, for a
	// keeper, goalkeeping), by the start of their four abilities.
	public static int[] Shown(PlayerRecord p)
	{
		return new[] { 0, 12, 16, 8, p.eBestPosAbType == FCMGameCommon.E_PlayerPosAbType.PLAYER_POS_AB_TYPE_GK ? 20 : 4 };
	}

	public static int CostLevelOf(PlayerRecord p)
	{
		return Math.Clamp((Shown(p).Sum(b => BlockSum(p, b)) - 1) / CostStep, 1, MaxCostLevel);
	}

	public static int CostPercentage(PlayerRecord p)
	{
		return (Shown(p).Sum(b => BlockSum(p, b)) - CostStep * p.iCostLevel) * 100 / CostStep;
	}

	// A category's experience, by the start of its abilities (E_PlayerAbType_V2 blocks att, def, phy, tec, men, gk).
	public static ref int Exp(PlayerRecord p, int start)
	{
		switch (start / 4)
		{
		case 0: return ref p.iAtt_Exp;
		case 1: return ref p.iDef_Exp;
		case 2: return ref p.iPhy_Exp;
		case 3: return ref p.iTec_Exp;
		case 4: return ref p.iMen_Exp;
		default: return ref p.iGk_Exp;
		}
	}

	// A new player's cost level from his abilities, and experience in each category of 0 to 100%
	// of what its next raise takes.
	static void Grow(Team t, PlayerRecord p, int k)
	{
		p.iCostLevel = CostLevelOf(p);
		p.iMaxCostLevel = Math.Min(p.iCostLevel + 2, MaxCostLevel);
		for (int b = 0; b < 24; b += 4)
			Exp(p, b) = TargetExp(BlockSum(p, b)) * (Hash(t.Id, k, 40 + b) % 6) / 5;
		t.BaseAbilities[p.iPlayerID] = (int[])p.aiAbValues.Clone();
	}

	public PlayerRecord FindPlayer(int id, out Team owner)
	{
		owner = Teams.Find(t => t.Players.Exists(p => p.iPlayerID == id));
		return owner != null ? owner.Players.Find(p => p.iPlayerID == id) : null;
	}
}

public partial class GameService
{
	public const long NationFee = 100000;
	public const int KeptExpCritical = 1000;
	static readonly int[] s_aiKinds = { 100, 200, 300, 999 };

	// 30 more days of a player's contract.
	public static long RenewFee(PlayerRecord p) { return 30L * p.iCostLevel * p.iCostLevel * 5000; }

	static bool InSquad(PlayerRecord p) { return p.aiTeamFormtIndex.Any(i => i < 18); }

	static BitStream Reply(short cmd, int result, params int[] values)
	{
		BitStream bs = Wire.Reply(CLASS, cmd, result);
		foreach (int v in values)
			bs.Add(v);
		return bs;
	}

	// 5534: i32 squad (1-3), the encoded formation, the ids of slots 0-17 (0: empty). The 11
	// starters must be the team's, different and of its first team (index 100 or less); the
	// squad's players not sent go back to the bench (100).
	void FormtUpdate(Connection c, BitStream req, Team t)
	{
		int s = req.ReadInt() - 1;
		byte[] fmt = req.ReadBytes(1024);
		int[] ids = req.ReadInts(18);
		bool bOk = s >= 0 && s < 3 && t.FormtOn[s] == 1 && ids.Where(id => id != 0).Distinct().Count() == ids.Count(id => id != 0);
		for (int i = 0; i < 18 && bOk; i++)
		{
			PlayerRecord p = t.Players.Find(x => x.iPlayerID == ids[i]);
			bOk = ids[i] == 0 ? i >= 11 : p != null && p.aiTeamFormtIndex[s] <= 100;
		}
		if (bOk)
		{
			t.Formation[s] = fmt;
			foreach (PlayerRecord p in t.Players)
			{
				int i = Array.IndexOf(ids, p.iPlayerID);
				if (i >= 0)
					p.aiTeamFormtIndex[s] = i;
				else if (p.aiTeamFormtIndex[s] < 18)
					p.aiTeamFormtIndex[s] = 100;
			}
		}
		c.Send(Reply(ProtocolTeamManagement.RESPONSE2_TeamManagement_TeamFormt_Update, bOk ? OK : FAIL));
	}

	// 5535: squad 2 or 3 on, a copy of squad 1; 5536 off (21: it was not on). Both answer the squad.
	void FormtOnOff(Connection c, BitStream req, Team t, bool bOn)
	{
		int n = req.ReadInt(), s = n - 1;
		short cmd = bOn ? ProtocolTeamManagement.RESPONSE2_TeamManagement_TeamFormt_On : ProtocolTeamManagement.RESPONSE2_TeamManagement_TeamFormt_Off;
		if (s < 1 || s > 2 || t.FormtOn[s] == (bOn ? 1 : 0))
		{
			c.Send(Reply(cmd, bOn ? FAIL : 21));
			return;
		}
		t.FormtOn[s] = bOn ? 1 : 0;
		if (bOn)
		{
			t.Formation[s] = (byte[])t.Formation[0].Clone();
			foreach (PlayerRecord p in t.Players)
				p.aiTeamFormtIndex[s] = p.aiTeamFormtIndex[0];
		}
		c.Send(Reply(cmd, OK, n));
	}

	// 5527: i32 squad, i32 player, i32 kind (100 first team, 200 second, 300 third, 999 others).
	// A player of a squad's 18 can't be moved. 5627 answers the player and his kind.
	void KindSet(Connection c, BitStream req, Team t)
	{
		req.ReadInt();
		int id = req.ReadInt(), kind = req.ReadInt();
		PlayerRecord p = t.Players.Find(x => x.iPlayerID == id);
		bool bOk = p != null && s_aiKinds.Contains(kind) && !InSquad(p) && p.aiTeamFormtIndex[0] != kind;
		if (bOk)
			p.aiTeamFormtIndex = new[] { kind, kind, kind };
		c.Send(Reply(ProtocolTeamManagement.RESPONSE2_TeamManagement_PlayerTeamKindSet, bOk ? OK : FAIL, id, kind));
	}

	// 5545: i32 team, i32 player. The player leaves (not one of a squad's 18), the fund gets his
	// refund (TeamManagementMGR.getRefundPlayer) and the team keeps his growth up to the critical
	// amount. 5644 answers the kept growth.
	void Release(Connection c, BitStream req, Team t)
	{
		req.ReadInt();
		int id = req.ReadInt();
		PlayerRecord p = t.Players.Find(x => x.iPlayerID == id);
		if (p == null || InSquad(p))
		{
			c.Send(Reply(ProtocolTeamManagement.RESPONSE2_TeamManagement_PlayerReamove_Exp, 1));
			return;
		}
		t.Players.Remove(p);
		t.Fund += 200 * p.iCostLevel + 800;
		int[] exp = { p.iAtt_Exp, p.iTec_Exp, p.iMen_Exp, p.iPhy_Exp, p.iDef_Exp, p.iGk_Exp };
		for (int i = 0; i < 6; i++)
			t.KeptExp[i] = Math.Min(KeptExpCritical, t.KeptExp[i] + exp[i]);
		c.Send(KeptGrowth(ProtocolTeamManagement.RESPONSE2_TeamManagement_PlayerReamove_Exp, t));
		SendBalance(c, t);
	}

	// 5642 and 5644: the kept growth as TeamManagementMGR.cExp reads it.
	static BitStream KeptGrowth(short cmd, Team t)
	{
		return Reply(cmd, OK, t.KeptExp.Append(KeptExpCritical).ToArray());
	}

	// 5506: i32 player, i32 days. Only with 29 days or fewer left (1), a player of the team (4)
	// and a fund that pays the fee (3).
	void Renew(Connection c, BitStream req, Team t)
	{
		int id = req.ReadInt(), days = req.ReadInt();
		PlayerRecord p = t.Players.Find(x => x.iPlayerID == id);
		int result = p == null ? 4 : p.iLeftContractDays > 29 || days != 30 || p.iMaxCostLevel == 1 ? 1 : t.Fund < RenewFee(p) ? 3 : OK;
		if (result == OK)
		{
			t.Fund -= RenewFee(p);
			p.iLeftContractDays += days;
			p.iDaily_Condition += 20;
			p.ePlayerState = FCMGameCommon.E_PlayerState_V2.PLAYER_STATE_NORMAL;
		}
		c.Send(Reply(ProtocolTeamManagement.RESPONSE2_TeamManagement_PlayerRenewContract, result));
		if (result == OK)
			SendBalance(c, t);
	}

	// 5539: i32 player. A virtual player of the team (else 2) takes the next nation, for a fee (else 1).
	void SetNation(Connection c, BitStream req, Team t)
	{
		int id = req.ReadInt();
		PlayerRecord p = t.Players.Find(x => x.iPlayerID == id);
		int result = p == null || p.eLicenseType != FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_IMAGINARY_V2 || p.iMaxCostLevel == 1 ? 2 : t.Fund < NationFee ? FAIL : OK;
		if (result != OK)
		{
			c.Send(Reply(ProtocolTeamManagement.RESPONSE2_TeamManagement_Player_Set_PlayingNationId, result));
			return;
		}
		t.Fund -= NationFee;
		p.iPlayingNationId = p.iPlayingNationId % 8 + 1;
		c.Send(Reply(ProtocolTeamManagement.RESPONSE2_TeamManagement_Player_Set_PlayingNationId, OK, p.iPlayingNationId));
		SendBalance(c, t);
	}

	// 5508: i32 player, of any team. 5608: size, S_TeamManagement_PlayerInfo_V2, the 24 abilities he joined with.
	void PlayerInfo(Connection c, BitStream req)
	{
		Team t;
		PlayerRecord p = world.FindPlayer(req.ReadInt(), out t);
		if (p == null)
		{
			c.Send(Reply(ProtocolTeamManagement.RESPONSE2_TeamManagement_PlayerInfo, FAIL));
			return;
		}
		BitStream bs = Wire.Reply(CLASS, ProtocolTeamManagement.RESPONSE2_TeamManagement_PlayerInfo, OK);
		int at = Wire.BeginSize(bs);
		Wire.Write(bs, new TM.S_TeamManagement_PlayerInfo_V2 { iPlayerID = p.iPlayerID, iTeamID = t.Id, strPlayerName = p.strPlayerName, strTeamName = Wire.Chars(t.Name, 50),
			aiTeamFormtIndex = p.aiTeamFormtIndex, iAge = p.iAge, iWeight = p.iWeight, iHeigth = p.iHeight, iLeftContractDays = p.iLeftContractDays,
			eLicenseType = p.eLicenseType, iLicenseYear = p.iLicenseYear, iCostLevel = p.iCostLevel, iMaxCostLevel = p.iMaxCostLevel, eBestPosAbType = p.eBestPosAbType,
			iResImgId = p.iResImgId, iCondition = p.iCondition, stTeamEmblem = t.Emblem, iPlayingSense = p.iPlayingSense, aiAbValues = p.aiAbValues,
			afPosAbValues = p.afPosAbValues, iAtt_Exp = p.iAtt_Exp, iTec_Exp = p.iTec_Exp, iMen_Exp = p.iMen_Exp, iPhy_Exp = p.iPhy_Exp, iDef_Exp = p.iDef_Exp,
			iGk_Exp = p.iGk_Exp, iChangeNameCount = p.iChangeNameCount, iCostPercentage = World.CostPercentage(p), eFootType = FCMGameCommon.E_Player_FootType_V2.PLAYER_FOOT_TYPE_RIGHT,
			iPlayingNationId = p.iPlayingNationId, iPlayingClubId = p.iPlayingClubId, licenseNumber = p.iLicenseNumber, iPlayerGrade = (int)p.ePlayerGrade,
			iDaily_Condition = p.iDaily_Condition, ePlayerState = p.ePlayerState, iEnchantLevel = p.iEnchantLevel, aiAbValuesEnchant = p.aiAbValuesEnchant });
		int[] abBase;
		foreach (int v in t.BaseAbilities.TryGetValue(p.iPlayerID, out abBase) ? abBase : p.aiAbValues)
			bs.Add(v);
		Wire.EndSize(bs, at);
		c.Send(bs);
	}

	// 5515: i32 player, i32 category (E_PlayerAb_Category_V2). With the category's experience at
	// what a raise takes, its lowest ability rises by one and the cost level follows the abilities.
	// 5615: size, S_PlayerInfo_AbilUp_Result.
	void AbilUp(Connection c, BitStream req, Team t)
	{
		int id = req.ReadInt(), start = (req.ReadInt() - 1) * 4;
		PlayerRecord p = t.Players.Find(x => x.iPlayerID == id);
		if (p == null || start < 0 || start > 20 || p.iCostLevel >= p.iMaxCostLevel || p.iLeftContractDays <= 0 || World.Exp(p, start) < World.TargetExp(World.BlockSum(p, start)))
		{
			c.Send(Reply(ProtocolTeamManagement.RESPONSE2_PlayerInfo_AbilUp, FAIL));
			return;
		}
		int ab = start;
		for (int i = start + 1; i < start + 4; i++)
			if (p.aiAbValues[i] < p.aiAbValues[ab])
				ab = i;
		World.Exp(p, start) -= World.TargetExp(World.BlockSum(p, start));
		TM.S_PlayerInfo_AbilUp_Result r = new TM.S_PlayerInfo_AbilUp_Result { iPlayerId = p.iPlayerID, enAbilType = (FCMGameCommon.E_PlayerAbType_V2)ab, iOldAbilValue = p.aiAbValues[ab] };
		r.iCurrentAbilValue = p.aiAbValues[ab] = Math.Min(p.aiAbValues[ab] + 1, 20);
		p.iCostLevel = Math.Min(Math.Max(p.iCostLevel, World.CostLevelOf(p)), p.iMaxCostLevel);
		BitStream bs = Wire.Reply(CLASS, ProtocolTeamManagement.RESPONSE2_PlayerInfo_AbilUp, OK);
		int at = Wire.BeginSize(bs);
		Wire.Write(bs, r);
		Wire.EndSize(bs, at);
		c.Send(bs);
	}

	// 7309 and 7320: i32 federation. 7409 (the member teams) and 7431 (its buffs, none here): i32
	// federation, i32 byte count, the records.
	void FederationList(Connection c, BitStream req, bool bMembers)
	{
		int fed = req.ReadInt();
		BitStream bs = Wire.Reply(CLASS, bMembers ? ProtocolFederation.RET2_Federation_MemberList : ProtocolFederation.RET2_Federation_Buff_List, fed > 0 ? OK : FAIL);
		List<Team> members = bMembers && fed > 0 ? world.Teams.FindAll(x => x.Federation == fed) : new List<Team>();
		bs.Add(fed);
		bs.Add(members.Count * AMisc.SizeOf(typeof(CommonUIFederation.S_FederationMemberInfo)));
		foreach (Team m in members)
			Wire.Write(bs, new CommonUIFederation.S_FederationMemberInfo { idTeam = m.Id, nAuthLevel = m == members[0] ? 1 : 0, idNation = m.Nation, idCity = m.City,
				nGamesType = (int)League.Type, gamesLevel = League.Level, byOnline = (byte)(m.Account != null && m.Account.GameConn != null ? 1 : 0), szTeamName = Wire.Chars(m.Name, 50),
				dateJoin = Wire.Time(world.Start) });
		c.Send(bs);
	}
}
