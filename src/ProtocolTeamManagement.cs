/*
 * Holds the team management packet IDs as short compile-time constants, with requests in the 5500s
 * and responses in the 5600s. Most requests are answered by the value 100 higher. Two pairs break
 * that offset, and several values are declared out of numeric order. Because these are const
 * fields, C# copies their values into every place that uses them, so a changed value takes effect
 * only after that code is recompiled.
 */
using UnityEngine;

/// <summary> ProtocolTeamManagement Class </summary>
public class ProtocolTeamManagement 
{
	/// <summary>
	/// Requests start at 5500, and this one pairs with RESPONSE2_TeamManagement at 5600, which
	/// shows the usual offset of 100.
	/// </summary>
	public const short REQUEST2_TeamManagement 									= 5500;
	public const short REQUEST2_TeamManagement_TeamInfo_Basic 					= 5501;
	public const short REQUEST2_TeamManagement_TeamInfo_Best11 					= 5502;
	public const short REQUEST2_TeamManagement_TeamInfo_TeamHistory 			= 5503;
	public const short REQUEST2_TeamManagement_TeamManagement_PlayerContractInfo= 5504;
	public const short REQUEST2_TeamManagement_UpdateTeamFormation				= 5505;
	public const short REQUEST2_TeamManagement_PlayerRenewContract				= 5506;
	public const short REQUEST2_TeamManagement_PlayerReamove					= 5507;		
	public const short REQUEST2_TeamManagement_PlayerInfo						= 5508;
	public const short REQUEST2_TeamManagement_PlayerInfo_Record 				= 5509;
	public const short REQUEST2_TeamManagement_PlayerChangeName 				= 5510;
	public const short REQUEST2_TeamManagement_PlayerChangeName_Check 			= 5511;
	public const short REQUEST2_TeamManagement_PlayerInfo_Draft					= 5512;
	public const short REQUEST2_TeamManagement_PlayerInfo_Trial					= 5513;
	public const short REQUEST2_TeamManagement_PlayerInfo_LicensePlayer			= 5514;
	/// <summary>
	/// Fills the 5515 slot of this group even though its name lacks the TeamManagement prefix; its
	/// answer is RESPONSE2_PlayerInfo_AbilUp at 5615.
	/// </summary>
	public const short REQUEST2_PlayerInfo_AbilUp										= 5515;
	/// <summary>
	/// Numbering resumes at 5525 after 5515, so no request here uses 5516 to 5524.
	/// </summary>
	public const short REQUEST2_TeamManagement_PlayerInfo_AbilHistory			= 5525;
	public const short REQUEST2_TeamManagement_SetAutoSquade					= 5526;
	public const short REQUEST2_TeamManagement_PlayerTeamKindSet				= 5527;
	public const short REQUEST2_TeamManagement_PlayerInfo_FA					= 5528;
	public const short REQUEST2_TeamManagement_PlayerList						= 5529;
	public const short REQUEST2_TeamManagement_PlayerCombine					= 5530;
	public const short REQUEST2_TeamManagement_PlayerAgeLockSlot_SetPlayer			= 5531;	// 20살 이하 유망주 잠금 슬롯에 선수 추가
	public const short REQUEST2_TeamManagement_PlayerProtectAbilDeclineSlot_Remove	= 5532;	// 능력치 하락 보호 슬롯 해지.
	public const short REQUEST2_TeamManagement_AutoStartingLineupConfig_Set			= 5533;	// 팀 구성 자동완성 코치 설정.
	public const short REQUEST2_TeamManagement_TeamFormt_Update					= 5534;	// MatchBasic.xml의 팀 포메이션의 updateTactics 이용해 감독별 변경 추가.
	public const short REQUEST2_TeamManagement_TeamFormt_On						= 5535;	// MatchBasic.xml에서 FormationSet3 의 TacticsKind를 설정해 감독별 변경 추, ClientToGame.
	public const short REQUEST2_TeamManagement_TeamFormt_Off					= 5536;	// MatchBasic.xml에서 FormationSet3 의 TacticsKind를 설정해 감독별 변경 추가, GameToClient.
	public const short REQUEST2_TeamManagement_TeamColor_Set					= 5537;
	public const short REQUEST2_TeamManagement_PlayerEnchant					= 5538;
	/// <summary>
	/// This value is out of numeric order, since 5545 is declared between 5538 and 5539. Its
	/// response is 5644, which is 99 higher rather than 100.
	/// </summary>
	public const short REQUEST2_TeamManagement_PlayerReamove_Exp				= 5545;
	public const short REQUEST2_TeamManagement_Player_Set_PlayingNationId		= 5539;
	/// <summary>
	/// Answered by RET2_TeamManagement_ReExperience_Info at 5642, one below the usual offset of
	/// 100.
	/// </summary>
	public const short REQ2_TeamManagement_ReExperience_Info					= 5543;

