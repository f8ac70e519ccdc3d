/*
 * Turns the fields of incoming server messages, read in order from a BitStream, into the game's
 * team, player, schedule, world-list and news structures. Every method is static and consumes
 * values strictly in the order it reads them, so the sequence of reads is the message layout, and
 * a reader called at the wrong point shifts every later field. Smaller readers are reused inside
 * larger ones: SetEmblem is called from the player, team and news readers, and SetTeamInfoPlayList
 * and SetBest11 are called from SetTeamInfo_Best11. Most results go into the ref or reference
 * arguments, but SetWorldList writes straight into LoginInfo.worldList, and Main also clears
 * GameInfo.Instance.listGameSchedule.
 */
using UnityEngine;

public class AMiscPacket : MonoBehaviour
{
	/// <summary>
	/// Reads the main-screen message. A player count and the team info come first. Everything else
	/// is read only when the team is not in the rookie league at node 0; in that case the ranking,
	/// report, schedule and training lists are left exactly as they were. When the branch runs, the
	/// report and training lists are cleared and refilled, and new schedules are appended to
	/// listGameSchedule.
	/// </summary>
	public static void Main( ref CommonUIMain.S_Main_TeamInfo_V2 stTeamInfo, ref CommonUIMain.S_Main_TeamRanking_V2 stTeamRanking, ref System.Collections.Generic.List<CommonUIMain.S_Main_LgCup_Report_V2> listLgCupReport, ref System.Collections.Generic.List<CommonUIMain.S_Main_GamesSchedule_V2> listGameSchedule, ref System.Collections.Generic.List<CommonUIMain.S_Main_TrainingInfo_V2> listTraningInfo, BitStream val )
	{
		// Read only to move the stream past this field; the value is not stored.
		int iPlayerCount = val.ReadInt();
		stTeamInfo.Read( val );
		// stTeamInfo.Read must already have run, because this test depends on the eGamesType and
		// iGamesNode it fills in. A team with any other games type, or a rookie-league team at a
		// node other than 0, takes the branch.
		if( stTeamInfo.eGamesType != FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_ROOKIELEAGUE || stTeamInfo.iGamesNode != 0 )
		{
			int count = val.ReadInt();
			// Only the iteration with i == 0 calls Read, so at most one ranking record is read
			// into stTeamRanking, whatever count says. With count 0 the struct keeps the value it
			// had before.
			for( int i = 0 ; i < count ; i++ )
			{
				if( i == 0 )
					stTeamRanking.Read( val ); 
			}
			
			listLgCupReport.Clear();
			count = val.ReadInt();
			for( int i = 0 ; i < count ; i++ )
			{
				CommonUIMain.S_Main_LgCup_Report_V2 stLgCupReport = new CommonUIMain.S_Main_LgCup_Report_V2();
				stLgCupReport.Read( val );
				listLgCupReport.Add( stLgCupReport );
			}
			
			GameInfo.Instance.listGameSchedule.Clear();
			count = val.ReadInt();
			for( int i = 0 ; i < count ; i++ )
			{
				CommonUIMain.S_Main_GamesSchedule_V2 stGameSchedule = new CommonUIMain.S_Main_GamesSchedule_V2();
				stGameSchedule.Read( val );
				listGameSchedule.Add( stGameSchedule );
			}
			
			// These three values and the two after the training loop are read to keep later fields
			// aligned; none of them is stored.
			int iCurrentTodayMatchSchedule = val.ReadInt();
			int iLifetimeValue = val.ReadInt();
			int iMedalValue = val.ReadInt();
			
			listTraningInfo.Clear();
			count = val.ReadInt();
			for( int i = 0 ; i < count ; i++ )
			{
				CommonUIMain.S_Main_TrainingInfo_V2 stTraningInfo = new CommonUIMain.S_Main_TrainingInfo_V2();
				stTraningInfo.Read( val );
				listTraningInfo.Add( stTraningInfo );
			}
			
			int iIsSkipTrainingMoment = val.ReadInt();
			int iTrainingSlotCntIocash = val.ReadInt();
		}
	}
	
	/// <summary>
	/// Reads the world list into the shared LoginInfo.worldList. After the world count come four
	/// separate blocks: every world's maximum user count, then every world's maximum login count,
	/// then current user counts, then current login counts. The values are not interleaved per
	/// world. Each block holds the smaller of WORLD_COUNT and 100 ints, so a count of 3 means 12
	/// ints follow it.
	/// </summary>
	public static void SetWorldList( BitStream val )
	{
		LoginInfo.worldList.WORLD_COUNT = val.ReadInt();
		// The loop bound of 100 caps how many entries are written, and the break stops the loop at
		// WORLD_COUNT. A count of zero or below reads nothing into any of the four arrays.
		for( int i = 0 ; i < 100 ; ++i )
		{
			if( i >= LoginInfo.worldList.WORLD_COUNT ) break;
			LoginInfo.worldList.WORLD_MAX_USER_COUNT[i] = val.ReadInt();
		}
		for( int i = 0 ; i < 100 ; ++i )
		{
			if( i >= LoginInfo.worldList.WORLD_COUNT ) break;
			LoginInfo.worldList.WORLD_MAX_LOGIN_USER_COUNT[i] = val.ReadInt();
		}
		for( int i = 0 ; i < 100 ; ++i )
		{
			if( i >= LoginInfo.worldList.WORLD_COUNT ) break;
			LoginInfo.worldList.worldUserCount[i] = val.ReadInt();
		}
		for( int i = 0 ; i < 100 ; ++i )
		{
			if( i >= LoginInfo.worldList.WORLD_COUNT ) break;
			LoginInfo.worldList.worldLoginUserCount[i] = val.ReadInt();
		}
		
		Debug.Log( LoginInfo.worldList.WORLD_COUNT );
		
		// Logs one line per world with its index and its four values. Unlike the read loops above,
		// this loop is bounded only by WORLD_COUNT.
		for( int i = 0 ; i < LoginInfo.worldList.WORLD_COUNT ; ++i )
		{
			Debug.Log( i + " " + LoginInfo.worldList.WORLD_MAX_USER_COUNT[i] + " " + LoginInfo.worldList.WORLD_MAX_LOGIN_USER_COUNT[i] + " " + LoginInfo.worldList.worldUserCount[i] + " " + LoginInfo.worldList.worldLoginUserCount[i] );
		}
	}
	
	/// <summary>
	/// Fills a team emblem from 20 consecutive ints: four layers in order l1 to l4, each read as
	/// image id, rotation, reverse flag, x and y. The player, team-basic and news readers call this
	/// in the middle of their own layouts, so those layouts always contain exactly these 20 ints at
	/// that point.
	/// </summary>
	public static void SetEmblem( ref FCMGameCommon.S_TeamEmblem stEmblem, BitStream val )
	{
		stEmblem.l1_imgId = val.ReadInt();
		stEmblem.l1_rotate = val.ReadInt();
		stEmblem.l1_reverse = val.ReadInt();
		stEmblem.l1_x = val.ReadInt();
		stEmblem.l1_y = val.ReadInt();
		stEmblem.l2_imgId = val.ReadInt();
		stEmblem.l2_rotate = val.ReadInt();
		stEmblem.l2_reverse = val.ReadInt();
		stEmblem.l2_x = val.ReadInt();
		stEmblem.l2_y = val.ReadInt();
		stEmblem.l3_imgId = val.ReadInt();
		stEmblem.l3_rotate = val.ReadInt();
		stEmblem.l3_reverse = val.ReadInt();
		stEmblem.l3_x = val.ReadInt();
		stEmblem.l3_y = val.ReadInt();
		stEmblem.l4_imgId = val.ReadInt();
		stEmblem.l4_rotate = val.ReadInt();
		stEmblem.l4_reverse = val.ReadInt();
		stEmblem.l4_x = val.ReadInt();
		stEmblem.l4_y = val.ReadInt();
	}
	
