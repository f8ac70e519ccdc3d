// Stand-in for the game servers' match playing: the world's league matches played in real time from the squads the teams field.
using System;
using System.Collections.Generic;
using System.Linq;
using LC = CommonUILeagueCenter;
using PlayerRecord = CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2;
using EventType = FCMGameCommon.E_LeagueEventType;

public partial class Fixture
{
	public int[] Formt = { 1, 1 };			// the squad each side plays with: 1 A, 2 B, 3 C
	public bool Started;
	public bool[] Warned = new bool[2];		// the five-minute warning has reached that side's account
	// What the match gave, by side (0 home, 1 away): the team's figures, its 18 players, its goals in time order.
	public LC.S_MatchResult_VM[] Result = new LC.S_MatchResult_VM[2];
	public List<LC.S_MatchResultPlayer_V2>[] Lines = new List<LC.S_MatchResultPlayer_V2>[2];
	public List<LC.S_MatchResultGoal_V2>[] Goals = new List<LC.S_MatchResultGoal_V2>[2];

	public int ScheduleId { get { return Round * 10 + Num; } }
	public Team Side(int s) { return s == 0 ? Home : Away; }
	public int SideOf(Team t) { return t == Home ? 0 : (t == Away ? 1 : -1); }

	// The side's goals up to the given second of play.
	public int GoalsBy(int s, int second)
	{
		return Goals[s] == null ? 0 : Goals[s].Count(g => g.iTimeMin * 60 + g.iTimeSec <= second);
	}
}

public partial class World
{
	public const int MatchMinutes = 90;
	// Real seconds a match takes from kick-off to full time (the live broadcast's length).
	public int MatchSeconds = 90;
	// Called for each side of a match at the five-minute warning, kick-off, full time and the post-match message.
	public Action<Fixture, int, EventType> OnMatchEvent;

	// The best position of line-up slot k (0-10: the starting eleven).
	public static int BestPos(int k)
	{
		return s_aiPos[k];
	}

	public League FindLeague(uint world, int nation, int city)
	{
		return Leagues.Find(l => l.World == world && l.Nation == nation && l.City == city);
	}

	// Puts each league's next round the given seconds away (StandInServer.NextMatchIn).
	public void NextRoundIn(int seconds)
	{
		foreach (League lg in Leagues)
		{
			Fixture next = lg.Matches.Where(m => !m.Started).OrderBy(m => m.Time).FirstOrDefault();
			if (next != null)
				foreach (Fixture m in lg.Matches.Where(m => m.Round == next.Round))
					m.Time = DateTime.Now.AddSeconds(seconds);
		}
	}

	// The seconds of play a match has had at the given time (0 before kick-off, 90 minutes once over).
	public int PlayedSeconds(Fixture m, DateTime now)
	{
		if (!m.Started)
			return 0;
		double part = MatchSeconds <= 0 ? 1 : (now - m.Time).TotalSeconds / MatchSeconds;
		return (int)(Math.Min(1, Math.Max(0, part)) * MatchMinutes * 60);
	}

	// The clock: warns the online accounts five minutes ahead, kicks off and ends the matches due.
	public void PlayMatches(DateTime now)
	{
		foreach (League lg in Leagues)
		{
			List<Fixture> ended = new List<Fixture>();
			foreach (Fixture m in lg.Matches.Where(m => !m.Played).OrderBy(m => m.Time).ToList())
			{
				for (int s = 0; s < 2 && !m.Started; s++)
				{
					if (!m.Warned[s] && now >= m.Time.AddMinutes(-5) && Online(m.Side(s)))
					{
						m.Warned[s] = true;
						Tell(m, s, EventType.EVENT_FIVE_MINUTES_MATCH);
					}
				}
				if (!m.Started && now >= m.Time)
				{
					Play(m);
					Tell(m, 0, EventType.EVENT_START_MATCH);
					Tell(m, 1, EventType.EVENT_START_MATCH);
				}
				if (m.Started && now >= m.Time.AddSeconds(MatchSeconds))
				{
					Finish(m);
					ended.Add(m);
				}
			}
			if (ended.Count == 0)
				continue;
			// The table first, so that what the accounts ask on the news has the result in it.
			WorkOutTable(lg);
			foreach (Fixture m in ended)
				for (int s = 0; s < 2; s++)
				{
					WriteNews(m.Side(s), NewsType.MatchPlayed, m.Home.Name, m.HomeGoals, m.AwayGoals, m.Away.Name);
					Tell(m, s, EventType.EVENT_END_MATCH);
					Tell(m, s, EventType.EVENT_POST_MATCH);
				}
		}
	}

