/*
 * Plain data holders for match start, end and live-broadcast details. Each two-element array
 * stores one value per team, at index 0 and 1.
 */
using UnityEngine;

public class CommonMatchServer
{ 
	public class S_StartMatchInfo : CommonBase
	{
		public int iGamesType                   = 0;
		public int[] iTeamNameID                = new int[2]{0, 0};
		/// <summary>
		/// Team names are kept here as fixed 50-character buffers. S_EndMatchInfo_V2 instead uses a
		/// two-element string array whose entries stay null until filled.
		/// </summary>
		public char[] strTeamName1              = new char[50];
		public char[] strTeamName2              = new char[50];
	}
	public class S_EndMatchInfo_V2
	{
		public FCMGameCommon.E_LeagueEventType   eGamesType           = FCMGameCommon.E_LeagueEventType.NONE;
		public int[]               iScore                 = new int[2]{0, 0};
		public int[]               iExtraGoal                 = new int[2]{0, 0};
		public int[]               iTeamID                 = new int[2]{0, 0};
		public string[]            strTeamName             = new string[2];
	}
	public class S_MatchLiveBroadcast_ExtraData : CommonBase
	{
		public FCMGameCommon.E_LeagueEventType eGamesType                 = FCMGameCommon.E_LeagueEventType.NONE;
		public int iMatchPlaceId                 = 0;
		public int UFG_bettingMoneyAmount                 = 0;
		public int[] iTeamFormtNum                 = new int[2]{0, 0};
	}
	
}
