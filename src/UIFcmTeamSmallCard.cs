/*
 * Fills a small player card from several kinds of player records and opens a player info popup
 * when the card is clicked. Each setIconPlayerInfo overload copies its source into one team-list
 * record held in m_teamPlayerInfo. It then looks up the license table, which can mark the player
 * retired and replace the image id, and passes the values to setIconInfo, which picks the
 * background, country, enchant, condition and health sprites. A condition value of -100 marks data
 * that should not be shown. The stored record is what the popup later receives.
 */
using UnityEngine;

public class UIFcmTeamSmallCard : UIFcmSmallCard
{
    /// <summary>
    /// Formation indices are taken from the first three entries of aiTeamFormtIndex and are updated
    /// only by the team-list overload; the other overloads leave the previous values.
    /// </summary>
    private int m_nTeamFmtIndexA;
    private int m_nTeamFmtIndexB;
    private int m_nTeamFmtIndexC;
    public int nTeamFmtIndexA { get { return m_nTeamFmtIndexA; } }
    public int nTeamFmtIndexB { get { return m_nTeamFmtIndexB; } }
    public int nTeamFmtIndexC { get { return m_nTeamFmtIndexC; } }

    /// <summary>
    /// The record the card was last built from. It must be assigned before setIconInfo runs,
    /// because setIconInfo reads teamPlayerInfo.iLicenseNumber rather than a parameter.
    /// </summary>
    CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 m_teamPlayerInfo;
    public CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 teamPlayerInfo {
        get {
            return m_teamPlayerInfo;
        }
    }

    /// <summary>
    /// Set only by the team-list overload, so after any other overload it keeps whatever value that
    /// overload last stored.
    /// </summary>
    bool m_bLicenseActive;

    public UISprite _spriteBlack;

    /// <summary>
    /// Virtual so a derived card can replace the click behaviour; by default it shows the popup for
    /// the stored record.
    /// </summary>
    protected virtual void OnClick() 
    {
        clickPopupPlayerInfo();
    }

    private void clickPopupPlayerInfo()
    {
        // Opens a popup of type _COMMON_PLAYER_INFO, passing game text entry 4109, and fills it
        // from teamPlayerInfo, so the popup reflects any overrides made while the card was set,
        // such as the image id and -100 conditions.
        PopupPlayerInfo info = PopupManager.popupBasic<PopupPlayerInfo>(PopupManager.PopupType._COMMON_PLAYER_INFO, CommonTextData.I.getGameText(4109));

        // The license flag chooses between the plain and the license variant of the popup setter;
        // both receive the same record.
        if (!m_bLicenseActive)
        {
            info.setPlayerInfoBase(teamPlayerInfo);
        }
        else
        {
            info.setLicensePlayerInfoBase(teamPlayerInfo);
        }
    }

