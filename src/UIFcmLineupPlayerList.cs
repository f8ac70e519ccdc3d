/*
 * A row in the lineup player list popup. setLineUpPlayerList fills its labels and sprites and
 * starts a web download of the player image. Update then polls that download every frame, and its
 * callback sets the texture. A click does different work depending on the ClickType given at
 * setup: selecting and swapping players through PopupLineUpPlayer's shared target, assigning a
 * tactics role, picking a player for comparison or training, or choosing a player for an item.
 * Most of these paths end by closing their popup.
 */
using UnityEngine;
using System;

public class UIFcmLineupPlayerList : MonoBehaviour {

    /// <summary>
    /// Chooses the OnClick branch; _BASE has no branch, so a click on a row of that type does
    /// nothing.
    /// </summary>
    public enum ClickType
    {
        _BASE = 0,
        _LINEUP = 1,
        _TACTICS = 2,
        _PLAYER_COMPARE = 3,
        _PLAYER_TRAINING = 4,
        _PLAYER_USE_ITEM = 5
    }

    public UILabel          _lbConditionPercent = null;
    public UILabel          _lbPlayerName = null;
    public UILabel          _lbPlayerState = null;
    public UILabel          _lbCurLevel = null;
    public UILabel          _lbCurLevelMax = null;
    public UILabel          _lbDailyCondition = null;

    public UISprite         _spritePlayerBg = null;
    public UISprite         _spriteDailyCondition = null;
    public UISprite         _spritePosition = null;
    public UISprite         _spriteEnchant = null;
    public UISprite         _spriteNation = null;

    public UITexture        _texPlayer = null;

    public UIImageButton    _btnChange = null;
    public UIImageButton    _btnDetail = null;

    public UISprite         _spriteClick = null;
    public UISprite         _spriteLevelUp = null;
    public UISprite _spriteBlind = null;

    protected CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 m_teamPlayerInfo;
    /// <summary>
    /// Per-row loader polled in Update; its callback writes the finished texture into _texPlayer.
    /// </summary>
    protected WebImageLoad m_webImageLoad = new WebImageLoad();

    /// <summary>
    /// Rows act as lineup rows until setLineUpPlayerList sets another type.
    /// </summary>
    private ClickType m_eClickType = ClickType._LINEUP;

    //props-------------------------------
    public CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 teamPlayerInfo
    {
        get { return m_teamPlayerInfo;}
    }

    protected virtual void Update()
    {
        m_webImageLoad.wwwUpdate(new WebImageLoad.delegateWWWLoadImage(setWWWUpdatePlayerImage));
    }

    //listener events-----------------------
    protected virtual void OnClick()
    {
        switch (m_eClickType)
        {
            case ClickType._LINEUP:
                // Clicking the row that is already the selected target switches it to detail mode.
                // When nothing is selected, this row becomes the swap source. When another row is
                // selected, the click does nothing; the swap itself goes through eventClickSwap.
                if (PopupLineUpPlayer.sCurTargetTeamInfoplayer == m_teamPlayerInfo)
                {
                    activeClickDetail();
                }
                else if (PopupLineUpPlayer.sCurTargetTeamInfoplayer == null)
                {
                    activeClickSwap();
                }
                break;
            case ClickType._TACTICS:
                // Assignment happens only while the lineup player list popup is enabled.
                if (PopupManager.EnablePopup(PopupManager.PopupType._TEAM_MANAGEMENT_LINEUP_PLAYERLIST))
                {
                    OnTacticsAssignSelect();
                }
                break;
            case ClickType._PLAYER_COMPARE:
                OnCompareSelect();
                break;
            case ClickType._PLAYER_TRAINING:
                OnTrainingSelect();
                break;
            case ClickType._PLAYER_USE_ITEM:
                OnUseItemPlayerSelect();
                break;
        }
    }

    //methods------------------------------
    private void setWWWUpdatePlayerImage(Texture texWebImage)
    {
        _texPlayer.mainTexture =  texWebImage;
    }

    public void eventClickDetail()
    {
        PopupPlayerInfo scPopupPlayerInfo = PopupManager.popupBasic<PopupPlayerInfo>(PopupManager.PopupType._COMMON_PLAYER_INFO, CommonTextData.I.getGameText(GameTextStringIndex._4109_SELL_PLAYER_INFO), 0, null, 0, null, 0, null, 0, null, null);
        scPopupPlayerInfo.setPlayerInfoBase(m_teamPlayerInfo);
    }

