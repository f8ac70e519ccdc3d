// Stand-in for the game servers' data: accounts, their teams, players, leagues, schedule and ranking, built from accounts.txt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PlayerRecord = CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2;

public partial class Account
{
	public int Uid;					// account number, 1 + its place in accounts.txt
	public string Id;
	public string Password;
	public uint World;				// the world of the account's team (or where it will make one)
	public int Nation;
	public int City;
	public Team Team;				// null: no team yet

	// The session: the connections and the ticket of the current login.
	public Connection LoginConn;
	public Connection GameConn;
	public uint BindX;				// LoginInfo.uiLoginServerBindX: the login's serial number (0: not logged in)
	public uint Identity;			// LoginInfo.uiLoginServerIdentity: the login's random ticket
	public uint EnteredWorld;		// the world picked by RequestWorldEnter

	public string CPID { get { return Uid.ToString(); } }
	// The token of RequestHBOLogin is the password's T3MD5.Md5Sum.
	public string Token { get { return T3MD5.Md5Sum(Password); } }
	public bool Online { get { return LoginConn != null || GameConn != null; } }
}

public partial class Team
{
	public int Id;
	public string Name;
	public uint World;
	public int Nation;
	public int City;
	public Account Account;			// null: a computer team
	public League League;
	public int Fame;
	public long Fund;
	public uint Cash;
	public int GoldenBalls;
	public FCMGameCommon.S_TeamEmblem Emblem = new FCMGameCommon.S_TeamEmblem();
	public FCMGameCommon.S_TeamUniform Uniform = new FCMGameCommon.S_TeamUniform();
	public byte[][] Formation = new byte[3][];	// encoded formation text per squad
	public int[] FormtOn = { 1, 0, 0 };
	public int[,] Colors = { { 1, 2 }, { 1, 2 }, { 1, 2 } };
	public PacketStruct.stTeamOption Option = new PacketStruct.stTeamOption();
	public List<PlayerRecord> Players = new List<PlayerRecord>();
	// League table, worked out from the played matches.
	public int Rank, Win, Draw, Loss, Points, GoalsFor, GoalsAgainst;
}

public partial class Fixture
{
	public int Round;
	public int Num;
	public Team Home;
	public Team Away;
	public DateTime Time;
	public bool Played;
	public int HomeGoals;
	public int AwayGoals;
}

// One amateur league per world and city, filled up with computer teams.
public partial class League
{
	public const FCMGameCommon.E_GAMES_TYPE_T Type = FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_AMALEAGUE;
	public const int Level = 1, Node = 1;
	public int Id;
	public uint World;
	public int Nation;
	public int City;
	public List<Team> Teams = new List<Team>();
	public List<Fixture> Matches = new List<Fixture>();
}

public partial class World
{
	public const int TeamsPerLeague = 8, Rounds = 7, PlayedRounds = 3, PlayersPerTeam = 22, WorldCount = 2;
	public const int SeasonYear = 1, SeasonWeek = PlayedRounds + 1;

	public readonly DateTime Start = DateTime.Now;
	public readonly List<Account> Accounts = new List<Account>();
	public readonly List<Team> Teams = new List<Team>();
	public readonly List<League> Leagues = new List<League>();
	public uint LoginSerial;

	static readonly string[] s_astrColor = { "Red", "Blue", "Green", "White", "Black", "Golden", "Royal", "Silver" };
	static readonly string[] s_astrKind = { "Rovers", "Wanderers", "Athletic", "United", "Rangers", "Albion", "Harriers", "Olympic" };
	static readonly string[] s_astrSurname = { "Adams", "Baker", "Clark", "Davis", "Evans", "Foster", "Green", "Hill", "Irwin", "Jones", "King", "Lewis", "Moore", "Nash", "Owen", "Price", "Reed", "Scott", "Turner", "Walker", "Young" };
	// Best position of line-up slots 0-17 (a 4-4-2 and seven substitutes), then of the four reserves.
	static readonly int[] s_aiPos = { 15, 13, 12, 12, 14, 7, 6, 6, 8, 0, 0, 15, 12, 13, 6, 6, 0, 8, 9, 14, 3, 1 };

