// Stand-in for the game server's team creation (5002, 5003, 5004, 5050) and licence player info (5514): the world's licence players and cities come from the client's tables.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using TM = CommonUITeamanagement;
using PlayerRecord = CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2;

public partial class Account
{
	public List<string[]> Draw;		// the squad 5003 drew last, in the order it was sent
	public int DrawClub;			// and the club it was drawn for
}

public partial class Team
{
	public int Club;				// the club of step 1 (FCMM_STATIC_TeamCreation_Team)
	public FCMGameCommon.S_TeamPreferPlayers Prefer = new FCMGameCommon.S_TeamPreferPlayers();
}

public partial class World
{
	public const int SquadSize = 18;

	// Columns 15-38 of FCMM_STATIC_LicensePlayer, as CommonTableData.setLicensePlayerData maps them.
	static readonly FCMGameCommon.E_PlayerAbType_V2[] s_aeAbColumn = {
		FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_ATT_SHOOT, FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_ATT_PASS, FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_ATT_OFFTHEBALL, FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_ATT_FINISH,
		FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_GK_HANDLING, FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_GK_COMMUNICATION, FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_GK_REFLEX, FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_GK_GOALKICK,
		FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_TEC_DRIBBLE, FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_DEF_TACKLE, FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_TEC_HEADING, FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_TEC_TECHNIQUE,
		FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_TEC_CROSS, FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_DEF_CONCENTRATION, FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_DEF_POSITIONING, FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_DEF_MARKING,
		FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_PHY_VELOCITY, FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_PHY_AGILITY, FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_PHY_STAMINA, FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_PHY_STRENGTH,
		FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_MEN_DECISION, FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_MEN_ANTICIPATION, FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_MEN_DETERMINATION, FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_MEN_LEADERSHIP };

	List<string[]> m_licences, m_prefers, m_cities, m_filter;
	readonly Random m_random = new Random();

	// The licence players by rows of FCMM_STATIC_LicensePlayer, and the cities of FCMM_STATIC_CITY_LANG.
	public List<string[]> Licences { get { return m_licences ??= Table("FCMM_STATIC_LicensePlayer"); } }
	// Team creation's prefer players (FCMM_Static_TeamCreation_Prefer).
	public List<string[]> Prefers { get { return m_prefers ??= Table("FCMM_Static_TeamCreation_Prefer"); } }
	public List<string[]> Cities { get { return m_cities ??= Table("FCMM_STATIC_CITY_LANG"); } }
	// The words no name may hold (FCMM_STATIC_FILTER, up to three a row), whatever their case.
	public bool Forbidden(string name)
	{
		return (m_filter ??= Table("FCMM_STATIC_FILTER")).Exists(r => r.Take(3).Any(w => w.Length > 0 && name.Contains(w, StringComparison.OrdinalIgnoreCase)));
	}

	static List<string[]> Table(string name)
	{
		string path = Path.Combine(AppContext.BaseDirectory, "Resources", "table", name + ".dat_u.bytes");
		return File.ReadAllText(path, Encoding.Unicode).Split('\n').Skip(1).Where(l => l.Trim().Length > 0).Select(l => l.TrimEnd('\r').Split(',')).ToList();
	}

	// The 24 abilities of a licence row, by E_PlayerAbType_V2.
	public static int[] Abilities(string[] r)
	{
		int[] ab = new int[24];
		for (int i = 0; i < 24; i++)
			ab[(int)s_aeAbColumn[i]] = int.Parse(r[15 + i]);
		return ab;
	}

	public string[] Licence(int number)
	{
		return Licences.Find(r => int.Parse(r[0]) == number);
	}

	// A squad of the nation's licence players: two keepers and the rest outfield players, drawn anew each time.
	public List<string[]> DrawSquad(int nation)
	{
		List<string[]> pool = Licences.Where(r => int.Parse(r[2]) == nation && r[59] == "1").OrderBy(r => m_random.Next()).ToList();
		List<string[]> keepers = pool.Where(r => r[40] == "15").Take(2).ToList();
		return keepers.Concat(pool.Where(r => r[40] != "15").Take(SquadSize - keepers.Count)).OrderBy(r => m_random.Next()).ToList();
	}

	public bool NameTaken(uint world, string name)
	{
		return Teams.Exists(t => t.World == world && string.Equals(t.Name.Trim(), name.Trim(), StringComparison.OrdinalIgnoreCase));
	}

