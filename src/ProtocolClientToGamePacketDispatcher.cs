using UnityEngine;
using System.Collections.Generic;

// 클라이언트에서 사용하는 패킷 타입
/// <summary> ProtocolClientToGamePacketDispatcher Class </summary>
public class ProtocolClientToGamePacketDispatcher : MonoBehaviour 
{	
	// General
	public enum E_PACKET_ERRORCODE
	{
		/// <summary>
		/// Zero is the only success code. Any other value means the request failed.
		/// </summary>
		ERRORCODE_SUCESS = 0,				// 성공
		/// <summary>
		/// Database error codes start at 1001, so they cannot be mistaken for success.
		/// </summary>
		ERRORCODE_DB_FAILD = 1001,			// DB 처리 실패.
		ERRORCODE_DB_NOT_RESULT = 1002,		// DB Not Exist Result Count.
	}

	/// <summary>
	/// Game-server request envelope id. Its response, 7600, is this value plus 100.
	/// </summary>
	public const short REQUEST2_PacketDispatcher_Main_GameServer		= 7500;
	public const short RESPONSE2_PacketDispatcher_Main_GameServer		= 7600;
	
	#region 신규 패킷ID
	
	/// <summary>
	/// Each value is the first id of a feature block in PACKETTYPE. Blocks are 256 apart, so a
	/// block holds 256 ids.
	/// </summary>
	public enum PACKETMAIN
	{
		/// <summary>
		/// Equals EPT_COMPETITION_REQ_COMPETITION_LIST (256). Changing either value breaks the
		/// match between them.
		/// </summary>
		EPT_COMPETITION_BEGIN						= 256,
		EPT_FEDERATION_BEGIN						= 512,
		EPT_MENTORING_BEGIN							= 768,
		/// <summary>
		/// Equals EPT_PLAYER_RENT_REQ_RENT (1024).
		/// </summary>
		EPT_PLAYER_RENT_BEGIN						= 1024,
		/// <summary>
		/// Equals EPT_TEAM_REQ_TEAMINFO (1280).
		/// </summary>
		EPT_TEAM_BEGIN								= 1280,
	}
	
	/// <summary>
	/// Request and reply ids are paired: the request gets the even number and its reply the next
	/// odd number (for example, 256 and 257). New entries should keep that pairing.
	/// </summary>
	public enum PACKETTYPE
	{
		/// <summary>
		/// Zero is reserved, so a zeroed or unset type reads as invalid rather than as a real
		/// packet.
		/// </summary>
		EPT_PACKET_INVALID							= 0,
		EPT_CHAT_REQ_CHAT							= 1,			// 채팅 입력요청
		EPT_CHAT_RET_CHAT							= 2,			// 채팅 입력요청에 대한 채팅 수신.
		
		/// <summary>
		/// Competition ids run from 256 to 283 in request/reply pairs.
		/// </summary>
		EPT_COMPETITION_REQ_COMPETITION_LIST					= 256,
		EPT_COMPETITION_RET_COMPETITION_LIST					= 257,
		EPT_COMPETITION_REQ_COMPETITION_INFO					= 258,
		EPT_COMPETITION_RET_COMPETITION_INFO					= 259,
		EPT_COMPETITION_REQ_COMPETITION_JOIN					= 260,
		EPT_COMPETITION_RET_COMPETITION_JOIN					= 261,
		EPT_COMPETITION_REQ_COMPETITION_LIST_OF_MATCH		 	= 262,
		EPT_COMPETITION_RET_COMPETITION_LIST_OF_MATCH		 	= 263,
		EPT_COMPETITION_REQ_COMPETITION_HALL_OF_GAME		 	= 264,
		EPT_COMPETITION_RET_COMPETITION_HALL_OF_GAME		 	= 265,
		EPT_COMPETITION_REQ_COMPETITION_JOIN_TEAM_LIST			= 266,
		EPT_COMPETITION_RET_COMPETITION_JOIN_TEAM_LIST			= 267,
		EPT_COMPETITION_REQ_COMPETITION_BEST11_PLAYERS			= 268,
		EPT_COMPETITION_RET_COMPETITION_BEST11_PLAYERS			= 269,
		EPT_COMPETITION_REQ_COMPETITION_TEAM_MAIN				= 270,
		EPT_COMPETITION_RET_COMPETITION_TEAM_MAIN				= 271,
		EPT_COMPETITION_REQ_COMPETITION_SCHEDULE_MAIN			= 272,
		EPT_COMPETITION_RET_COMPETITION_SCHEDULE_MAIN			= 273,
		EPT_COMPETITION_REQ_COMPETITION_TEAM_PLAYER_LIST		= 274,
		EPT_COMPETITION_RET_COMPETITION_TEAM_PLAYER_LIST		= 275,
		EPT_COMPETITION_REQ_COMPETITION_TEAM_RANKING			= 276,
		EPT_COMPETITION_RET_COMPETITION_TEAM_RANKING			= 277,
		EPT_COMPETITION_REQ_COMPETITION_TEAM_INFO_BASIC			= 278,
		EPT_COMPETITION_RET_COMPETITION_TEAM_INFO_BASIC			= 279,
		EPT_COMPETITION_REQ_COMPETITION_LG_LIST_OF_MATCH		= 280,
		EPT_COMPETITION_RET_COMPETITION_LG_LIST_OF_MATCH		= 281,
		EPT_COMPETITION_REQ_COMPETITION_LG_MATCH_SCHEDULE		= 282,
		EPT_COMPETITION_RET_COMPETITION_LG_MATCH_SCHEDULE		= 283,
		
