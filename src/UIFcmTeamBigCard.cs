/*
 * Fills a big player card from team-management player data or from a player newly added to the
 * inventory. The fill picks sprite names for the background, enchant badge, info strips, star
 * bars, health bar and max-cost effects from the license type, max cost level and the rookie and
 * retired flags. Each instance setter first calls the inherited setBaseInfo. It then sets the
 * card-specific widgets using the static name helpers. The prefer-card subclass reuses
 * setBigPlayerInfo and then forces a full health display. Star and health bars are sized by
 * rewriting only the x scale of their transforms.
 */
using UnityEngine;

public class UIFcmTeamBigCard : UIFcmTeamSmallCard
{
	public UILabel		_lbPoten;
	public UISprite		_spriteIcon;
	public UISprite		_spriteBlankStar;			///< 스타 이미지
	public UISprite		_spriteInfoDownMenu;		///< 정보 박스 아래 메뉴
	public UISprite		_spriteInfoLine;
	public UISprite		_spriteReinforcedLine;
	public UISprite		_spriteHealthBack;			///< 체력 이미지 베이스
	public UILabel		_lbHealthPercent;			///< 체력 퍼센트

	public UISprite		_spriteEffectPoten1;
	public UISprite		_spriteEffectPoten2;
	public UILabel		_lbDailyCondition;

	public UISprite		_spriteCaptainRes;			// 캡틴 여부

	/// <summary>
	/// Assigned as the last step of setBigPlayerInfo, so it holds the data of the most recent fill;
	/// setBigInvenAddPlayer does not change it.
	/// </summary>
	protected CommonUITeamanagement.S_TeamManagement_PlayerInfo_V2	m_teamPlayerInfo;
	
	public CommonUITeamanagement.S_TeamManagement_PlayerInfo_V2 teamPlayerInfo { get { return m_teamPlayerInfo; } }
	
