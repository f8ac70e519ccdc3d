using UnityEngine;

/// <summary>
/// League-server ids. Requests use 2100 to 2107 and responses use 2200 to 2210. A response is not
/// always its request plus 100.
/// </summary>
public class ProtocolClientToLeague : MonoBehaviour 
{
	public const short REQUEST_LeagueServer_MatchOnAirInfo				= 2100; // 실시간 경기 결과 
	public const short REQUEST2_LeagueServer_OnAirList					= 2101; // 실시간 경기 리스트 결과
	public const short REQUEST2_LeagueServer_PracticeMatch_TeamLoad 	= 2102; // 연습 경기 상대 팀 리스트.
	public const short REQUEST_LeagueServer_MatchOnAirInfo_FriendlyMatch = 2103; // 친선 경기 결과 프로토콜
	public const short REQUEST2_GMLeagueServerKeepAlive					= 2104; // 리그서버 Keep Alive
	public const short REQUEST2_GMLeagueServer_MatchServerList			= 2105; // 리그서버 매치서버 리스트
	public const short REQUEST2_LeagueCenter_BettingMatchList			= 2106;	// Betting 매치 리스트
	public const short REQUEST2_PacketDispatcher_Main_LeagueServer		= 2107; // 클라이언트에서 리그서버에 보내는 패킷
	public const short RESPONSE_LeagueServer_MatchOnAirInfo				= 2200; // 실시간 경기 결과
	/// <summary>
	/// Pushed by the server with no matching request.
	/// </summary>
	public const short RESPONSE_LeagueServer_MatchEventMessage			= 2201; // 실시간 경기 이벤트 메시지 구분 패킷
	public const short RESPONSE2_LeagueServer_OnAirList					= 2202; // 실시간 경기 리스트 결과
	public const short RESPONSE2_LeagueServer_PracticeMatch_TeamLoad	= 2203; // 연습 경기 상대 팀 리스트.
	public const short RESPONSE2_GMLeagueServerKeepAlive				= 2204; // 리그서버 Keep Alive
	public const short RESPONSE2_GMLeagueServer_MatchServerList			= 2205; // 리그서버 매치서버 리스트
	/// <summary>
	/// Sent periodically during a match. The client does not ask for it.
	/// </summary>
	public const short RESPONSE_LeagueServer_PeriodicMatchScoreInfo		= 2206;	// 주기적인 경기 결과(점수 변동) 정보
	public const short RESPONSE_LeagueServer_ScoreChangeInfo			= 2207;	// 점수변동정보(대한민국 U-12 등등)
	public const short RESPONSE2_LeagueCenter_BettingMatchList			= 2208;	// Betting 매치 리스트 응답
	/// <summary>
	/// League-server envelope, the counterpart of request 2107.
	/// </summary>
	public const short RESPONSE2_PacketDispatcher_Main_LeagueServer		= 2209;	// 리그서버에서 클라이언트로 보내는 패킷
	public const short RESPONSE2_TeamTitle_Info_LeagueServer			= 2210;	// 팀타이틀 정보	
}
