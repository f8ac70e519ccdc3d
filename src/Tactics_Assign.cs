/*
 * Shows the assign tab as a fixed set of slots, each holding either a player card with a delete
 * button or an empty off button. Slot i mirrors Tactics_Mgr.I.m_fmt.iKeyPlayerUniqueIndex[i]: 9999
 * means empty, and any other value packs a formation line and sequence that is looked up in the
 * current squad's lineup. Clicking a slot records its index in PopupLineUpPlayer and opens the
 * player list popup. Deleting writes 9999 back and clears the slot.
 */
using UnityEngine;

using System;

public class Tactics_Assign : MonoBehaviour
{
    public UIFcmLineupPlayerList[] apPlayer;
    
    public UIImageButton[] abtnOff;
    public UIImageButton[] abtnDel;

    public UIDraggablePanel dpl;
    
    public GameObject _goCaptainWarning;

    void Start()
    {

    }

    void Update()
    {

    }

    void OnDisable()
    {
        // Rewinds the pick bar when the tab goes away, without playing the tween.
        Tactics_Mgr.I.TacticsMenu.BottomBtnPickShow(false, true);
    }

    /// <summary>
    /// apPlayer must not be longer than iKeyPlayerUniqueIndex. If no lineup player sits at the
    /// decoded spot, the slot shows as empty even though the key value is kept.
    /// </summary>
    public void OnShow()
    {
        PopupLineUpPlayer.LineupType = 1;
        Tactics_Mgr.I.TacticsMenu.BottomBtnPickShow(true);


        dpl.ResetPosition();
        
        for(int i=0;i< apPlayer.Length;i++)
        {
            uint uiValue = Tactics_Mgr.I.m_fmt.iKeyPlayerUniqueIndex[i];
            // LoByte is read as the vertical line and HiByte as the horizontal sequence.
            byte iLoc = CommonBase.LoByte(uiValue);
            byte iSeq = CommonBase.HiByte(uiValue);

            CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 player = (uiValue != 9999) ? getPlayerByFmt((vsmMatchFormation.EFmtLocVertical)iLoc, (vsmMatchFormation.EFmtLocHorizontal)iSeq) : null;
            SetPlayer(i, player);
        }
        _goCaptainWarning.SetActive(false);
    }

    public void OnTacticshow(bool bActive)
    {
    }

    /// <summary>
    /// apPlayer, abtnDel and abtnOff share slot indexes. Any UIPanel on the card is destroyed after
    /// setup.
    /// </summary>
    private void SetPlayer(int iIndex, CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 player)
    {
        bool bActive = (player != null);

        apPlayer[iIndex].gameObject.SetActive(bActive);
        abtnDel[iIndex].gameObject.SetActive(bActive);
        abtnOff[iIndex].gameObject.SetActive(!bActive);

        if (bActive)
            apPlayer[iIndex].setLineUpPlayerList(player, UIFcmLineupPlayerList.ClickType._TACTICS);

        UIPanel panel = apPlayer[iIndex].gameObject.GetComponent<UIPanel>();
        if (panel != null)
        {
            DestroyObject(panel);
        }
    }

    /// <summary>
    /// Writes the key value into m_fmt only; the change reaches the server only through Apply.
    /// </summary>
    public void SetAssign(int iIndex, CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 player, uint uiValue)
    {
        Tactics_Mgr.I.m_fmt.iKeyPlayerUniqueIndex[iIndex] = uiValue;
        SetPlayer(iIndex, player);
    }

    #region notifyMessages
    /// <summary>
    /// go may be a card or an off button; if it matches neither, nAssignID keeps its previous
    /// value.
    /// </summary>
    private void OnSelect(GameObject go)
    {
        for (int i = 0; i < apPlayer.Length; i++)
        {
            if (apPlayer[i].gameObject.Equals(go))
            {
                PopupLineUpPlayer.nAssignID = i;
                break;
            }
        }

        for (int i = 0; i < abtnOff.Length; i++)
        {
            if (abtnOff[i].gameObject.Equals(go))
            {
                PopupLineUpPlayer.nAssignID = i;
                break;
            }
        }

        // The title comes from a sibling label named lb_titleText when one exists, and otherwise
        // from a default text.
        string strPopupTitle = CommonTextData.I.getGameText(CommonTextData.eGameTextID.GID_16068);
        Transform findTitleTransform = go.transform.parent.transform.FindChild("lb_titleText");
        if (findTitleTransform != null)
        {
            strPopupTitle = findTitleTransform.GetComponent<UILabel>().text;
        }

        var frontPlayerInfo = go.GetComponent<UIFcmLineupPlayerList>();
        PopupLineUpPlayer.nCurPlayerID = (frontPlayerInfo != null) ? frontPlayerInfo.teamPlayerInfo.iPlayerID : 0;

        PopupLineUpPlayer.LineupType = 1;
        // Unless the title maps to GID_2162, the popup list is restricted with NOGK; otherwise the
        // previous filter is left as it was.
        if ((CommonTextData.eGameTextID)CommonTableData.I.getGameTextID(strPopupTitle) != CommonTextData.eGameTextID.GID_2162)
            PopupLineUpPlayer.eTeamInfoList_Popup = PopupLineUpPlayer.E_TEAMINFOLIST_POPUP.NOGK;

        PopupManager.popupLineUpPlayerList(strPopupTitle, null);
    }

    private void OnDelete(GameObject go)
    {
        for (int i = 0; i < abtnDel.Length; i++)
        {
            if (abtnDel[i].gameObject.Equals(go))
            {
                SetAssign(i, null, 9999);
                break;
            }
        }
    }
    #endregion


    /// <summary>
    /// Returns the first lineup player whose formation index, mapped through m_fmt.loc_normal,
    /// lands on the given line and seq, or null if none does.
    /// </summary>
    public static CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 getPlayerByFmt(vsmMatchFormation.EFmtLocVertical line, vsmMatchFormation.EFmtLocHorizontal seq)
    {
        var list = GameInfo.Instance.getLineup(Tactics_Mgr.I.SquadType);

        foreach (CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 m_Lineup in list)
        {
            int iFmtIdx = m_Lineup.aiTeamFormtIndex[(int)Tactics_Mgr.I.SquadType];
            vsmMatchFormation.FmtLocation loc = Tactics_Mgr.I.m_fmt.loc_normal[iFmtIdx];
            if (loc.line == line && loc.seq == seq)
                return m_Lineup;
        }

        return null;
    }
}
