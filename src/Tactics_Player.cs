/*
 * Shows the current squad's lineup as player cards on a grid of position slots, and lets the user
 * open one player's personal attack or defence tactics or set an overlap position. OnShow builds
 * the cards from GameInfo's lineup and Tactics_Mgr's formation. The cards call back into this
 * object by method name, and those handlers switch tabs, open the player popup or show the
 * reference-position buttons that OnClickRefPos handles. While the lineup scene is active, Update
 * recomputes every frame whether to show the captain warning. It does this by comparing
 * captain-licensed starters against the captain decoded from the stored formation.
 */
using UnityEngine;
using static FCMGameCommon;
using static CommonUITeamanagement;
using vsmMatchFormation;
using System.Collections.Generic;
using System;

public class Tactics_Player : MonoBehaviour
{
    const int PRIVATETACTIC_ATT_MAX = 15;
    const int PRIVATETACTIC_DEF_MAX = 8;
    public UISprite[] aSprAtt, aSprDef;
    public GameObject[] goTap;
    public GameObject goCard, goPositionGroup;
    /// <summary>
    /// Position slots are indexed by line * 5 + seq, and index 25 is the goalkeeper slot, so at
    /// least 26 entries are expected.
    /// </summary>
    public Transform[] goPosition;
    public UIFcmLineupPlayerList lpPlayer;
    public UIGrid goGrid;
    public GameObject goTacticsBar;
    public GameObject _goCaptainWarning;
    /// <summary>
    /// OnShow loads this lineup and the captain checks read it, so those checks rely on OnShow
    /// having run first and on the list holding at least 11 players.
    /// </summary>
    List<S_TeamManagement_TeamInfo_PlayerList_V2> lPlayer;

    private void Start()
    {

    }

    private void Update()
    {
        if (Home_Tactics.isLineupScene)
        {
            // While any popup is open the warning is hidden and the per-frame captain check is
            // skipped.
            if(PopupManager.getEnablePopupCCount() >= 1)
            {
                _goCaptainWarning.SetActive(false);
                return;
            }
            captainMSG();
        }
        else
        {
            _goCaptainWarning.SetActive(false);
        }

    }

    private void OnEnable()
    {
        // Each enable starts on the lineup tab (0) with the personal tactics tab (1) hidden.
        goTap[0].SetActive(true);
        goTap[1].SetActive(false);
    }

    private void OnDisable()
    {
        Tactics_Mgr.I.TacticsMenu.BottomBtnShow(false, true);
        Tactics_Mgr.I.TacticsMenu.goTopButtonAttDef.SetActive(false);
    }

    void initLineupPosition()
    {
        foreach(Transform tr in goPosition)
        {
            AMisc.ClearTransform(tr);
        }
    }

    void initSimpleStrategyOption()
    {
        // aSprDef is indexed with aSprAtt's length, so both arrays need the same length.
        for (int i = 0; i < aSprAtt.Length; i++)
        {
            aSprAtt[i].gameObject.SetActive(false);
            aSprDef[i].gameObject.SetActive(false);
        }
    }

