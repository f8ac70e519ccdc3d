/*
 * Shows a main player next to a comparison player, with two cards, two pentagons and paired
 * per-ability labels and sliders. setPlayerInfo keeps the main player in mplayerInfo and takes the
 * comparison player from its argument or picks one at random from the team list. It also decides
 * once, from the main player's best position, whether the defense axis uses the goalkeeping slots
 * for both players. setCmpPlayer reruns setPlayerInfo with a team list entry as the new
 * comparison. The two SwitchPlayerData overloads convert between the list entry shape and the
 * detail shape.
 */
using UnityEngine;
using static PopupPlayerInfoBase;


public class PopupPlayerInfoCompare : PopupPlayerInfoAbility
{
    public UIFcmTeamBigCard scPlayerCardCmp;
    /// <summary>
    /// Prefab and holder per side, indexed by setPlayerState's iLeft argument: 0 is the main player
    /// and 1 is the comparison player.
    /// </summary>
    public GameObject[] aResPentagon;
    public Transform[] atrPentagon;
    /// <summary>
    /// Comparison-side labels per group, indexed by slot minus the group start. Each array needs as
    /// many entries as the main side's label array for that group.
    /// </summary>
    public UILabel[] _albAttCmp;
    public UILabel[] _albTecCmp;
    public UILabel[] _albMenCmp;
    public UILabel[] _albPhyCmp;
    public UILabel[] _albDefCmp;
    public UISlider[] _asdAttCmp;
    public UISlider[] _asdTecCmp;
    public UISlider[] _asdMenCmp;
    public UISlider[] _asdPhyCmp;
    public UISlider[] _asdDefCmp;
    /// <summary>
    /// Main player kept across calls, so setPlayerInfo with null and setCmpPlayer both reuse it.
    /// </summary>
    public CommonUITeamanagement.S_TeamManagement_PlayerInfo_V2 mplayerInfo;
    public CommonUITeamanagement.S_TeamManagement_PlayerInfo_V2 m_playerInfoCmp;
    /// <summary>
    /// Pentagon instances per side, filled by setPlayerState; ResetPentagon skips any side not yet
    /// built.
    /// </summary>
    GameObject[] goPentagonMesh = new GameObject[2];

    public void ResetPentagon()
    {
        if (goPentagonMesh[0] != null)
            goPentagonMesh[0].GetComponent<AbilPentagon>().ResetPentagon();

        if (goPentagonMesh[1] != null)
            goPentagonMesh[1].GetComponent<AbilPentagon>().ResetPentagon();
    }

    public void setPlayerInfo(CommonUITeamanagement.S_TeamManagement_PlayerInfo_V2 playerInfo, CommonUITeamanagement.S_TeamManagement_PlayerInfo_V2 cmpPlayer = null)
    {
        // A null player keeps the previous mplayerInfo, so mplayerInfo must already be set when
        // the first call passes null.
        if (playerInfo != null)
        {
            mplayerInfo = playerInfo;
        }

        _scFcmTeamPlayerInfoBaseCard.setBigPlayerInfo(mplayerInfo, UIFcmTeamBigPreferCard.E_PREFERCARD_TYPE.STAT);

        // Taken from the main player only and passed to both pentagons. A goalkeeper's comparison
        // player is therefore drawn with goalkeeping slots whatever its own best position is.
        bool bGKCompare = mplayerInfo.eBestPosAbType == FCMGameCommon.E_PlayerPosAbType.PLAYER_POS_AB_TYPE_GK ? true : false;

        setPlayerState(mplayerInfo, 0, bGKCompare);

        // Without an explicit comparison player, one is drawn at random from the user's team list.
        m_playerInfoCmp = cmpPlayer != null ? cmpPlayer : getCmpPlayer();

        if (m_playerInfoCmp != null)
        {
            scPlayerCardCmp.setBigPlayerInfo(m_playerInfoCmp, UIFcmTeamBigPreferCard.E_PREFERCARD_TYPE.STAT);
            setPlayerState(m_playerInfoCmp, 1, bGKCompare);
        }

        if(m_playerInfoCmp != null)
            setPlayerAbilityCmp(mplayerInfo, m_playerInfoCmp);
        else
            setPlayerAbility(mplayerInfo, PopupPlayerInfo.aiAbValuesStatusBase, null);
    }