    public void eventClickSwap()
    {
        // In compare mode the swap button chooses a comparison player instead of swapping.
        if (PopupLineUpPlayer.LineupType == (int)PopupLineUpPlayer.LINEUP_TYPE.Compare)
        {
            OnCompareSelect();
            return;
        }

        // Swaps the previously selected target with this row's player, then clears the selection
        // and calls the list's detail mode with null.
        TeamManagementMGR.I.m_teamMenu._scTeamManagementLineUp.setLineUpPlayerSwap(PopupLineUpPlayer.sCurTargetTeamInfoplayer, m_teamPlayerInfo);

        PopupLineUpPlayer.sCurTargetTeamInfoplayer = null;
        PopupLineUpPlayer.activeDetailLineupPlayerList(null);
    }

    /// <summary>
    /// Turns a formation index into a status text. Indices below 11 get one ready text and 11–17
    /// another, both sky blue. Indices of 18 and above are read as player-list types, and a value
    /// that matches no case gives an empty string. For example, 5 gives the first text and 14 the
    /// second.
    /// </summary>
    protected string getPlayerKindFormation(int nTeamFormationIndex)
    {
        string strResult = string.Empty;

        if (nTeamFormationIndex < 11)
        {
            strResult = ColorText.getColorText(ColorText.ColorType._SKY_BLUE, CommonTextData.I.getGameText(GameTextStringIndex._3013_READY));
        }
        else if (nTeamFormationIndex >= 11 && nTeamFormationIndex < 18)
        {
            strResult = ColorText.getColorText(ColorText.ColorType._SKY_BLUE, CommonTextData.I.getGameText(GameTextStringIndex._3014_READY));
        }
        else
        {
            switch ((TeamManagementMGR.ePlayerListType)nTeamFormationIndex)
            {
                case TeamManagementMGR.ePlayerListType._MAJOR:
                    strResult = CommonTextData.I.getGameText(GameTextStringIndex._1046_ONE_CNT_TEAM);
                    break;
                case TeamManagementMGR.ePlayerListType._MINOR:
                    strResult = CommonTextData.I.getGameText(GameTextStringIndex._1047_TWO_CNT_TEAM);
                    break;
                case TeamManagementMGR.ePlayerListType._3RD:
                    strResult = CommonTextData.I.getGameText(GameTextStringIndex._27267_3RD_TEAM);
                    break;
                case TeamManagementMGR.ePlayerListType._ETC:
                    strResult = CommonTextData.I.getGameText(GameTextStringIndex._1048_ETC_TEAM);
                    break;
            }
        }

        return strResult;
    }

    /// <summary>
    /// Builds "bg_player_" plus a license suffix; a license type not listed leaves just
    /// "bg_player_". Rookie overrides everything, and retire applies only when the player is not a
    /// rookie.
    /// </summary>
    protected string getSpriteLineUpBg(FCMGameCommon.E_PlayerLicenseType_V2 eLicenseType, bool isRookie = false, bool isRetire = false)
    {
        string strLicense = "bg_player_";

        switch (eLicenseType)
        {
            case FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_IMAGINARY_V2:
                strLicense += "custom";
                break;
            case FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_REAL_V2:
                strLicense += "star";
                break;
            case FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_ALLSTAR_V2:
                strLicense += "allstar";
                break;
            case FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_WORLDSTAR_V2:
                strLicense += "wstar";
                break;
            case FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_CAPTAIN_V2:
                strLicense += "captain";
                break;
        }

        if (isRookie)
        {
            strLicense = "bg_player_rookie";
        }
        else if (isRetire)
        {
            strLicense = "bg_player_classic";
        }

        return strLicense;
    }

    public void setLineUpPlayerList(CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 teamPlayerInfo, ClickType eClickType)
    {
        // Forces z to -1 while keeping the row's x and y.
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -1.0f);

        m_teamPlayerInfo  = teamPlayerInfo;
        m_eClickType = eClickType;


        CommonTableData.LicensePlayerData licensePlayerData = CommonTableData.I.getLicensePlayerData(teamPlayerInfo.iLicenseNumber);

