/*
 * Declares the records for league match broadcast info and post-match client reports, which
 * CommonBase fills from a stream, plus the match state codes. MATCH_ON_AIR_TEAM_SIZE sizes the
 * per-team arrays, and each preallocated array's length sets how many elements are read.
 */
using UnityEngine;

public class CommonLeagueServer : MonoBehaviour {
	public const int	MATCH_ON_AIR_TEAM_SIZE = 2;

	public CommonLeagueServer ()
	{
	}

	public class S_MatchOnAirInfo : CommonBase
	{
		public int	iGamesType;
		public int	iLgToSpecIndex;
		public int	iRoundNum;
		public int	iMmatchNum;
		public int	iGroupNum;
		public int	iMmatchNode;
		public int[]	aiTeamId = new int[MATCH_ON_AIR_TEAM_SIZE];
		/// <summary>
		/// Each of these name arrays consumes exactly 50 characters from the stream.
		/// </summary>
		public char[] strTeamName1 = new char[50];
		public char[] strTeamName2 = new char[50];
		public char[] strGamesTitle = new char[50];
		public int[] aiTeamCityID = new int[MATCH_ON_AIR_TEAM_SIZE];
		public int[] aiTeamNationID = new int[MATCH_ON_AIR_TEAM_SIZE];
	}

	public class S_MatchOnAirInfoEx : S_MatchOnAirInfo
	{
		public int result;
		public SYSTEMTIME	matchTime = new SYSTEMTIME();
	}

	public class S_PostMatchClientReport : S_MatchOnAirInfo
	{
		public int	gamesId;
		public int	scheduleId;
		public int	teamId;
		public int	matchIncome;
		public int	isReward;
		public char[] oppTeamName = new char[50];
	}

	public enum E_MatchState { MATCH_STATE_NON = 0, MATCH_STATE_WAIT = 1, MATCH_STATE_PLAYING = 2, MATCH_STATE_SAVING = 3, MATCH_STATE_FINISHED = 4 }
}
