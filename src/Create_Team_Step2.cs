/*
 * Runs the licence-player step. When enabled, it asks the server for the licence players of the
 * chosen nation and club, but only if either has changed since the last request. The static
 * receive method orders the returned players into a 1-4-4-2 starting eleven followed by the bench,
 * fills the small cards in that order, and publishes through Create_Team's squad list each
 * player's slot in the sorted list, in server order. The first instance is kept statically so the
 * static receiver can reach its cards. Clicking a card opens that player's info popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using static CommonUIMain;
using static CommonUITeamanagement;

public class Create_Team_Step2 : MonoBehaviour
{
    /// <summary>
    /// The first instance to wake. recvCreateTeamLicensePlayerList reaches the card array through
    /// it, so it must be set before a player list arrives.
    /// </summary>
    private static Create_Team_Step2 m_Ins = null;
    /// <summary>
    /// Orders by cost level, highest first. Equal costs compare as 0, and List.Sort does not keep
    /// their original order.
    /// </summary>
    public class sortCostType : IComparer<S_TeamCreation_PlayerList_V2>
    {
        public int Compare(S_TeamCreation_PlayerList_V2 a, S_TeamCreation_PlayerList_V2 b)
        {
            if( a.iCostLevel > b.iCostLevel )
                return -1;
            else if (a.iCostLevel < b.iCostLevel)
                return 1;

            return 0;
        }
    }

    /// <summary>
    /// Sorted player list. Card i shows entry i, and eventClickViewPlayer relies on that.
    /// </summary>
    private static List<S_TeamCreation_PlayerList_V2> ltSortPlayerList = new List<S_TeamCreation_PlayerList_V2>();

    public UIObjectLabelBtn _objectPrevLabelBtn;
    public UIObjectLabelBtn _objectNextLabelBtn;

    public UIFcmSmallCard[] _arrscFcmSmallCard;

    /// <summary>
    /// Nation and club of the last request. Both start at 0, which is _INIT, so the first enable
    /// after step 1 has chosen a nation sends a request.
    /// </summary>
    private int m_nCurCreateTeamClubID;
    private Create_Team_Step1.CreateTeamNationState m_eCurCreateTeamNationID;

    void Awake()
    {
        if (m_Ins == null)
        {
            m_Ins = this;
        }
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    private void OnEnable()
    {
        initCreateTeamLicensePlayer();

        _objectPrevLabelBtn.gameObject.SetActive(true);
        _objectNextLabelBtn.gameObject.SetActive(true);

        _objectPrevLabelBtn._lbBtnLabel.StringID = 36036;
        _objectNextLabelBtn._lbBtnLabel.StringID = 36037;
    }

    private void initCreateTeamLicensePlayer()
    {
        Debug.Log(Create_Team_Step1._eSelectCreateTeamNationState + "," + Create_Team._UseCreateTeamUnion._nClubID);

        // Returning to this step with the same nation and club keeps the shown list and sends no
        // request.
        if (m_eCurCreateTeamNationID != Create_Team_Step1._eSelectCreateTeamNationState ||
            m_nCurCreateTeamClubID != Create_Team._UseCreateTeamUnion._nClubID)
        {
            m_eCurCreateTeamNationID = Create_Team_Step1._eSelectCreateTeamNationState;
            m_nCurCreateTeamClubID = Create_Team._UseCreateTeamUnion._nClubID;
            eventClickRefreshPlayerList();
        }
    }

    #region Get Sort Start Player List
    private static List<S_TeamCreation_PlayerList_V2> getSortStartPos(List<S_TeamCreation_PlayerList_V2> ltReqPlayerList)
    {
        List<S_TeamCreation_PlayerList_V2> ltSortPosList = new List<S_TeamCreation_PlayerList_V2>();
        ltSortPosList.Clear();

        List<S_TeamCreation_PlayerList_V2> ltForwardPosList = new List<S_TeamCreation_PlayerList_V2>();
        ltForwardPosList.Clear();

        List<S_TeamCreation_PlayerList_V2> ltMidfielderPosList = new List<S_TeamCreation_PlayerList_V2>();
        ltMidfielderPosList.Clear();

        List<S_TeamCreation_PlayerList_V2> ltDefenderPosList = new List<S_TeamCreation_PlayerList_V2>();
        ltDefenderPosList.Clear();

        List<S_TeamCreation_PlayerList_V2> ltGkPosList = new List<S_TeamCreation_PlayerList_V2>();
        ltGkPosList.Clear();

        // Find 포지션별 정렬.
        foreach (S_TeamCreation_PlayerList_V2 data in ltReqPlayerList)
        {
            // Position types below 3 are forwards, 3 to 9 are midfielders, 10 to 14 are defenders,
            // and 15 or above are goalkeepers.
            int nPos = (int)data.iBestPosAbType;

            if (nPos < 3)
            {
                ltForwardPosList.Add(data);
            }
            else if (nPos < 10)
            {
                ltMidfielderPosList.Add(data);
            }
            else if (nPos < 15)
            {
                ltDefenderPosList.Add(data);
            }
            else
            {
                ltGkPosList.Add(data);
            }
        }

        ltForwardPosList.Sort(new sortCostType());
        ltMidfielderPosList.Sort(new sortCostType());
        ltDefenderPosList.Sort(new sortCostType());
        ltGkPosList.Sort(new sortCostType());
        // Find 포지션별 정렬.

        // SetPos.
        ltSortPosList.Add(ltGkPosList[0]);
        ltGkPosList.RemoveAt(0);

        // Four defender, four midfield and two forward slots follow, eleven starters in all. Each
        // slot falls back to another list when its own is empty; for example, with three defenders
        // the fourth defender slot takes the costliest midfielder.
        for (int i = 0; i < 4; i++)
        {
            setAddPosList(ref ltSortPosList,ref ltDefenderPosList, ref ltMidfielderPosList, ref ltForwardPosList);
        }

        for (int i = 0; i < 4; i++)
        {
            setAddPosList(ref ltSortPosList, ref ltMidfielderPosList, ref ltForwardPosList, ref ltDefenderPosList);
        }

        for (int i = 0; i < 2; i++)
        {
            setAddPosList(ref ltSortPosList, ref ltForwardPosList, ref ltMidfielderPosList, ref ltDefenderPosList);
        }

        // Everyone not picked follows as the bench: spare goalkeepers, then defenders, midfielders
        // and forwards, each in cost order. Each received player appears in the result exactly
        // once.
        foreach (S_TeamCreation_PlayerList_V2 data in ltGkPosList)
        {
            ltSortPosList.Add(data);
        }

        foreach (S_TeamCreation_PlayerList_V2 data in ltDefenderPosList)
        {
            ltSortPosList.Add(data);
        }

        foreach (S_TeamCreation_PlayerList_V2 data in ltMidfielderPosList)
        {
            ltSortPosList.Add(data);
        }

        foreach (S_TeamCreation_PlayerList_V2 data in ltForwardPosList)
        {
            ltSortPosList.Add(data);
        }
        // SetPos.

        return ltSortPosList;
    }

    /// <summary>
    /// Moves the head of the first non-empty list into the lineup. Goalkeepers are never a
    /// fallback, and if all three outfield lists are empty the last branch indexes an empty list,
    /// so ten outfield players are needed.
    /// </summary>
    private static void setAddPosList(ref List<S_TeamCreation_PlayerList_V2> ltSortPosList, ref List<S_TeamCreation_PlayerList_V2> ltMainPosList, ref List<S_TeamCreation_PlayerList_V2> ltSubPosList, ref List<S_TeamCreation_PlayerList_V2> ltRestPosList)
    {
        if (ltMainPosList.Count > 0)
        {
            ltSortPosList.Add(ltMainPosList[0]);
            ltMainPosList.RemoveAt(0);
        }
        else if (ltSubPosList.Count > 0)
        {
            ltSortPosList.Add(ltSubPosList[0]);
            ltSubPosList.RemoveAt(0);
        }
        else
        {
            ltSortPosList.Add(ltRestPosList[0]);
            ltRestPosList.RemoveAt(0);
        }
    }
    #endregion

    #region event
    public void eventClickRefreshPlayerList()
    {
        WebImageLoad.ResetPool();
        Create_Team.reqCreateTeamLicensePlayerList(m_eCurCreateTeamNationID, m_nCurCreateTeamClubID);
    }

    public void eventClickViewPlayer(GameObject go)
    {
        // The clicked card's position in _arrscFcmSmallCard equals its index in ltSortPlayerList,
        // because the cards are filled in sorted order.
        int nIndex = 0;
        UIFcmSmallCard scSmallCard = go.GetComponent<UIFcmSmallCard>();
        foreach (UIFcmSmallCard target in _arrscFcmSmallCard)
        {
            if (target.Equals(scSmallCard))
            {
                break;
            }

            nIndex++;
        }

        // The details come from the local licence table by licence number and are converted into
        // the team-management player record that the info popup takes.
        CommonTableData.LicensePlayerData licensePlayerInfo = CommonTableData.I.getLicensePlayerData(ltSortPlayerList[nIndex].iLicenseNumber);
        S_TeamManagement_TeamInfo_PlayerList_V2 playerInfo = PopupPlayerInfoCompare.SwitchPlayerData(licensePlayerInfo.sInfo, licensePlayerInfo.sInfo.licenseNumber);

        PopupPlayerInfo popup = PopupManager.popupBasic<PopupPlayerInfo>(PopupManager.PopupType._COMMON_PLAYER_INFO, CommonTextData.I.getGameText(4109));
        popup.setLicensePlayerInfoBase(playerInfo, true);
    }
    #endregion

    public static void recvCreateTeamLicensePlayerList(List<S_TeamCreation_PlayerList_V2> ltReqPlayerList)
    {
        int nIndex = 0;
        // Stored statically so a later card click can map back to its player.
        ltSortPlayerList = getSortStartPos(ltReqPlayerList);

        UIFcmSmallCard[] arrSmallCard = m_Ins._arrscFcmSmallCard;
        // Card i receives sorted entry i, so the card array must be at least as long as the player
        // list.
        foreach (S_TeamCreation_PlayerList_V2 data in ltSortPlayerList)
        {
            arrSmallCard[nIndex].setSmallPlayerInfo(data);
            nIndex++;
        }

        #region player License List
        List<int> ltnSquadPlayerList = new List<int>();
        ltnSquadPlayerList.Clear();

        // For each player in server order, records that player's index in the sorted list, matched
        // by licence number. Example: server order A, B, C sorted to C, A, B gives 1, 2, 0.
        foreach (S_TeamCreation_PlayerList_V2 data1 in ltReqPlayerList)
        {
            int nIndex2 = 0;
            foreach (S_TeamCreation_PlayerList_V2 data2 in ltSortPlayerList)
            {
                if (data1.iLicenseNumber == data2.iLicenseNumber)
                {
                    ltnSquadPlayerList.Add(nIndex2);
                    break;
                }

                nIndex2++;
            }
        }

        Create_Team._ltnSquadPlayerList = ltnSquadPlayerList;
        #endregion
    }
}
