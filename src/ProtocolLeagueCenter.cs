using UnityEngine;

/// <summary>
/// Protocol ID를 관리하는 Class
/// </summary>
public class ProtocolLeagueCenter
{
	/// <summary>
	/// League-center requests use 53xx and replies 54xx. Each reply is the request plus 100.
	/// </summary>
	public const short	REQUEST2_LeagueCenter_SystemGames									= 5300;		// System 경기 리스트
	public const short	REQUEST2_LeagueCenter_SystemGames_Best11Players						= 5301;		// System 게임 BEST 11선수
	public const short	REQUEST2_LeagueCenter_SystemGames_PlayerRanking						= 5302;		// System 게임 선수 랭킹
	public const short	REQUEST2_LeagueCenter_SystemGames_GamesHistory						= 5303;		// System 게임 순위
	/// <summary>
	/// Requests levels for all city system games, including rookie and champions league.
	/// </summary>
	public const short	REQUEST2_LeagueCenter_SystemGames_AllCityGamesLevel					= 5304;		// System 루키,챔피언리그 게임 레벨
	public const short	REQUEST2_LeagueCenter_GamesSchedule									= 5305;		// 일정
	public const short	REQUEST2_LeagueCenter_GamesSchedule_DetailView						= 5306;		// 일정 상세정보
	public const short	REQUEST2_LeagueCenter_FriendlyRankingList							= 5307;		// 친선전 랭킹 리스트
	public const short	REQUEST2_LeagueCenter_UG_CreateNew									= 5308;		// UG 생성
	public const short	REQUEST2_LeagueCenter_UG_Join										= 5309;		// UG 참여
	public const short	REQUEST2_LeagueCenter_UG_List										= 5310;		// UG 리스트
	public const short	REQUEST2_LeagueCenter_UG_Info										= 5311;		// UG 상세정보
	public const short	REQUEST2_LeagueCenter_UG_PlayerRanking								= 5312;		// UG 선수 랭킹
	public const short	REQUEST2_LeagueCenter_UG_TeamRanking								= 5313;		// UG 팀 랭킹
	public const short	REQUEST2_LeagueCenter_BettingMatch									= 5314;		// 베팅경기
	/// <summary>
	/// Updates the team squad shown in the schedule detail view. Reply 5415.
	/// </summary>
	public const short	REQUEST2_LeagueCenter_GamesSchedule_TeamFormt_Update					= 5315;		// Games Schedule 경기 상세정보 팀 스쿼드 업데이트
	
	/// <summary>
	/// Third-generation list request. Its reply is 5417, keeping the +100 rule.
	/// </summary>
	public const short	REQ3_LeagueCenter_SystemGames											= 5317;		// 3세대 경기리스트 요청
	
	public const short	RESPONSE2_LeagueCenter_SystemGames									= 5400;		// System 경기 리스트
	public const short	RESPONSE2_LeagueCenter_SystemGames_Best11Players					= 5401;		// System 게임 BEST 11선수
	public const short	RESPONSE2_LeagueCenter_SystemGames_PlayerRanking						= 5402;		// System 게임 선수 랭킹
	public const short	RESPONSE2_LeagueCenter_SystemGames_GamesHistory						= 5403;		// System 게임 순위
	public const short	RESPONSE2_LeagueCenter_SystemGames_AllCityGamesLevel				= 5404;		// System 루키,챔피언리그 게임 레벨
	public const short	RESPONSE2_LeagueCenter_GamesSchedule								= 5405;		// 일정
	public const short	RESPONSE2_LeagueCenter_GamesSchedule_DetailView						= 5406;		// 일정 상세정보
	public const short	RESPONSE2_LeagueCenter_FriendlyRankingList							= 5407;		// 친선전 랭킹 리스트
	public const short	RESPONSE2_LeagueCenter_UG_CreateNew									= 5408;		// UG 생성
	public const short	RESPONSE2_LeagueCenter_UG_Join										= 5409;		// UG 참여
	public const short	RESPONSE2_LeagueCenter_UG_List										= 5410;		// UG 리스트
	public const short	RESPONSE2_LeagueCenter_UG_Info										= 5411;		// UG 상세정보
	public const short	RESPONSE2_LeagueCenter_UG_PlayerRanking								= 5412;		// UG 선수 랭킹
	public const short	RESPONSE2_LeagueCenter_UG_TeamRanking								= 5413;		// UG 팀 랭킹
	public const short	RESPONSE2_LeagueCenter_BettingMatch									= 5414;		// 베팅경기
	public const short	RESPONSE2_LeagueCenter_GamesSchedule_TeamFormt_Update				= 5415;		// Games Schedule 경기 상세정보 팀 스쿼드 업데이트
	
	public const short	RET3_LeagueCenter_SystemGames										= 5417;		// 3세대 System 경기 리스트 요청 응답
}