        // When the license table has a row, its origin ID replaces the image ID used by the web
        // image load at the end of this method.
        if (licensePlayerData != null)
        {
            teamPlayerInfo.iResImgId = licensePlayerData.iOriginID;
        }

        
        bool isRookie = (licensePlayerData != null) ? licensePlayerData.isRookie : false;
        bool isRetire = false;

        _lbConditionPercent.text = teamPlayerInfo.iCondition + "%";
        _lbPlayerName.text = new string(teamPlayerInfo.strPlayerName);
        // For example, formation index 3 with 12 contract days gives the first ready text followed
        // by " | D-12".
        _lbPlayerState.text = getPlayerKindFormation(teamPlayerInfo.aiTeamFormtIndex[(int)TeamManagementMGR.I.SquadType]) + " | D-" + teamPlayerInfo.iLeftContractDays;
        _lbCurLevel.text = teamPlayerInfo.iCostLevel.ToString();
        _lbCurLevelMax.text = teamPlayerInfo.iMaxCostLevel.ToString();

        if (_lbDailyCondition != null)
        {
            int iBestDaily = AMisc.getBestDaily(teamPlayerInfo.iDaily_Condition);

            // The best daily condition is shown as two digits, for example 7 as "07"; the label is
            // hidden when it is 0 or below.
            if (iBestDaily > 0)
            {
                _lbDailyCondition.text = iBestDaily.ToString("00");
                _lbDailyCondition.active = true;
            }
            else
            {
                _lbDailyCondition.active = false;
            }
        }

        _spritePlayerBg.spriteName = getSpriteLineUpBg(teamPlayerInfo.eLicenseType, isRookie, isRetire);
        _spriteDailyCondition.spriteName = UIFcmTeamSmallCard.getSpriteDailyCondition(teamPlayerInfo.iDaily_Condition, teamPlayerInfo.iLicenseNumber, UIFcmTeamSmallCard.ConditionType._LIST);
        _spritePosition.spriteName = UIFcmSmallCard.getSpritePosition(teamPlayerInfo.eBestPosAbType);

        if (teamPlayerInfo.iPlayingNationId > 0)
        {
            _spriteNation.enabled = true;
            _spriteNation.spriteName = UIFcmSmallCard.getSpriteCountry(teamPlayerInfo.iPlayingNationId);
        }
        else
        {
            _spriteNation.enabled = false;
        }


        if (teamPlayerInfo.iEnchantLevel > 0)
        {
            _spriteEnchant.enabled = true;
            _spriteEnchant.spriteName = UIFcmTeamSmallCard.getSpriteEnchantLevel(teamPlayerInfo.iEnchantLevel);
        }
        else
        {
            _spriteEnchant.enabled = false;
        }


        // The blind overlay appears only when exactly zero contract days remain.
        if (teamPlayerInfo.iLeftContractDays == 0)
        {
            _spriteBlind.enabled = true;
        }
        else
        {
            _spriteBlind.enabled = false;
        }



        bool bIsCostLevelUp = AMisc.getIsPlayerLevelup(teamPlayerInfo);


        if (_spriteLevelUp != null)
        {
            _spriteLevelUp.enabled = bIsCostLevelUp;
        }

        // Each refresh clears the selection highlight.
        activeSpriteClick(false);

        bool isMadeUp = false;

        // Imaginary-license players are flagged as made-up for the image request.
        if (teamPlayerInfo.eLicenseType == FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_IMAGINARY_V2)
        {
            isMadeUp = true;
        }