    public void OnShow()
    {
        S_TeamManagement_TeamInfo_V2 courTeamInfo = GameInfo.Instance.stManagementTeamInfo;
        initLineupPosition();
        initSimpleStrategyOption();
        // The position group is made active before the cards are built because
        // GetComponentsInChildren below skips inactive objects and would otherwise miss its
        // buttons. It is hidden again after the loop.
        goPositionGroup.gameObject.SetActive(true);

        lPlayer = GameInfo.Instance.getLineup(Tactics_Mgr.I.SquadType, true);

        foreach (S_TeamManagement_TeamInfo_PlayerList_V2 info in lPlayer)
        {
            GameObject go = Instantiate(goCard) as GameObject;
            // The player's formation slot for the current squad selects both its location and its
            // overlap entry.
            int index = info.aiTeamFormtIndex[(int)Tactics_Mgr.I.SquadType];
            FmtLocation loc = Tactics_Mgr.I.m_fmt.loc_normal[index];
            Transform trParent = getLineUpPosition(loc.line, loc.seq);
            go.transform.parent = trParent;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;

            UIFcmLineUpSmallCard componet = go.GetComponent<UIFcmLineUpSmallCard>();
            // The three strings name this class's handlers, which the card calls for detail
            // tactics, player info and overlap.
            componet.setLineUpPlayerInfo(gameObject, "OnPlayerDetailTactics", "OnPlayerInfo", "OnPlayerOverlap", info, true);

            FmtOverlapping over = Tactics_Mgr.I.m_fmt.overlap[index];
            // Cards with an overlap draw a line from the normal location to the overlap location;
            // cards without one hide the overlap sprite.
            if (over.ovrType != EFmtOverlapType.eFmtOvrTypeNone)
            {
                componet.setOverlapLine(Tactics_Mgr.I.m_fmt.loc_normal[index],
                    Tactics_Mgr.I.m_fmt.overlap[index].ovrLoc);
            }
            else
            {
                componet._spriteOverlap.gameObject.SetActive(false);
            }
            componet.setLineUpFmt(loc);

            //SET OVERLAP POS
            UIImageButton[] btn = goPositionGroup.GetComponentsInChildren<UIImageButton>();
            componet.setOverRefPosArray(goPositionGroup, btn);
        }

        // The chosen simple strategy options index straight into the sprite arrays, so each option
        // must be below the array length.
        aSprAtt[Tactics_Mgr.I.m_fmt.iAtkSimpleStrategyOption].gameObject.SetActive(true);
        aSprDef[Tactics_Mgr.I.m_fmt.iDefSimpleStrategyOption].gameObject.SetActive(true);
        goPositionGroup.gameObject.SetActive(false);

        Tactics_Mgr.I.TacticsMenu.BottomBtnShow(true, false);
        Tactics_Mgr.I.TacticsMenu.goTopButtonAttDef.SetActive(false);

        captainMSG();
    }

    void captainMSG()
    {
        bool captExist = false;
        int iEnchant = 0;
        int captInChat = getRegistredCaptainId(ref iEnchant);
        int[] captArray = getCaptainInStarting();
        // The warning shows only when at least one captain-licensed starter exists and none of
        // them has the registered captain's id. With no such starter it stays hidden.
        if (captArray.Length > 0)
        {
            captExist = true;
            for (int i = 0; i < captArray.Length; i++)
            {
                if (captArray[i] == captInChat)
                {
                    captExist = false;
                    break;
                }
            }
        }

        _goCaptainWarning.SetActive(captExist);
    }

    int getRegistredCaptainId(ref int nEnchant)
    {
        FmtFormation cmdFmt = new FmtFormation();

        byte[] formationText = new byte[1024];
        byte[] attackPrivateTactic = new byte[1024];
        byte[] defensePrivateTactic = new byte[1024];
        byte[] keepPrivateTactic = new byte[1024];

        for (int i = 0; i < 1024; ++i)
        {
            formationText[i] = GameInfo.Instance.stManagementTeamInfo.formationTextEncoded[(int)Tactics_Mgr.I.SquadType, i];
        }

        //private offensive
        FmtFormation attackFmt = AMisc.FmtDecodeFormation(attackPrivateTactic, false);
        //private defensive
        FmtFormation defenseFmt = AMisc.FmtDecodeFormation(defensePrivateTactic, false);
        //private keep
        FmtFormation keepFmt = AMisc.FmtDecodeFormation(keepPrivateTactic, false);

        //formation
        cmdFmt = AMisc.FmtDecodeFormation(formationText, false);

        uint uiCaptain = cmdFmt.iKeyPlayerUniqueIndex[(int)E_ATTACK_TACTIC_TYPE.VATTACKDURDEFAULT];
        if (uiCaptain == 9999u)
        {
            return (int)uiCaptain;
        }

        ushort usCaptainIndex = (ushort)(cmdFmt.iKeyPlayerUniqueIndex[(int)E_ATTACK_TACTIC_TYPE.VATTACKDURDEFAULT]);
        byte vLine = (byte)(usCaptainIndex & 0x00ff);			// formation default
        byte vSeq = (byte)(usCaptainIndex >> 8);
        int iFmtIndex = 1;
        int playerNo = 0;
        for (int i = 0; i < 11; i++)
        {
            if (vLine != (int)cmdFmt.loc_normal[i].line || vSeq != (int)cmdFmt.loc_normal[i].seq)
            {
                continue;
            }

            for (int j = 0; j < GameInfo.Instance.listTeamInfoPlayers.Count; ++j)
            {
                iFmtIndex = lPlayer[j].aiTeamFormtIndex[(int)Tactics_Mgr.I.SquadType];
                if (i == iFmtIndex)
                {
                    playerNo = lPlayer[j].iPlayerID;
                    nEnchant = lPlayer[j].iEnchantLevel;
                    break;
                }
            }
        }

        return playerNo;
    }

