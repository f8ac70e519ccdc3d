using UnityEngine;

public class ProtocolGame
{
	/// <summary>
	/// Game-server requests mostly use 50xx and responses 52xx, so response = request + 200 for the
	/// original set (5000 to 5200).
	/// </summary>
	public const short REQUEST2_Init_CheckMyTeamList				= 5000;
	/// <summary>
	/// V2 and later ids were added above 5050 and break the +200 rule. For example, Main_TeamInfo
	/// pairs 5056 with 5262.
	/// </summary>
	public const short REQUEST2_Init_CheckMyTeamList_V2				= 5051;
	public const short REQUEST2_Main								= 5001;
	public const short REQUEST2_Main_TeamInfo						= 5056;
	public const short REQUEST2_TeamCreation_TeamName_Check			= 5002;
	public const short REQUEST2_TeamCreation_LicensePlayerList		= 5003;
	public const short REQUEST2_TeamCreation_NationCityList			= 5004;
	public const short REQUEST2_TeamCreation_End					= 5005;
	public const short REQUEST2_TeamCreation_End_V2					= 5050;
	public const short REQUEST2_News_List							= 5006;
	/// <summary>
	/// Kept for older flows. Newer flows use REQUEST2_News2_DeleteList (5010).
	/// </summary>
	public const short REQUEST2_News_Delete							= 5007;		// 신버전에서는 2_News_DeleteList로 대체됨.
	public const short REQUEST2_News_Read							= 5008;		// 신버전에서는 3_News_Read로 대체됨.
	public const short REQUEST2_News2_SetListRead					= 5009;
	public const short REQUEST2_News2_DeleteList					= 5010;
	public const short REQUEST2_GetTeamFund							= 5011;		// 팀 Fund 받는 패킷.
	public const short REQUEST2_TodayMissionList					= 5012;		// 오늘의 Mission 받는 패킷.
	public const short REQUEST2_MissionCheck						= 5013;		// Mission을 체크하는 패킷.
	public const short REQUEST2_MissionReceiveReward				= 5014;		// Mission의 보상을 받는 패킷.
	/// <summary>
	/// Sent periodically to keep the game connection open. The reply is 5215.
	/// </summary>
	public const short REQUEST2_KeepAlive							= 5015;		// 연결이 끊기지 않도록 체크하는 패킷.
	public const short REQUEST2_XTrapAlive							= 5016;		// Xtrap 요청 패킷.
	public const short REQUEST2_XTrapAliveResp						= 5017;		// Xtrap 요청 응답 패킷.
	public const short REQUEST2_TeamReward_List						= 5018;		// 팀 보상 리스트.
	public const short REQUEST2_TeamReward_Receive					= 5019;		// 팀 보상 받기.
	public const short REQUEST2_SecondPWAuth						= 5020;		// Second Password 설정.
	public const short REQUEST2_GetServerTime						= 5021;		// 서버 시간 받기.	
	public const short REQUEST2_NationCityList						= 5022;
	public const short REQUEST2_TeamReward_List_PCRoom				= 5023; 	// PC방 보상 리스트.
	public const short REQUEST2_Event_Attendance_List				= 5024;		// 출석 보상 리스트.
	public const short REQUEST2_Event_Collect_List					= 5025;		// 마일리지 보상 리스트
	public const short REQUEST2_Event_Collect_Reward_Receive		= 5026;		// 마일리지 보상 받기
	public const short REQ2_Event_Attendance_Progress_List			= 5027;		// 출석 진행형 보상 리스트.
	public const short REQ2_Event_Attendance_Progress_ItemReceive	= 5028;		// 출석 진행형 보상 받기.
	public const short REQ2_Tutorial_Team_Check						= 5029; 	// 튜토리얼 팀 여부 체크.
	public const short REQ2_Tutorial_Team_List						= 5030; 	// 튜토리얼 추가 체크.
	/// <summary>
	/// Outside the 50xx range. Its reply is 2750, which is 50 higher.
	/// </summary>
	public const short REQ2_TeamBuildingList						= 2700;		// 팀 스폿라이트 리스트.

	public const short REQ2_DailyTeamReward_List					= 5058;		// 일일 보상 리스트 요청
	public const short REQ2_DailyTeamReward_Receive					= 5059;		// 일일 보상 아이템 받기 요청
	
	/// <summary>
	/// Third-generation packets are not gzip-compressed, so the reader must not inflate them. The
	/// reply is 5256.
	/// </summary>
	public const short REQ3_News_List								= 5048;		// 뉴스 리스트 요청   3세대 패킷. (gzip 제외)
	public const short REQ3_News_Read								= 5057;		// 뉴스 읽기          3세대 패킷. (gzip 제외)
	