    /// <summary>
    /// The only overload that records formation indices and the license flag, and the only one that
    /// drives the level-up marker. It requires aiTeamFormtIndex to hold at least three entries; a
    /// shorter array throws IndexOutOfRangeException.
    /// </summary>
    public void setIconPlayerInfo(CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 teamPlayerInfo, bool bLicenseActive = false) 
    {
        m_bLicenseActive = bLicenseActive;

        m_nTeamFmtIndexA = teamPlayerInfo.aiTeamFormtIndex[0];
        m_nTeamFmtIndexB = teamPlayerInfo.aiTeamFormtIndex[1];
        m_nTeamFmtIndexC = teamPlayerInfo.aiTeamFormtIndex[2];

        string strPlayerName = new string(teamPlayerInfo.strPlayerName);
        m_teamPlayerInfo = teamPlayerInfo;

        // A player found by id through AMisc.getTeamInfoPlayer keeps their conditions and may show
        // the level-up marker. Otherwise both conditions become -100, so setIconInfo hides the
        // condition and health sprites, and the marker is turned off.
        if (AMisc.getTeamInfoPlayer(m_teamPlayerInfo.iPlayerID) != null)
        {
            if (AMisc.getIsPlayerLevelup(m_teamPlayerInfo))
            {
                _spriteLevelUP.gameObject.SetActive(true);
            }
            else
            {
                _spriteLevelUP.gameObject.SetActive(false);
            }
        }
        else
        {
            m_teamPlayerInfo.iCondition = -100;
			m_teamPlayerInfo.iDaily_Condition = -100;
            _spriteLevelUP.gameObject.SetActive(false);
        }

		bool isRetired = false;
		// When the license table has an entry, it supplies the retired flag and replaces iResImgId
		// with iOriginID in the stored record, so the card and popup use the table's image rather
		// than the source record's. With no entry the player counts as not retired and the source
		// image id stays.
		if( CommonTableData.I.getLicensePlayerData( m_teamPlayerInfo.iLicenseNumber ) != null ){
			isRetired = CommonTableData.I.getLicensePlayerData( m_teamPlayerInfo.iLicenseNumber ).isRetured;
			m_teamPlayerInfo.iResImgId = CommonTableData.I.getLicensePlayerData( m_teamPlayerInfo.iLicenseNumber ).iOriginID;
		}

        // Only the imaginary license type counts as virtual; every other license type gives false.
        bool isVirtual =(m_teamPlayerInfo.eLicenseType == FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_IMAGINARY_V2)? true : false;
		setIconInfo( m_teamPlayerInfo.iCostLevel
					, strPlayerName
					, m_teamPlayerInfo.eLicenseType
					, m_teamPlayerInfo.eBestPosAbType 
					, m_teamPlayerInfo.iResImgId
					, m_teamPlayerInfo.iPlayingNationId
					, m_teamPlayerInfo.iEnchantLevel
					, m_teamPlayerInfo.iCondition
					, m_teamPlayerInfo.iDaily_Condition
					, isRetired
                    , isVirtual);
    }

    /// <summary>
    /// Converts a player-info record with PopupPlayerInfoCompare.SwitchPlayerData and stores the
    /// result, so the popup receives the converted team-list form.
    /// </summary>
    public void setIconPlayerInfo( CommonUITeamanagement.S_TeamManagement_PlayerInfo_V2 teamPlayerInfo ) 
    {
        string strPlayerName = new string(teamPlayerInfo.strPlayerName);
        m_teamPlayerInfo = PopupPlayerInfoCompare.SwitchPlayerData( teamPlayerInfo, 0 );

        // Conditions are kept only for a player whose team id matches the user's own team from
        // GameInfo; any other team's player gets -100 for both, which hides the condition and
        // health sprites.
        if (teamPlayerInfo.iTeamID != GameInfo.Instance.stInitMyTeam.iTeamId)
        {
            m_teamPlayerInfo.iCondition = -100;
            m_teamPlayerInfo.iDaily_Condition = -100;
        }

        bool isRetired = false;
        if( CommonTableData.I.getLicensePlayerData( m_teamPlayerInfo.iLicenseNumber ) != null ){
            isRetired = CommonTableData.I.getLicensePlayerData( m_teamPlayerInfo.iLicenseNumber ).isRetured;
            m_teamPlayerInfo.iResImgId = CommonTableData.I.getLicensePlayerData( m_teamPlayerInfo.iLicenseNumber ).iOriginID;
        }

        bool isVirtual =(m_teamPlayerInfo.eLicenseType == FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_IMAGINARY_V2)? true : false;
		setIconInfo( m_teamPlayerInfo.iCostLevel 
                        , strPlayerName
                        , m_teamPlayerInfo.eLicenseType
                        , m_teamPlayerInfo.eBestPosAbType 
                        , m_teamPlayerInfo.iResImgId
                        , m_teamPlayerInfo.iPlayingNationId
                        , m_teamPlayerInfo.iEnchantLevel
                        , m_teamPlayerInfo.iCondition
                        , m_teamPlayerInfo.iDaily_Condition
                        , isRetired
                        , isVirtual);
    }