	static bool Online(Team t)
	{
		return t.Account != null && t.Account.GameConn != null && t.Account.EnteredWorld == t.World;
	}

	void Tell(Fixture m, int side, EventType ev)
	{
		if (OnMatchEvent != null)
			OnMatchEvent(m, side, ev);
	}

	void Finish(Fixture m)
	{
		m.Played = true;
		m.HomeGoals = m.Goals[0].Count;
		m.AwayGoals = m.Goals[1].Count;
	}

	// The 18 of the team's squad (line-up slots 0-10 start, 11-17 on the bench), in slot order.
	public static List<PlayerRecord> Squad(Team t, int formt)
	{
		int k = formt - 1;
		return t.Players.Where(p => p.aiTeamFormtIndex[k] >= 0 && p.aiTeamFormtIndex[k] < 18).OrderBy(p => p.aiTeamFormtIndex[k]).ToList();
	}

	// A player's level where he plays best: the keeper abilities (the last four) for a keeper, else the others.
	static double Level(PlayerRecord p)
	{
		bool bGk = p.eBestPosAbType == FCMGameCommon.E_PlayerPosAbType.PLAYER_POS_AB_TYPE_GK;
		return bGk ? p.aiAbValues.Skip(20).Take(4).Average() : p.aiAbValues.Take(20).Average();
	}

	// How likely a player is to shoot (forwards most, keepers never) and to give the last pass.
	static int ShotWeight(PlayerRecord p)
	{
		int pos = (int)p.eBestPosAbType;
		return pos <= 3 ? 8 : pos <= 9 ? 3 : pos < 15 ? 1 : 0;
	}

	static int PassWeight(PlayerRecord p)
	{
		int pos = (int)p.eBestPosAbType;
		return pos <= 3 ? 4 : pos <= 9 ? 5 : pos < 15 ? 2 : 0;
	}

	static PlayerRecord Pick(Random rnd, List<PlayerRecord> from, Func<PlayerRecord, int> weight)
	{
		int total = from.Sum(weight);
		if (total <= 0)
			return null;
		int r = rnd.Next(total);
		foreach (PlayerRecord p in from)
		{
			r -= weight(p);
			if (r < 0)
				return p;
		}
		return null;
	}