	/// <summary>
	/// Reads ten uniform ids in a fixed order: home upper, lower and shoes; away upper, lower and
	/// shoes; then goalkeeper upper, lower, shoes and gloves.
	/// </summary>
	public static void SetUniform( ref FCMGameCommon.S_TeamUniform stUniform, BitStream val )
	{
		stUniform.iHomeUpperId = val.ReadInt();
		stUniform.iHomeLowerId = val.ReadInt();
		stUniform.iHomeShoesId = val.ReadInt();
		stUniform.iAwayUpperId = val.ReadInt();
		stUniform.iAwayLowerId = val.ReadInt();
		stUniform.iAwayShoesId = val.ReadInt();
		stUniform.iGKUpperId = val.ReadInt();
		stUniform.iGKLowerId = val.ReadInt();
		stUniform.iGKShoesId = val.ReadInt();
		stUniform.iGKGlovesId = val.ReadInt();
	}
	/// <summary>
	/// Reads the five settings of the automatic starting-lineup rule: the whole-first-lineup
	/// choice, then the ability, position, physical and condition priorities.
	/// </summary>
	public static void SetAutoStartingLineupConfig( ref CommonUITeamanagement.S_TeamManagement_AutoStartingLineupConfig aslc, BitStream val )
	{
		aslc.iSelectInTheWhoe1stLineup = val.ReadInt();
		aslc.iAbilPrio = val.ReadInt();
		aslc.iPosPrio = val.ReadInt();
		aslc.iPhyPrio = val.ReadInt();
		aslc.iCondPrio = val.ReadInt();
	}
	public static void SetPlayerRanking( ref CommonUILeagueCenter.S_PlayerRanking_V2 stPlayerRanking, BitStream val )
	{

	}
	/// <summary>
	/// Hands the stream to the player-list struct's own Read, so that struct decides the layout.
	/// SetTeamInfo_Best11 calls this once per listed player.
	/// </summary>
	public static void SetTeamInfoPlayList( ref CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 playerInfo , BitStream val )
	{
		playerInfo.Read( val );
	}
	/// <summary>
	/// Reads one best-11 entry. The player name is prefixed by a ushort, and that value is doubled
	/// before it is passed to ReadString, so a prefix of 5 becomes 10. The remaining fields are
	/// ints, two of them cast to enums.
	/// </summary>
	public static void SetTeamInfoPlayListBest11( ref CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_Best11_V2 best11, BitStream val )
	{
		best11.iPlayerID  = val.ReadInt();
		ushort usLen = val.ReadUShort();
		best11.strPlayerName = val.ReadString( usLen * 2 );
		best11.enLiscenceType = (FCMGameCommon.E_PlayerLicenseType_V2)val.ReadInt();
		best11.iCostLevel = val.ReadInt();
		
		// Logs the id, the raw length prefix, the name and the cost level right after they are
		// read. This makes it possible to check the name's length prefix against the text it
		// produced.
		Debug.Log( best11.iPlayerID + " - " + usLen + " - " + best11.strPlayerName + " - " + best11.iCostLevel );
		
		best11.iTeamFormetIndex = val.ReadInt();
		best11.enBestPosAbType = (FCMGameCommon.E_PlayerPosAbType)val.ReadInt();
		best11.iResImgId = val.ReadInt();
		best11.iCondition = val.ReadInt();
		best11.iAtt_Exp = val.ReadInt();
		best11.iTec_Exp = val.ReadInt();
		best11.iMen_Exp = val.ReadInt();
		best11.iPhy_Exp = val.ReadInt();
		best11.iDef_Exp = val.ReadInt();
		best11.iGk_Exp = val.ReadInt();
		best11.iDaily_condition = val.ReadInt();
		
	}
	/// <summary>
	/// Reads the player's own team at start-up. The team name is a fixed ReadChars(50) field rather
	/// than length-prefixed, and the emblem arrives as 20 ints stored through Set by index 0 to 19.
	/// That is the same count SetEmblem reads, but here it goes into the emblem's indexed form.
	/// </summary>
	public static void SetInitMyTeam( ref CommonUIMain.S_InitMyTeam_V2 stTeam, BitStream val)
	{
		stTeam.iTeamId = val.ReadInt();
		stTeam.iNationId = val.ReadInt();
		stTeam.iCityId = val.ReadInt();
		stTeam.strTeamName = val.ReadChars( 50 );
		
		for( int i = 0 ; i < 20 ; i++ )
			stTeam.stEmblem.Set( i, val.ReadInt() );
		
		stTeam.enGamesType = (FCMGameCommon.E_GAMES_TYPE_T)val.ReadInt();
		
		stTeam.iGamesLevel = val.ReadInt();
		stTeam.iGamesNode = val.ReadInt();
		stTeam.iPCRoomCode = val.ReadInt();
		
		// strEndDay and strDummy are not read in this method, so the log shows whatever those
		// fields already held.
		Debug.Log( "홈프리미엄 체크 " + stTeam.iTeamId + "  " + stTeam.iPCRoomCode + "  " + stTeam.strEndDay + "  " + stTeam.strDummy );
	}
	/// <summary>
	/// Reads one "top player" record. The name is a fixed ReadChars(50) field, and the top
	/// statistic comes twice: as an int (iTopValue) and then as a float (fTopValueF). Experience
	/// values, daily condition and the nation and club ids follow. SetTeamInfo_Best11 calls this
	/// six times in a row.
	/// </summary>
	public static void SetBest11( ref CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_Best11_Top_V2 stBest11, BitStream val )
	{
		stBest11.iPlayerID = val.ReadInt();
		stBest11.strPlayerName = val.ReadChars( 50 );
		stBest11.eLiscenceType = (FCMGameCommon.E_PlayerLicenseType_V2)val.ReadInt();
		stBest11.iCostLevel = val.ReadInt();
		stBest11.iTeamFormtIndex = val.ReadInt();
		UnityEngine.Debug.Log("<<dragon>> bbbbbbbbbbb : " + stBest11.iTeamFormtIndex);
		stBest11.eBestPosAbType = (FCMGameCommon.E_PlayerPosAbType)val.ReadInt();
		stBest11.iResImgId = val.ReadInt();
		stBest11.iCondition = val.ReadInt();
		stBest11.iTopValue = val.ReadInt();
		stBest11.fTopValueF = val.ReadSingle();
		stBest11.iAtt_Exp = val.ReadInt();
		stBest11.iTec_Exp = val.ReadInt();
		stBest11.iMen_Exp = val.ReadInt();
		stBest11.iPhy_Exp = val.ReadInt();
		stBest11.iDef_Exp = val.ReadInt();
		stBest11.iGk_Exp = val.ReadInt();
		stBest11.iDaily_condition = val.ReadInt();
		stBest11.iPlayingNationId = val.ReadInt();
		stBest11.iPlayingClubId = val.ReadInt();
	}
	/// <summary>
	/// Reads one season record for a player: year, week, games, goals, conceded, assists, and a
	/// float average rating as the last field.
	/// </summary>
	public static void SetPlayerRecord( ref CommonUITeamanagement.S_TeamManagement_Player_Record_V2 stPlayer, BitStream val )
	{
		stPlayer.iSeasonYear = val.ReadInt();
		stPlayer.iSeasonWeek = val.ReadInt();
		stPlayer.iGames = val.ReadInt();
		stPlayer.iGoal = val.ReadInt();
		stPlayer.iConc = val.ReadInt();
		stPlayer.iAssist = val.ReadInt();
		stPlayer.fAveragePoint = val.ReadSingle();
	}
	/// <summary>
	/// Reads a full player profile. A leading size int is consumed, then the fields, with a 20-int
	/// emblem via SetEmblem partway through. After that come 24 ability ints, 16 position-ability
	/// floats and, at the end, 24 enchant ability ints, so the arrays must hold at least those
	/// counts.
	/// </summary>
	public static void SetTeamManagementPlayerInfo(ref CommonUITeamanagement.S_TeamManagement_PlayerInfo_V2 stPlayer, BitStream val)
	{
		int size = val.ReadInt();
		stPlayer.iPlayerID = val.ReadInt();
		stPlayer.iTeamID = val.ReadInt();
		
		stPlayer.iAge = val.ReadInt();
		stPlayer.iWeight = val.ReadInt();
		stPlayer.iHeigth = val.ReadInt();
		stPlayer.iLeftContractDays = val.ReadInt();
		stPlayer.eLicenseType = ( FCMGameCommon.E_PlayerLicenseType_V2 )val.ReadInt();
		stPlayer.iLicenseYear = val.ReadInt();
		stPlayer.iCostLevel = val.ReadInt();
		stPlayer.iMaxCostLevel = val.ReadInt();
		// Exactly three formation indices are stored in aiTeamFormtIndex, at slots 0 to 2.
		stPlayer.aiTeamFormtIndex[0] = val.ReadInt();
		stPlayer.aiTeamFormtIndex[1] = val.ReadInt();
		stPlayer.aiTeamFormtIndex[2] = val.ReadInt();
		stPlayer.eBestPosAbType = ( FCMGameCommon.E_PlayerPosAbType )val.ReadInt();
		stPlayer.iResImgId = val.ReadInt();
		stPlayer.iCondition = val.ReadInt();
		stPlayer.iPlayingSense = val.ReadInt();
		
		SetEmblem( ref stPlayer.stTeamEmblem, val );
		
		for( int i = 0 ; i < 24 ; i++ )
			stPlayer.aiAbValues[i] = val.ReadInt();
			
		for( int i = 0 ; i < 16 ; i++ )
			stPlayer.afPosAbValues[i] = (float)( val.ReadSingle() * 100 );
			
		stPlayer.iAtt_Exp = val.ReadInt();
		stPlayer.iTec_Exp = val.ReadInt();
		stPlayer.iMen_Exp = val.ReadInt();
		stPlayer.iPhy_Exp = val.ReadInt();
		stPlayer.iDef_Exp = val.ReadInt();
		stPlayer.iGk_Exp = val.ReadInt();
		stPlayer.iChangeNameCount = val.ReadInt();
		stPlayer.iCostPercentage = val.ReadInt();
		stPlayer.eFootType = ( FCMGameCommon.E_Player_FootType_V2 )val.ReadInt();
		
		stPlayer.iPlayingNationId = val.ReadInt();
		stPlayer.iPlayingClubId = val.ReadInt();
		stPlayer.licenseNumber = val.ReadInt();
		stPlayer.iPlayerGrade = val.ReadInt();
		stPlayer.iDaily_Condition = val.ReadInt();
		stPlayer.ePlayerState = (FCMGameCommon.E_PlayerState_V2)val.ReadInt();
		
		stPlayer.iEnchantLevel = val.ReadInt();
		for( int i = 0 ; i < 24 ; i++ )
			stPlayer.aiAbValuesEnchant[i] = val.ReadInt();
	}
	/// <summary>
	/// Reads a team's basic profile. The team name's ushort length goes to ReadString unchanged,
	/// unlike the doubled lengths used elsewhere. Two 16-byte date blocks are copied raw into
	/// abyDate, and two ushort-counted record lists are appended to the struct's existing vectors.
	/// </summary>
	public static void SetTeamInfo_Basic( ref PacketStruct.stTeamInfo_Basic stData, BitStream val )
	{
		stData.iTeamNationId = val.ReadInt();
		stData.iTeamCityId = val.ReadInt();
		ushort len = val.ReadUShort();
		stData.strTeamName = val.ReadString( len );
		stData.iFame = val.ReadInt();
		stData.iPreferredClubId = val.ReadInt();
		SetEmblem( ref stData.stEmblem, val );
		stData.iPlayerCounts = val.ReadInt();
		stData.iCardPlayerCounts = val.ReadInt();
		stData.iImaginaryPlayerCounts = val.ReadInt();
		stData.iSeasonYear = val.ReadInt();
		stData.iSeasonWeek = val.ReadInt();
		stData.dateCreated.abyDate = val.ReadBytes( 16 );
		stData.timeUserLastConnected.abyDate = val.ReadBytes( 16 );
		stData.byIsUserConnected = val.ReadByte();
		stData.iGamesNationId = val.ReadInt();
		stData.iGamesCityId = val.ReadInt();
		stData.eGamesType = (FCMGameCommon.E_GAMES_TYPE_T)val.ReadInt();
		stData.iGamesLevel = val.ReadInt();
		stData.iGamesNode = val.ReadInt();
		stData.iTeamRank = val.ReadInt();
		
		stData.iCountWins = val.ReadInt();
		stData.iCountDraws = val.ReadInt();
		stData.iCountLoss = val.ReadInt();
		stData.iPoint = val.ReadInt();
		
		stData.rankingPoint = val.ReadInt();
		stData.rank = val.ReadInt();
		stData.idFederation = val.ReadInt();
		len = val.ReadUShort();
		// A zero-length federation name skips the string read and sets an empty string, so nothing
		// is consumed for it. Any other length reads that many units through ReadString.
		if( len == 0 )
			stData.strFederationName = string.Empty;
		else
			stData.strFederationName = val.ReadString( len );
		
		// The count is a ushort, so it ranges from 0 to 65535 and can never be negative. Each
		// games record is five fields: type, games, wins, draws and a single byte for byIsOld.
		int count = (int)val.ReadUShort();
		for( int i = 0 ; i < count ; ++i )
		{
			PacketStruct.stTotalGameRecords stData2 = new PacketStruct.stTotalGameRecords();
			stData2.eGamesType = (FCMGameCommon.E_GAMES_TYPE_T)val.ReadInt();
			stData2.iCountGames = val.ReadInt();
			stData2.iCountWins = val.ReadInt();
			stData2.iCountDraws = val.ReadInt();
			stData2.byIsOld = val.ReadByte();
			
			stData.vecTotalGamesRecord.Add( stData2 );
		}
		
		// Each rank record is three ints: games type, then the rank-1 and rank-2 counts. Like the
		// games records, these are appended and never cleared here.
		count = (int)val.ReadUShort();
		for( int i = 0 ; i < count ; ++i )
		{
			PacketStruct.stTotalRankRecords stData2 = new PacketStruct.stTotalRankRecords();
			stData2.eGamesType = (FCMGameCommon.E_GAMES_TYPE_T)val.ReadInt();
			stData2.iCountRank1 = val.ReadInt();
			stData2.iCountRank2 = val.ReadInt();
			
			stData.vecTotalRankRecord.Add( stData2 );
		}
		
		stData.iTeamTitleId = val.ReadInt();
		stData.iAchievementPoint = val.ReadInt();
	}
	