	public World(string accountsFile)
	{
		foreach (string line in File.ReadAllLines(accountsFile))
		{
			string[] w = line.Split(new[] { ' ', '\t' }, 6, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length < 6 || w[0].StartsWith("#"))
				continue;
			Account a = new Account { Uid = Accounts.Count + 1, Id = w[0], Password = w[1], World = uint.Parse(w[2]), Nation = int.Parse(w[3]), City = int.Parse(w[4]) };
			Accounts.Add(a);
			string name = w[5].Trim();
			if (name != "-")
			{
				a.Team = NewTeam(1000 + a.Uid, name, LeagueOf(a.World, a.Nation, a.City));
				a.Team.Account = a;
				a.Team.Fame = 100 * a.Uid;
				a.Team.Fund = 4000000 + 1000000L * a.Uid;
				a.Team.GoldenBalls = 10 * a.Uid;
			}
		}

		foreach (League lg in Leagues)
		{
			for (int s = lg.Teams.Count; s < TeamsPerLeague; s++)
				NewTeam(2000 + lg.Id * 10 + s, s_astrColor[(lg.Id + s) % 8] + " " + s_astrKind[(lg.Id * 3 + s) % 8], lg).Fund = 3000000;
			MakeSchedule(lg);
			WorkOutTable(lg);
		}
	}

	public Account FindAccount(string id)
	{
		return Accounts.Find(a => string.Equals(a.Id, id, StringComparison.OrdinalIgnoreCase));
	}

	public Team FindTeam(int id)
	{
		return Teams.Find(t => t.Id == id);
	}

	// The team's own matches, in time order.
	public List<Fixture> Schedule(Team team)
	{
		return Leagues.Where(l => l == team.League || l.Ranking && l.World == team.World).SelectMany(l => l.Matches).Where(m => m.Home == team || m.Away == team).OrderBy(m => m.Time).ToList();
	}

	League LeagueOf(uint world, int nation, int city)
	{
		League lg = Leagues.Find(l => l.World == world && l.Nation == nation && l.City == city);
		if (lg == null)
		{
			lg = new League { Id = Leagues.Count + 1, World = world, Nation = nation, City = city };
			Leagues.Add(lg);
		}
		return lg;
	}

	Team NewTeam(int id, string name, League lg)
	{
		Team t = new Team { Id = id, Name = name, World = lg.World, Nation = lg.Nation, City = lg.City, League = lg };
		t.Emblem.l1_imgId = 1 + id % 10;
		t.Uniform.iHomeUpperId = t.Uniform.iHomeLowerId = t.Uniform.iHomeShoesId = 1;
		t.Uniform.iAwayUpperId = t.Uniform.iAwayLowerId = t.Uniform.iAwayShoesId = 2;
		t.Uniform.iGKUpperId = t.Uniform.iGKLowerId = t.Uniform.iGKShoesId = t.Uniform.iGKGlovesId = 3;
		// The formation the client itself sends when it makes a team (Create_Team_Step6).
		for (int i = 0; i < 3; i++)
			t.Formation[i] = AMisc.FmtEncodeFormation(vsmMatchFormationSamples.FMT_BASE_442, false);
		for (int k = 1; k <= PlayersPerTeam; k++)
			t.Players.Add(NewPlayer(t, k));
		lg.Teams.Add(t);
		Teams.Add(t);
		return t;
	}