        // Whatever texture the loader returns now is shown at once; later results arrive through
        // the Update callback.
        _texPlayer.mainTexture = m_webImageLoad.getWebImageLoad(WebImageLoad.WebImageLoadState._PLAYER, teamPlayerInfo.iResImgId, isMadeUp);
    }
    

    /// <summary>
    /// Puts the list into swap mode around this player, makes it the shared target and highlights
    /// it.
    /// </summary>
    public void activeClickSwap()
    {
        PopupLineUpPlayer.activeSwapLineUpPlayerList(m_teamPlayerInfo);

        PopupLineUpPlayer.sCurTargetTeamInfoplayer = m_teamPlayerInfo;
        activeSpriteClick(true);
    }

    /// <summary>
    /// Puts the list into detail mode for this player and clears the shared target, so the next
    /// click on a row selects a new swap source.
    /// </summary>
    public void activeClickDetail()
    {
        PopupLineUpPlayer.activeDetailLineupPlayerList(m_teamPlayerInfo);

        PopupLineUpPlayer.sCurTargetTeamInfoplayer = null;
        activeSpriteClick(false);
    }

    /// <summary>
    /// Hides the list's buttons but still keeps this player as the shared target and highlighted.
    /// </summary>
    public void activeClickNone()
    {
        PopupLineUpPlayer.activeNoneLineupPLayerList();

        PopupLineUpPlayer.sCurTargetTeamInfoplayer = m_teamPlayerInfo;
        activeSpriteClick(true);
    }

    /// <summary>
    /// activeSwap, activeDetail and activeNone set which of the two row buttons is visible; at most
    /// one is shown at a time.
    /// </summary>
    public void activeSwap()
    {
        _btnChange.gameObject.SetActive(true);
        _btnDetail.gameObject.SetActive(false);
    }

    public void activeDetail()
    {
        _btnDetail.gameObject.SetActive(true);
        _btnChange.gameObject.SetActive(false);
    }

    public void activeNone()
    {
        _btnDetail.gameObject.SetActive(false);
        _btnChange.gameObject.SetActive(false);
    }

    public void activeSpriteClick(bool bActive)
    {
        if (_spriteClick != null)
        {
            _spriteClick.enabled = bActive;
        }
    }

    private void OnTacticsAssignSelect()
    {
        // Reads the player's normal formation slot for the current squad and packs its line and
        // seq bytes into one word for the assignment.
        int iPlayerIndex = m_teamPlayerInfo.aiTeamFormtIndex[(int)Tactics_Mgr.I.SquadType];
        vsmMatchFormation.FmtLocation location = Tactics_Mgr.I.m_fmt.loc_normal[iPlayerIndex];
        UInt32 FmtPosition = (UInt32)CommonBase.MAKEWORD((byte)location.line, (byte)location.seq);

        // The assignment ID comes from the popup's static nAssignID, which must be set before this
        // row is clicked.
        Tactics_Mgr.I.TacticsMenu.mTA.SetAssign(PopupLineUpPlayer.nAssignID, teamPlayerInfo, FmtPosition);

        PopupManager.ClosePopup(PopupManager.PopupType._TEAM_MANAGEMENT_LINEUP_PLAYERLIST);
    }

    private void OnCompareSelect()
    {
        // Sets this player as the comparison side of the open player info popup, then closes the
        // list.
        PopupPlayerInfo scPopupPlayer = PopupManager.GetComponent<PopupPlayerInfo>(PopupManager.PopupType._COMMON_PLAYER_INFO);
        scPopupPlayer._scPopPlayerInfoCompare.setCmpPlayer(teamPlayerInfo);

        PopupManager.ClosePopup(PopupManager.PopupType._TEAM_MANAGEMENT_LINEUP_PLAYERLIST);
    }

    private void OnTrainingSelect()
    {
        TeamManagementMGR.I.setTrainingPlayer(teamPlayerInfo);
        PopupManager.ClosePopup(PopupManager.PopupType._TEAM_MANAGEMENT_TRANNING_USE_PLAYER_LIST_TAB);
    }

    private void OnUseItemPlayerSelect()
    {
        // Stores the chosen player on the inventory manager before the confirmation opens, so the
        // confirm callback can find it. The list closes right away.
        InventoryMGR.I.sUseItemPlayer = m_teamPlayerInfo;
        PopupManager.popupAlertPic(CommonTextData.I.getGameText(GameTextStringIndex._41282_CONDITION_USE),
                                    PopupAlramPic.AlramImageType._SMALL,
                                    m_teamPlayerInfo,
                                    CommonTextData.I.getGameText(GameTextStringIndex._65455_374_CONDITION_USE),
                                    new EventProcess.EventProcessFunction(Home_Inventory.Ins.reqUseInvenItemPlayer), null, null);
        PopupManager.ClosePopup(PopupManager.PopupType._TEAM_MANAGEMENT_LINEUP_PLAYERLIST);
    }
}
