using UnityEngine;

 /// <summary> ProtocolMatchServer Class </summary>
public class ProtocolMatchServer : MonoBehaviour 
{
	// matchHandler
	public const short RESPONSE_MatchServer_StartMatch							= 2600;	// 라이브중계 시작.
	/// <summary>
	/// All match-server ids are server-to-client. There are no request ids, and the range runs from
	/// 2600 to 2611.
	/// </summary>
	public const short RESPONSE_MatchServer_FailMatchLiveBroadcast				= 2601;	// 라이브 중계 실패.
	public const short RESPONSE_MatchServer_SuccessMatchLiveBroadcast			= 2602;	// 라이브 중계 성공.
	public const short RESPONSE_MatchServer_MatchLiveBroadcastData				= 2603;	// 라이브 중계 데이터.
	public const short RESPONSE_MatchServer_MatchLiveBroadcastExit				= 2604; // 라이브 중계 나가기(Cancel).
	public const short RESPONSE_MatchServer_MatchTactics						= 2605; // 전광판 전략 지시 프로토콜
	/// <summary>
	/// Live data updates for the outplaying team: tactics, walls, corners and cover play.
	/// </summary>
	public const short RESPONSE_MatchServer_UpdatePlayerRollList				= 2606;	// 라이브 중계 데이터(전술, 수비벽, 코너킥, 프레스오브풋볼-커버플레이) (outplay 팀용)
	public const short RESPONSE_MatchServer_MatchLiveBroadcastEnd				= 2607;	// 라이브 중계 종료.
	/// <summary>
	/// A version-2 end of broadcast, separate from 2607. Both ids must stay handled.
	/// </summary>
	public const short RESPONSE_MatchServer_MatchLiveBroadcastEnd_V2			= 2608; // 라이브 중계 종료 V2.
	public const short RESPONSE2_GMMatchServerKeepAlive							= 2609;	// 매치서버 Keep Alive
	/// <summary>
	/// Injury announcement pushed from the match server to the client.
	/// </summary>
	public const short RESPONSE2_MatchServer_InjuryAnnounce						= 2610;	// 부상 선수 발표 프로토콜 (매치서버 -> 클라이언트) V2.
	public const short RESPONSE2_ManagerShoutOrder								= 2611;	// 감독의 지시 프로토콜
}