	static PlayerRecord NewPlayer(Team t, int k)
	{
		PlayerRecord p = new PlayerRecord();
		int pos = s_aiPos[(k - 1) % s_aiPos.Length];
		p.iPlayerID = t.Id * 100 + k;
		p.strPlayerName = Wire.Chars((char)('A' + Hash(t.Id, k, 1) % 26) + ". " + s_astrSurname[Hash(t.Id, k, 2) % s_astrSurname.Length], 50);
		int slot = k <= 18 ? k - 1 : 100;
		p.aiTeamFormtIndex = new[] { slot, slot, slot };
		p.iAge = 18 + Hash(t.Id, k, 3) % 15;
		p.iLeftContractDays = 10 + Hash(t.Id, k, 4) % 60;
		p.eLicenseType = FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_IMAGINARY_V2;
		p.iLicenseYear = SeasonYear;
		int level = 8 + Hash(t.Id, k, 6) % 7;
		for (int i = 0; i < 24; i++)
		{
			bool bGkAb = i >= 20;
			p.aiAbValues[i] = (bGkAb == (pos == 15) ? level : level / 3) + Hash(t.Id, k, 10 + i) % 3 - 1;
		}
		Grow(t, p, k);
		for (int i = 0; i < 16; i++)
			p.afPosAbValues[i] = i == pos ? 1f : (pos == 15 || i == 15 ? 0.1f : 0.6f);
		p.eBestPosAbType = (FCMGameCommon.E_PlayerPosAbType)pos;
		p.iResImgId = 1 + Hash(t.Id, k, 7) % 20;
		p.iCondition = 100;
		p.iLicenseNumber = p.iPlayerID;
		p.iPlayingSense = 1;
		p.iHeight = 168 + Hash(t.Id, k, 8) % 25;
		p.iWeight = 62 + Hash(t.Id, k, 9) % 25;
		p.iPlayingNationId = t.Nation;
		p.ePlayerGrade = FCMGameCommon.E_PlayerGrade.PLAYER_GRADE_NORMAL;
		p.iPlayerPrice = p.iCostLevel * 100000;
		return p;
	}

	// A round robin by the circle method; the first PlayedRounds rounds are over, the next one is at
	// the first 20:00 after the start, one round a day.
	void MakeSchedule(League lg)
	{
		DateTime next = Start.Date.AddHours(20);
		if (next <= Start.AddMinutes(10))
			next = next.AddDays(1);
		int n = lg.Teams.Count;
		for (int r = 0; r < Rounds; r++)
		{
			int[] arr = new int[n];
			for (int i = 1; i < n; i++)
				arr[i] = 1 + (i - 1 + r) % (n - 1);
			for (int m = 0; m < n / 2; m++)
			{
				Team a = lg.Teams[arr[m]], b = lg.Teams[arr[n - 1 - m]];
				Fixture match = new Fixture { Round = r + 1, Num = m + 1, Home = r % 2 == 0 ? a : b, Away = r % 2 == 0 ? b : a, Time = next.AddDays(r - PlayedRounds) };
				if (r < PlayedRounds)
				{
					Play(match);
					Finish(match);
				}
				lg.Matches.Add(match);
			}
		}
	}

	static void WorkOutTable(League lg)
	{
		if (lg.Ranking)
			return;
		foreach (Team t in lg.Teams)
			t.Win = t.Draw = t.Loss = t.Points = t.GoalsFor = t.GoalsAgainst = 0;
		foreach (Fixture m in lg.Matches.Where(m => m.Played))
		{
			Score(m.Home, m.HomeGoals, m.AwayGoals);
			Score(m.Away, m.AwayGoals, m.HomeGoals);
		}
		List<Team> order = lg.Teams.OrderByDescending(t => t.Points).ThenByDescending(t => t.GoalsFor - t.GoalsAgainst).ThenByDescending(t => t.GoalsFor).ThenBy(t => t.Id).ToList();
		for (int i = 0; i < order.Count; i++)
			order[i].Rank = i + 1;
	}

	static void Score(Team t, int gf, int ga)
	{
		t.GoalsFor += gf;
		t.GoalsAgainst += ga;
		if (gf > ga) { t.Win++; t.Points += 3; }
		else if (gf == ga) { t.Draw++; t.Points += 1; }
		else t.Loss++;
	}

	static int Hash(int a, int b, int c)
	{
		return ((a * 73856093) ^ (b * 19349663) ^ (c * 83492791)) & 0x7fffffff;
	}
}
