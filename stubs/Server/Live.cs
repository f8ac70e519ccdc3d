// Stand-in for the match server's live broadcast (class 111 on the game connection): a world match on air, its commentary in real time and its score board.
using System;
using System.Collections.Generic;
using System.Linq;
using LC = CommonUILeagueCenter;
using VT = vsmDetailTactics;
using MentType = vsmDetailTactics.EGSIM_MOBILE_REPLAY_MENT_TYPE;
using PlayerRecord = CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2;

public partial class Fixture
{
	// The substitutions by side, in time order: minute, the player off, the player on.
	public List<int[]>[] Subs = { new List<int[]>(), new List<int[]>() };
}

public partial class World
{
	// Up to three substitutions a side in the second half: a bench player for an outfield starter
	// who has no goal or assist from that minute on.
	void Substitute(Fixture m, Random rnd)
	{
		for (int s = 0; s < 2; s++)
		{
			List<LC.S_MatchResultPlayer_V2> bench = m.Lines[s].Where(r => r.iStartingTeamFormtIndex >= 11).ToList();
			int count = Math.Min(bench.Count, rnd.Next(4));
			for (int i = 0; i < count; i++)
			{
				int min = 46 + rnd.Next(40);
				List<LC.S_MatchResultPlayer_V2> can = m.Lines[s].Where(r => r.iStartingTeamFormtIndex < 11 && r.iSuboutMin == MatchMinutes
					&& r.eStartingBestPosAbType != FCMGameCommon.E_PlayerPosAbType.PLAYER_POS_AB_TYPE_GK
					&& !m.Goals[s].Any(g => g.iTimeMin >= min && (g.iGoalPlayerId == r.iPlayerID || g.iAssistPlayerId == r.iPlayerID))).ToList();
				if (can.Count == 0)
					break;
				LC.S_MatchResultPlayer_V2 off = can[rnd.Next(can.Count)];
				off.iSuboutMin = min;
				bench[i].iSubinMin = min;
				bench[i].iSuboutMin = MatchMinutes;
				m.Subs[s].Add(new[] { min, off.iPlayerID, bench[i].iPlayerID });
			}
			m.Subs[s].Sort((a, b) => a[0].CompareTo(b[0]));
		}
	}

	// The player ids of the side by line-up slot at that second of play (0-10 on the pitch, 11-17 on the bench).
	public static Dictionary<int, int> Slots(Fixture m, int s, int second)
	{
		Dictionary<int, int> slot = m.Lines[s].ToDictionary(r => r.iPlayerID, r => r.iStartingTeamFormtIndex);
		foreach (int[] sub in m.Subs[s].Where(x => x[0] * 60 <= second))
		{
			int off = slot[sub[1]];
			slot[sub[1]] = slot[sub[2]];
			slot[sub[2]] = off;
		}
		return slot;
	}
}

public partial class GameService
{
	public const short REQUEST_MatchLiveBroadcastExit = 2501, REQUEST_MatchLiveBroadcast = 2507, REQUEST_MatchLiveBroadcast_Friendly = 2508, REQUEST_MobileScoreInfo = 2509;
	public const short RESPONSE_MobileScoreBoardData = 2616;

	// A commentary line: its second of play, kind, side (0 home, 1 away) and players.
	class Ment { public int Second; public MentType Type; public int Side; public int[] Players = new int[0]; }
	// A connection watching a match, and the next of its lines to send.
	class Watcher { public Connection Conn; public Fixture Match; public List<Ment> Ments; public int Next; }

	readonly List<Watcher> m_watchers = new List<Watcher>();

	void LiveBroadcast(Connection c, BitStream req, Team mine, short cmd)
	{
		Watcher w = m_watchers.Find(x => x.Conn == c);
		if (cmd == REQUEST_MobileScoreInfo)
			ScoreBoard(c, w);
		else if (cmd == REQUEST_MatchLiveBroadcastExit)
		{
			m_watchers.Remove(w);
			c.Send(Wire.Reply(CLASS_MATCH, ProtocolMatchServer.RESPONSE_MatchServer_MatchLiveBroadcastExit, OK));
		}
		else
		{
			m_watchers.Remove(w);
			Watch(c, req, mine);
		}
	}