	/// <summary>
	/// 팀 내 큰 선수 카드 데이터 셋팅
	/// </summary>
	public void setBigPlayerInfo(CommonUITeamanagement.S_TeamManagement_PlayerInfo_V2 teamPlayerInfo, UIFcmTeamBigPreferCard.E_PREFERCARD_TYPE ePreferCard = UIFcmTeamBigPreferCard.E_PREFERCARD_TYPE.STAT)
	{
		// When the license table has no entry for this number (null), the player counts as neither
		// rookie nor retired and keeps its incoming iResImgId.
		CommonTableData.LicensePlayerData stLicenseData = CommonTableData.I.getLicensePlayerData(teamPlayerInfo.licenseNumber);
		bool isRookie = stLicenseData != null ? stLicenseData.isRookie : false;

		bool isRetired = false;
		if( CommonTableData.I.getLicensePlayerData(teamPlayerInfo.licenseNumber) != null )
		{
			isRetired = CommonTableData.I.getLicensePlayerData(teamPlayerInfo.licenseNumber).isRetured;
			// The table's iOriginID replaces the image id before setBaseInfo reads it, so the
			// portrait follows the license table whenever an entry exists.
			teamPlayerInfo.iResImgId = CommonTableData.I.getLicensePlayerData(teamPlayerInfo.licenseNumber).iOriginID;
		}
		
		bool isImaginaryLicenseNumber = false;
		if(teamPlayerInfo.eLicenseType == FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_IMAGINARY_V2)	isImaginaryLicenseNumber = true;
		else				isImaginaryLicenseNumber = false;
		
		// The name goes to the base class as a new string built from strPlayerName.
		setBaseInfo(teamPlayerInfo.iCostLevel, new string(teamPlayerInfo.strPlayerName), teamPlayerInfo.eBestPosAbType, teamPlayerInfo.iResImgId, true, isRetired, isImaginaryLicenseNumber);

		// Inside getSpriteBg the rookie flag wins over the license type.
		_spriteBg.spriteName = getSpriteBg(teamPlayerInfo.eLicenseType, teamPlayerInfo.iMaxCostLevel, isRookie);
		// The icon shows only for all-star licenses.
		_spriteIcon.enabled = teamPlayerInfo.eLicenseType == FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_ALLSTAR_V2 ? true : false;

             // Level-up, daily condition and health are shown only when the player's team id
             // equals the user's own team id; for any other team all of them are hidden.
             if( GameInfo.Instance.stInitMyTeam.iTeamId == teamPlayerInfo.iTeamID )
		{
			// Converts the player into the team-list format that AMisc.getIsPlayerLevelup takes.
			CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2	beforePlayerInfo = PopupPlayerInfoCompare.SwitchPlayerData(teamPlayerInfo);
			if ( AMisc.getIsPlayerLevelup(beforePlayerInfo) == true )
			{
				_spriteLevelUP.active = true;
			}
			else
			{
				_spriteLevelUP.active = false;
			}

			_spriteCondition.active = true;
			_spriteCondition.spriteName = UIFcmTeamSmallCard.getSpriteDailyCondition(teamPlayerInfo.iDaily_Condition, teamPlayerInfo.licenseNumber, UIFcmTeamSmallCard.ConditionType._INIT);


			// The label shows the best daily value padded to two digits, e.g. 7 becomes "07"; zero
			// or less hides it. _lbDailyCondition may be unassigned, so every use is null-checked.
			int iBestDaily = AMisc.getBestDaily( teamPlayerInfo.iDaily_Condition );
			if ( iBestDaily > 0 )
			{
				if( _lbDailyCondition != null )
				{
					_lbDailyCondition.active	= true;
					_lbDailyCondition.text		= iBestDaily.ToString("00");
				}
			}
			else
			{
				if( _lbDailyCondition != null )
					_lbDailyCondition.active	= false;
			}


			_lbHealthPercent.enabled = true;
			_spriteHealth.enabled = true;
			_spriteHealthBack.enabled = true;
			_lbHealthPercent.text = teamPlayerInfo.iCondition + "%";
			// Bar width follows iCondition; see getVecHeathLength for the arithmetic.
			_spriteHealth.transform.localScale = getVecHeathLength(teamPlayerInfo.iCondition, _spriteHealth.transform.localScale);
		}
		else
		{
			_spriteLevelUP.active = false;
			_spriteCondition.active = false;
			
			if( _lbDailyCondition != null )
				_lbDailyCondition.active	= false;
			
			_lbHealthPercent.enabled = false;
			_spriteHealth.enabled = false;
			_spriteHealthBack.enabled = false;
		}
		
		// The enchant badge and its line appear only for an enchant level above zero; both sprite
		// names carry the level.
		if( teamPlayerInfo.iEnchantLevel > 0 )
		{			
			_spriteReinforced.spriteName = getSpriteEnchantLevel(teamPlayerInfo.eLicenseType, teamPlayerInfo.iEnchantLevel);
			_spriteReinforcedLine.spriteName = getSpriteEnchantLevelLine(teamPlayerInfo.eLicenseType, teamPlayerInfo.iEnchantLevel);
			
			_spriteReinforced.enabled = true;
			_spriteReinforcedLine.enabled = true;
		}																								
		else												
		{												
			_spriteReinforced.enabled = false;
			_spriteReinforcedLine.enabled = false;
		}

		_spriteInfoDownMenu.spriteName = getSpriteInfoDownMenu(teamPlayerInfo.eLicenseType, isRetired);
		_spriteInfoLine.spriteName = getSpriteInfoLine(teamPlayerInfo.eLicenseType, isRookie, isRetired);

		// A nation id of zero or less hides the flag.
		if( teamPlayerInfo.iPlayingNationId > 0 )
		{
			_spriteCountry.spriteName = UIFcmSmallCard.getSpriteCountry(teamPlayerInfo.iPlayingNationId);
			_spriteCountry.enabled = true;
		}
		else
			_spriteCountry.enabled = false;


		// Shows the max cost level after a slash, e.g. "/9". The full star bar is sized by the
		// current cost level and the blank bar by the max, so the difference shows stars not yet
		// reached.
		_lbPoten.text = "/" + teamPlayerInfo.iMaxCostLevel.ToString();
		_spriteStarFull.transform.localScale = getVecStarLength(teamPlayerInfo.iCostLevel, _spriteStarFull.transform.localScale);
		_spriteBlankStar.transform.localScale = getVecStarLength(teamPlayerInfo.iMaxCostLevel, _spriteBlankStar.transform.localScale);
		// Effects appear only at a cost level of exactly 9; both effect sprites may be unassigned
		// and are null-checked.
		if( teamPlayerInfo.iCostLevel == 9 )
		{
			if( _spriteEffectPoten1 != null ) 
				_spriteEffectPoten1.spriteName = getSpriteEffectLight(teamPlayerInfo.eLicenseType);
			if( _spriteEffectPoten2 != null ) 
				_spriteEffectPoten2.spriteName = getSpriteEffectNet(teamPlayerInfo.eLicenseType);

			if( _spriteEffectPoten1 != null ) 
				_spriteEffectPoten1.enabled = true;
			if( _spriteEffectPoten2 != null ) 
				_spriteEffectPoten2.enabled = true;
		}
		else
		{
			if( _spriteEffectPoten1 != null ) 
				_spriteEffectPoten1.enabled = false;
			if( _spriteEffectPoten2 != null ) 
				_spriteEffectPoten2.enabled = false;
		}


		if( _spriteCaptainRes != null )
		{
			// The captain marker follows the license table flag; this step is skipped when the
			// sprite is unassigned.
			bool isCaptainRes = CommonTableData.I.isCaptainRes(teamPlayerInfo.licenseNumber);
			bool isRes = isCaptainRes ? true : false;
			
			_spriteCaptainRes.enabled = isRes;
		}

		m_teamPlayerInfo = teamPlayerInfo;
	}

