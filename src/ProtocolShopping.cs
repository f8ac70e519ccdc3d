/*
 * Holds shopping packet IDs as short constants, with requests numbered from 6100 and responses
 * from 6200.
 */
using UnityEngine;

/// <summary> ProtocolShopping Class </summary>
public class ProtocolShopping 
{
	// REQUEST
	public const short REQ2_ShoppingCenter_TeamFund_Load		= 6100;
	public const short REQ2_ShoppingCenter_CashAmount_Load		= 6101;
	public const short REQ2_ShoppingCenter_Item_Buy				= 6102;
	public const short REQ2_ShoppingCenter_GiftRecvTeamSearch	= 6103;
	public const short REQ2_ShoppingCenter_Goldenball_Load		= 6104;	

	// RESPONSE
	public const short RET2_ShoppingCenter_TeamFund_Load		= 6200;
	/// <summary>
	/// Item_Buy request 6102 is answered by 6201, so a response ID here is not simply its request
	/// plus 100.
	/// </summary>
	public const short RET2_ShoppingCenter_Item_Buy				= 6201;
	public const short RET2_ShoppingCenter_GiftRecvTeamSearch	= 6202;
}