	/// <summary>
	/// Reads the team screen. A tick count comes first, then a 3x2 grid of team colour ids filled
	/// row by row, then a counted player list appended to listTeamInfoPlayerList, then 1024 raw
	/// bytes that replace abyFormationTextEncoded. Six top-player records follow: goal, assist,
	/// rate, starting count, level and salary.
	/// </summary>
	public static void SetTeamInfo_Best11( ref System.Collections.Generic.List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2> listTeamInfoPlayerList, ref CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_Best11_Top_V2 stBest11TopGoal, ref CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_Best11_Top_V2 stBest11TopAssist, ref CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_Best11_Top_V2 stBest11TopRate, ref CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_Best11_Top_V2 stBest11TopStartingCount, ref CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_Best11_Top_V2 stBest11TopLevel, ref CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_Best11_Top_V2 stBest11TopSalary, ref CommonUITeamanagement.S_TeamManagement_TeamColor teamColor, ref byte[] abyFormationTextEncoded, BitStream val)
	{
		int tickcount = val.ReadInt();
		
		// The three loops fill nTeamColorID[0,0], [0,1], [1,0], [1,1], [2,0], [2,1] in that order,
		// which is the order the six ints arrive.
		for( int i = 0 ; i < 2 ; i++ )
			teamColor.nTeamColorID[ 0, i ] = val.ReadInt();
		
		for( int i = 0 ; i < 2 ; i++ )
			teamColor.nTeamColorID[ 1, i ] = val.ReadInt();
		
		for( int i = 0 ; i < 2 ; i++ )
			teamColor.nTeamColorID[ 2, i ] = val.ReadInt();
		
		int count = val.ReadInt();
		
		for( int i = 0 ; i < count ; i++ )
		{
			CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 stPlayerList = new CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2();
			
			SetTeamInfoPlayList( ref stPlayerList, val );
			listTeamInfoPlayerList.Add( stPlayerList );			
		}
		
		abyFormationTextEncoded = val.ReadBytes( 1024 );
		
		SetBest11( ref stBest11TopGoal, val );
		// One int separates each pair of top-player records and is discarded, so five extra ints
		// sit between the six records. Removing these reads would shift every record after the
		// first.
		val.ReadInt();
		SetBest11( ref stBest11TopAssist, val );
		val.ReadInt();
		SetBest11( ref stBest11TopRate, val );
		val.ReadInt();
		SetBest11( ref stBest11TopStartingCount, val );
		val.ReadInt();
		SetBest11( ref stBest11TopLevel, val );
		val.ReadInt();
		SetBest11( ref stBest11TopSalary, val );
	}
	