		/// <summary>
		/// Federation ids carry on from 284, directly after the competition ids.
		/// </summary>
		EPT_REQ_FEDERATION_UG_LIST							= 284, // UG List를 불러옴
		EPT_RET_FEDERATION_UG_LIST							= 285, // UG List를 불러옴
		EPT_REQ_FEDERATION_UG_INFO							= 286, // UG Info를 불러옴
		EPT_RET_FEDERATION_UG_INFO							= 287, // UG Info를 불러옴
		EPT_REQ_FEDERATION_UG_CREATE						= 288, // UG를 생성 요청
		EPT_RET_FEDERATION_UG_CREATE						= 289, // UG를 생성 요청한 결과
		EPT_REQ_FEDERATION_UG_JOIN							= 290, // UG에 가입 요청
		EPT_RET_FEDERATION_UG_JOIN							= 291, // UG에 가입 요청한 결과
		EPT_REQ_FEDERATION_UG_JOIN_PW_CHECK					= 292, // UG 가입시 암호 체크 요청
		EPT_RET_FEDERATION_UG_JOIN_PW_CHECK					= 293, // UG 가입시 암호 체크 결과
		EPT_REQ_FEDERATION_UG_CREATE_CANCEL					= 294, // UG 생성 취소
		EPT_RET_FEDERATION_UG_CREATE_CANCEL					= 295, // UG 생성 취소 결과
		/// <summary>
		/// Has no request partner. It is pushed when a join is approved or rejected.
		/// </summary>
		EPT_RET_FEDERATION_UG_JOIN_MSG						= 296, // UG 가입에 대한 승인/거절 시 받게되는 패킷.
		/// <summary>
		/// From here the pairs start on odd numbers (297/298), because the join-message entry above
		/// takes one id.
		/// </summary>
		EPT_REQ_FEDERATION_SG_LIST							= 297, // SG List...
		EPT_RET_FEDERATION_SG_LIST							= 298, // SG List...
		EPT_REQ_FEDERATION_SG_LIST_OF_MATCH					= 299, // SG 매치 리스트 요청
		EPT_RET_FEDERATION_SG_LIST_OF_MATCH					= 300, // SG 매치 리스트 결과
		EPT_REQ_FEDERATION_SG_JOIN_TEAM_LIST				= 301, // SG 참가팀 리스트 요청
		EPT_RET_FEDERATION_SG_JOIN_TEAM_LIST				= 302, // SG 참가팀 리스트 결과
		EPT_REQ_FEDERATION_SG_HISTORY						= 303, // SG 역대우승팀 리스트 요청
		EPT_RET_FEDERATION_SG_HISTORY						= 304, // SG 역대우승팀 리스트 결과
		
