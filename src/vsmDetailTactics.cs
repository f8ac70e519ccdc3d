using vsmMatchFormation;

/// <summary>
/// Detail tactics of the match engine: the simple preset tables and the records the match server
/// sends for a live match (little-endian, field by field, no padding).
/// </summary>
public class vsmDetailTactics
{
	// Option ids: attack options are 0 to 14, defence options 20 to 29 (personal tactic columns).
	public enum StrategyOption
	{
		eStrategyOption_OffensiveTempo = 5,
		eStrategyOption_MidShoot = 6,
		eStrategyOption_Dribble = 7,
		eStrategyOption_ThroughPass = 8,
		eStrategyOption_Overlapping = 9,
		eStrategyOption_Cross = 11,
		eStrategyOption_OffensiveLineDepth = 12,
		eStrategyOption_OffensiveWidth = 13,
		eStrategyOption_Tackle = 22,
		eStrategyOption_TacklePower = 23,
		eStrategyOption_PlayTempo = 24,
		eStrategyOption_DefenceLine = 25,
		eStrategyOption_FormationWidth = 26
	}

	// Rows are the six simple presets, columns the option's sub-index. A value is a 1-based choice
	// below the option's count in Tactics_Mgr, or for an 11-count option the table code that
	// Tactics_Mgr.SetConvertTatic turns into a slider position.
	public static byte[,] m_SetSimpleDetailAttInfo = new byte[6, 15]
	{
		{ 1, 1, 1, 1, 1, 3, 2, 2, 2, 2, 1, 2, 3, 3, 1 },
		{ 2, 2, 2, 2, 2, 2, 3, 3, 3, 3, 2, 3, 5, 4, 2 },
		{ 3, 3, 3, 3, 3, 1, 1, 1, 1, 1, 3, 1, 1, 2, 1 },
		{ 4, 1, 1, 2, 4, 3, 2, 2, 1, 3, 4, 3, 3, 5, 2 },
		{ 5, 4, 3, 3, 2, 1, 1, 2, 3, 1, 2, 1, 3, 3, 1 },
		{ 1, 5, 2, 4, 3, 2, 3, 1, 2, 2, 1, 2, 4, 3, 2 }
	};

	public static byte[,] m_SetSimpleDetailDefInfo = new byte[6, 10]
	{
		{ 1, 1, 2, 2, 3, 3, 3, 1, 1, 1 },
		{ 2, 2, 3, 3, 2, 5, 4, 2, 2, 1 },
		{ 3, 1, 1, 1, 1, 1, 2, 1, 1, 2 },
		{ 4, 2, 2, 3, 3, 4, 5, 1, 2, 1 },
		{ 5, 1, 3, 2, 1, 2, 3, 2, 1, 2 },
		{ 1, 2, 2, 1, 2, 3, 1, 2, 2, 1 }
	};

	// Commentary kinds; kind n owns the text ids 69001 + 20 * n to 69020 + 20 * n.
	public enum EGSIM_MOBILE_REPLAY_MENT_TYPE
	{
		eGSIM_M_REPLAY_MENT_GOAL_TYPE1,
		eGSIM_M_REPLAY_MENT_OWNGOAL_TYPE1,
		eGSIM_M_REPLAY_MENT_OWNGOAL_TYPE2,
		eGSIM_M_REPLAY_MENT_FIRSTHALF_TYPE1,
		eGSIM_M_REPLAY_MENT_SECONDHALF_TYPE1,
		eGSIM_M_REPLAY_MENT_SWAPPLAYER_TYPE1
	}

	/// <summary>
	/// A player of a match team; sqnum is the formation slot, 11 and above the bench.
	/// </summary>
	public class CFCMPlayerInfo : CommonBase
	{
		public int playerId;
		public char[] name = new char[50];
		public byte sqnum;
		public int posBest;
		public int costLev;
		public int licenseType;
		public int resID;
		public int playingNationId;
		public int licenseNumber;
		public int ab_hp;
		public int ab_dailyCondition;
	}