	/// <summary>
	/// Clears listSchedule and reads a short-counted list of match schedules. Because each entry is
	/// inserted at index 0, the list ends up in reverse order: entries A, B, C on the wire are
	/// stored as C, B, A.
	/// </summary>
	public static void SetCOMPETITION_LG_MATCH_SCHEDULE( ref System.Collections.Generic.List<PacketStruct.stCompetitionMatchSchedule> listSchedule, BitStream val )
	{
		listSchedule.Clear();
		
		int count = val.ReadShort();
		
		for( int i = 0 ; i < count ; i++ )
		{
			PacketStruct.stCompetitionMatchSchedule stSchedule = new PacketStruct.stCompetitionMatchSchedule();
			stSchedule.iGamesId = val.ReadInt();
			stSchedule.iScheduleId = val.ReadInt();
			
			// The title and the opponent name are each preceded by a short length that is passed
			// to ReadStringSub. The match time is 16 raw bytes.
			int titlelen = val.ReadShort();
			
			stSchedule.strGamesTitle = val.ReadStringSub( titlelen );
			stSchedule.timeMatch.abyDate = val.ReadBytes( 16 );
			
			stSchedule.eGamesType = (FCMGameCommon.E_GAMES_TYPE_T)val.ReadInt();
			stSchedule.iGamesLevel = val.ReadInt();
			stSchedule.eGroupCount = val.ReadInt();
			// Any nonzero value counts as a league match; only 0 gives false.
			stSchedule.bLg = ( val.ReadInt() == 0 ? false : true );
			stSchedule.iRoundNum = val.ReadInt();
			stSchedule.iGroupNum = val.ReadInt();
			stSchedule.iMatchNum = val.ReadInt();
			stSchedule.iMatchPlaceId = val.ReadInt();
			stSchedule.isLeftSideTeam = val.ReadInt();
			stSchedule.eMatchResultType = (FCMGameCommon.E_MatchResultType)val.ReadInt();
			stSchedule.eMatchResult = (FCMGameCommon.E_MatchResult)val.ReadInt();
			stSchedule.iMatchResultExtraGoalNeed = val.ReadInt();
			stSchedule.isExtraGoalWin = val.ReadInt();
			stSchedule.iGoal = val.ReadInt();
			stSchedule.iConc = val.ReadInt();
			stSchedule.iOppTeamId = val.ReadInt();
			int teamnamelen = val.ReadShort();
			stSchedule.strOppTeamName = val.ReadStringSub( teamnamelen );
			
			stSchedule.iBonusCardId = val.ReadInt();
			
			stSchedule.iTeamFormtNum = val.ReadInt();
			stSchedule.iTeamFormtCount = val.ReadInt();
			stSchedule.eMatchState = ( CommonLeagueServer.E_MatchState )val.ReadInt();
			stSchedule.iMatchServerId = val.ReadInt();
			
			listSchedule.Insert( 0, stSchedule );
		}
	}
	