    /// <summary>
    /// Builds a fresh record from a best-eleven entry. Only the copied fields are set, and the
    /// nation id comes from the entry's team nation id.
    /// </summary>
    public void setIconPlayerInfo( CommonUILeagueCenter.S_Best11Player_V2 bestPlayerInfo )
    {
        string strPlayerName = new string( bestPlayerInfo.strPlayerName );

        m_teamPlayerInfo = new CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2();
        m_teamPlayerInfo.iCostLevel = bestPlayerInfo.iCostLevel;
        m_teamPlayerInfo.strPlayerName = bestPlayerInfo.strPlayerName;
        m_teamPlayerInfo.eLicenseType = bestPlayerInfo.eLicenseType;
        m_teamPlayerInfo.eBestPosAbType = bestPlayerInfo.eBestPosAbType;
        m_teamPlayerInfo.iResImgId = bestPlayerInfo.iResImgId;
        m_teamPlayerInfo.iPlayingNationId = bestPlayerInfo.iTeamNationId;
        m_teamPlayerInfo.iPlayerID = bestPlayerInfo.iPlayerID;
        m_teamPlayerInfo.iResImgId = bestPlayerInfo.iResImgId;
        m_teamPlayerInfo.iLicenseNumber = bestPlayerInfo.licenseNumber;

        // The record keeps the real conditions for the user's own team, but the call below passes
        // -100 for both regardless, so this card never shows condition or health; only the stored
        // record and thus the popup see them.
        if( bestPlayerInfo.iTeamId == GameInfo.Instance.stInitMyTeam.iTeamId )
        {
            m_teamPlayerInfo.iCondition = bestPlayerInfo.iCondition;
            m_teamPlayerInfo.iDaily_Condition = bestPlayerInfo.iDaily_Condition;
        }
        else
        {
            m_teamPlayerInfo.iCondition = -100;
            m_teamPlayerInfo.iDaily_Condition = -100;
        }

        bool isRetired = false;
        if( CommonTableData.I.getLicensePlayerData( m_teamPlayerInfo.iLicenseNumber ) != null ){
            isRetired = CommonTableData.I.getLicensePlayerData( m_teamPlayerInfo.iLicenseNumber ).isRetured;
            m_teamPlayerInfo.iResImgId = CommonTableData.I.getLicensePlayerData( m_teamPlayerInfo.iLicenseNumber ).iOriginID;
        }

        bool isVirtual =(m_teamPlayerInfo.eLicenseType == FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_IMAGINARY_V2)? true : false;
		setIconInfo(m_teamPlayerInfo.iCostLevel
                    , strPlayerName
                    , m_teamPlayerInfo.eLicenseType
                    , m_teamPlayerInfo.eBestPosAbType
                    , m_teamPlayerInfo.iResImgId
                    , m_teamPlayerInfo.iPlayingNationId
                    , 0                                         // 강화 X
                    , -100                                      // condition X
                    , -100                                      // dailyCondition X
                    , isRetired
                    , isVirtual);
        // The country sprite set inside setIconInfo is switched off afterwards, so best-eleven
        // cards show no country.
        if( _spriteCountry != null ) _spriteCountry.enabled = false;
    }