    /// <summary>
    /// Collects the ids of captain-licensed players among the first 11 lineup entries, then cuts
    /// the array at the first zero. For example, captains 501 and 732 give [501, 732]; a player id
    /// of 0 would end the list early.
    /// </summary>
    int[] getCaptainInStarting()
    {
        int[] captInStarting = new int[11];
        int playNum = 0;
        for (int i = 0; i < 11; i++)
        {
            if (lPlayer[i].eLicenseType == E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_CAPTAIN_V2)
            {
                S_TeamManagement_TeamInfo_PlayerList_V2 captain = lPlayer[i];
                captInStarting[playNum++] = captain.iPlayerID;
            }
        }

        int[] renewCapt = new int[captInStarting.Length];
        int loopNum = 0;
        for(loopNum=0; loopNum<captInStarting.Length; ++loopNum )
        {
            if (captInStarting[loopNum] == 0)
            {
                break;
            }
        }

        renewCapt = new int[loopNum];
        for(int i=0; i<loopNum;++i)
        {
            renewCapt[i] = captInStarting[i];
        }

        return renewCapt;
    }

    /// <summary>
    /// Goalkeepers go to slot 25. Any other location uses line * 5 + seq, so a line value of 2 and
    /// a seq value of 3 give slot 13.
    /// </summary>
    Transform getLineUpPosition(EFmtLocVertical eVert, EFmtLocHorizontal eHori)
    {
        Transform tr = null;
        if (EFmtLocVertical.eFmtLocVerticalGK == eVert)
        {
            tr = goPosition[25];
        }
        else
        {
            tr = goPosition[((int)eVert * 5) + (int)eHori];
        }
        return tr;
    }

    /// <summary>
    /// Rebuilds the personal tactic bars for the selected card's player, with 15 attack bars or 8
    /// defence bars depending on isPlayerTacticsAttack. Each bar gets the entries of structIndex
    /// and privateIndex at the same position, so the two arrays must stay equal in length and
    /// order.
    /// </summary>
    private void SetPersonalTacticsList()
    {
        AMisc.ClearTransform(goGrid.transform);
        int sPlayerIndex = UIFcmLineUpSmallCard.scCurLineUpSmallCard.teamPlayerInfo.aiTeamFormtIndex[(int)Tactics_Mgr.I.SquadType];
        int[] structIndex = null;
        int[] privateIndex = null;
        //If true Attack. False Defence
        if(Tactics_Mgr.I.isPlayerTacticsAttack)
        {
            structIndex = new int[] { 2065, 2070, 2076, 2079, 2341, 2083, 2087, 2093, 2091, 2092, 2342, 2347, 2348, 2349, 2124 };
            privateIndex = new int[] { 0, 1, 2, 3, 9, 4, 5, 6, 7, 8, 10, 11, 12, 13, 28 };
        }
        else
        {
            structIndex = new int[] { 2096, 2102, 2105, 2111, 2112, 2115, 2120, 2123 };
            privateIndex = new int[] { 20, 21, 22, 23, 24, 25, 26, 27 };
        }

        for (int i = 0; i < structIndex.Length; i++)
        {
            GameObject go = Instantiate(goTacticsBar) as GameObject;
            go.transform.parent = goGrid.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            UITacticsPersonalTactics comp = go.GetComponent<UITacticsPersonalTactics>();
            comp.SetData(structIndex[i], sPlayerIndex, privateIndex[i]);
        }
        goGrid.Reposition();
    }