	// 2507/2508: i32 match server, i32 team, Str team name, i32 games type, i32 level, Str login id,
	// Str CPID, i32 team, i32 games, i32 schedule. A match on air: 2602 (result = the size of the
	// match record, GSIM_VSM_RESULT_T as the viewer reads it), then S_MatchLiveBroadcast_ExtraData;
	// else 2601 with the reason.
	void Watch(Connection c, BitStream req, Team mine)
	{
		req.ReadInt();
		int teamId = req.ReadInt();
		Wire.ReadFCMString(req);
		req.ReadInt();
		req.ReadInt();
		Wire.ReadFCMString(req);
		Wire.ReadFCMString(req);
		req.ReadInt();
		Fixture m = FindMatch(mine, req.ReadInt(), req.ReadInt());
		CLIENT_TO_MATCH_SERVER_RESULT fail = world.FindTeam(teamId) == null ? CLIENT_TO_MATCH_SERVER_RESULT.NOT_FOUND_TEAM
			: (m == null || !m.Started || m.Played ? CLIENT_TO_MATCH_SERVER_RESULT.EMPTY_MATCH : 0);
		if (fail != 0)
		{
			c.Send(Wire.Reply(CLASS_MATCH, ProtocolMatchServer.RESPONSE_MatchServer_FailMatchLiveBroadcast, (int)fail));
			return;
		}
		int second = world.PlayedSeconds(m, DateTime.Now);
		BitStream bs = Wire.Reply(CLASS_MATCH, ProtocolMatchServer.RESPONSE_MatchServer_SuccessMatchLiveBroadcast, 0);
		int at = bs.Seek - 4, start = bs.Seek;
		for (int s = 0; s < 2; s++)
		{
			Team t = m.Side(s);
			bs.Add(new string(Wire.Chars(t.Name, 50)), 100);
			Wire.Write(bs, t.Emblem);
			bs.Add(m.Result[s].abyStartingFormationTextEncoded);
			Dictionary<int, int> slot = World.Slots(m, s, second);
			foreach (LC.S_MatchResultPlayer_V2 r in m.Lines[s])
			{
				PlayerRecord p = t.Players.Find(x => x.iPlayerID == r.iPlayerID);
				Wire.Write(bs, new VT.CFCMPlayerInfo { playerId = r.iPlayerID, name = r.strPlayerName, sqnum = (byte)slot[r.iPlayerID], posBest = (int)r.eStartingBestPosAbType,
					costLev = r.iStartingCostLevel, licenseType = (int)r.eLicenseType, resID = r.iResImgId, playingNationId = r.iPlayingNationId, licenseNumber = r.lincenseNumber,
					ab_hp = p != null ? p.iCondition : 0, ab_dailyCondition = p != null ? p.iDaily_Condition : 0 });
			}
		}
		bs.Add(m.GoalsBy(0, second));
		bs.Add(m.GoalsBy(1, second));
		bs.Add(second < World.MatchMinutes * 30 ? 1 : 0);
		bs.ReplaceInt(at, bs.Seek - start);
		Wire.Write(bs, new CommonMatchServer.S_MatchLiveBroadcast_ExtraData { eGamesType = FCMGameCommon.E_LeagueEventType.EVENT_SCHEDULED_TIME_MATCH_PROCESS,
			iMatchPlaceId = m.Home.Id, iTeamFormtNum = (int[])m.Formt.Clone() });
		c.Send(bs);
		m_server.Print("match " + m.Home.Name + " - " + m.Away.Name + ": on air to " + c.Account.Id + " from " + second / 60 + "'");
		m_watchers.Add(new Watcher { Conn = c, Match = m, Ments = Ments(m).Where(x => x.Second > second).ToList() });
	}

	// The lines of a match in time order: goals (scorer, assist), substitutions (off, on), half time
	// and, after the last goal, the end.
	static List<Ment> Ments(Fixture m)
	{
		List<Ment> all = new List<Ment>();
		for (int s = 0; s < 2; s++)
		{
			foreach (LC.S_MatchResultGoal_V2 g in m.Goals[s])
				all.Add(new Ment { Second = g.iTimeMin * 60 + g.iTimeSec, Type = MentType.eGSIM_M_REPLAY_MENT_GOAL_TYPE1, Side = s,
					Players = g.iAssistPlayerId != 0 ? new[] { g.iGoalPlayerId, g.iAssistPlayerId } : new[] { g.iGoalPlayerId } });
			foreach (int[] sub in m.Subs[s])
				all.Add(new Ment { Second = sub[0] * 60, Type = MentType.eGSIM_M_REPLAY_MENT_SWAPPLAYER_TYPE1, Side = s, Players = new[] { sub[1], sub[2] } });
		}
		int end = Math.Max(World.MatchMinutes * 60, all.Count > 0 ? all.Max(x => x.Second) : 0);
		all.Add(new Ment { Second = World.MatchMinutes * 30, Type = MentType.eGSIM_M_REPLAY_MENT_FIRSTHALF_TYPE1 });
		all.Add(new Ment { Second = end, Type = MentType.eGSIM_M_REPLAY_MENT_SECONDHALF_TYPE1 });
		return all.OrderBy(x => x.Second).ToList();
	}