	/// <summary>
	/// 인벤토리에 추가된 선수 팀경영 카드 셋팅
	/// </summary>
	public void setBigInvenAddPlayer(CommonUIInventory.S_ItemUseReturn_NewPlayer AddPlayerInfo)
	{
		// This fills only the base info, background, icon, info strips, flag and stars. The
		// level-up, condition, health, enchant, effect and captain widgets keep whatever state
		// they had.
		bool isRetired = false;
		
		if( CommonTableData.I.getLicensePlayerData(AddPlayerInfo.licenseNumber) != null )
		{
			isRetired = CommonTableData.I.getLicensePlayerData(AddPlayerInfo.licenseNumber).isRetured;
			AddPlayerInfo.iResImgId = CommonTableData.I.getLicensePlayerData(AddPlayerInfo.licenseNumber).iOriginID;
		}

		
		//루키 셋팅
		CommonTableData.LicensePlayerData		stLicenseData	= CommonTableData.I.getLicensePlayerData(AddPlayerInfo.licenseNumber);
		bool isRookie = stLicenseData != null ? stLicenseData.isRookie : false;
		if( isRookie == true )
		{
			// Switching a rookie to the rookie license type before any sprite lookup makes
			// getSpriteInfoDownMenu pick its rookie strip; getSpriteBg and getSpriteInfoLine also
			// get isRookie directly.
			AddPlayerInfo.eLicenseType = FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_ROOKIE_V2;		//이미지 루키 이미지 적용
		}

		bool isImaginaryLicenseNumber = false;
		if(AddPlayerInfo.eLicenseType == FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_IMAGINARY_V2) {
			isImaginaryLicenseNumber = true;
		} 
		
		setBaseInfo(AddPlayerInfo.iCostLevel, new string(AddPlayerInfo.strPlayerName), AddPlayerInfo.eBestPosAbType, AddPlayerInfo.iResImgId, true, isRetired, isImaginaryLicenseNumber);
		_spriteBg.spriteName = getSpriteBg(AddPlayerInfo.eLicenseType, AddPlayerInfo.iMaxCostLevel, isRookie);
		_spriteIcon.enabled = AddPlayerInfo.eLicenseType == FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_ALLSTAR_V2 ? true : false;

		_spriteInfoDownMenu.spriteName = getSpriteInfoDownMenu(AddPlayerInfo.eLicenseType, isRetired);
		_spriteInfoLine.spriteName = getSpriteInfoLine(AddPlayerInfo.eLicenseType, isRookie, isRetired);
		

		//국가깃발 셋팅
		_spriteCountry.spriteName = UIFcmSmallCard.getSpriteCountry(AddPlayerInfo.iPlayingNationId);

		// 선수의 잠재력을 셋팅한다
		_lbPoten.text = "/" + AddPlayerInfo.iMaxCostLevel.ToString();
		_spriteStarFull.transform.localScale = getVecStarLength(AddPlayerInfo.iCostLevel, _spriteStarFull.transform.localScale);
		_spriteBlankStar.transform.localScale = getVecStarLength(AddPlayerInfo.iMaxCostLevel, _spriteBlankStar.transform.localScale);

	}