    /// <summary>
    /// Same mapping as the best-eleven overload, read from a ranking entry; license type comes from
    /// enLicenseType and the id from iPlayerId.
    /// </summary>
    public void setIconPlayerInfo( CommonUILeagueCenter.S_PlayerRanking_V2 rankPlayer)
    {
        string strPlayerName = new string( rankPlayer.strPlayerName );

        m_teamPlayerInfo = new CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2();
        m_teamPlayerInfo.iCostLevel = rankPlayer.iCostLevel;
        m_teamPlayerInfo.strPlayerName = rankPlayer.strPlayerName;
        m_teamPlayerInfo.eLicenseType = rankPlayer.enLicenseType;
        m_teamPlayerInfo.eBestPosAbType = rankPlayer.eBestPosAbType;
        m_teamPlayerInfo.iResImgId = rankPlayer.iResImgId;
        m_teamPlayerInfo.iPlayingNationId = rankPlayer.iTeamNationId;
        m_teamPlayerInfo.iPlayerID = rankPlayer.iPlayerId;
        m_teamPlayerInfo.iLicenseNumber = rankPlayer.licenseNumber;

        // As with best-eleven, own-team conditions are stored for the popup while the card itself
        // is drawn with -100 for both.
        if( rankPlayer.iTeamId == GameInfo.Instance.stInitMyTeam.iTeamId )
        {
            m_teamPlayerInfo.iCondition = rankPlayer.iCondition;
            m_teamPlayerInfo.iDaily_Condition = rankPlayer.iDaily_Condition;
        }
        else
        {
            m_teamPlayerInfo.iCondition = -100;
            m_teamPlayerInfo.iDaily_Condition = -100;
        }

        bool isRetired = false;
        if( CommonTableData.I.getLicensePlayerData( m_teamPlayerInfo.iLicenseNumber ) != null ){
            isRetired = CommonTableData.I.getLicensePlayerData( m_teamPlayerInfo.iLicenseNumber ).isRetured;
            m_teamPlayerInfo.iResImgId = CommonTableData.I.getLicensePlayerData( m_teamPlayerInfo.iLicenseNumber ).iOriginID;
        }

        bool isVirtual =(m_teamPlayerInfo.eLicenseType == FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_IMAGINARY_V2)? true : false;
        setIconInfo(m_teamPlayerInfo.iCostLevel
                    , strPlayerName
                    , m_teamPlayerInfo.eLicenseType
                    , m_teamPlayerInfo.eBestPosAbType
                    , m_teamPlayerInfo.iResImgId
                    , m_teamPlayerInfo.iPlayingNationId
                    , 0                                         // 강화 X
                    , -100                                      // condition X
                    , -100                                      // dailyCondition X
                    , isRetired
                    , isVirtual);
        // The country sprite is hidden here as well, after setIconInfo has set its name.
        if( _spriteCountry != null ) _spriteCountry.enabled = false;
    }