    /// <summary>
    /// Values here are base plus enchant, without the license bonus the pentagons include. Each
    /// slider fills value / 20, so 15 gives 0.75.
    /// </summary>
    protected void setPlayerAbilityCmp(CommonUITeamanagement.S_TeamManagement_PlayerInfo_V2 playerInfo, CommonUITeamanagement.S_TeamManagement_PlayerInfo_V2 playerInfoCmp)
    {
        int n = 0;
        int ex_range = 0;
        if (playerInfo.eLicenseType == FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_ALLSTAR_V2)
            ex_range = 1;
        else if (playerInfo.eLicenseType == FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_WORLDSTAR_V2)
            ex_range = 2;

        // The attack group starts at slot 0, which equals OFFENSE_ABILITY, so n also serves as the
        // per-group index.
        foreach (UILabel aux in _albAtt)
        {
            int iValue = playerInfo.aiAbValues[n] + playerInfo.aiAbValuesEnchant[n];
            int iValueCmp = playerInfoCmp.aiAbValues[n] + playerInfoCmp.aiAbValuesEnchant[n];
            SetLabelAbilColor(aux, iValue);
            SetLabelAbilColor(_albAttCmp[n], iValueCmp);
            setBarForeground(_asdAtt[n], _asdAttCmp[n], iValue, iValueCmp);
            _asdAtt[n].sliderValue = (float)(iValue) / 20f;
            _asdAttCmp[n].sliderValue = (float)(iValueCmp) / 20f;
            n++;
        }

        // From here on, n runs over absolute slots while n minus the group start indexes the label
        // and slider arrays. For example, slot 13 maps to index 1 of the technical arrays.
        n = TECHNICAL_ABILITY;
        foreach (UILabel aux in _albTec)
        {
            int iValue = playerInfo.aiAbValues[n] + playerInfo.aiAbValuesEnchant[n];
            int iValueCmp = playerInfoCmp.aiAbValues[n] + playerInfoCmp.aiAbValuesEnchant[n];
            SetLabelAbilColor(aux, iValue);
            SetLabelAbilColor(_albTecCmp[n - TECHNICAL_ABILITY], iValueCmp);
            setBarForeground(_asdTec[n - TECHNICAL_ABILITY], _asdTecCmp[n - TECHNICAL_ABILITY], iValue, iValueCmp);
            _asdTec[n - TECHNICAL_ABILITY].sliderValue = (float)(iValue) / 20f;
            _asdTecCmp[n - TECHNICAL_ABILITY].sliderValue = (float)(iValueCmp) / 20f;
            n++;
        }

        n = MENTAL_ABILITY;
        foreach (UILabel aux in _albMen)
        {
            int iValue = playerInfo.aiAbValues[n] + playerInfo.aiAbValuesEnchant[n];
            int iValueCmp = playerInfoCmp.aiAbValues[n] + playerInfoCmp.aiAbValuesEnchant[n];
            SetLabelAbilColor(aux, iValue);
            SetLabelAbilColor(_albMenCmp[n - MENTAL_ABILITY], iValueCmp);
            setBarForeground(_asdMen[n - MENTAL_ABILITY], _asdMenCmp[n - MENTAL_ABILITY], iValue, iValueCmp);
            _asdMen[n - MENTAL_ABILITY].sliderValue = (float)(iValue) / 20f;
            _asdMenCmp[n - MENTAL_ABILITY].sliderValue = (float)(iValueCmp) / 20f;
            n++;
        }

        n = PHYSICAL_ABILITY;
        foreach (UILabel aux in _albPhy)
        {
            int iValue = playerInfo.aiAbValues[n] + playerInfo.aiAbValuesEnchant[n];
            int iValueCmp = playerInfoCmp.aiAbValues[n] + playerInfoCmp.aiAbValuesEnchant[n];
            SetLabelAbilColor(aux, iValue);
            SetLabelAbilColor(_albPhyCmp[n - PHYSICAL_ABILITY], iValueCmp);
            setBarForeground(_asdPhy[n - PHYSICAL_ABILITY], _asdPhyCmp[n - PHYSICAL_ABILITY], iValue, iValueCmp);
            _asdPhy[n - PHYSICAL_ABILITY].sliderValue = (float)(iValue) / 20f;
            _asdPhyCmp[n - PHYSICAL_ABILITY].sliderValue = (float)(iValueCmp) / 20f;
            n++;
        }

        // Goalkeepers compare slots 20-23 instead of 4-7. The choice follows the main player's
        // best position and applies to the comparison player as well.
        n = playerInfo.eBestPosAbType == FCMGameCommon.E_PlayerPosAbType.PLAYER_POS_AB_TYPE_GK ? GOALKEEP_ABILITY : DEFENSE_ABILITY;
        int n_base = n;
        foreach (UILabel aux in _albDef)
        {
            int iValue = playerInfo.aiAbValues[n] + playerInfo.aiAbValuesEnchant[n];
            int iValueCmp = playerInfoCmp.aiAbValues[n] + playerInfoCmp.aiAbValuesEnchant[n];
            SetLabelAbilColor(aux, iValue);
            SetLabelAbilColor(_albDefCmp[n - n_base], iValueCmp);
            setBarForeground(_asdDef[n - n_base], _asdDefCmp[n - n_base], iValue, iValueCmp);
            _asdDef[n - n_base].sliderValue = (float)(iValue) / 20f;
            _asdDefCmp[n - n_base].sliderValue = (float)(iValueCmp) / 20f;
            n++;
        }

        n = 0;
        // The first label gets one of two header string ids. The rest get consecutive ids from a
        // base, so n = 2 gives 65346 for a goalkeeper and 65330 otherwise.
        foreach(var aux in _albDefGK)
        {
            if (n == 0)
            {
                aux.StringID = n_base == GOALKEEP_ABILITY ? 50004 : 9051;
            }
            else
            {
                aux.StringID = (n_base == GOALKEEP_ABILITY ? 65344 : 65328) + n;
            }
            ++n;
        }
    }