	/// <summary>
	/// 선수의 잠재력에 따른 배경 스타일 얻기
	/// </summary>
	protected static string getSpriteBg(FCMGameCommon.E_PlayerLicenseType_V2 eLicense, int iMaxCostLevel, bool isRookie = false)
	{
		string strRet = string.Empty;
		// Real cards map max cost 8 and 9 to their own backgrounds and anything else to bg_star7.
		// All-star, world-star and captain use their 9 background only at max cost 9 and their 8
		// one otherwise, e.g. all-star with max 7 gives bg_allstar8. Other license types give an
		// empty string, and isRookie replaces any result with bg_rookie.
		switch(eLicense)
		{
		case FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_IMAGINARY_V2:
			strRet = "bg_custom";
			break;
		case FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_REAL_V2:
		{
			switch(iMaxCostLevel)
			{
			case 8: strRet = "bg_star8"; break;
			case 9: strRet = "bg_star9"; break;
			default: strRet = "bg_star7"; break;
			}
		}
			break;
		case FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_ALLSTAR_V2:
		{
			switch( iMaxCostLevel )
			{
			default: strRet = "bg_allstar8"; break;
			case 9: strRet = "bg_allstar9"; break;
			}
		}
			break;
		case FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_WORLDSTAR_V2:
		{
			switch( iMaxCostLevel )
			{
			default: strRet = "bg_wstar8"; break;
			case 9: strRet = "bg_wstar9"; break;
			}
		}
			break;
		case FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_CAPTAIN_V2:
		{
			switch( iMaxCostLevel )
			{
			default: strRet = "bg_captain8"; break;
			case 9: strRet = "bg_captain9"; break;
			}
		}
			break;
		default:
			break;
		}

		if( isRookie == true )
			strRet = "bg_rookie";

		return strRet;
	}
	
	/// <summary>
	/// 강화수치에 대한 스프라이트 이미지 네임 가져오기
	/// </summary>
	protected static string getSpriteEnchantLevel(FCMGameCommon.E_PlayerLicenseType_V2 eLicense, int nEnchantLevel)
	{
		string strRet = string.Empty;
		if(eLicense == FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_ALLSTAR_V2)
		{
			strRet = "Reinforced_allstar_";
		}
		else	
		{
			strRet = "Reinforced_";
		}
		
		// The level is padded to three digits, e.g. level 3 gives Reinforced_003, or
		// Reinforced_allstar_003 for all-star.
		strRet += nEnchantLevel.ToString("000");
		return strRet;
	}

	protected static string getSpriteEnchantLevelLine(FCMGameCommon.E_PlayerLicenseType_V2 eLicense, int nEnchantLevel)
	{
		string strRet = string.Empty;
		if(eLicense == FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_ALLSTAR_V2)
		{
			strRet = "Reinforced_allstar_";
		}
		else
		{
			strRet = "reinforce_";
		}
		
		// The line uses two digits, e.g. level 3 gives reinforce_03. All-star shares the badge
		// prefix and gives Reinforced_allstar_03.
		strRet += nEnchantLevel.ToString("00");
		
		return strRet;
	}



	protected static string getSpriteInfoDownMenu(FCMGameCommon.E_PlayerLicenseType_V2 eLicense, bool isRetired = false)
	{
		string strRet = "downMenu_bg_";
		// A retired player gets downMenu_bg_classic whatever the license type; a license type not
		// listed below leaves just downMenu_bg_.
		if(isRetired == true)
		{
			strRet += "classic";
		}
		else
		{
			switch(eLicense)
			{
			case FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_IMAGINARY_V2:
				strRet += "custom";
				break;
			case FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_REAL_V2:
				strRet += "star_";
				break;
			case FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_ALLSTAR_V2:
				strRet += "allstar";
				break;
			case FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_WORLDSTAR_V2:
				strRet += "wstar_01";
				break;
			case FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_CAPTAIN_V2:
				strRet += "captain";
				break;
			case FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_ROOKIE_V2:
				strRet += "rookie";
				break;
			}
		}
		
		return strRet;
	}
	
	protected static string getSpriteInfoLine(FCMGameCommon.E_PlayerLicenseType_V2 eLicense, bool isRookie = false, bool isRetire = false)
	{
		string strRet = "line_";
		switch(eLicense)
		{
		case FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_IMAGINARY_V2:
			strRet += "custom";
			break;
		case FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_REAL_V2:
			strRet += "star";
			break;
		case FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_ALLSTAR_V2:
			strRet += "allstar";
			break;
		case FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_WORLDSTAR_V2:
			strRet += "wstar";
			break;
		case FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_CAPTAIN_V2:
			strRet += "captain";
			break;
		}

		// Rookie and then retired override the license-based name, so a retired rookie gets
		// line_rookie. An unlisted license type with neither flag gives just line_.
		if(isRookie) { strRet = "line_rookie"; }
		else if(isRetire) { strRet = "line_classic"; }
		
		return strRet;
	}	