    /// <summary>
    /// Builds the record from a match-result entry using the starting cost level and starting best
    /// position. Both conditions are always -100 here, whatever team the player belongs to.
    /// </summary>
    public void setIconPlayerInfo( CommonUILeagueCenter.S_MatchResultPlayer_V2 resultPlayer )
    {
        string strPlayerName = new string( resultPlayer.strPlayerName );

        m_teamPlayerInfo = new CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2();
        m_teamPlayerInfo.iCostLevel = resultPlayer.iStartingCostLevel;
        m_teamPlayerInfo.strPlayerName = resultPlayer.strPlayerName;
        m_teamPlayerInfo.eLicenseType = resultPlayer.eLicenseType;
        m_teamPlayerInfo.eBestPosAbType = resultPlayer.eStartingBestPosAbType;
        m_teamPlayerInfo.iResImgId = resultPlayer.iResImgId;
        m_teamPlayerInfo.iPlayingNationId = resultPlayer.iPlayingNationId;
        m_teamPlayerInfo.iPlayerID = resultPlayer.iPlayerID;
        m_teamPlayerInfo.iLicenseNumber = resultPlayer.lincenseNumber;

        m_teamPlayerInfo.iCondition = -100;
        m_teamPlayerInfo.iDaily_Condition = -100;

        bool isRetired = false;
        if( CommonTableData.I.getLicensePlayerData( m_teamPlayerInfo.iLicenseNumber ) != null ){
            isRetired = CommonTableData.I.getLicensePlayerData( m_teamPlayerInfo.iLicenseNumber ).isRetured;
            m_teamPlayerInfo.iResImgId = CommonTableData.I.getLicensePlayerData( m_teamPlayerInfo.iLicenseNumber ).iOriginID;
        }

        bool isVirtual =(m_teamPlayerInfo.eLicenseType == FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_IMAGINARY_V2)? true : false;
		setIconInfo(m_teamPlayerInfo.iCostLevel
                    , strPlayerName
                    , m_teamPlayerInfo.eLicenseType
                    , m_teamPlayerInfo.eBestPosAbType
                    , m_teamPlayerInfo.iResImgId
                    , m_teamPlayerInfo.iPlayingNationId
                    , m_teamPlayerInfo.iEnchantLevel
                    , -100                                      // condition X
                    , -100                                      // dailyCondition X
                    , isRetired
                    , isVirtual);
    }
    /// <summary>
    /// 작전판에서 사용하는 Icon Card
    /// Dats가 CFCMPlayerInfo이라서 따로 할당. ( Popup에서 Data shcmeme이 동일해서 다른 것으로 할당시 Compare시 문제발생 )
    /// </summary>
    /// <param name="Player"></param>
    public void setIconPlayerInfo(vsmDetailTactics.CFCMPlayerInfo Player)
    {
        // Tactics-board data is copied into a fresh record. License type and best position are
        // cast from the source's own values, and ab_hp and ab_dailyCondition become the conditions
        // without any team check, so the sprites are hidden only if the source itself holds -100.
        string strPlayerName = new string(Player.name);

        m_teamPlayerInfo = new CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2();
        m_teamPlayerInfo.iCostLevel = Player.costLev;
        m_teamPlayerInfo.strPlayerName = Player.name;
        m_teamPlayerInfo.eLicenseType = (FCMGameCommon.E_PlayerLicenseType_V2)Player.licenseType;
        m_teamPlayerInfo.eBestPosAbType = (FCMGameCommon.E_PlayerPosAbType)Player.posBest;
        m_teamPlayerInfo.iResImgId = Player.resID;
        m_teamPlayerInfo.iPlayingNationId = Player.playingNationId;
        m_teamPlayerInfo.iPlayerID = Player.playerId;
        m_teamPlayerInfo.iLicenseNumber = Player.licenseNumber;
        m_teamPlayerInfo.iCondition = Player.ab_hp;
        m_teamPlayerInfo.iDaily_Condition = Player.ab_dailyCondition;

        bool isRetired = false;
        if (CommonTableData.I.getLicensePlayerData(m_teamPlayerInfo.iLicenseNumber) != null)
        {
            isRetired = CommonTableData.I.getLicensePlayerData(m_teamPlayerInfo.iLicenseNumber).isRetured;
            m_teamPlayerInfo.iResImgId = CommonTableData.I.getLicensePlayerData(m_teamPlayerInfo.iLicenseNumber).iOriginID;
        }

        bool isVirtual =(m_teamPlayerInfo.eLicenseType == FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_IMAGINARY_V2 ? true : false);
        setIconInfo(m_teamPlayerInfo.iCostLevel
                                , strPlayerName
                                , m_teamPlayerInfo.eLicenseType
                                , m_teamPlayerInfo.eBestPosAbType
                                , m_teamPlayerInfo.iResImgId
                                , m_teamPlayerInfo.iPlayingNationId
                                , m_teamPlayerInfo.iEnchantLevel
                                , m_teamPlayerInfo.iCondition
                                , m_teamPlayerInfo.iDaily_Condition
                                , isRetired
                                , isVirtual);
    }
    /// <summary>
    /// Shared drawing step for every overload. The caller must have stored the record first, since
    /// the license number is read from teamPlayerInfo rather than passed in.
    /// </summary>
    private void setIconInfo( int nCostLevel
                            , string strPlayerName
                            , FCMGameCommon.E_PlayerLicenseType_V2 eLicenseType
                            , FCMGameCommon.E_PlayerPosAbType eBestPosAbType
                            , int nResImgId
                            , int nCountry
                            , int nEnchantLevel
                            , int nCondition
                            , int nDailyCondition
                            , bool isRetired
                            , bool isVirtual)
    {
        // Cost level, name, position, image and the retired and virtual flags go to the base card
        // setup in UIFcmSmallCard before the sprites specific to this card are set.
        setBaseInfo( nCostLevel, strPlayerName, eBestPosAbType, nResImgId, false, isRetired, isVirtual);

        // A missing table entry means not a rookie. The background depends on license type, rookie
        // and retired together.
        CommonTableData.LicensePlayerData licensePlayerData = CommonTableData.I.getLicensePlayerData( teamPlayerInfo.iLicenseNumber );
        bool isRookie = (licensePlayerData != null)? licensePlayerData.isRookie : false;
        _spriteBg.spriteName = getSpriteBg( eLicenseType, isRookie, isRetired );
        _spriteCountry.spriteName = getSpriteCountry( nCountry );

        // Enchant levels above zero show the reinforced sprite, for example level 7 gives
        // "reinforcedcard_007_s"; zero or negative hides it.
        if( nEnchantLevel > 0){
            _spriteReinforced.enabled = true;
            _spriteReinforced.spriteName = getSpriteEnchantLevel( nEnchantLevel );
        }else{
            _spriteReinforced.enabled = false;
        }

        // A daily condition other than -100 selects the condition sprite through the small-card
        // prefix. The sentinel deactivates the sprite's whole GameObject.
        if( nDailyCondition != -100 ){
            _spriteCondition.spriteName = getSpriteDailyCondition( nDailyCondition, teamPlayerInfo.iLicenseNumber, ConditionType._INIT );
        }else{
            _spriteCondition.gameObject.SetActive( false );
        }

        // The health bar is sized by x scale rather than width: scale.x is 114 times
        // nCondition/100, so a condition of 50 gives 57 and 100 gives 114. Values outside 0 to 100
        // are not clamped.
        if( nCondition != -100 ){
            float width = 114f * ( nCondition / 100f );
            Vector3 scale = _spriteHealth.transform.localScale;
            scale.x = width;
            _spriteHealth.transform.localScale = scale;
        }else{
            _spriteHealth.gameObject.SetActive( false );
        }
    }