	// Plays the match at kick-off: each side's chances come from the level of its starting eleven
	// against the other's; shots, goals (minute, scorer, assist) and the figures of team and players.
	void Play(Fixture m)
	{
		m.Started = true;
		Random rnd = new Random(Hash(m.Home.Id, m.Away.Id, m.Round));
		List<PlayerRecord>[] squad = { Squad(m.Home, m.Formt[0]), Squad(m.Away, m.Formt[1]) };
		List<PlayerRecord>[] eleven = { squad[0].Take(11).ToList(), squad[1].Take(11).ToList() };
		double[] level = { eleven[0].Count > 0 ? eleven[0].Average(Level) : 1, eleven[1].Count > 0 ? eleven[1].Average(Level) : 1 };
		int poss0 = (int)Math.Round(100 * level[0] / (level[0] + level[1])) + rnd.Next(13) - 6;
		Dictionary<int, LC.S_MatchResultPlayer_V2> line = new Dictionary<int, LC.S_MatchResultPlayer_V2>();
		for (int s = 0; s < 2; s++)
		{
			Team t = m.Side(s);
			m.Lines[s] = new List<LC.S_MatchResultPlayer_V2>();
			m.Goals[s] = new List<LC.S_MatchResultGoal_V2>();
			foreach (PlayerRecord p in squad[s])
			{
				int slot = p.aiTeamFormtIndex[m.Formt[s] - 1];
				LC.S_MatchResultPlayer_V2 r = new LC.S_MatchResultPlayer_V2 { iPlayerID = p.iPlayerID, strPlayerName = p.strPlayerName, iResImgId = p.iResImgId,
					eLicenseType = p.eLicenseType, iStartingTeamFormtIndex = slot, eStartingBestPosAbType = p.eBestPosAbType, iStartingCostLevel = p.iCostLevel,
					iPlayingNationId = p.iPlayingNationId, iPlayingClubId = t.Id, lincenseNumber = p.iLicenseNumber };
				if (slot < 11)
				{
					r.iSuboutMin = MatchMinutes;
					r.iPassTry = 20 + rnd.Next(30);
					r.iPass = r.iPassTry * (60 + rnd.Next(35)) / 100;
					r.iTackle = rnd.Next(ShotWeight(p) < 3 ? 6 : 3);
					r.iIntercept = rnd.Next(ShotWeight(p) < 3 ? 5 : 2);
				}
				m.Lines[s].Add(r);
				line[p.iPlayerID] = r;
			}
			// Chances: the stronger side shoots more, the home side a little more again.
			double share = Math.Pow(level[s] / level[1 - s], 3);
			int shots = (int)Math.Round((8 + rnd.Next(7)) * share) + (s == 0 ? 1 : 0);
			for (int i = 0; i < shots; i++)
			{
				PlayerRecord shooter = Pick(rnd, eleven[s], ShotWeight);
				if (shooter == null)
					break;
				LC.S_MatchResultPlayer_V2 r = line[shooter.iPlayerID];
				r.iShoot++;
				if (rnd.Next(100) >= 40)
					continue;
				r.iShootot++;
				if (rnd.Next(100) >= 30 + (int)(20 * (share - 1)))
					continue;
				r.iGoal++;
				LC.S_MatchResultGoal_V2 g = new LC.S_MatchResultGoal_V2 { iTimeMin = 1 + rnd.Next(MatchMinutes), iTimeSec = rnd.Next(60), iGoalPlayerId = shooter.iPlayerID, strGoalPlayerName = shooter.strPlayerName };
				PlayerRecord passer = rnd.Next(100) < 75 ? Pick(rnd, eleven[s].Where(p => p != shooter).ToList(), PassWeight) : null;
				if (passer != null)
				{
					line[passer.iPlayerID].iAssist++;
					g.iAssistPlayerId = passer.iPlayerID;
					g.strAssistPlayerName = passer.strPlayerName;
				}
				m.Goals[s].Add(g);
			}
			m.Goals[s].Sort((a, b) => (a.iTimeMin * 60 + a.iTimeSec).CompareTo(b.iTimeMin * 60 + b.iTimeSec));
			LC.S_MatchResult_VM res = new LC.S_MatchResult_VM { iTeamId = t.Id, strTeamName = Wire.Chars(t.Name, 50), stTeamEmblem = t.Emblem, iGoal = m.Goals[s].Count,
				iPoss = s == 0 ? poss0 : 100 - poss0, iCornerkick = rnd.Next(2 + shots / 2), iFreekick = 4 + rnd.Next(10), iFoul = 5 + rnd.Next(12) };
			Array.Copy(t.Formation[m.Formt[s] - 1], res.abyStartingFormationTextEncoded, Math.Min(1024, t.Formation[m.Formt[s] - 1].Length));
			foreach (LC.S_MatchResultPlayer_V2 r in m.Lines[s])
			{
				res.iShoot += r.iShoot;
				res.iShootot += r.iShootot;
				res.iPasstry += r.iPassTry;
				res.iPass += r.iPass;
				res.iTackle += r.iTackle;
				res.iIntercept += r.iIntercept;
			}
			m.Result[s] = res;
		}
		// Ratings: 6 for a game, more for goals and assists and a win, less for a defeat; the keeper answers for the goals let in.
		for (int s = 0; s < 2; s++)
		{
			int diff = m.Goals[s].Count - m.Goals[1 - s].Count;
			foreach (LC.S_MatchResultPlayer_V2 r in m.Lines[s].Where(r => r.iStartingTeamFormtIndex < 11))
			{
				if (r.eStartingBestPosAbType == FCMGameCommon.E_PlayerPosAbType.PLAYER_POS_AB_TYPE_GK)
					r.iConc = m.Goals[1 - s].Count;
				r.fPoint = (float)Math.Round(Math.Max(3, Math.Min(10, 6 + r.iGoal + 0.5 * r.iAssist + 0.3 * Math.Sign(diff) - 0.3 * r.iConc + (rnd.Next(11) - 5) / 10.0)), 1);
			}
		}
	}
}