	public const short RESPONSE2_Init_CheckMyTeamList				= 5200;
	public const short RESPONSE2_Main								= 5201;		
	public const short RESPONSE2_Main_TeamInfo						= 5262;		
	public const short RESPONSE2_TeamCreation_TeamName_Check		= 5202;
	public const short RESPONSE2_TeamCreation_LicensePlayerList		= 5203;
	public const short RESPONSE2_TeamCreation_CityList				= 5204;
	public const short RESPONSE2_TeamCreation_End					= 5205;
	public const short RESPONSE2_News_List							= 5206;
	public const short RESPONSE2_News_Delete						= 5207;
	public const short RESPONSE2_News_Read							= 5208;
	public const short RESPONSE2_News_SetListRead					= 5209;
	public const short RESPONSE2_News_DeleteList					= 5210;
	public const short RESPONSE2_GetTeamFund						= 5211;		// 팀 Fund 받는 패킷, 응답 패킷.
	public const short RESPONSE2_TodayMissionList					= 5212;		// 오늘의 Mission 받는 패킷, 응답 패킷.
	public const short RESPONSE2_MissionCheck						= 5213;		// Mission을 체크하는 패킷, 응답 패킷.
	public const short RESPONSE2_MissionReceiveReward				= 5214;		// Mission의 보상을 받는 패킷, 응답 패킷.
	public const short RESPONSE2_KeepAlive							= 5215;		// 연결이 끊기지 않도록 체크하는 패킷, 응답 패킷.
	/// <summary>
	/// Pushed by the server when the same account logs in elsewhere. The connection drops without a
	/// client request.
	/// </summary>
	public const short RESPONSE_DropNotiByGameServer				= 5216;		// Game Server에서의 중복 로그인으로 인해 갑자기 연결이 끊김.
	public const short RESPONSE2_XTrapAlive							= 5217;		// Xtrap 요청 패킷.
	/// <summary>
	/// Pushed when the daily concurrent-user limit is reached. The client is disconnected.
	/// </summary>
	public const short RESPONSE_ServerBusy							= 5218;		// 하루 동접 초과로 인하여 종료됨.
	public const short RESPONSE2_TeamReward_List					= 5219;		// 팀 보상 리스트.
	public const short RESPONSE2_TeamReward_Receive					= 5220;		// 팀 보상 받기.
	public const short RESPONSE2_SystemMessage						= 5221;		// 시스템 메시지.
	public const short RESPONSE2_SecondPWAuth						= 5222;		// Second Password 인증.
	public const short RESPONSE2_GetServerTime						= 5223;		// 서버 시간 받기.
	/// <summary>
	/// Received after the client asks the game server to refresh cash; it is not requested by this
	/// id.
	/// </summary>
	public const short RESPONSE_ObsanorCashAmount					= 5224;		// 클라이언트는 이패킷을 GameServer의 캐쉬 최신정보 갱신요청으로 획득한다.
	public const short RESPONSE2_TeamReward_Update					= 5225;		// 팀 보상 리스트  갱신 	
	public const short RESPONSE2_NationCityList						= 5226;		// 국가 및 도시 리스트.
	public const short RESPONSE2_TeamReward_List_PCRoom				= 5227;		// PC방 보상 리스트.
	/// <summary>
	/// A notice pushed when a cash refund is completed.
	/// </summary>
	public const short RESPONSE2_CashItemRefundCompleteNoti			= 5228;		// 캐쉬 아아템 리펀드 완료 통보.
	public const short RESPONSE2_Event_Attendance_List				= 5229;		// 출석 보상 리스트.
	/// <summary>
	/// Pushed with login data. Only the billing status value changes.
	/// </summary>
	public const short RESPONSE_HBOLoginPCRoomBillUpdate			= 5230;		// 로그인에서 유일하게 변경되는 값은 PCRoomBillStatus(과금 루프 색상)	
	public const short RESPONSE2_Event_Collect_List					= 5231;
	public const short RESPONSE2_Event_Collect_Reward_Receive		= 5232;
	public const short RET2_TeamTitle_Info							= 5235;		// 팀타이틀 정보	
	public const short RET2_GoldenballAmount						= 5258;		// GoldenballAmount 정보
	public const short RET2_TeamBuildingList						= 2750;		// 팀 스포트라이트 리스트 결과
	
	public const short RET2_DailyTeamReward_Receive					= 5264;		// 일일 보상 아이템 받기 결과
	

	public const short RET3_News_List								= 5256;		// 뉴스 리스트 요청   3세대 패킷. (gzip 제외)
	public const short RET3_News_Read								= 5263;		// 뉴스 읽기          3세대 패킷. (gzip 제외)	
}