	// The account's team takes the place of a computer team in the league of its city, a new league
	// (with its computer teams and schedule) when the city has none yet; null when the league is full.
	public Team CreateTeam(Account a, string name, int nation, int city)
	{
		League lg = Leagues.Find(l => l.World == a.EnteredWorld && l.Nation == nation && l.City == city);
		if (lg == null)
		{
			lg = LeagueOf(a.EnteredWorld, nation, city);
			for (int s = 0; s < TeamsPerLeague; s++)
				NewTeam(2000 + lg.Id * 10 + s, s_astrColor[(lg.Id + s) % 8] + " " + s_astrKind[(lg.Id * 3 + s) % 8], lg).Fund = 3000000;
			MakeSchedule(lg);
			WorkOutTable(lg);
		}
		Team t = lg.Teams.LastOrDefault(x => x.Account == null);
		if (t == null)
			return null;
		t.Id = 1000 + a.Uid;
		t.Name = name;
		t.Account = a;
		t.Players.Clear();
		t.News.Clear();
		a.Team = t;
		a.World = a.EnteredWorld;
		a.Nation = nation;
		a.City = city;
		t.Joins = Team.RookieLeagueFormed(DateTime.Now);
		WriteNews(t, NewsType.TeamCreated, name);
		return t;
	}

	// A licence player as a player of the team.
	public static PlayerRecord Player(Team t, string[] r, int k, int slot)
	{
		PlayerRecord p = new PlayerRecord();
		p.iPlayerID = t.Id * 100 + k;
		p.strPlayerName = Wire.Chars(r[1], 50);
		p.aiTeamFormtIndex = new[] { slot, slot, slot };
		p.iAge = int.Parse(r[3]);
		p.iLeftContractDays = 365;
		p.eLicenseType = FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_REAL_V2;
		p.iLicenseYear = int.Parse(r[10]);
		p.iCostLevel = int.Parse(r[13]);
		p.iMaxCostLevel = int.Parse(r[14]);
		p.aiAbValues = Abilities(r);
		for (int i = 0; i < 16; i++)
			p.afPosAbValues[i] = float.Parse(r[42 + i], System.Globalization.CultureInfo.InvariantCulture);
		p.eBestPosAbType = (FCMGameCommon.E_PlayerPosAbType)int.Parse(r[40]);
		p.iResImgId = int.Parse(r[7]);
		p.iCondition = 100;
		p.iLicenseNumber = int.Parse(r[0]);
		p.iPlayingSense = int.Parse(r[39]);
		p.iHeight = int.Parse(r[4]);
		p.iWeight = int.Parse(r[5]);
		p.iPlayingNationId = int.Parse(r[2]);
		p.iPlayingClubId = t.Club;
		p.ePlayerGrade = FCMGameCommon.E_PlayerGrade.PLAYER_GRADE_NORMAL;
		p.iPlayerPrice = p.iCostLevel * 100000;
		return p;
	}

	// A licence player's details as 5614 gives them.
	public static TM.S_TeamManagement_PlayerInfo_V2 PlayerInfo(string[] r)
	{
		TM.S_TeamManagement_PlayerInfo_V2 p = new TM.S_TeamManagement_PlayerInfo_V2();
		p.iPlayerID = -1;
		p.strPlayerName = Wire.Chars(r[1], 50);
		p.iAge = int.Parse(r[3]);
		p.iHeigth = int.Parse(r[4]);
		p.iWeight = int.Parse(r[5]);
		p.eFootType = (FCMGameCommon.E_Player_FootType_V2)int.Parse(r[6]);
		p.iPlayerGrade = int.Parse(r[8]);
		p.iResImgId = int.Parse(r[9]);
		p.eLicenseType = FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_REAL_V2;
		p.iLicenseYear = int.Parse(r[10]);
		p.iCostLevel = int.Parse(r[13]);
		p.iMaxCostLevel = int.Parse(r[14]);
		p.aiAbValues = Abilities(r);
		p.iPlayingSense = int.Parse(r[39]);
		p.eBestPosAbType = (FCMGameCommon.E_PlayerPosAbType)int.Parse(r[40]);
		for (int i = 0; i < 16; i++)
			p.afPosAbValues[i] = float.Parse(r[42 + i], System.Globalization.CultureInfo.InvariantCulture);
		p.iCondition = 100;
		p.iPlayingNationId = int.Parse(r[2]);
		p.licenseNumber = int.Parse(r[0]);
		return p;
	}
}