    void setBarForeground(UISlider sd, UISlider sdCmp, int nValue, int nValueCmp)
    {
        // Rebinds both sliders to their child named Foreground and shows it, and hides
        // Foreground_dis on the comparison slider. FindChild returns null when a child is missing,
        // so these children must exist.
        sd.foreground = sd.transform.FindChild("Foreground");
        sdCmp.foreground = sdCmp.transform.FindChild("Foreground");
        (sd.transform.FindChild("Foreground")).gameObject.SetActive(true);
        (sdCmp.transform.FindChild("Foreground")).gameObject.SetActive(true);
        (sdCmp.transform.FindChild("Foreground_dis")).gameObject.SetActive(false);
        (sdCmp.transform.FindChild("Foreground_dis")).gameObject.SetActive(false);
    }

    /// <summary>
    /// Same summing and averaging as PopupPlayerInfoBase.setPlayerState, except the caller decides
    /// the goalkeeping switch and iLeft picks the prefab, holder and mesh slot.
    /// </summary>
    void setPlayerState(CommonUITeamanagement.S_TeamManagement_PlayerInfo_V2 playerInfo, int iLeft, bool bGKCompare)
    {

        int iAbilityCount = 24;
        int[] aiAbvalues = new int[iAbilityCount];
        aiAbvalues = AMisc.sumArrayInt(aiAbvalues, playerInfo.aiAbValues);
        bool isRetired = false;
        CommonTableData.LicensePlayerData licensePlayerdata = CommonTableData.I.getLicensePlayerData(playerInfo.licenseNumber);
        if (licensePlayerdata != null)
        {
            isRetired = licensePlayerdata.isRetured;
        }

        int[] ibonus = TeamManagementMGR.I.getAbBonusValues(playerInfo.eLicenseType, isRetired);
        aiAbvalues = AMisc.sumArrayInt(aiAbvalues, ibonus);
        aiAbvalues = AMisc.sumArrayInt(aiAbvalues, playerInfo.aiAbValuesEnchant);

        int iAverOfffence = PopupPlayerInfoBase.getAverAbility(aiAbvalues, OFFENSE_ABILITY, ABILITY_STEP);
        int iAverTechnique = PopupPlayerInfoBase.getAverAbility(aiAbvalues, TECHNICAL_ABILITY, ABILITY_STEP);
        int iAverMental = PopupPlayerInfoBase.getAverAbility(aiAbvalues, MENTAL_ABILITY, ABILITY_STEP);
        int iAverPhysical = PopupPlayerInfoBase.getAverAbility(aiAbvalues, PHYSICAL_ABILITY, ABILITY_STEP);
        int iAverDefense = PopupPlayerInfoBase.getAverAbility(aiAbvalues, DEFENSE_ABILITY, ABILITY_STEP);
        {
            if (bGKCompare)
            {
                iAverDefense = PopupPlayerInfoBase.getAverAbility(aiAbvalues, GOALKEEP_ABILITY, ABILITY_STEP);
            }

        }

        AMisc.ClearTransform(atrPentagon[iLeft]);
        goPentagonMesh[iLeft] = Instantiate(aResPentagon[iLeft]) as GameObject;
        goPentagonMesh[iLeft].transform.parent = atrPentagon[iLeft];
        goPentagonMesh[iLeft].transform.localPosition = Vector3.zero;
        goPentagonMesh[iLeft].transform.localScale = Vector3.one;
        goPentagonMesh[iLeft].GetComponent<AbilPentagon>().SetPentagon(iAverOfffence, iAverTechnique, iAverMental, iAverPhysical, iAverDefense);
    }
    void OnListShow(GameObject go)
    {
        // Publishes the comparison player's id, or 0 if there is none, and lineup type 2 in
        // statics before the player list popup opens.
        PopupLineUpPlayer.nCurPlayerID = m_playerInfoCmp != null ? m_playerInfoCmp.iPlayerID : 0;

        #region LineUpType
        // 전문 : 1 / 개인 : 2 / 비교 : 3
        #endregion
        PopupLineUpPlayer.LineupType = 2; //LineupType 2 : 개인 플레이어 선택.(상세,스텟,비교)

        PopupManager.popupLineUpPlayerList(CommonTextData.I.getGameText(16068), null, null);
    }

