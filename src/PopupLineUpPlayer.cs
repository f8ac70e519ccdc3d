/*
 * Shows a scrollable list of the team's players for one of four modes, chosen by the static
 * LineupType before the popup is enabled. OnEnable picks the source list for that mode and passes
 * each entry through AMisc.CopyData into a working list. Half a second later setLineUpPlayer
 * filters and orders that list into ltScrollLineupPlayers and fills the scroll control. Each row's
 * display state sits at the same index in ltePlayerLineUpState. The static activeSwap,
 * activeDetail and activeNone methods rewrite those states and redraw through the instance stored
 * in Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class PopupLineUpPlayer : MonoBehaviour
{
    public GameObject _goResLineUpPlayerList;
    public UIReuseScrollControl _scLineupPlayerScrollControl;

    /// <summary>
    /// Set in OnEnable from LineupType and passed to every row in linkSetLineUpPlayer. It tells the
    /// row what kind of click handling to use.
    /// </summary>
    UIFcmLineupPlayerList.ClickType m_eListClickType;

    public enum E_TEAMINFOLIST_POPUP : int
    {
        SHOWALL = 0,
        NOGK,   // GK는 선수소환 리스트에 나타나지 않음
    }

    // Values of LineupType.
    public enum LINEUP_TYPE : int
    {
        Lineup = 0,
        Tactics,
        Compare,
        ItemUse,
    }

    public enum PlayerLineUpState : int
    {
        _INIT = 0,
        _DETAIL,
        _SWAP,
        _NONE,
    }

    /// <summary>
    /// Callers set this before the popup opens. copyTeamInfoList reads it and then puts it back to
    /// SHOWALL, so NOGK lasts for a single opening only.
    /// </summary>
    public static E_TEAMINFOLIST_POPUP eTeamInfoList_Popup = E_TEAMINFOLIST_POPUP.SHOWALL;

    /// <summary>
    /// ID of the player to pin to the top of the list. Zero means no player is pinned.
    /// setLineUpPlayer resets it to zero after use.
    /// </summary>
    public static int nCurPlayerID = 0;
    public static int nAssignID = 0;
    /// <summary>
    /// Backing store for LineupType. It is static, so the mode lasts across openings until
    /// something sets it again.
    /// </summary>
    static int m_nType = 0;

    /// <summary>
    /// Cleared on every OnEnable. The row whose entry Equals this value gets its click sprite
    /// turned on.
    /// </summary>
    public static CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 sCurTargetTeamInfoplayer = null;

    public UILabel _lbPlayerCount;

    /// <summary>
    /// Set in Awake. The static list methods call UpdateShow through it, so they need an instance
    /// that has already woken.
    /// </summary>
    static PopupLineUpPlayer m_Ins = null;
    public static PopupLineUpPlayer Ins
    {
        get { return m_Ins; }
    }

    void Awake()
    {
        m_Ins = this;
    }

    void OnEnable()
    {
        // Both the scroll lists and the scroll control are emptied before the new source list is
        // copied. This keeps rows from an earlier opening from mixing with the new ones.
        clearLineUpPlayer();
        sCurTargetTeamInfoplayer = null;
        // A LineupType outside 0..3 copies nothing and leaves m_eListClickType as it was.
        switch (LineupType)
        {
            case 0: // lineup
                copyTeamInfoList(TeamManagementMGR.I.m_lTeamInfoPlayers);
                m_eListClickType = UIFcmLineupPlayerList.ClickType._LINEUP;
                break;
            case 1: // tactics
                copyTeamInfoList(GameInfo.Instance.getLineup(Tactics_Mgr.I.SquadType, true));
                m_eListClickType = UIFcmLineupPlayerList.ClickType._TACTICS;
                break;
            case 2: // team info
                copyTeamInfoList(GameInfo.Instance.listTeamInfoPlayers);
                m_eListClickType = UIFcmLineupPlayerList.ClickType._PLAYER_COMPARE;
                break;
            case 3: // steroid
                copyTeamInfoList(GameInfo.Instance.getUseInvenItemPlayers());
                m_eListClickType = UIFcmLineupPlayerList.ClickType._PLAYER_USE_ITEM;
                break;
        }
        // The list is built on a delayed Invoke, not right away, so the rows appear half a second
        // after the popup is enabled.
        Invoke("setLineUpPlayer", 0.5f);
    }

    void OnDisable()
    {
        ltRenewTeamInfoPlayers.Clear();
    }

    public static int LineupType
    {
        get { return m_nType; }
        set { m_nType = value; }
    }

    /// <summary>
    /// Empties both parallel lists together so they keep the same length.
    /// </summary>
    void clearLineUpPlayer()
    {
        ltScrollLineupPlayers.Clear();
        ltePlayerLineUpState.Clear();

        _scLineupPlayerScrollControl.Clear();
    }

    /// <summary>
    /// Static working copy of the source list. OnDisable clears it, and eventUpdateFormation and
    /// setLineupPlayer read and replace its entries.
    /// </summary>
    static List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2> ltRenewTeamInfoPlayers = new List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2>();
    void copyTeamInfoList(List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2> ltTeamInfoPlayers)
    {
        ltRenewTeamInfoPlayers.Clear();
        foreach (CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 TeamInfoPlayer in ltTeamInfoPlayers)
        {
            CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 sRenewTeamInfoPlayer = AMisc.CopyData<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2>(TeamInfoPlayer);

            // Each filtered goalkeeper is dropped before it is added, so the working list never
            // holds a GK while NOGK is in force.
            if (eTeamInfoList_Popup == E_TEAMINFOLIST_POPUP.NOGK && sRenewTeamInfoPlayer.eBestPosAbType == FCMGameCommon.E_PlayerPosAbType.PLAYER_POS_AB_TYPE_GK) // 선수소환창에서는 GK가 보여 질 필요 없음.
                continue;
            ltRenewTeamInfoPlayers.Add(sRenewTeamInfoPlayer);
        }

        // 한번 쓰면 팀정보에서 GK는 계속 보이는 문제 발생
        if (eTeamInfoList_Popup == E_TEAMINFOLIST_POPUP.NOGK)
            eTeamInfoList_Popup = E_TEAMINFOLIST_POPUP.SHOWALL;
    }

    void setLineUpPlayer()
    {
        // Sorting happens before the pinned player is moved, so every row except the pinned one
        // follows sortPlayerType order.
        ltRenewTeamInfoPlayers.Sort(new Home_TeamManagement.sortPlayerType());

        PopupPlayerInfo popupPlayerInfo = PopupManager.GetComponent<PopupPlayerInfo>(PopupManager.PopupType._COMMON_PLAYER_INFO);
        CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 targetPlayer = GameInfo.Instance.getPlayer(nCurPlayerID);
        // If no player matches nCurPlayerID, the type becomes PLAYER_POS_AB_TYPE_ALL. That turns
        // off the goalkeeper filter further down.
        FCMGameCommon.E_PlayerPosAbType eBestPosAbType = targetPlayer != null ? targetPlayer.eBestPosAbType : FCMGameCommon.E_PlayerPosAbType.PLAYER_POS_AB_TYPE_ALL;
        int iLicenseNumber = targetPlayer != null ? targetPlayer.iLicenseNumber : 0;

        foreach (CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 TeamInfoPlayer in ltRenewTeamInfoPlayers)
        {
            // The entry's formation slot for the manager's current squad type. Lineup mode drops
            // any entry whose slot is above 100.
            int nPlayerLineupIdx = TeamInfoPlayer.aiTeamFormtIndex[(int)TeamManagementMGR.I.SquadType];

            if (LineupType == 0)    // Lineup
            {
                if (nPlayerLineupIdx > 100)
                    continue;

                // In lineup mode a goalkeeper target lists only goalkeepers, and an outfield
                // target lists only outfield players.
                if (eBestPosAbType != FCMGameCommon.E_PlayerPosAbType.PLAYER_POS_AB_TYPE_ALL)
                {
                    if (eBestPosAbType == FCMGameCommon.E_PlayerPosAbType.PLAYER_POS_AB_TYPE_GK && TeamInfoPlayer.eBestPosAbType != FCMGameCommon.E_PlayerPosAbType.PLAYER_POS_AB_TYPE_GK)
                        continue;
                    if (eBestPosAbType != FCMGameCommon.E_PlayerPosAbType.PLAYER_POS_AB_TYPE_GK && TeamInfoPlayer.eBestPosAbType == FCMGameCommon.E_PlayerPosAbType.PLAYER_POS_AB_TYPE_GK)
                        continue;
                }
            }

            // In compare mode, the player already shown in the compare panel is left out so it
            // can't be compared with itself.
            if (LineupType == 2 && popupPlayerInfo._scPopPlayerInfoCompare.mplayerInfo.iPlayerID == TeamInfoPlayer.iPlayerID)
                continue;

            // The pinned player goes to index 0 and the rest keep sorted order. For example,
            // sorted IDs [3,7,9] with nCurPlayerID 7 become [7,3,9].
            if (nCurPlayerID > 0)
            {
                if (nCurPlayerID == TeamInfoPlayer.iPlayerID)
                    ltScrollLineupPlayers.Insert(0, TeamInfoPlayer);
                else
                    ltScrollLineupPlayers.Add(TeamInfoPlayer);
            }
            else
                ltScrollLineupPlayers.Add(TeamInfoPlayer);

            // Each row starts in _DETAIL, one state per added entry, so index i of both lists
            // describes the same player.
            ltePlayerLineUpState.Add(PlayerLineUpState._DETAIL);
        }

        _scLineupPlayerScrollControl.Init(_goResLineUpPlayerList, ltScrollLineupPlayers.Count, linkSetLineUpPlayer);

        if (nCurPlayerID > 0)
        {
            // Item 0 is the pinned player's row because of the Insert(0) above. It gets no click
            // handling in compare mode and swap handling otherwise.
            GameObject _goScrollItem = _scLineupPlayerScrollControl.arrgoItem[0];
            UIFcmLineupPlayerList _scFcmLineupPlayerList = _goScrollItem.GetComponent<UIFcmLineupPlayerList>();
            if (m_nType == 2)
            {
                _scFcmLineupPlayerList.activeClickNone();
            }
            else
                _scFcmLineupPlayerList.activeClickSwap();
            nCurPlayerID = 0;
        }

        _lbPlayerCount.text = ltScrollLineupPlayers.Count + " / " + GameInfo.Instance.stTeamInfo.iMaxPlayerCount;
    }

    /// <summary>
    /// Called by the scroll control for each row it draws. It reads data and state from the two
    /// parallel lists at nItemIndex, so they must stay the same length as the count given to Init.
    /// </summary>
    void linkSetLineUpPlayer(ref GameObject goItem, int nItemIndex)
    {
        CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 sPlayerInof = ltScrollLineupPlayers[nItemIndex];
        UIFcmLineupPlayerList _scFcmLineupPlayerList = goItem.GetComponent<UIFcmLineupPlayerList>();
        _scFcmLineupPlayerList.setLineUpPlayerList(sPlayerInof, m_eListClickType);
        PlayerLineUpState ePlayerLineUpState = ltePlayerLineUpState[nItemIndex];
        switch (ePlayerLineUpState)
        {
            case PlayerLineUpState._DETAIL:
                _scFcmLineupPlayerList.activeDetail();
                break;
            case PlayerLineUpState._SWAP:
                _scFcmLineupPlayerList.activeSwap();
                break;
            case PlayerLineUpState._NONE:
                _scFcmLineupPlayerList.activeNone();
                break;
        }

        if (sPlayerInof.Equals(sCurTargetTeamInfoplayer))
            _scFcmLineupPlayerList.activeSpriteClick(true);
        else
            _scFcmLineupPlayerList.activeSpriteClick(false);
    }

    /// <summary>
    /// Only lineup mode writes back. Each entry in the working copy is handed to
    /// TeamManagementMGR.I.setLineupPlayer.
    /// </summary>
    public void eventUpdateFormation()
    {
        if (LineupType != 0)
            return;

        foreach (CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 TeamInfoPlayer in ltRenewTeamInfoPlayers)
        {
            TeamManagementMGR.I.setLineupPlayer(TeamInfoPlayer);
        }
    }

    /// <summary>
    /// Replaces every working-list entry whose iPlayerID matches player, and skips null slots.
    /// Entries already placed in ltScrollLineupPlayers are not touched.
    /// </summary>
    public static void setLineupPlayer(CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 player)
    {
        for (int i = 0; i < ltRenewTeamInfoPlayers.Count; ++i)
        {
            if (ltRenewTeamInfoPlayers[i] == null)
                continue;

            if (player.iPlayerID == ltRenewTeamInfoPlayers[i].iPlayerID)
                ltRenewTeamInfoPlayers[i] = player;
        }
    }

    /// <summary>
    /// The display state for each row, indexed in step with ltScrollLineupPlayers.
    /// </summary>
    public static List<PlayerLineUpState> ltePlayerLineUpState = new List<PlayerLineUpState>();
    public static List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2> ltScrollLineupPlayers = new List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2>();

    /// <summary>
    /// Marks the rows that may swap with sExcludePlayerInfo as _SWAP and then redraws. Rows that
    /// fail a rule keep their earlier state. Tactics mode changes nothing, and compare mode marks
    /// every other row.
    /// </summary>
    public static void activeSwapLineUpPlayerList(CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 sExcludePlayerInfo)
    {
        if (LineupType == 1)
            return;

        int nIndexSquadType = (int)TeamManagementMGR.I.SquadType;
        for (int i = 0; i < ltScrollLineupPlayers.Count; ++i)
        {
            CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 sPlayerInfo = ltScrollLineupPlayers[i];

            if (sPlayerInfo.Equals(sExcludePlayerInfo))
                continue;

            if (LineupType == 2)
            {
                ltePlayerLineUpState[i] = PlayerLineUpState._SWAP;
                continue;
            }

            // Goalkeepers pair only with goalkeepers, and outfield players only with outfield
            // players.
            if (sExcludePlayerInfo.eBestPosAbType == FCMGameCommon.E_PlayerPosAbType.PLAYER_POS_AB_TYPE_GK && sPlayerInfo.eBestPosAbType != FCMGameCommon.E_PlayerPosAbType.PLAYER_POS_AB_TYPE_GK)
                continue;

            if (sExcludePlayerInfo.eBestPosAbType != FCMGameCommon.E_PlayerPosAbType.PLAYER_POS_AB_TYPE_GK && sPlayerInfo.eBestPosAbType == FCMGameCommon.E_PlayerPosAbType.PLAYER_POS_AB_TYPE_GK)
                continue;

            int nPlayerLineupIdx = sPlayerInfo.aiTeamFormtIndex[nIndexSquadType];
            int nExcludePlayerLineupIdx = sExcludePlayerInfo.aiTeamFormtIndex[nIndexSquadType];
            // 라인업 내의 선수와 스왑 시킬 경우 조건 비교
            if (nExcludePlayerLineupIdx < 18)
            {
                // 타겟(스왑시킬) 선수가 수급선수일수 있으므로 먼저 수급 선수인지 판단
                if (sExcludePlayerInfo.iLeftContractDays == 0)  // 타겟 선수가 수급선수이면
                {
                    if (nPlayerLineupIdx < 100)  // 라인업내 선수 리스트중 수급선수가 있어서는 안됨
                        continue;

                    if (sPlayerInfo.iLeftContractDays == 0)  // 수급 선수와 수급 선수 스왑하지 못하게 막음
                        continue;

                    if (AMisc.getIsLineupLicensePlayer(sPlayerInfo.iLicenseNumber, nIndexSquadType))
                        continue;
                }
                else // 타겟 선수가 수급선수가 아니면
                {
                    if (sPlayerInfo.iLeftContractDays == 0) // 리스트 내의 선수가 수급 선수면
                        continue;

                    if (nPlayerLineupIdx == 100)    // 벤치에 있는 선수가
                    {
                        if (sPlayerInfo.iLicenseNumber != sExcludePlayerInfo.iLicenseNumber && AMisc.getIsLineupLicensePlayer(sPlayerInfo.iLicenseNumber, nIndexSquadType)) // 현재 라인업에 있는 면허선수보다, 스왑할 선수가 스왑시킬 면허가 아니면 스왑 불가
                            continue;
                    }
                }

                // Example: the selected player is in slot 5 with 30 contract days and license 0. A
                // bench candidate in slot 100 with license 0 and iMaxCostLevel 1 is dropped here.
                // The same candidate with iMaxCostLevel 2 is marked _SWAP.
                if (nPlayerLineupIdx == 100 && sPlayerInfo.iLicenseNumber == 0 && sPlayerInfo.iMaxCostLevel == 1)    // 스왑 가능한 리스트 리스트에서 일반을 제외
                    continue;

                ltePlayerLineUpState[i] = PlayerLineUpState._SWAP;
                continue;
            }
            else // 라인업 내의 선수가 아니 리스트(벤치, 수급)의 선수들과 스왑 시킬 경우 조건 비교
            {
                // A selected player with license 0 and iMaxCostLevel 1 can't swap with anyone from
                // this branch, so every row keeps its state.
                if (sExcludePlayerInfo.iLicenseNumber == 0 && sExcludePlayerInfo.iMaxCostLevel == 1)   // 일반 선수이면 스왑 불가
                    continue;

                if (sExcludePlayerInfo.iLeftContractDays == 0)
                    continue;

                if (nPlayerLineupIdx == 100)    // 벤치에 있으면
                    continue;

                if (sPlayerInfo.iLicenseNumber != sExcludePlayerInfo.iLicenseNumber && AMisc.getIsLineupLicensePlayer(sExcludePlayerInfo.iLicenseNumber, nIndexSquadType)) // 현재 라인업에 있는 면허선수보다, 스왑할 선수가 스왑시킬 면허가 아니면 스왑 불가
                    continue;

                ltePlayerLineUpState[i] = PlayerLineUpState._SWAP;
            }
        }
        m_Ins._scLineupPlayerScrollControl.UpdateShow();
    }

    /// <summary>
    /// Puts every row back to _DETAIL except the excluded one, which keeps whatever state it had.
    /// </summary>
    public static void activeDetailLineupPlayerList(CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 sExcludePlayerInfo)
    {
        for (int i = 0; i < ltScrollLineupPlayers.Count; ++i)
        {
            CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 sPlayerInfo = ltScrollLineupPlayers[i];

            if (sPlayerInfo.Equals(sExcludePlayerInfo))
                continue;
            ltePlayerLineUpState[i] = PlayerLineUpState._DETAIL;
        }
        m_Ins._scLineupPlayerScrollControl.UpdateShow();
    }

    /// <summary>
    /// Sets all rows to _NONE, including any pinned or selected row.
    /// </summary>
    public static void activeNoneLineupPLayerList()
    {
        for (int i = 0; i < ltePlayerLineUpState.Count; ++i)
        {
            ltePlayerLineUpState[i] = PlayerLineUpState._NONE;
        }
        m_Ins._scLineupPlayerScrollControl.UpdateShow();
    }
}
