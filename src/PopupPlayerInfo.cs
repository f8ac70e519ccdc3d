/*
 * Shows a player-detail popup with tabs for base info, abilities, team colour and comparison,
 * filling them from server responses and local table data. Callers start it through
 * setPlayerInfoBase or setLicensePlayerInfoBase, which either build the info from the license
 * table or send a request whose response handler fills the base tab and stores the result in the
 * static m_playerInfo. Later tab clicks read m_playerInfo, so they rely on that handler having run
 * first. Bonus clicks reset aiAbValuesStatusBouns, rebuild it from team colour, captain and
 * retired-player rules for the chosen formation option, and pass it with aiAbValuesStatusBase to
 * the ability tab.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PopupPlayerInfo : MonoBehaviour
{
    public PopupPlayerInfoBase _scPopupPlayerInfoBase;
    public PopupPlayerInfoAbility _scPopupPlayerInfoAbility;
    public PopupPlayerInfoTeamColor _scPopupPlayerInfoTeamColor;
    public PopupPlayerInfoCompare _scPopPlayerInfoCompare;
    public UICheckbox _checkCompare;

    /// <summary>
    /// Formation option picked on the team-colour bonus tab: -1 means no formation, and 0 to 2 are
    /// used as the first index into nTeamColorID, formationTextEncoded and aiTeamFormtIndex.
    /// </summary>
    private int iSelectedOption = -1;

    void Awake()
    {
        iSelectedOption = -1;
    }
    
    void OnEnable()
    {
        // Handlers are registered again on every enable, replacing whatever delegates GameNetST.N
        // held before.
        initGameNetLinkSub();
    }

    void OnDisable()
    {
        // Clears both pentagon graphs and closes the captain resource table when the popup is
        // hidden, so the next opening starts empty.
        _scPopupPlayerInfoBase.ResetPentagon();
        _scPopPlayerInfoCompare.ResetPentagon();
        CommonTableData.I.closeCaptainResData();
    }
    
    void Start ()
    {
    }
    
    void Update ()
    {
    }

    private void initGameNetLinkSub()
    {
        GameNetST.N._delegateRESPONSE2_TeamManagement_PlayerInfo = new GameNet.ResponseDelegate(RESPONSE2_TeamManagement_PlayerInfo);
        GameNetST.N._delegateRESPONSE2_TeamManagement_PlayerRenewContract = new GameNet.ResponseDelegate(RESPONSE2_TeamManagement_PlayerRenewContract);
        GameNetST.N._delegateRESPONSE2_TeamManagement_PlayerInfo_LicensePlayer = new GameNet.ResponseDelegate(RESPONSE2_TeamManagement_PlayerInfo_LicensePlayer);

        // Turns on the first checkbox under the "pl_subtap" child, so each opening begins on the
        // first tab; this assumes the child exists and has at least one checkbox.
        Transform tempObj = this.gameObject.transform.FindChild("pl_subtap");
        UICheckbox[] checkBoxs = tempObj.GetComponentsInChildren<UICheckbox>(true);
        checkBoxs[0].Set(true);
    }

    public void setPlayerInfoBase(CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 stTeamInfoPlayerList, object objUpdate=null)
    {
        _scPopupPlayerInfoTeamColor.bDetail = true;
        // Free agents and captains without a player id (iPlayerID < 0) are filled at once from the
        // license table; every other player is requested from the server and shown when
        // RESPONSE2_TeamManagement_PlayerInfo arrives.
        if (stTeamInfoPlayerList.ePlayerState == FCMGameCommon.E_PlayerState_V2.PLAYER_STATE_TRADE_FA)
        {
            CommonUITeamanagement.S_TeamManagement_PlayerInfo_V2 TempData = CommonTableData.I.getLicensePlayerData(stTeamInfoPlayerList.iResImgId).sInfo;
            TempData.eLicenseType = stTeamInfoPlayerList.eLicenseType;
            aiAbValuesStatusBase = TempData.aiAbValues;
            _scPopupPlayerInfoBase.setPlayerInfo(TempData);
        }
        else if (stTeamInfoPlayerList.eLicenseType == FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_CAPTAIN_V2)
        {
            if (stTeamInfoPlayerList.iPlayerID < 0)
            {
                CommonUITeamanagement.S_TeamManagement_PlayerInfo_V2 TempData = CommonTableData.I.getLicensePlayerData(stTeamInfoPlayerList.iLicenseNumber).sInfo;
                TempData.eLicenseType = FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_CAPTAIN_V2;
                aiAbValuesStatusBase = TempData.aiAbValues;
                _scPopupPlayerInfoBase.setPlayerInfo(TempData);
            }
            else
            {
                reqTeamManagementPlayerInfo(stTeamInfoPlayerList.iPlayerID);
            }
        }
        else
        {
            reqTeamManagementPlayerInfo(stTeamInfoPlayerList.iPlayerID);
        }
        
        // Stored after any request is sent; the renew-contract request and response later read
        // teamInfoPlayerList.
        _objUpdate = objUpdate;
        teamInfoPlayerList = stTeamInfoPlayerList;
    }

    public void setLicensePlayerInfoBase(CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 stTeamInfoPlayerList, bool bCreateTeam=false)
    {
        // Detail view is off only while creating a team.
        bool bDetail = bCreateTeam == true ? false : true;
        _scPopupPlayerInfoTeamColor.bDetail = bDetail;
        // The response handler copies eLicenseType from teamInfoPlayerList, which is set on the
        // next line.
        reqTeamManagementPlayerInfoLicensePlayer(stTeamInfoPlayerList.iLicenseNumber);
        teamInfoPlayerList = stTeamInfoPlayerList;
        if (bCreateTeam == true)
        {
            setCreateTeamCompareTabOff();
        }
        else
        {
            _checkCompare.gameObject.SetActive(true);
        }
    }

    private void setCreateTeamCompareTabOff()
    {
        // Deactivates every target driven by the compare checkbox before hiding the checkbox, so
        // no compare panel stays visible.
        UICheckboxControlledObject[] controlObj = _checkCompare.GetComponents<UICheckboxControlledObject>();
        foreach (UICheckboxControlledObject temp in controlObj)
        {
            temp.target.SetActive(false);
        }
        _checkCompare.gameObject.SetActive(false);
    }
    
    public void OnSetChangeTap(GameObject go)
    {
        // Tabs are told apart by a "01" to "04" substring in the clicked object's text; an object
        // matching none of them does nothing.
        if (go.ToString().Contains("01"))
        {
            _scPopupPlayerInfoBase.setPlayerInfo(m_playerInfo);
        }
        else if (go.ToString().Contains("02"))
        {
            // The first entry of aiTeamFormtIndex is the player's position in formation 0.
            int nSelectFormtPos = m_playerInfo.aiTeamFormtIndex[0];
            _scPopupPlayerInfoAbility.setPlayerInfo(m_playerInfo, nSelectFormtPos, aiAbValuesStatusBase, null);

            if (m_playerInfo.iTeamID == GameInfo.Instance.stInitMyTeam.iTeamId && 
                m_playerInfo.ePlayerState != FCMGameCommon.E_PlayerState_V2.PLAYER_STATE_TRADE_FA)
            {
                // For the player's own team (not a free agent), a delayed click goes to the base
                // stat checkbox when the position is 100 or more, otherwise to the first bonus
                // checkbox, after 0.3 seconds.
                GameObject temp = nSelectFormtPos >= 100 ? _scPopupPlayerInfoAbility._chkLineUpStatBase : _scPopupPlayerInfoAbility._chkLineUpStatBouns[0];
                AMisc.invokeMsg(temp, "OnClick", 0.3f);
            }
        }
        else if (go.ToString().Contains("03"))
        {
            _scPopupPlayerInfoTeamColor.SetTeamColorList(m_playerInfo);
        }
        else if (go.ToString().Contains("04"))
        {
            _scPopPlayerInfoCompare.setPlayerInfo(m_playerInfo, null);
        }
    }

    public void OnSetTeamColorBouns(GameObject go)
    {
        // Tab "01" maps to -1 and "02" to "04" map to options 0 to 2; a name matching none keeps
        // the previous option.
        if (go.ToString().Contains("01"))
        {
            iSelectedOption = -1;
        }
        else if (go.ToString().Contains("02"))
        {
            iSelectedOption = 0;
        }
        else if (go.ToString().Contains("03"))
        {
            iSelectedOption = 1;
        }
        else if (go.ToString().Contains("04"))
        {
            iSelectedOption = 2;
        }

        // Rebuilds the bonus array before the ability tab is redrawn with both base and bonus
        // values.
        getStatBouns();
        int nSelectFormtPos = m_playerInfo.aiTeamFormtIndex[0];
        _scPopupPlayerInfoAbility.setPlayerInfo(m_playerInfo, nSelectFormtPos, aiAbValuesStatusBase, aiAbValuesStatusBouns);
    }

    private void getStatBouns()
    {
        // Team colour and captain bonuses are added only when initBouns reports a usable formation
        // (0); the retired-player bonus is always checked.
        if (initBouns() == 0)
        {
            DecodingTeamColorBouns();
            DecodingCaptainBouns();
        }
        DecodingClassicBouns();
    }

    /// <summary>
    /// Zeroes all 24 bonus values, then returns 1 when nothing else should be added: no option
    /// selected, or option 1 or 2 chosen while isFormtOn for that formation is 0. Option 0 never
    /// checks isFormtOn.
    /// </summary>
    private int initBouns()
    {
        for (int i = 0; i < 24; i++)
        {
            aiAbValuesStatusBouns[i] = 0;
        }

        if (iSelectedOption == -1)
        {
            return 1;
        }

        if (iSelectedOption == 1 && GameInfo.Instance.stManagementTeamInfo.isFormtOn[1] == 0)
        {
            return 1;
        }

        if (iSelectedOption == 2 && GameInfo.Instance.stManagementTeamInfo.isFormtOn[2] == 0)
        {
            return 1;
        }

        return 0;
    }

    private void DecodingClassicBouns()
    {
        // A license entry with isRetured set adds 1 to bonus indices 8 through 11 on top of any
        // other bonuses.
        if (CommonTableData.I.getLicensePlayerData(m_playerInfo.licenseNumber) != null &&
            CommonTableData.I.getLicensePlayerData(m_playerInfo.licenseNumber).isRetured == true)
        {
            aiAbValuesStatusBouns[8]++;
            aiAbValuesStatusBouns[9]++;
            aiAbValuesStatusBouns[10]++;
            aiAbValuesStatusBouns[11]++;
        }
    }

    private void DecodingTeamColorBouns()
    {
        // nIndex walks sEffect from character 1, one digit per bonus slot, skipping every
        // character whose index is a multiple of 5. Trace: slots 0 to 3 read characters 1 to 4,
        // nIndex becomes 5 and jumps to 6, slots 4 to 7 read 6 to 9, and so on; the 24 slots read
        // up to character 29.
        int nIndex = 1;
        CommonTableData.TeamColorData teamColorData1 = null;
        CommonTableData.TeamColorData teamColorData2 = null;

        // 셋팅한 팀 콜러 
        List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2> listLineup = GameInfo.Instance.getLineup(TeamManagementMGR.I.SquadType, false);
        int nSetUseTeamColorCount = 0;
        int nTeamColorID01 = GameInfo.Instance.stTeamColor.nTeamColorID[iSelectedOption, 0];
        int nTeamColorID02 = GameInfo.Instance.stTeamColor.nTeamColorID[iSelectedOption, 1];

        // Both calls share nSetUseTeamColorCount by ref; a colour's data is loaded only if its
        // call returns true.
        bool bSetUseTeamColor01 = TeamColorMgr.I.SetUseTeamColorBuffer(listLineup, nTeamColorID01, ref nSetUseTeamColorCount);
        bool bSetUseTeamColor02 = TeamColorMgr.I.SetUseTeamColorBuffer(listLineup, nTeamColorID02, ref nSetUseTeamColorCount);
        
        teamColorData1 = bSetUseTeamColor01 ? CommonTableData.I.getFindTeamColorData(nTeamColorID01) : null;
        teamColorData2 = bSetUseTeamColor02 ? CommonTableData.I.getFindTeamColorData(nTeamColorID02) : null;

        if (teamColorData1 != null)
        {
            // The first colour overwrites the bonus array; the second below adds to it.
            char[] charCodes = teamColorData1.sEffect.ToCharArray();
            for (int i = 0; i < aiAbValuesStatusBouns.Length; i++)
            {
                aiAbValuesStatusBouns[i] = int.Parse(charCodes[nIndex++].ToString());
                if (i > 0)
                {
                    if (nIndex % 5 == 0)
                    {
                        nIndex++;
                    }
                }
            }
        }

        if(teamColorData2 != null)
        {
            // nIndex is reset so the second effect string is read with the same layout.
            nIndex = 1;
            char[] charCodes = teamColorData2.sEffect.ToCharArray();
            for (int i = 0; i < aiAbValuesStatusBouns.Length; i++)
            {
                aiAbValuesStatusBouns[i] += int.Parse(charCodes[nIndex++].ToString());
                if (i > 0)
                {
                    if (nIndex % 5 == 0)
                    {
                        nIndex++;
                    }
                }
            }
        }
    }

    private void DecodingCaptainBouns()
    {
        int nEnchant = 0;
        // A result of 0 means no captain is registered as key player for the selected formation,
        // so no captain bonus is applied.
        int nLicenseNumber = getRegistredCaptainLicenseNumber(ref nEnchant);
        if (nLicenseNumber == 0)
        {
            return;
        }

        int nIndex = 1;
        // The effect detail depends on the captain's enchant level, which
        // getRegistredCaptainLicenseNumber returns through nEnchant.
        CommonTableData.CaptainEffectDetail effectData = CommonTableData.I.getCaptainData(nLicenseNumber).getEffectDetail(nEnchant);
        for (int i = 0; i < aiAbValuesStatusBouns.Length; i++)
        {
            // Same stepping as the team colour decoding: slot i takes the effect whose enum value
            // is nIndex, so values 5, 10, 15 and so on are skipped.
            aiAbValuesStatusBouns[i] += effectData.getEffect((CommonTableData.CaptainEffectDetail.E_CAPTAINABILBOUNS)(nIndex++));
            if (i > 0)
            {
                if (nIndex % 5 == 0)
                {
                    nIndex++;
                }
            }
        }
        
        // Captain data is closed right after it is read.
        CommonTableData.I.closeCaptainData();
    }

    private int getRegistredCaptainLicenseNumber(ref int nEnchant)
    {
        vsmMatchFormation.FmtFormation fmtval = new vsmMatchFormation.FmtFormation();
        byte[] formtText = new byte[1024];
        List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2> players = GameInfo.Instance.listTeamInfoPlayers;
        
        for (int i = 0; i < 1024; i++)
        {
            // Copies the 1024-byte encoded formation of the selected option into a plain buffer
            // for decoding.
            formtText[i] = GameInfo.Instance.stManagementTeamInfo.formationTextEncoded[iSelectedOption, i];
        }

        fmtval = AMisc.FmtDecodeFormation(formtText, false/* 시뮬레이션 용이 아님 */);

        uint keyplayer = fmtval.iKeyPlayerUniqueIndex[0];
        // 9999 in the first key-player entry means no key player is set.
        if (keyplayer == 9999u)
        {
            return 0;
        }

        ushort unitIndex = (ushort)fmtval.iKeyPlayerUniqueIndex[0];
        byte iLine = (byte)(unitIndex & 0xFF);
        byte iSequence = (byte)(unitIndex >> 8);

        int nPos = 1;
        int nLicenseNumber = 0;
        // Each of the 11 normal slots is matched against that line and sequence; for a matching
        // slot i, the player whose aiTeamFormtIndex for the selected option equals i is the key
        // player.
        for (int i = 0; i < 11; i++)
        {
            if (iLine == (byte)fmtval.loc_normal[i].line && iSequence == (byte)fmtval.loc_normal[i].seq)
            {
                foreach (CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 TempPlayerList in players)
                {
                    nPos = TempPlayerList.aiTeamFormtIndex[iSelectedOption];
                    if (i == nPos)
                    {
                        // If the key player is not a captain, 0 is returned and no captain bonus
                        // applies.
                        if (TempPlayerList.eLicenseType != FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_CAPTAIN_V2)
                        {
                            return 0;
                        }
                        
                        nLicenseNumber = TempPlayerList.iLicenseNumber;
                        nEnchant = TempPlayerList.iEnchantLevel;
                        break;
                    }
                }
            }
        }
        return nLicenseNumber;
    }

    /// <summary>
    /// These statics are shared by every instance; m_playerInfo is set only by the two response
    /// handlers.
    /// </summary>
    public static CommonUITeamanagement.S_TeamManagement_PlayerInfo_V2 m_playerInfo = null;
    public static int[] aiAbValuesStatusBouns = new int[24];
    public static int[] aiAbValuesStatusBase = new int[24];
    public static object _objUpdate = null;

    public static CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 teamInfoPlayerList = null;

    public static void reqTeamManagementPlayerInfo(int nPlayerID)
    {
        GameNetST.N.REQUEST2_TeamManagement_PlayerInfo(nPlayerID);
    }

    public void RESPONSE2_TeamManagement_PlayerInfo(int iResult, BitStream val)
    {
        // The leading int in the stream is read and discarded before the player struct.
        val.ReadInt();
        CommonUITeamanagement.S_TeamManagement_PlayerInfo_V2 stTeamManagement_PlayerInfo =
            new CommonUITeamanagement.S_TeamManagement_PlayerInfo_V2();

        stTeamManagement_PlayerInfo.Read(val);
        // When the license table has an entry for the player, its iOriginID becomes the image id.
        CommonTableData.LicensePlayerData licensePlayerData = CommonTableData.I.getLicensePlayerData(stTeamManagement_PlayerInfo.licenseNumber);
        if (licensePlayerData != null)
        {
            stTeamManagement_PlayerInfo.iResImgId = licensePlayerData.iOriginID;
        }

        // For license number 0 with iMaxCostLevel 1, abilities come from the struct: all set to 1
        // once contract days reach zero or below, otherwise the struct's own aiAbValues. Any other
        // player reads 24 more ints from the stream as base values.
        if (stTeamManagement_PlayerInfo.licenseNumber == 0 && stTeamManagement_PlayerInfo.iMaxCostLevel == 1)
        {
            if (stTeamManagement_PlayerInfo.iLeftContractDays <= 0)
            {
                for (int i = 0; i < aiAbValuesStatusBase.Length; i++)
                {
                    aiAbValuesStatusBase[i] = stTeamManagement_PlayerInfo.aiAbValues[i] = 1;
                }
            }
            else
            {
                aiAbValuesStatusBase = stTeamManagement_PlayerInfo.aiAbValues;
            }
        }
        else
        {
            for (int i = 0; i < aiAbValuesStatusBase.Length; i++)
            {
                aiAbValuesStatusBase[i] = val.ReadInt();
            }
        }

        if (stTeamManagement_PlayerInfo.ePlayerState == FCMGameCommon.E_PlayerState_V2.PLAYER_STATE_TRADE_FA)
        {
            // A free agent's team name is replaced by a single space.
            stTeamManagement_PlayerInfo.strTeamName = " ".ToCharArray();
        }

        _scPopupPlayerInfoBase.setPlayerInfo(stTeamManagement_PlayerInfo);
        m_playerInfo = stTeamManagement_PlayerInfo;
    }

    public static void reqTeamManagementPlayerRenewContract()
    {
        // The request always asks for 30 more days for the player in teamInfoPlayerList.
        GameNetST.N.REQUEST2_TeamManagement_PlayerRenewContract(teamInfoPlayerList.iPlayerID, 30);
    }

    public void RESPONSE2_TeamManagement_PlayerRenewContract(int iResult, BitStream val)
    {
        // Non-OK results look up an error text; code 102 reuses the trading-player text, and any
        // other code shows the alert with an empty message.
        if (iResult != (int)FCMGameCommon.E_RenewPlayerContract.OK)
        {
            string sErrorMsg = string.Empty;
            switch (iResult)
            {
                case (int)FCMGameCommon.E_RenewPlayerContract.ERROR_TRADE_FA:
                    sErrorMsg = CommonTextData.I.getGameText(21072);
                    break;
                case (int)FCMGameCommon.E_RenewPlayerContract.ERROR_TRADE_TRADING:
                    sErrorMsg = CommonTextData.I.getGameText(21073);
                    break;
                case (int)FCMGameCommon.E_RenewPlayerContract.ERROR_NOT_ENOUGH_MONEY:
                    sErrorMsg = CommonTextData.I.getGameText(3010);
                    break;
                case (int)FCMGameCommon.E_RenewPlayerContract.ERROR_TRADING_PLAYER:
                    sErrorMsg = CommonTextData.I.getGameText(21071);
                    break;
                case (int)FCMGameCommon.E_RenewPlayerContract.ERROR_TRADING_PLAYER_LOCKER:
                    sErrorMsg = CommonTextData.I.getGameText(21076);
                    break;
                case 102:
                    sErrorMsg = CommonTextData.I.getGameText(21071);
                    break;
                default:
                    break;
            }

            PopupManager.popupAlert(CommonTextData.I.getGameText(41282), sErrorMsg);

            return;
        }

        Toast.ToastMsg(CommonTextData.I.getGameText(3122), 3f);
        // The 30 extra days and 20 condition are added both to the list entry and to the shown
        // player, and the same pair is passed to GameInfo.setPlayerState.
        teamInfoPlayerList.iLeftContractDays += 30;
        teamInfoPlayerList.iDaily_Condition += 20;

        m_playerInfo.iLeftContractDays += 30;
        m_playerInfo.iDaily_Condition += 20;
        _scPopupPlayerInfoBase.setPlayerInfo(m_playerInfo);
        
        GameInfo.Instance.setPlayerState(teamInfoPlayerList.iPlayerID, GameInfo.ePlayerChangeType._RENEW, 
                                        new int[] { 30, 20 });
        // The team fund is requested again and the player info refetched.
        GameNetST.N.REQUEST2_GetTeamFund(LoginInfo.iTeamId);

        reqTeamManagementPlayerInfo(m_playerInfo.iPlayerID);
    }

    public static void reqTeamManagementPlayerInfoLicensePlayer(int nLicenseID)
    {
        GameNetST.N.REQUEST2_TeamManagement_PlayerInfo_LicensePlayer(nLicenseID);
    }

    public void RESPONSE2_TeamManagement_PlayerInfo_LicensePlayer(int iResult, BitStream val)
    {
        val.ReadInt();
        CommonUITeamanagement.S_TeamManagement_PlayerInfo_V2 stTeamManagement_PlayerInfo = 
            new CommonUITeamanagement.S_TeamManagement_PlayerInfo_V2();
        
        stTeamManagement_PlayerInfo.Read(val);
        CommonTableData.LicensePlayerData licensePlayerData = CommonTableData.I.getLicensePlayerData(stTeamManagement_PlayerInfo.licenseNumber);
        if (licensePlayerData != null)
        {
            stTeamManagement_PlayerInfo.iResImgId = licensePlayerData.iOriginID;
        }
        
        // The license-player response has no team: the license type comes from the stored list
        // entry and iTeamID is set to -1.
        stTeamManagement_PlayerInfo.eLicenseType = teamInfoPlayerList.eLicenseType;
        stTeamManagement_PlayerInfo.iTeamID = -1;
        // License players take their base abilities from the struct read here, not from extra
        // stream values.
        aiAbValuesStatusBase = stTeamManagement_PlayerInfo.aiAbValues;
        _scPopupPlayerInfoBase.setPlayerInfo(stTeamManagement_PlayerInfo);
        m_playerInfo = stTeamManagement_PlayerInfo;
    }
}
