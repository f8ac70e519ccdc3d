using UnityEngine;

public class ProtocolInventory
{
	/// <summary>
	/// Inventory requests use 63xx and replies 64xx. Each reply is the request plus 100.
	/// </summary>
	public const short REQUEST2_Inventory_Item_Load							= 6300;		// 인 벤 토 리 요 청
	public const short REQUEST2_Inventory_Item_Delete						= 6301;		// 인 벤 토 리 정 보 삭 제
	public const short REQUEST2_Inventory_Item_Use							= 6302;		// 인벤토리 아이템 사용
	/// <summary>
	/// A dedicated id for the uniform-change card instead of the generic item use (6302).
	/// </summary>
	public const short REQUEST2_Inventory_Item_Use_TeamUniformChangeCard_0	= 6303;		// 유니폼 변경 카드 사용
	public const short REQUEST2_ItemPresent_List							= 6304;		// 아이템 선물 리스트 요청.
	public const short REQUEST2_ItemPresent_Receive							= 6305;		// 아이템 선물 받기.
	public const short REQUEST2_ItemPresent_Delete							= 6306;		// 아이템 선물 삭제
	public const short REQUEST2_Item_UsingPeriod							= 6307;		// 아이템 사용기간을 받는 것.
	public const short REQUEST2_PremiumInven_Item_Load						= 6308;		// 프리미엄 인벤토리 요청.
	/// <summary>
	/// Moves an item from premium storage to the normal inventory. Reply 6409.
	/// </summary>
	public const short REQUEST2_PremiumInven_Item_MoveToInven				= 6309;		// 프리미엄 인벤토리에서 일반 인벤토리로 이동.
	public const short REQUEST2_PremiumInven_Item_Delete					= 6310;		// 프리미엄 인벤토리 정보 삭제.
	public const short REQUEST2_BonusCard_List								= 6311;		// 보너스 카드 불러오기.
	public const short REQUEST2_BonusCard_Delete							= 6312;		// 보너스 카드 삭제.
	public const short REQUEST2_BonusCard_Use								= 6313;		// 보너스 카드 사용.
	public const short REQUEST2_Inventory_Item_UserResell					= 6314;		// 유저 아이템 재판매.	
	/// <summary>
	/// Receives all gifts in one call. Reply 6415.
	/// </summary>
	public const short REQ2_ItemPresent_ReceiveAll							= 6315; 	// 선물상자 일괄받기
	/// <summary>
	/// Player experience cards use their own id. Reply 6416.
	/// </summary>
	public const short REQUEST2_Inventory_Item_Use_PlayerCard_Exp			= 6316;		// 선수 경험치 카드 사용
	
	public const short RESPONSE2_Inventory_Item_Load						= 6400;		// 인 벤 토 리 요 청(로드)
	public const short RESPONSE2_Inventory_Item_Delete						= 6401;		// 인 벤 토 리 정 보 삭 제
	public const short RESPONSE2_Inventory_Item_Use							= 6402;		// 인벤토리 아이템 사용
	public const short RESPONSE2_Inventory_Item_Use_TeamUniformChangeCard_0	= 6403;		// 유니폼 변경 카드 사용
	public const short RESPONSE2_ItemPresent_List							= 6404;		// 아이템 선물 리스트 요청.
	public const short RESPONSE2_ItemPresent_Receive						= 6405;		// 아이템 선물 받기.
	public const short RESPONSE2_ItemPresent_Delete							= 6406;		// 아이템 선물 삭제
	public const short RESPONSE2_Item_UsingPeriod							= 6407;		// 유저가 사용 한 아이템의 사용기간
	public const short RESPONSE2_PremiumInven_Item_Load						= 6408;		// 프리미엄 인벤토리 요청 응답.
	public const short RESPONSE2_PremiumInven_Item_MoveToInven				= 6409;		// 프리미엄 인벤토리에서 일반 인벤토리로 이동. 응답.
	public const short RESPONSE2_PremiumInven_Item_Delete					= 6410;		// 프리미엄 인벤토리 정보 삭제. 응답.
	public const short RESPONSE2_BonusCard_List								= 6411;		// 보너스 카드 불러오기. 응답.
	public const short RESPONSE2_BonusCard_Delete							= 6412;		// 보너스 카드 삭제. 응답.
	public const short RESPONSE2_BonusCard_Use								= 6413;		// 보너스 카드 사용. 응답.
	public const short RESPONSE2_Inventory_Item_UserResell					= 6414;		// 유저 아이템 재판매. 응답.	
	public const short RESPONSE2_ItemPresent_ReceiveAll						= 6415;		// 선물상자 일괄받기. 응답.
	public const short RESPONSE2_Inventory_Item_Use_PlayerCard_Exp			= 6416;		// 선수 경험치 카드 사용
}
