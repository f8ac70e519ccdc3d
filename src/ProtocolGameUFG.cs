using UnityEngine;

public class ProtocolGameUFG
{
	/// <summary>
	/// Replies are the request plus 100 (6500 to 6600). Step 3 has no request; it is pushed to the
	/// client.
	/// </summary>
	public const short REQ2_UFG_Offer_Step1				= 6500;  // UFG 　Offer				 1단계
	public const short REQ2_UFG_Offer_Step2				= 6501;  // Step1 요청에 대한 Step2 진행
	public const short REQ2_UFG_OfferAcceptReject		= 6502;  // Admin 수락 / 거절 명령
	public const short REQ2_UFG_SetNoFriendly			= 6503;  // UG 친선경기 참가거부
	public const short REQ2_UFG_Ranking					= 6504;  // UG 팀 랭킹 요청

	/// <summary>
	/// Third-generation ranking request, kept apart from the version-2 id 6504.
	/// </summary>
	public const short REQ3_UFG_Ranking					= 6506;  // 3세대 UG팀 랭킹 요청				

	/// <summary>
	/// Far outside the UFG range, so it cannot collide with the 65xx ids.
	/// </summary>
	public const short REQ2_TEST						= 101;
	
	public const short RET2_UFG_Offer_Step1				= 6600;  // UFG 　Offer				 1단계(Admin에게)
	public const short RET2_UFG_Offer_Step2				= 6601;  // UFG 　Offer				 2단계(Clinent에게)
	public const short RET_UFG_Offer_Step3				= 6602;  // UFG 　Offer				 3단계(Clinent에게)
	public const short RET2_UFG_OfferAcceptReject		= 6603;  // 결과메세지를	대상자에게 전달
	public const short RET2_UFG_SetNoFriendly			= 6604;  // 설정 완료 결과
	public const short RET2_UFG_Ranking					= 6605;  // 팀 랭킹 요청에 대한 응답
}