	/// <summary>
	/// Responses start at 5600. The offset of 100 does not hold for every pair, so when adding a
	/// pair, check both new values against every constant here. At present no two constants share a
	/// value.
	/// </summary>
	public const short RESPONSE2_TeamManagement 									= 5600;
	public const short RESPONSE2_TeamManagement_TeamInfo_Basic 						= 5601;
	public const short RESPONSE2_TeamManagement_TeamInfo_Best11 					= 5602;
	public const short RESPONSE2_TeamManagement_TeamInfo_TeamHistory 				= 5603;
	public const short RESPONSE2_TeamManagement_TeamManagement_PlayerContractInfo	= 5604;
	public const short RESPONSE2_TeamManagement_UpdateTeamFormation					= 5605;
	public const short RESPONSE2_TeamManagement_PlayerRenewContract					= 5606;
	public const short RESPONSE2_TeamManagement_PlayerReamove						= 5607;
	public const short RESPONSE2_TeamManagement_PlayerInfo							= 5608;
	public const short RESPONSE2_TeamManagement_PlayerInfo_Record 					= 5609;
	public const short RESPONSE2_TeamManagement_PlayerChangeName 					= 5610;
	public const short RESPONSE2_TeamManagement_PlayerChangeName_Check 				= 5611;
	public const short RESPONSE2_TeamManagement_PlayerInfo_Draft					= 5612;
	public const short RESPONSE2_TeamManagement_PlayerInfo_Trial					= 5613;
	public const short RESPONSE2_TeamManagement_PlayerInfo_LicensePlayer			= 5614;
	public const short RESPONSE2_PlayerInfo_AbilUp											= 5615;
	public const short RESPONSE2_TeamManagement_PlayerInfo_AbilHistory				= 5625;
	public const short RESPONSE2_TeamManagement_SetAutoSquade						= 5626;
	public const short RESPONSE2_TeamManagement_PlayerTeamKindSet					= 5627;
	public const short RESPONSE2_TeamManagement_PlayerInfo_FA						= 5628;
	public const short RESPONSE2_TeamManagement_PlayerList							= 5629;
	public const short RESPONSE2_TeamManagement_PlayerCombine						= 5630;
	public const short RESPONSE2_TeamManagement_PlayerAgeLockSlot_SetPlayer			 	= 5631;	// 20살 이하 유망주 잠금 슬롯에 선수 추가 응답.
	public const short RESPONSE2_TeamManagement_PlayerProtectAbilDeclineSlot_Remove		= 5632;	// 능력치 하락 보호 슬롯 해지. 응답.
	public const short RESPONSE2_TeamManagement_AutoStartingLineupConfig_Set			= 5633;	// 팀 구성 자동완성 코치 설정.
	public const short RESPONSE2_TeamManagement_TeamFormt_Update						= 5634;	// MatchBasic.xml의 팀 포메이션의 updateTactics 이용해 감독별 변경 추가 응답.
	/// <summary>
	/// The values 5635 and 5636 are skipped at this point because the TeamFormt_On and
	/// TeamFormt_Off answers are declared at the end of the class.
	/// </summary>
	public const short RESPONSE2_TeamManagement_TeamColor_Set							= 5637;
	public const short RESPONSE2_TeamManagement_PlayerEnchant							= 5638;
	public const short RESPONSE2_TeamManagement_PlayerReamove_Exp						= 5644;
	/// <summary>
	/// This value of 5639 comes after 5644 in the source; declaration order does not change any
	/// constant's value.
	/// </summary>
	public const short RESPONSE2_TeamManagement_Player_Set_PlayingNationId				= 5639;
	
	public const short RET2_TeamManagement_ReExperience_Info					= 5642;
	/// <summary>
	/// Together with the next line, this completes the run from 5634 to 5638, matching requests
	/// 5535 and 5536 at the usual offset.
	/// </summary>
	public const short RESPONSE2_TeamManagement_TeamFormt_On							= 5635;	// MatchBasic.xml에서 FormationSet3 의 TacticsKind를 설정해 감독별 변경 추가 응답, ClientToGame
	public const short RESPONSE2_TeamManagement_TeamFormt_Off							= 5636;	// MatchBasic.xml에서 FormationSet3 의 TacticsKind를 설정해 감독별 변경 추가, GameToClient
}