    /// <summary>
    /// Public and static so other views can build the same sprite name; the level is zero-padded to
    /// three digits, so 12 gives "reinforcedcard_012_s".
    /// </summary>
    public static string getSpriteEnchantLevel( int nEnchantLevel )
    {
        string strEnchantLevel = "reinforcedcard_" + nEnchantLevel.ToString("000") + "_s";
        return strEnchantLevel;
    }
	
    /// <summary>
    /// _SMALL is an alias of _INIT with value 0, so both select the "condition_" prefix; _LIST
    /// selects "condi_".
    /// </summary>
    public enum ConditionType
    {
        _INIT       =   0,
        _SMALL      =   _INIT,
        _LIST       =   1,
    }
	
    /// <summary>
    /// Builds a daily-condition sprite name from a prefix chosen by the type and a suffix from the
    /// value. A retired player in the license table always gets the suffix "classic" instead of a
    /// number.
    /// </summary>
    public static string getSpriteDailyCondition( int nDailyCondition, int LicenseNum, ConditionType eConditionType)
    {
        CommonTableData.LicensePlayerData licensePlayerData = CommonTableData.I.getLicensePlayerData( LicenseNum );
        bool isRetired = false;
        if( licensePlayerData != null ){
            isRetired = licensePlayerData.isRetured;
        }

        // The raw value is mapped through AMisc.GetDailyCondition before formatting; if that
        // returns 3, the result is "condition_03" for _INIT or "condi_03" for _LIST.
        nDailyCondition = AMisc.GetDailyCondition( nDailyCondition );

        string strSprite = string.Empty;

        // A ConditionType value outside the enum matches no case and leaves the prefix empty, so
        // only the suffix is returned.
        switch( eConditionType )
        {
            case ConditionType._INIT:
                strSprite = "condition_";
                break;

            case ConditionType._LIST:
                strSprite = "condi_";
                break;
        }

        // The "00" format pads to at least two digits, so 3 gives "03" and 10 stays "10".
        strSprite += isRetired? "classic" : nDailyCondition.ToString( "00" );

        return strSprite;
    }
}