	/// <summary>
	/// Reads the team's season history. The first int is consumed and not kept; the second is the
	/// entry count. Each entry is 14 ints covering season, competition, placing and win/draw/loss
	/// totals, and entries are appended to listTeamInfoHistory without clearing it.
	/// </summary>
	public static void SetTeamInfo_TeamHistory( ref System.Collections.Generic.List<CommonUITeamanagement.S_TeamMagement_TeamInfo_History_V2> listTeamInfoHistory, BitStream val )
	{
		int nLen = val.ReadInt();
		int count = val.ReadInt();
		
		for( int i = 0 ; i < count ; i++ )
		{
			CommonUITeamanagement.S_TeamMagement_TeamInfo_History_V2 stHistoryList = new CommonUITeamanagement.S_TeamMagement_TeamInfo_History_V2();
			
			stHistoryList.iSeasonYear = val.ReadInt();
			stHistoryList.iSeasonWeek = val.ReadInt();
			stHistoryList.eGamesType = ( FCMGameCommon.E_GAMES_TYPE_T )val.ReadInt();
			stHistoryList.iNationId = val.ReadInt();
			stHistoryList.iCityId = val.ReadInt();
			stHistoryList.iGamesLevel = val.ReadInt();
			stHistoryList.iGamesNode = val.ReadInt();
			stHistoryList.iTeamRank = val.ReadInt();
			stHistoryList.iWin = val.ReadInt();
			stHistoryList.iDraw = val.ReadInt();
			stHistoryList.iLoss = val.ReadInt();
			stHistoryList.iPoint = val.ReadInt();
			stHistoryList.iGoal = val.ReadInt();
			stHistoryList.iConc = val.ReadInt();
			
			listTeamInfoHistory.Add( stHistoryList );
		}
	}
	/// <summary>
	/// Reads the first news detail: season fields and a location, then exactly three top-list
	/// entries written into aTopList slots 0 to 2. Each entry ends with a 64-bit price cast to
	/// ulong.
	/// </summary>
	public static void News_Read_Detail_1(CommonUIMain.S_News2_Detail_1 stNews2Detail1, BitStream val)
	{
		stNews2Detail1.iSeasonYear = val.ReadInt();
		stNews2Detail1.iSeasonWeek = val.ReadInt();
		stNews2Detail1.iSeasonDraftNum = val.ReadInt();
		stNews2Detail1.iNationId = val.ReadInt();
		stNews2Detail1.iCityId = val.ReadInt();
		for(int i = 0; i < 3; i++)
		{
			stNews2Detail1.aTopList[i].iPlayerBestPosAbType = val.ReadInt();
			stNews2Detail1.aTopList[i].iPlayerId = val.ReadInt();
			stNews2Detail1.aTopList[i].strPlayerName = val.ReadString(100);
			stNews2Detail1.aTopList[i].iPlayerResImgId = val.ReadInt();
			stNews2Detail1.aTopList[i].iPlayerLicenseType = val.ReadInt();
			stNews2Detail1.aTopList[i].iPlayerCostLevel = val.ReadInt();
			stNews2Detail1.aTopList[i].iPlayerBestPosAbType = val.ReadInt();
			stNews2Detail1.aTopList[i].ui64PlayerPrice = (ulong)val.ReadInt64();
		}
	}
	/// <summary>
	/// Reads the second news detail: one draft player with two 64-bit prices, then a counted list
	/// of top-priced draft players. The list is cleared before it is filled. Each list entry
	/// carries two fixed ReadString(100) names, one for the player and one for the team.
	/// </summary>
	public static void News_Read_Detail_2(CommonUIMain.S_News2_Detail_2 stNews2Detail2, System.Collections.Generic.List<CommonUIMain.S_News2_Detail_2_TopPriceDraftPlayer> listNews2Detail2TopPriceDraftPlayer, BitStream val)
	{
		stNews2Detail2.seasonYear = val.ReadInt();
		stNews2Detail2.seasonWeek = val.ReadInt();
		stNews2Detail2.seasonDraftNum = val.ReadInt();
		stNews2Detail2.iDraftPlayerId = val.ReadInt();
		stNews2Detail2.strDraftPlayerName = val.ReadString(100);
		stNews2Detail2.iDraftPlayerResImgId = val.ReadInt();
		stNews2Detail2.iDraftPlayerLicenseType = val.ReadInt();
		stNews2Detail2.iDraftPlayerCostLevel = val.ReadInt();
		stNews2Detail2.iDraftPlayerBestPosAbType = val.ReadInt();
		stNews2Detail2.i64DraftPlayerPrice = val.ReadInt64();
		stNews2Detail2.i64TopDraftPriceInArea = val.ReadInt64();
		listNews2Detail2TopPriceDraftPlayer.Clear();
		int count = val.ReadInt();
		for(int i = 0; i < count; i++)
		{
			CommonUIMain.S_News2_Detail_2_TopPriceDraftPlayer topPriceDraftPlayer = new CommonUIMain.S_News2_Detail_2_TopPriceDraftPlayer();
			topPriceDraftPlayer.iPlayerId = val.ReadInt();
			topPriceDraftPlayer.strPlayerName = val.ReadString(100);
			topPriceDraftPlayer.iPlayerResImgId = val.ReadInt();
			topPriceDraftPlayer.iPlayerLicenseType = val.ReadInt();
			topPriceDraftPlayer.iPlayerCostLevel = val.ReadInt();
			topPriceDraftPlayer.iPlayerBestPosAbType = val.ReadInt();
			topPriceDraftPlayer.iPlayerTeamId = val.ReadInt();
			topPriceDraftPlayer.strPlayerTeamName = val.ReadString(100);
			listNews2Detail2TopPriceDraftPlayer.Add(topPriceDraftPlayer);
		}
	}
	/// <summary>
	/// Reads the third news detail: a draft player and the competing team, each with a fixed
	/// ReadString(100) name, followed by two price fields.
	/// </summary>
	public static void News_Read_Detail_3(CommonUIMain.S_News2_Detail_3 stNews2Detail3, BitStream val)
	{
		stNews2Detail3.iDraftPlayerId = val.ReadInt();
		stNews2Detail3.strDraftPlayerName = val.ReadString(100);
		stNews2Detail3.iDraftPlayerResImgId = val.ReadInt();
		stNews2Detail3.iDraftPlayerLicenseType = val.ReadInt();
		stNews2Detail3.iDraftPlayerCostLevel = val.ReadInt();
		stNews2Detail3.iDraftPlayerBestPosAbType = val.ReadInt();
		stNews2Detail3.i64ApplyPrice = val.ReadInt();
		stNews2Detail3.iOtherTeamId = val.ReadInt();
		stNews2Detail3.strOotherTeamName = val.ReadString(100);
		stNews2Detail3.i64OtherTeamApplyPrice = val.ReadInt64();
	}
	/// <summary>
	/// Clears the list, then reads a counted list of players whose contracts have expired. Each
	/// entry is an id, a fixed-length name, and four ints for image, license, cost level and best
	/// position type.
	/// </summary>
	public static void News_Read_Detail_15(System.Collections.Generic.List<CommonUIMain.S_News2_Detail_15_ContractExpiredPlayer> listNews2Detail15, BitStream val)
	{
		listNews2Detail15.Clear();
		int iCount = val.ReadInt();
		for(int i = 0; i < iCount; i++)
		{
			CommonUIMain.S_News2_Detail_15_ContractExpiredPlayer stContractExpiredPlayer = new CommonUIMain.S_News2_Detail_15_ContractExpiredPlayer();
			stContractExpiredPlayer.iPlayerId = val.ReadInt();
			stContractExpiredPlayer.strPlayerName = val.ReadString(100);
			stContractExpiredPlayer.iResImgId = val.ReadInt();
			stContractExpiredPlayer.iLicenseType = val.ReadInt();
			stContractExpiredPlayer.iCostLevel = val.ReadInt();
			stContractExpiredPlayer.iBestPosAbType = val.ReadInt();
			listNews2Detail15.Add(stContractExpiredPlayer);
		}
	}
	/// <summary>
	/// Reads a team name followed by its 20-int emblem.
	/// </summary>
	public static void News_Read_Detail_101(CommonUIMain.S_News2_Detail_101 stNews2Detail101, BitStream val)
	{
		stNews2Detail101.strTeamName = val.ReadString(100);
		AMiscPacket.SetEmblem(ref stNews2Detail101.stEmblem, val);
	}
	/// <summary>
	/// Reads the first int and does not keep it, then a 16-byte last-logout time and a counted list
	/// of match results. Opponent names here use ReadChars(50), not ReadString(100). Results are
	/// appended to listNews2Detail109 without clearing it.
	/// </summary>
	public static void News_Read_Detail_109(CommonUIMain.S_News2_Detail_109 stNews2Detail109, System.Collections.Generic.List<CommonUIMain.S_News2_Detail_109_MatchResult> listNews2Detail109, BitStream val)
	{
		int iLen = val.ReadInt();
		stNews2Detail109.timeLastLogoutTime.abyDate = val.ReadBytes(16);
		int iCount = val.ReadInt();
		for(int i = 0; i < iCount; i++)
		{
			CommonUIMain.S_News2_Detail_109_MatchResult stMatchResult = new CommonUIMain.S_News2_Detail_109_MatchResult();
			stMatchResult.timeMatchTime.abyDate = val.ReadBytes(16);
			stMatchResult.iGamesType = val.ReadInt();
			stMatchResult.iOppTeamId = val.ReadInt();
			stMatchResult.strOppTeamName = val.ReadChars(50);
			stMatchResult.iOppGoal = val.ReadInt();
			stMatchResult.iGoal = val.ReadInt();
			stMatchResult.iMatchResult = val.ReadInt();
			stMatchResult.iIncome = val.ReadInt();
			stMatchResult.iIsLeftSideTeam = val.ReadInt();
			stMatchResult.iIsExtraGoal = val.ReadInt();
			stMatchResult.iExtraGoal = val.ReadInt();
			stMatchResult.iOppExtraGoal = val.ReadInt();
			
			listNews2Detail109.Add(stMatchResult);
		}
	}
	/// <summary>
	/// Reads a daily summary: the date, titles, match totals and rank against the leader. Two
	/// counted lists follow, cups and then players whose contracts are expiring, and both are
	/// appended without being cleared first.
	/// </summary>
	public static void News_Read_Detail_110(CommonUIMain.S_News2_Detail_110 stNews2Detail110, System.Collections.Generic.List<CommonUIMain.S_News2_Detail_110_Cup> listNews2Detail110Cup, System.Collections.Generic.List<CommonUIMain.S_News2_Detail_110_PlayerExpire> listNews2Detail110PlayerExpire, BitStream val)
	{
		stNews2Detail110.timeTodayDate.abyDate = val.ReadBytes(16);
		stNews2Detail110.strTeamGamesTitle = val.ReadString(100);
		stNews2Detail110.strTeamName = val.ReadString(100);
		stNews2Detail110.iMatchCount = val.ReadInt();
		stNews2Detail110.iWin = val.ReadInt();
		stNews2Detail110.iDraw = val.ReadInt();
		stNews2Detail110.iIncome = val.ReadInt();
		stNews2Detail110.iTeamGamesRanking = val.ReadInt();
		stNews2Detail110.iTeamGamesTopRankTeamId = val.ReadInt();
		stNews2Detail110.strTeamGamesTopRankTeamName = val.ReadString(100);
		stNews2Detail110.iTeamGamesTopRankPointDiff = val.ReadInt();
		int iCount = val.ReadInt();
		for(int i = 0; i < iCount; i++)
		{
			CommonUIMain.S_News2_Detail_110_Cup stNews2Detail110Cup = new CommonUIMain.S_News2_Detail_110_Cup();
			stNews2Detail110Cup.enGamesType = (FCMGameCommon.E_GAMES_TYPE_T)val.ReadInt();
			stNews2Detail110Cup.iLgToSpecIndex = val.ReadInt();
			stNews2Detail110Cup.iRoundNum = val.ReadInt();
			stNews2Detail110Cup.iIsDropped = val.ReadInt();
			stNews2Detail110Cup.iIsAutoRoundUp = val.ReadInt();
			listNews2Detail110Cup.Add(stNews2Detail110Cup);
		}
		iCount = val.ReadInt();
		for(int j = 0; j < iCount; j++)
		{
			CommonUIMain.S_News2_Detail_110_PlayerExpire stNews2Detail110PlayerExpire = new CommonUIMain.S_News2_Detail_110_PlayerExpire();
			stNews2Detail110PlayerExpire.iPlayerId = val.ReadInt();
			stNews2Detail110PlayerExpire.strPlayerName = val.ReadString(100);
			stNews2Detail110PlayerExpire.iLeftDays = val.ReadInt();
			listNews2Detail110PlayerExpire.Add(stNews2Detail110PlayerExpire);
		}
	}
	/// <summary>
	/// Reads a competition result: the winner's emblem, ids and names for the first and second
	/// teams, and the rank and prize. A counted list of top goal and assist players follows, and it
	/// is appended without clearing. Each entry ends with iTopValue, iPrize and iPlayerCount.
	/// </summary>
	public static void News_Read_Detail_113(CommonUIMain.S_News2_Detail_113 stNews2Detail113, System.Collections.Generic.List<CommonUIMain.S_News2_Detail_113_TopGoalAssistPlayer> listNews2Detail113TopGoalAssistPlayer, BitStream val)
	{
		stNews2Detail113.strGamesTitle = val.ReadString(100);
		AMiscPacket.SetEmblem(ref stNews2Detail113.r1_emblem, val);
		stNews2Detail113.r1_teamId = val.ReadInt();
		stNews2Detail113.r1_teamName = val.ReadString(100);
		stNews2Detail113.r2_teamId = val.ReadInt();
		stNews2Detail113.r2_teamName = val.ReadString(100);
		stNews2Detail113.iTeamRank = val.ReadInt();
		stNews2Detail113.iGamesPrize = val.ReadInt();
		int iCount = val.ReadInt();
		for(int i = 0; i < iCount; i++)
		{
			CommonUIMain.S_News2_Detail_113_TopGoalAssistPlayer stTopGoalAssistPlayer = new CommonUIMain.S_News2_Detail_113_TopGoalAssistPlayer();
			stTopGoalAssistPlayer.iIsTopGoalPlayer = val.ReadInt();
			stTopGoalAssistPlayer.iPlayerId = val.ReadInt();
			stTopGoalAssistPlayer.strPlayerName = val.ReadString(100);
			stTopGoalAssistPlayer.iPlayerResImgId = val.ReadInt();
			stTopGoalAssistPlayer.iPlayerLicenseType = val.ReadInt();
			stTopGoalAssistPlayer.iPlayerCostLevel = val.ReadInt();
			stTopGoalAssistPlayer.iPlayerBestPosAbType = val.ReadInt();
			stTopGoalAssistPlayer.iPlayerTeamId = val.ReadInt();
			stTopGoalAssistPlayer.strPlayerTeamName = val.ReadString(100);
			stTopGoalAssistPlayer.iTopValue = val.ReadInt();
			stTopGoalAssistPlayer.iPrize = val.ReadInt();
			stTopGoalAssistPlayer.iPlayerCount = val.ReadInt();
			listNews2Detail113TopGoalAssistPlayer.Add(stTopGoalAssistPlayer);
		}
	}
	/// <summary>
	/// Reads the season-start news: the team name, an up/down state, then nation, city, games type
	/// and level for the previous and current competition. The declined-ability list is cleared
	/// before its counted id-and-name pairs are added.
	/// </summary>
	public static void News_Read_Detail_204(CommonUIMain.S_News2_Detail_204_SeasonStart stNews2Detail204SeasonStart, System.Collections.Generic.List<CommonUIMain.S_News2_Detail_204_AbilDeclinedPlayer> listNews2Detail204AbilDeclinedPlayer, BitStream val)
	{
		stNews2Detail204SeasonStart.strTeamName = val.ReadString(100);
		stNews2Detail204SeasonStart.iUDState = val.ReadInt();
		stNews2Detail204SeasonStart.iPrevTeamNationId = val.ReadInt();
		stNews2Detail204SeasonStart.iPrevTeamCityId = val.ReadInt();
		stNews2Detail204SeasonStart.iPrevTeamGamesType = val.ReadInt();
		stNews2Detail204SeasonStart.iPrevTeamGamesLevel = val.ReadInt();
		stNews2Detail204SeasonStart.iCurTeamNationId = val.ReadInt();
		stNews2Detail204SeasonStart.iCurTeamCityId = val.ReadInt();
		stNews2Detail204SeasonStart.iCurTeamGamesType = val.ReadInt();
		stNews2Detail204SeasonStart.iCurTeamGamesLevel = val.ReadInt();
		listNews2Detail204AbilDeclinedPlayer.Clear();
		int iCount = val.ReadInt();
		for(int i = 0; i < iCount; i++)
		{
			CommonUIMain.S_News2_Detail_204_AbilDeclinedPlayer stAbilDeclinedPlayer = new CommonUIMain.S_News2_Detail_204_AbilDeclinedPlayer();
			stAbilDeclinedPlayer.iPlayerId = val.ReadInt();
			stAbilDeclinedPlayer.strPlayerName = val.ReadString(100);
			listNews2Detail204AbilDeclinedPlayer.Add(stAbilDeclinedPlayer);
		}
	}
	/// <summary>
	/// Uses the same field order as News_Read_Detail_218, so both fill the same struct type from
	/// identical layouts.
	/// </summary>
	public static void News_Read_Detail_205(CommonUIMain.S_News2_Detail_205_218 stNews2Detail205_218, BitStream val)
	{
		stNews2Detail205_218.iSeasonYear = val.ReadInt();
		stNews2Detail205_218.iSeasonWeek = val.ReadInt();
		stNews2Detail205_218.strGamesTitle = val.ReadString(100);
		AMiscPacket.SetEmblem(ref stNews2Detail205_218.r1_emblem, val);
		stNews2Detail205_218.r1_teamId = val.ReadInt();
		stNews2Detail205_218.r1_teamName = val.ReadString(100);
		stNews2Detail205_218.r2_teamId = val.ReadInt();
		stNews2Detail205_218.r2_teamName = val.ReadString(100);
		stNews2Detail205_218.iGamesJoined = val.ReadInt();
		stNews2Detail205_218.iTeamRank = val.ReadInt();
		stNews2Detail205_218.iGamesPrize = val.ReadInt();
	}
	/// <summary>
	/// Reads a season summary: a counted top goal and assist list, then a counted best-11 list.
	/// Both are appended without clearing. Unlike the 113 variant, the top-player entries here end
	/// at iPrize, with no player count.
	/// </summary>
	public static void News_Read_Detail_206(CommonUIMain.S_News2_Detail_206 stNews2Detail206, System.Collections.Generic.List<CommonUIMain.S_News2_Detail_206_TopGoalAssistPlayer> listNews2Detail206TopGoalAssistPlayer, System.Collections.Generic.List<CommonUIMain.S_News2_Detail_206_Best11Player> listNews2Detail206Best11Player, BitStream val)
	{
		stNews2Detail206.iSeasonYear = val.ReadInt();
		stNews2Detail206.iSeasonWeek = val.ReadInt();
		stNews2Detail206.strGamesTitle = val.ReadString(100);
		int iCount = val.ReadInt();
		for(int i = 0; i < iCount; i++)
		{
			CommonUIMain.S_News2_Detail_206_TopGoalAssistPlayer stTopGoalAssistPlayer = new CommonUIMain.S_News2_Detail_206_TopGoalAssistPlayer();
			stTopGoalAssistPlayer.iIsTopGoalPlayer = val.ReadInt();
			stTopGoalAssistPlayer.iPlayerId = val.ReadInt();
			stTopGoalAssistPlayer.strPlayerName = val.ReadString(100);
			stTopGoalAssistPlayer.iPlayerResImgId = val.ReadInt();
			stTopGoalAssistPlayer.iPlayerLicenseType = val.ReadInt();
			stTopGoalAssistPlayer.iPlayerCostLevel = val.ReadInt();
			stTopGoalAssistPlayer.iPlayerBestPosAbType = val.ReadInt();
			stTopGoalAssistPlayer.iPlayerTeamId = val.ReadInt();
			stTopGoalAssistPlayer.strPlayerTeamName = val.ReadString(100);
			stTopGoalAssistPlayer.iTopValue = val.ReadInt();
			stTopGoalAssistPlayer.iPrize = val.ReadInt();
			listNews2Detail206TopGoalAssistPlayer.Add(stTopGoalAssistPlayer);
		}
		iCount = val.ReadInt();
		for(int j = 0; j < iCount; j++)
		{
			CommonUIMain.S_News2_Detail_206_Best11Player stBest11Player = new CommonUIMain.S_News2_Detail_206_Best11Player();
			stBest11Player.iBest11Id = val.ReadInt();
			stBest11Player.iPlayerId = val.ReadInt();
			stBest11Player.strPlayerName = val.ReadString(100);
			stBest11Player.iPlayerResImgId = val.ReadInt();
			stBest11Player.iPlayerLicenseType = val.ReadInt();
			stBest11Player.iPlayerCostLevel = val.ReadInt();
			stBest11Player.iPlayerBestPosAbType = val.ReadInt();
			stBest11Player.iPlayerTeamId = val.ReadInt();
			stBest11Player.strPlayerTeamName = val.ReadString(100);
			stBest11Player.iPrize = val.ReadInt();
			listNews2Detail206Best11Player.Add(stBest11Player);
		}
	}
	/// <summary>
	/// Reads a match preview with two team blocks in the same shape: id, nation, city, fixed-length
	/// name and a 20-int emblem. The first block is read completely before the second.
	/// </summary>
	public static void News_Read_Detail_217(CommonUIMain.S_News2_Detail_217 stNews2Detail217, BitStream val)
	{
		stNews2Detail217.iSeasonYear = val.ReadInt();
		stNews2Detail217.iSeasonWeek = val.ReadInt();
		stNews2Detail217.iNationId = val.ReadInt();
		stNews2Detail217.iCityId = val.ReadInt();
		stNews2Detail217.strGamesTitle = val.ReadString(100);
		stNews2Detail217.timeMatchTime.abyDate = val.ReadBytes(16);
		stNews2Detail217.t1_teamId = val.ReadInt();
		stNews2Detail217.t1_nationId = val.ReadInt();
		stNews2Detail217.t1_cityId = val.ReadInt();
		stNews2Detail217.t1_teamName = val.ReadString(100);
		AMiscPacket.SetEmblem(ref stNews2Detail217.t1_emblem, val);
		stNews2Detail217.t2_teamId = val.ReadInt();
		stNews2Detail217.t2_nationId = val.ReadInt();
		stNews2Detail217.t2_cityId = val.ReadInt();
		stNews2Detail217.t2_teamName = val.ReadString(100);
		AMiscPacket.SetEmblem(ref stNews2Detail217.t2_emblem, val);
	}
	public static void News_Read_Detail_218(CommonUIMain.S_News2_Detail_205_218 stNews2Detail218, BitStream val)
	{
		stNews2Detail218.iSeasonYear = val.ReadInt();
		stNews2Detail218.iSeasonWeek = val.ReadInt();
		stNews2Detail218.strGamesTitle = val.ReadString(100);
		AMiscPacket.SetEmblem(ref stNews2Detail218.r1_emblem, val);
		stNews2Detail218.r1_teamId = val.ReadInt();
		stNews2Detail218.r1_teamName = val.ReadString(100);
		stNews2Detail218.r2_teamId = val.ReadInt();
		stNews2Detail218.r2_teamName = val.ReadString(100);
		stNews2Detail218.iGamesJoined = val.ReadInt();
		stNews2Detail218.iTeamRank = val.ReadInt();
		stNews2Detail218.iGamesPrize = val.ReadInt();
	}
	/// <summary>
	/// Reads the nation-cup list, each entry with its first round number and a 16-byte first match
	/// time. A second list of joined cups, each just an id and a title, follows. Both lists are
	/// appended without clearing.
	/// </summary>
	public static void News_Read_Detail_221(CommonUIMain.S_News2_Detail_221 stNews2Detail221, System.Collections.Generic.List<CommonUIMain.S_News2_Detail_221_nationCupGames> listNews2Detail221nationCupGames, System.Collections.Generic.List<CommonUIMain.S_News2_Detail_221_cupGamesJoined> listNews2Detail221cupGamesJoined, BitStream val)
	{
		stNews2Detail221.iSeasonYear = val.ReadInt();
		stNews2Detail221.iSeasonWeek = val.ReadInt();
		stNews2Detail221.iNationId = val.ReadInt();
		int iCount = val.ReadInt();
		for(int i = 0; i < iCount; i++)
		{
			CommonUIMain.S_News2_Detail_221_nationCupGames stNation = new CommonUIMain.S_News2_Detail_221_nationCupGames();
			stNation.iGamesId = val.ReadInt();
			stNation.strGamesTitle = val.ReadString(100);
			stNation.iFirstRoundNum = val.ReadInt();
			stNation.timeFirstMatchTime.abyDate = val.ReadBytes(16);
			listNews2Detail221nationCupGames.Add(stNation);
		}
		iCount = val.ReadInt();
		for(int i = 0; i < iCount; i++)
		{
			CommonUIMain.S_News2_Detail_221_cupGamesJoined stCupGames = new CommonUIMain.S_News2_Detail_221_cupGamesJoined();
			stCupGames.iGamesId = val.ReadInt();
			stCupGames.strGamesTitle = val.ReadString(100);
			listNews2Detail221cupGamesJoined.Add(stCupGames);
		}
	}
	/// <summary>
	/// The length prefix is doubled before ReadString, so a prefix of 12 becomes 24; the result
	/// replaces strDetail.
	/// </summary>
	public static void News_Read_Detail_Text(ref string strDetail, BitStream val)
	{
		int nLen = val.ReadInt();
		strDetail = val.ReadString(nLen * 2);
	}
	