    public void setCmpPlayer(CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 pData)
    {
        // Converts the list entry and reruns all of setPlayerInfo, so both cards and both
        // pentagons are rebuilt around the current main player.
        setPlayerInfo(mplayerInfo, SwitchPlayerData(pData));
    }

    CommonUITeamanagement.S_TeamManagement_PlayerInfo_V2 getCmpPlayer()
    {
        while (true)
        {
            // Random.Range with ints excludes the upper bound, so every list index can be drawn.
            // Draws repeat until the id differs from the main player's, which requires at least
            // one other player in the list.
            int iIdx = UnityEngine.Random.Range(0, GameInfo.Instance.listTeamInfoPlayers.Count);
            if (mplayerInfo.iPlayerID != GameInfo.Instance.listTeamInfoPlayers[iIdx].iPlayerID)
            {
                return SwitchPlayerData(GameInfo.Instance.listTeamInfoPlayers[iIdx]);
            }
        }
    }

    /// <summary>
    /// Builds a detail player from a list entry. Team emblem, id and name come from the user's own
    /// team, and experience values are not carried over.
    /// </summary>
    public static CommonUITeamanagement.S_TeamManagement_PlayerInfo_V2 SwitchPlayerData(CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 pData)
    {
        CommonUITeamanagement.S_TeamManagement_PlayerInfo_V2 m_Data = new CommonUITeamanagement.S_TeamManagement_PlayerInfo_V2();

        m_Data.aiAbValues = pData.aiAbValues;
        m_Data.afPosAbValues = pData.afPosAbValues;
        m_Data.iAge = pData.iAge;
        m_Data.eBestPosAbType = pData.eBestPosAbType;
        m_Data.iCondition = pData.iCondition;
        m_Data.iCostLevel = pData.iCostLevel;
        m_Data.iMaxCostLevel = pData.iMaxCostLevel;
        m_Data.iHeigth = pData.iHeight;
        m_Data.iLeftContractDays = pData.iLeftContractDays;
        m_Data.eLicenseType = pData.eLicenseType;
        m_Data.iLicenseYear = pData.iLicenseYear;
        m_Data.iPlayerID = pData.iPlayerID;
        m_Data.iDaily_Condition = pData.iDaily_Condition;
        m_Data.strPlayerName = pData.strPlayerName;
        m_Data.iPlayingSense = pData.iPlayingSense;
        m_Data.stTeamEmblem = GameInfo.Instance.stInitMyTeam.stEmblem;
        m_Data.aiTeamFormtIndex = pData.aiTeamFormtIndex;
        m_Data.iTeamID = GameInfo.Instance.stInitMyTeam.iTeamId;
        m_Data.strTeamName = GameInfo.Instance.stInitMyTeam.strTeamName;
        m_Data.iResImgId = pData.iResImgId;
        m_Data.iWeight = pData.iWeight;
        m_Data.iPlayingClubId = pData.iPlayingClubId;
        m_Data.iPlayingNationId = pData.iPlayingNationId;
        m_Data.iEnchantLevel = pData.iEnchantLevel;
        m_Data.aiAbValuesEnchant = pData.aiAbValuesEnchant;
        // The list's iLicenseNumber becomes licenseNumber, which the retired lookup in
        // setPlayerState reads.
        m_Data.licenseNumber = pData.iLicenseNumber;

        return m_Data;
    }