    public void OnTacticshow(bool bActive)
    {
        S_TeamManagement_TeamInfo_PlayerList_V2 playerInfo = UIFcmLineUpSmallCard.scCurLineUpSmallCard.teamPlayerInfo;
        // Tabs only swap while the tactics tab is already showing. The top attack/defence button
        // follows that tab, and the lineup tab button shows its opposite.
        if (goTap[1].activeSelf)
        {
            goTap[1].SetActive(bActive);
            goTap[0].SetActive(!bActive);
        }

        Tactics_Mgr.I.TacticsMenu.goTopButtonAttDef.SetActive(goTap[1].activeSelf);
        Tactics_Mgr.I.TacticsMenu.goLineUpTap.SetActive(!goTap[1].activeSelf);
        
        // The content below only changes for the player Tactics_Mgr has selected; for any other
        // card the tab state set above still applies.
        if (playerInfo.iPlayerID != Tactics_Mgr.I.PlayerID)
        {
            return;
        }

        if (bActive)
        {
            lpPlayer.setLineUpPlayerList(playerInfo, UIFcmLineupPlayerList.ClickType._TACTICS);
            // The scroll panel is reset before the bars are rebuilt, so the new list starts from
            // the panel's reset position.
            UIDraggablePanel draggablePanel = goGrid.transform.parent.GetComponent<UIDraggablePanel>();

            if (draggablePanel != null)
            {
                draggablePanel.ResetPosition();
            }
            SetPersonalTacticsList();

            TutorialManager.showInitialTutorial(TutorialManager.TutorialType._PERSONAL_TACTICS, null, 0.3f);
            Tactics_Mgr.I.TacticsMenu._btActiveHelp.setActive(true);
        }
        else
        {
            Tactics_Mgr.I.TacticsMenu._btActiveHelp.setActive(false);
        }
    }

    void OnClickBG()
    {
        UIFcmLineUpToolTip.cancelLineUpToolTip();
    }

    void OnPlayerInfo()
    {
        // Ignored unless the tapped card belongs to Tactics_Mgr's current player.
        if (UIFcmLineUpSmallCard.scCurLineUpSmallCard.teamPlayerInfo.iPlayerID != Tactics_Mgr.I.PlayerID)
        {
            return;
        }
        PopupPlayerInfo pop = PopupManager.popupBasic<PopupPlayerInfo>(PopupManager.PopupType._COMMON_PLAYER_INFO, CommonTextData.I.getGameText(4109));
        pop.setPlayerInfoBase(UIFcmLineUpSmallCard.scCurLineUpSmallCard.teamPlayerInfo);
        UIFcmLineUpToolTip.cancelLineUpToolTip();
    }

    void OnPlayerDetailTactics()
    {
        Debug.Log("OnPlayerDetailTactics");
        // Tab 1 is activated first so that OnTacticshow's check sees it active and keeps it shown.
        // Clearing isLineupScene afterwards makes Update hide the captain warning.
        goTap[1].SetActive(true);
        goTap[0].SetActive(false);
        OnTacticshow(true);

        UIFcmLineUpToolTip.cancelLineUpToolTip();
        Home_Tactics.isLineupScene = false;
    }

    void OnPlayerOverlap()
    {
        // Shows the reference-position buttons; the user's choice comes back through
        // OnClickRefPos.
        goPositionGroup.SetActive(true);
        UIFcmLineUpToolTip.cancelLineUpToolTip();
    }

    void OnClickRefPos(GameObject go)
    {
        FmtLocation loc_overlap = new FmtLocation();
        int index = UIFcmLineUpSmallCard.scCurLineUpSmallCard.teamPlayerInfo.aiTeamFormtIndex[(int)Tactics_Mgr.I.SquadType];
        FmtLocation loc_origin = Tactics_Mgr.I.m_fmt.loc_normal[index];
        for (int i = 0; i < goPosition.Length; i++)
        {
            if(go.name.Contains((i+1).ToString("00")))
            {
                loc_overlap.seq = (EFmtLocHorizontal)(i % 5);
                loc_overlap.line = (EFmtLocVertical)(i / 5);
                break;
            }
        }

        if(loc_origin.line == loc_overlap.line && loc_origin.seq == loc_overlap.seq)
        {
            Tactics_Mgr.I.m_fmt.overlap[index].ovrType = EFmtOverlapType.eFmtOvrTypeNone;
        }
        else
        {
            Tactics_Mgr.I.m_fmt.overlap[index].ovrType = EFmtOverlapType.eFmtOvrTypeAlways;
        }
        UIFcmLineUpSmallCard.scCurLineUpSmallCard.setOverlapLine(loc_origin, loc_overlap);
        goPositionGroup.SetActive(false);
        Tactics_Mgr.I.isOverlap = false;
    }
}
