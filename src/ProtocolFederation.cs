/*
 * Holds federation packet IDs as short constants, with requests in the 7300s and responses in the
 * 7400s.
 */
using UnityEngine;

/// <summary>
/// Protocol ID를 관리하는 Class
/// </summary>
public class ProtocolFederation
{
	public const short REQ2_Federation_MemberList						= 7309;
	public const short REQ2_Federation_Report_Online					= 7319;
	public const short REQ2_Federation_Buff_List						= 7320;
	
	public const short RET2_Federation_MemberList						= 7409;
	public const short RET2_Federation_Buff_List						= 7431;
}