	/// <summary>
	/// The formation comes as the 1024-byte text block that AMisc.FmtDecodeFormation reads, as in the
	/// other packets; then 18 players.
	/// </summary>
	public class GSIM_TEAM_INFO_T
	{
		public char[] name = new char[50];
		public FCMGameCommon.S_TeamEmblem emblem = new FCMGameCommon.S_TeamEmblem();
		public FmtFormation fmt = new FmtFormation();
		public CFCMPlayerInfo[] player = new CFCMPlayerInfo[18];

		public GSIM_TEAM_INFO_T()
		{
			for (int i = 0; i < player.Length; i++)
				player[i] = new CFCMPlayerInfo();
		}

		public void Read(BitStream val)
		{
			name = val.ReadChars(name.Length);
			for (int i = 0; i < 20; i++)
				emblem.Set(i, val.ReadInt());
			fmt = AMisc.FmtDecodeFormation(val.ReadBytes(1024));
			for (int i = 0; i < player.Length; i++)
				player[i].Read(val);
		}
	}

	public class GSIM_VSM_TEAM_RESULT_T
	{
		public GSIM_TEAM_INFO_T m_TeamInfo = new GSIM_TEAM_INFO_T();

		public void Read(BitStream val)
		{
			m_TeamInfo.Read(val);
		}
	}

	/// <summary>
	/// The match as the live broadcast starts: both teams, the score and 1 in the first half.
	/// </summary>
	public class GSIM_VSM_RESULT_T
	{
		public GSIM_VSM_TEAM_RESULT_T[] teamResult = { new GSIM_VSM_TEAM_RESULT_T(), new GSIM_VSM_TEAM_RESULT_T() };
		public int[] score = new int[2];
		public int bIsFirstHalf;

		public void Read(BitStream val)
		{
			for (int i = 0; i < teamResult.Length; i++)
				teamResult[i].Read(val);
			score = val.ReadInts(2);
			bIsFirstHalf = val.ReadInt();
		}
	}

	// The head of every live event; what follows depends on eventType.
	public class GSIM_MOBILE_REPLAY_EVENT_T : CommonBase
	{
		public MatchAI.eGSIM_EVENT_TYPE eventType;
	}

	// A commentary line; the first playerCount entries of PlayerID are its players (0: none).
	public class GSIM_MOBILE_REPLAY_EVENT_MENT_T : CommonBase
	{
		public EGSIM_MOBILE_REPLAY_MENT_TYPE mentType;
		public int time_m;
		public int time_s;
		public int teamId;
		public int playerCount;
		public int[] PlayerID = new int[4];
	}

	// A goal; iScorer 0 marks an unused entry, iAssist 0 no assist.
	public class GSIM_MOBILE_REPLAY_SCORE_INFO_T : CommonBase
	{
		public int teamID;
		public int iMin;
		public int iSec;
		public int iScorer;
		public int iAssist;
	}

	// Team statistics, index 0 and 1 per team, then 20 goal entries.
	public class GSIM_MOBILE_REPLAY_SCORE_BOARD_T : CommonBase
	{
		public int[] iShoot = new int[2];
		public int[] iShootOnTarget = new int[2];
		public int[] iPossession = new int[2];
		public int[] iCorner = new int[2];
		public int[] iFreekick = new int[2];
		public int[] iFoul = new int[2];
		public int[] iPassTry = new int[2];
		public int[] iPassSucc = new int[2];
		public int[] iYellowCard = new int[2];
		public GSIM_MOBILE_REPLAY_SCORE_INFO_T[] sScoreInfo = new GSIM_MOBILE_REPLAY_SCORE_INFO_T[20];

		public GSIM_MOBILE_REPLAY_SCORE_BOARD_T()
		{
			for (int i = 0; i < sScoreInfo.Length; i++)
				sScoreInfo[i] = new GSIM_MOBILE_REPLAY_SCORE_INFO_T();
		}
	}
}