	// The clock's part: each watcher gets the lines its match has reached (all of them once it is
	// over) as 2603 (result 1: one event; S_MOBILE_REPLAY_EVENT_T, the line, f32 real seconds to
	// the next line). Watchers whose connection has gone are dropped.
	public void Broadcast(DateTime now)
	{
		m_watchers.RemoveAll(w => w.Conn.Account == null || w.Conn.Account.GameConn != w.Conn);
		foreach (Watcher w in m_watchers)
		{
			int second = w.Match.Played ? int.MaxValue : world.PlayedSeconds(w.Match, now);
			for (; w.Next < w.Ments.Count && w.Ments[w.Next].Second <= second; w.Next++)
			{
				Ment x = w.Ments[w.Next];
				BitStream bs = Wire.Reply(CLASS_MATCH, ProtocolMatchServer.RESPONSE_MatchServer_MatchLiveBroadcastData, 1);
				Wire.Write(bs, new VT.GSIM_MOBILE_REPLAY_EVENT_T { eventType = MatchAI.eGSIM_EVENT_TYPE.eGSIM_EVENT_TYPE_MOBILE_CAPTIONING_ANNOUNCEMENT });
				VT.GSIM_MOBILE_REPLAY_EVENT_MENT_T ment = new VT.GSIM_MOBILE_REPLAY_EVENT_MENT_T { mentType = x.Type, time_m = x.Second / 60, time_s = x.Second % 60,
					teamId = x.Side, playerCount = x.Players.Length };
				x.Players.CopyTo(ment.PlayerID, 0);
				Wire.Write(bs, ment);
				bs.Add(w.Next + 1 < w.Ments.Count ? (w.Ments[w.Next + 1].Second - x.Second) * (float)world.MatchSeconds / (World.MatchMinutes * 60) : 0f);
				w.Conn.Send(bs);
			}
		}
	}

	// 2509 → 2616 (result 1; 0 when the connection watches nothing): GSIM_MOBILE_REPLAY_SCORE_BOARD_T
	// of the watched match so far: the match's figures in proportion to the time played (shots at
	// least the goals), possession, and the goals up to now.
	void ScoreBoard(Connection c, Watcher w)
	{
		if (w == null)
		{
			c.Send(Wire.Reply(CLASS_MATCH, RESPONSE_MobileScoreBoardData, 0));
			return;
		}
		Fixture m = w.Match;
		int second = m.Played ? int.MaxValue : world.PlayedSeconds(m, DateTime.Now);
		double part = Math.Min(1.0, second / (World.MatchMinutes * 60.0));
		VT.GSIM_MOBILE_REPLAY_SCORE_BOARD_T sb = new VT.GSIM_MOBILE_REPLAY_SCORE_BOARD_T();
		List<VT.GSIM_MOBILE_REPLAY_SCORE_INFO_T> goals = new List<VT.GSIM_MOBILE_REPLAY_SCORE_INFO_T>();
		for (int s = 0; s < 2; s++)
		{
			LC.S_MatchResult_VM res = m.Result[s];
			int scored = m.GoalsBy(s, second);
			sb.iShoot[s] = Math.Max(scored, (int)(res.iShoot * part));
			sb.iShootOnTarget[s] = Math.Max(scored, (int)(res.iShootot * part));
			sb.iPossession[s] = res.iPoss;
			sb.iCorner[s] = (int)(res.iCornerkick * part);
			sb.iFreekick[s] = (int)(res.iFreekick * part);
			sb.iFoul[s] = (int)(res.iFoul * part);
			sb.iPassTry[s] = (int)(res.iPasstry * part);
			sb.iPassSucc[s] = (int)(res.iPass * part);
			foreach (LC.S_MatchResultGoal_V2 g in m.Goals[s].Take(scored))
				goals.Add(new VT.GSIM_MOBILE_REPLAY_SCORE_INFO_T { teamID = s, iMin = g.iTimeMin, iSec = g.iTimeSec, iScorer = g.iGoalPlayerId, iAssist = g.iAssistPlayerId });
		}
		goals = goals.OrderBy(g => g.iMin * 60 + g.iSec).Take(sb.sScoreInfo.Length).ToList();
		goals.CopyTo(sb.sScoreInfo);
		BitStream bs = Wire.Reply(CLASS_MATCH, RESPONSE_MobileScoreBoardData, 1);
		Wire.Write(bs, sb);
		c.Send(bs);
	}
}

public partial class World
{
	List<string[]> m_emblems;

	// The emblem pictures of the world's teams: the files (big and small) that FCMM_STATIC_Temp_Emblem names for their layers.
	public HashSet<string> EmblemPictures()
	{
		Dictionary<string, string[]> rows = (m_emblems ??= Table("FCMM_STATIC_Temp_Emblem")).ToDictionary(r => r[0]);
		HashSet<string> names = new HashSet<string>();
		foreach (Team t in Teams)
			foreach (int id in new[] { t.Emblem.l1_imgId, t.Emblem.l2_imgId, t.Emblem.l3_imgId, t.Emblem.l4_imgId })
				if (rows.TryGetValue(id.ToString(), out string[] r))
				{
					names.Add(r[1]);
					names.Add(r[2]);
				}
		return names;
	}
}