public partial class GameService
{
	const int NAME_FORBIDDEN = 1, NAME_TAKEN = 2;

	void TeamCreation(Connection c, BitStream req, short cmd)
	{
		Account a = c.Account;
		// Licence player details are for anyone; the wizard's requests for a checked-in account without a team.
		if (cmd != ProtocolTeamManagement.REQUEST2_TeamManagement_PlayerInfo_LicensePlayer && (a == null || a.Team != null))
		{
			m_server.Print("game: " + cmd + " refused");
			BitStream no = Wire.Reply(CLASS, cmd == ProtocolGame.REQUEST2_TeamCreation_End_V2 ? ProtocolGame.RESPONSE2_TeamCreation_End : (short)(cmd + 200), FAIL);
			no.Add(0);
			c.Send(no);
			return;
		}
		switch (cmd)
		{
		case ProtocolGame.REQUEST2_TeamCreation_TeamName_Check:
			{
				string name = Wire.ReadFCMString(req);
				c.Send(Wire.Reply(CLASS, ProtocolGame.RESPONSE2_TeamCreation_TeamName_Check, name.Trim().Length == 0 || world.Forbidden(name) ? NAME_FORBIDDEN : world.NameTaken(a.EnteredWorld, name) ? NAME_TAKEN : OK));
				break;
			}
		case ProtocolGame.REQUEST2_TeamCreation_LicensePlayerList: LicensePlayerList(c, a, req.ReadInt(), req.ReadInt()); break;
		case ProtocolGame.REQUEST2_TeamCreation_NationCityList: NationCityList(c, a); break;
		case ProtocolGame.REQUEST2_TeamCreation_End_V2: CreateTeam(c, a, req); break;
		case ProtocolTeamManagement.REQUEST2_TeamManagement_PlayerInfo_LicensePlayer:
			{
				string[] r = world.Licence(req.ReadInt());
				BitStream bs = Wire.Reply(CLASS, ProtocolTeamManagement.RESPONSE2_TeamManagement_PlayerInfo_LicensePlayer, r != null ? OK : FAIL);
				if (r != null)
				{
					int at = Wire.BeginSize(bs);
					Wire.Write(bs, World.PlayerInfo(r));
					Wire.EndSize(bs, at);
				}
				c.Send(bs);
				break;
			}
		}
	}

	// 5003: i32 nation, i32 club. 5203: size, i32 count, per player the fields BaseScene reads (name
	// 100 bytes, the position aptitudes in hundredths).
	void LicensePlayerList(Connection c, Account a, int nation, int club)
	{
		a.Draw = world.DrawSquad(nation);
		a.DrawClub = club;
		BitStream bs = Wire.Reply(CLASS, ProtocolGame.RESPONSE2_TeamCreation_LicensePlayerList, OK);
		int at = Wire.BeginSize(bs);
		bs.Add(a.Draw.Count);
		foreach (string[] r in a.Draw)
		{
			bs.Add(int.Parse(r[0]));
			bs.Add(new string(Wire.Chars(r[1], 50)), 100);
			bs.Add(int.Parse(r[3]));
			bs.Add((int)FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_REAL_V2);
			bs.Add(int.Parse(r[10]));
			bs.Add(int.Parse(r[13]));
			bs.Add(int.Parse(r[14]));
			bs.Add(int.Parse(r[40]));
			bs.Add(int.Parse(r[7]));
			bs.Add(100);
			bs.Add(int.Parse(r[39]));
			foreach (int v in World.Abilities(r))
				bs.Add(v);
			for (int i = 0; i < 16; i++)
				bs.Add((int)Math.Round(float.Parse(r[42 + i], System.Globalization.CultureInfo.InvariantCulture) * 100));
			bs.Add(nation);
			bs.Add(club);
		}
		Wire.EndSize(bs, at);
		c.Send(bs);
	}