		/// <summary>
		/// Mentoring ids follow the same even/odd pairing from 768 (EPT_MENTORING_BEGIN).
		/// </summary>
		EPT_MENTORING_REQ_CHAIN_MENTORING					= 768,	// 프로토콜 요청.
		EPT_MENTORING_RES_CHAIN_MENTORING					= 769,	// 프로토콜 결과.	
		EPT_MENTORING_REQ_OFFER								= 770,	// 프로토콜 요청.
		EPT_MENTORING_RES_OFFER								= 771,	// 프로토콜 결과.	
		/// <summary>
		/// A notice (NTE) with no request of its own, pushed to the other party.
		/// </summary>
		EPT_MENTORING_NTE_OFFER								= 772,	// 멘토링 제의 통보.
		EPT_MENTORING_REQ_OFFER_ACCEPT						= 773,	// 프로토콜 요청.	
		EPT_MENTORING_RES_OFFER_ACCEPT						= 774,	// 프로토콜 결과.	
		/// <summary>
		/// A notice, as above, sent when an offer is accepted.
		/// </summary>
		EPT_MENTORING_NTE_OFFER_ACCEPT						= 775,	// 멘토링 제의 승인 통보.
		EPT_MENTORING_REQ_SEARCH_LIST						= 776,	// 프로토콜 요청.	
		EPT_MENTORING_RES_SEARCH_LIST						= 777,	// 프로토콜 결과.	
		EPT_MENTORING_REQ_SEARCH_NAME						= 778,	// 프로토콜 요청.	
		EPT_MENTORING_RES_SEARCH_NAME						= 779,	// 프로토콜 결과.	
		EPT_MENTORING_REQ_MODIFY_STATUS						= 780,	// 프로토콜 요청.	
		EPT_MENTORING_RES_MODIFY_STATUS						= 781,	// 프로토콜 결과.	
		EPT_MENTORING_REQ_QUALIFICATION						= 782,	// 프로토콜 요청.		
		EPT_MENTORING_RES_QUALIFICATION						= 783,	// 프로토콜 결과.
		
		// 선수 임대의 패킷 타입
		EPT_PLAYER_RENT_REQ_RENT							= 1024,
		/// <summary>
		/// The reply to the rent request. Its sub-action is given by E_PLAYER_RENT_PACKET_TYPE.
		/// </summary>
		EPT_PLAYER_RENT_RET_RENT							= 1025,		
		
		/// <summary>
		/// Team ids run from 1280 (EPT_TEAM_BEGIN) in request/reply pairs.
		/// </summary>
		EPT_TEAM_REQ_TEAMINFO								= 1280,
		EPT_TEAM_RET_TEAMINFO								= 1281,
		EPT_TEAM_REQ_GET_OPTION								= 1282,
		EPT_TEAM_RET_GET_OPTION								= 1283,
		EPT_TEAM_REQ_MODIFY_OPTION							= 1284,
		EPT_TEAM_RET_MODIFY_OPTION							= 1285,
		EPT_TEAM_REQ_CONFIG_VALUES							= 1286,
		EPT_TEAM_RET_CONFIG_VALUES							= 1287,

		#region 오류 응답
		/// <summary>
		/// The error reply is 65535 rather than a block id. In a signed 16-bit field the same bits
		/// read as -1.
		/// </summary>
		EPT_PACKET_RES_ERROR								= 0xFFFF,
		#endregion
	}
	#endregion
	
	#region 선수임대
	// 선수 임대 프로토콜의 일부 프로토콜 속성값
	public enum E_PLAYER_RENT_PACKET_TYPE
	{
		/// <summary>
		/// Sub-action values for the rent packet. They start at 0 and must match the server's
		/// numbering.
		/// </summary>
		PLAYER_RENT_PACKET_TYPE_SUGGEST		= 0,	// 임대 제의.
		PLAYER_RENT_PACKET_TYPE_ACCEPT		= 1,	// 임대 수락.
		PLAYER_RENT_PACKET_TYPE_REJECT		= 2,	// 임대 거절.
		PLAYER_RENT_PACKET_TYPE_CANCEL		= 3,	// 임대 취소.
	}
	#endregion
	
	#region 팀 랭킹
	// 팀 랭킹 종류.
	public enum E_TEAM_RANKING_KIND
	{
		/// <summary>
		/// Ranking period sent on ranking requests. Only 0 and 1 are defined.
		/// </summary>
		TEAM_RANKING_MONTHLY	= 0,	// 월간 랭킹
		TEAM_RANKING_QUARTERLY	= 1,	// 분기 랭킹
	}
	#endregion
}