	protected static Vector3 getVecStarLength(int nCostLevel, Vector3 vecStarLength)
	{
		// Width is 19 per cost level, e.g. cost level 7 gives x = 133; y and z are returned
		// unchanged.
		float fMaxLength = (float)nCostLevel * 19;
		vecStarLength.x = fMaxLength;
		
		return vecStarLength;
	}	

	protected static Vector3 getVecHeathLength(int nCondition, Vector3 vecHealthLength)
	{
		// Width is 119 at condition 100 and scales linearly below that, e.g. 50 gives 59.5. The
		// float cast keeps the division from truncating to zero for conditions under 100.
		float fMaxLength = 119 * ((float)nCondition / 100);
		vecHealthLength.x = fMaxLength;
		
		return vecHealthLength;
	}
	
	protected static string getSpriteEffectLight(FCMGameCommon.E_PlayerLicenseType_V2 eLicense)
	{
		string strRet = "ef_";
		// Real and world-star share the star_ prefix; unlisted types give ef_explosion.
		switch(eLicense)
		{
		case FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_REAL_V2:
			strRet += "star_";
			break;
		case FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_ALLSTAR_V2:
			strRet += "allstar_";
			break;
		case FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_WORLDSTAR_V2:
			strRet += "star_";
			break;
		case FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_CAPTAIN_V2:
			strRet += "captain_";
			break;
		}
		strRet += "explosion";
		return strRet;
	}
	
	protected static string getSpriteEffectNet(FCMGameCommon.E_PlayerLicenseType_V2 eLicense)
	{
		string strRet = "ef_";
		// Uses the same license mapping as getSpriteEffectLight with a net suffix, e.g. captain
		// gives ef_captain_net.
		switch(eLicense)
		{
		case FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_REAL_V2:
			strRet += "star_";
			break;
		case FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_ALLSTAR_V2:
			strRet += "allstar_";
			break;
		case FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_WORLDSTAR_V2:
			strRet += "star_";
			break;
		case FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_CAPTAIN_V2:
			strRet += "captain_";
			break;
		}
		strRet += "net";
		return strRet;
	}


}
/// <summary>
/// Big card filled from a preferred-player table row instead of team data.
/// </summary>
public class UIFcmTeamBigPreferCard : UIFcmTeamBigCard
{
	/// <summary>
	/// Row passed to the last setPreferTeamPlayer call.
	/// </summary>
	CommonTableData.TeamCreatePreferPlayerData	m_stPreferPlayerData;
	
	public CommonTableData.TeamCreatePreferPlayerData stPreferPlayerData{ get{ return m_stPreferPlayerData; } }


	
	protected virtual void OnClick()
	{
		
	}


	public enum E_PREFERCARD_TYPE
	{
		NOSTAT,
		STAT,
	}








	/// <summary>
	/// 데이터 갱신
	/// </summary>
	public void setPreferTeamPlayer( CommonTableData.TeamCreatePreferPlayerData stPreferPlayerData , E_PREFERCARD_TYPE ePreferCard_Type = E_PREFERCARD_TYPE.STAT)
	{
		m_stPreferPlayerData = stPreferPlayerData;
		
		// The license number must have an entry in the table, since its sInfo is read directly to
		// fill the card.
		CommonTableData.LicensePlayerData stPlayerLicenseData = CommonTableData.I.getLicensePlayerData( stPreferPlayerData.iLicenseNumber );
		
		setBigPlayerInfo( stPlayerLicenseData.sInfo , E_PREFERCARD_TYPE.STAT );
		
		// After the fill, the condition sprite is hidden and health is forced visible at 100%
		// (full width 119), whatever setBigPlayerInfo's team check decided.
		_spriteCondition.active = false;

		_lbHealthPercent.enabled = true;
		_spriteHealth.enabled = true;
		_spriteHealthBack.enabled = true;
		_lbHealthPercent.text	= "100%";
		_spriteHealth.transform.localScale	= getVecHeathLength(100, _spriteHealth.transform.localScale);
	}
	

}