	// 5204: size, i32 nation count, the nations, i32 city count, (nation, city, teams of accounts)
	// per city, i32 the most teams a city takes.
	void NationCityList(Connection c, Account a)
	{
		BitStream bs = Wire.Reply(CLASS, ProtocolGame.RESPONSE2_TeamCreation_CityList, OK);
		int at = Wire.BeginSize(bs);
		List<int> nations = world.Cities.Select(r => int.Parse(r[0])).Distinct().ToList();
		bs.Add(nations.Count);
		foreach (int n in nations)
			bs.Add(n);
		bs.Add(world.Cities.Count);
		foreach (string[] r in world.Cities)
		{
			int nation = int.Parse(r[0]), city = int.Parse(r[1]);
			bs.Add(nation);
			bs.Add(city);
			bs.Add(world.Teams.Count(t => t.Account != null && t.World == a.EnteredWorld && t.Nation == nation && t.City == city));
		}
		bs.Add(World.TeamsPerLeague);
		Wire.EndSize(bs, at);
		c.Send(bs);
	}

	// 5050: i32 nation, i32 city, name, i32 squad bytes, the squad (the line-up slot of each drawn
	// player, in the order drawn), i32 formation bytes, the formation, emblem (20 i32), uniform
	// (10 i32), prefer players (6 + 4 licence numbers). 5205: size, then the team as below.
	void CreateTeam(Connection c, Account a, BitStream req)
	{
		int nation = req.ReadInt(), city = req.ReadInt();
		string name = Wire.ReadFCMString(req).Trim();
		int[] squad = new int[req.ReadInt() / 4];
		for (int i = 0; i < squad.Length; i++)
			squad[i] = req.ReadInt();
		byte[] formation = new byte[req.ReadInt()];
		req.Read(ref formation, formation.Length);
		FCMGameCommon.S_TeamEmblem emblem = new FCMGameCommon.S_TeamEmblem();
		for (int i = 0; i < 20; i++)
			emblem.Set(i, req.ReadInt());
		FCMGameCommon.S_TeamUniform uniform = new FCMGameCommon.S_TeamUniform { iHomeUpperId = req.ReadInt(), iHomeLowerId = req.ReadInt(), iHomeShoesId = req.ReadInt(),
			iAwayUpperId = req.ReadInt(), iAwayLowerId = req.ReadInt(), iAwayShoesId = req.ReadInt(), iGKUpperId = req.ReadInt(), iGKLowerId = req.ReadInt(), iGKShoesId = req.ReadInt(), iGKGlovesId = req.ReadInt() };
		FCMGameCommon.S_TeamPreferPlayers prefer = new FCMGameCommon.S_TeamPreferPlayers();
		for (int i = 0; i < prefer.prefer8po.Length; i++)
			prefer.prefer8po[i] = req.ReadInt();
		for (int i = 0; i < prefer.prefer9po.Length; i++)
			prefer.prefer9po[i] = req.ReadInt();

		bool bOk = name.Length > 0 && !world.Forbidden(name) && !world.NameTaken(a.EnteredWorld, name) && a.Draw != null && squad.Length == a.Draw.Count
			&& squad.OrderBy(s => s).SequenceEqual(Enumerable.Range(0, squad.Length)) && formation.Length == 1024;
		Team t = bOk ? world.CreateTeam(a, name, nation, city) : null;
		m_server.Print("game: " + a.Id + " creates " + name + " -> " + (t != null ? "team " + t.Id : "refused"));
		BitStream bs = Wire.Reply(CLASS, ProtocolGame.RESPONSE2_TeamCreation_End, t != null ? OK : FAIL);
		if (t != null)
		{
			t.Emblem = emblem;
			t.Uniform = uniform;
			t.Prefer = prefer;
			for (int i = 0; i < 3; i++)
				t.Formation[i] = (byte[])formation.Clone();
			t.Club = a.DrawClub;
			for (int i = 0; i < squad.Length; i++)
				t.Players.Add(World.Player(t, a.Draw[i], i + 1, squad[i] < 18 ? squad[i] : 100));
			a.Draw = null;
			// As AMiscPacket.SetInitMyTeam reads it: id, nation, city, name, emblem, league, PC room.
			int at = Wire.BeginSize(bs);
			foreach (int v in new[] { t.Id, t.Nation, t.City })
				bs.Add(v);
			bs.Add(new string(Wire.Chars(t.Name, 50)), 100);
			Wire.Write(bs, t.Emblem);
			foreach (int v in new[] { (int)League.Type, League.Level, League.Node, 0 })
				bs.Add(v);
			Wire.EndSize(bs, at);
		}
		c.Send(bs);
	}
}