    /// <summary>
    /// Reverse conversion; team emblem, id and name are not carried over.
    /// </summary>
    public static CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 SwitchPlayerData(CommonUITeamanagement.S_TeamManagement_PlayerInfo_V2 pData, int iLicenseNumber = 0)
    {
        CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 m_Data = new CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2();

        m_Data.aiAbValues = pData.aiAbValues;
        m_Data.afPosAbValues = pData.afPosAbValues;
        m_Data.iAge = pData.iAge;
        m_Data.eBestPosAbType = pData.eBestPosAbType;
        m_Data.iCondition = pData.iCondition;
        m_Data.iCostLevel = pData.iCostLevel;
        m_Data.iMaxCostLevel = pData.iMaxCostLevel;
        m_Data.iHeight = pData.iHeigth;
        m_Data.iLeftContractDays = pData.iLeftContractDays;
        m_Data.eLicenseType = pData.eLicenseType;
        m_Data.iLicenseYear = pData.iLicenseYear;
        // A zero player id falls back to the license number argument, so id 0 with 1234 gives
        // 1234, and the default argument leaves it at 0.
        m_Data.iPlayerID = pData.iPlayerID != 0 ? pData.iPlayerID : iLicenseNumber;
        m_Data.iDaily_Condition = pData.iDaily_Condition;
        m_Data.strPlayerName = pData.strPlayerName;
        m_Data.iPlayingSense = pData.iPlayingSense;
        m_Data.aiTeamFormtIndex = pData.aiTeamFormtIndex;
        m_Data.iResImgId = pData.iResImgId;
        m_Data.iWeight = pData.iWeight;
        m_Data.iPlayingClubId = pData.iPlayingClubId;
        m_Data.iPlayingNationId = pData.iPlayingNationId;
        m_Data.iEnchantLevel = pData.iEnchantLevel;
        m_Data.aiAbValuesEnchant = pData.aiAbValuesEnchant;
        // Comes from the argument, not from pData.licenseNumber.
        m_Data.iLicenseNumber = iLicenseNumber;
        m_Data.iAtt_Exp = pData.iAtt_Exp;
        m_Data.iTec_Exp = pData.iTec_Exp;
        m_Data.iPhy_Exp = pData.iPhy_Exp;
        m_Data.iMen_Exp = pData.iMen_Exp;
        m_Data.iDef_Exp = pData.iDef_Exp;
        m_Data.iGk_Exp = pData.iGk_Exp;

        return m_Data;
    }
}