	/// <summary>
	/// Reads the training slots and team item inventory. The first int is consumed and not kept.
	/// Schedules with slot number 0 are still read in full, so the stream stays aligned, but they
	/// are not added: with three entries whose slots are 0, 1 and 2, only the last two are kept.
	/// Both lists are appended without clearing.
	/// </summary>
	public static void SetTrainingScheduleLoad( ref System.Collections.Generic.List<CommonUITrainingCenter.S_TrainingScheduleList> listSchedule, ref System.Collections.Generic.List<CommonUIInventory.S_TeamItemInvenSlot> listTeamItemInvenSlot, BitStream val )
	{
		int len = val.ReadInt();
		int count = val.ReadInt();
		
		for( int i = 0 ; i < count ; ++i )
		{
			CommonUITrainingCenter.S_TrainingScheduleList stSchedule = new CommonUITrainingCenter.S_TrainingScheduleList();
			stSchedule.iTeamId = val.ReadInt();
			stSchedule.iTrainingSlotNum = val.ReadInt();
			stSchedule.iTrainingId = val.ReadInt();
			stSchedule.iPlayerId = val.ReadInt();
			stSchedule.iItemId = val.ReadInt();
			stSchedule.timeStart.abyDate = val.ReadBytes( 16 );
			stSchedule.timeOpenSlot.abyDate = val.ReadBytes( 16 );
			stSchedule.iUseDays = val.ReadInt();
			stSchedule.iIsPCRoom = val.ReadInt();
			// Two federation buff floats, a time and an effect, close each schedule entry. All of
			// an entry's fields must be read before the slot test decides whether to keep it.
			stSchedule.fFederationBuff_Time = val.ReadSingle();
			stSchedule.fFederationBuff_Eff = val.ReadSingle();
			
			if( stSchedule.iTrainingSlotNum != 0 )
			{
				listSchedule.Add( stSchedule );
			}
		}
		
		count = val.ReadInt();
		
		for( int i = 0 ; i < count ; ++i )
		{
			CommonUIInventory.S_TeamItemInvenSlot stTeamItemInvenSlot = new CommonUIInventory.S_TeamItemInvenSlot();
			
			stTeamItemInvenSlot.iISlotNum = val.ReadInt();
			stTeamItemInvenSlot.iItemId = val.ReadInt();
			stTeamItemInvenSlot.iItemCount = val.ReadInt();
			stTeamItemInvenSlot.iIsBeingUsed = val.ReadInt();
			stTeamItemInvenSlot.iUseTime = val.ReadInt();
			
			listTeamItemInvenSlot.Add( stTeamItemInvenSlot );
		}
	}
	/// <summary>
	/// Reads a counted list of bonus cards, each a team id, a card id and a count. They are
	/// appended to listBonusCard, so entries from an earlier call remain unless the caller clears
	/// the list.
	/// </summary>
	public static void BonusCard_List( ref System.Collections.Generic.List<CommonUIInventory.S_BonusCard_List> listBonusCard, BitStream val )
	{
		int count = val.ReadInt();
		
		for( int i = 0 ; i < count ; ++i )
		{
			CommonUIInventory.S_BonusCard_List bonuscard = new CommonUIInventory.S_BonusCard_List();
			
			bonuscard.iTeamId = val.ReadInt();
			bonuscard.iBonusCardId = val.ReadInt();
			bonuscard.iBonusCardCount = val.ReadInt();
			
			listBonusCard.Add( bonuscard );
		}
	}
}
