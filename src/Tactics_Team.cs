/*
 * Shows the current squad's lineup as cards that can't be tapped on per-line position slots, and
 * drives the team-wide simple attack and defence strategy panels. OnShow places the cards, marks
 * the chosen strategy sprites and syncs the private tactic checks through Tactics_Mgr. It then
 * opens the strategy panel if the lineup panel is hidden and ends the loading screen after 0.2
 * seconds. TacticsShow slides the attack and defence panels in or out and ticks the checkbox for
 * the stored option, while OnSelectTactics writes a tapped option back to the formation. Update
 * runs the same captain warning check that Tactics_Player uses.
 */
using UnityEngine;
using static FCMGameCommon;
using static CommonUITeamanagement;
using vsmMatchFormation;
using System.Collections.Generic;

public class Tactics_Team : MonoBehaviour
{
    /// <summary>
    /// Number of simple strategy options per side, which OnSelectTactics matches against names 01
    /// to 06.
    /// </summary>
    const int MAX_TEAM_TACTICS = 6;

    public Transform _trFormationGK;
    /// <summary>
    /// One array of slots per formation line, indexed by seq; the goalkeeper has a single slot.
    /// </summary>
    public Transform[] _arrtrFormationFW, _arrtrFormationAM, _arrtrFormationMF, _arrtrFormationDM, _arrtrFormationDF;

    public UISprite[] aSprAtt, aSprDef;
    public GameObject goCard;
    public GameObject[] goPanel;
    public GameObject _goCaptainWarning;
    List<S_TeamManagement_TeamInfo_PlayerList_V2> lPlayer;

    private void Start()
    {
    }

    private void Update()
    {
        if (Home_Tactics.isLineupScene)
        {
            // While any popup is open the warning is hidden and the per-frame captain check is
            // skipped; outside the lineup scene it is always hidden.
            if (PopupManager.getEnablePopupCCount() >= 1)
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

    }

    private void OnDisable()
    {
        // The panels are reset only while the bottom button bar's local y is at least -5.
        if (Tactics_Mgr.I.TacticsMenu.goBottomButton.transform.localPosition.y >= -5.0f)
        {
            TacticsShow(false, true);
        }

    }

    void initLineupPosition()
    {
        AMisc.ClearTransform(_trFormationGK);
        // The loop bound is the FW array's length, so every other line array must be at least as
        // long.
        for (int i = 0; i < _arrtrFormationFW.Length; i++)
        {
            AMisc.ClearTransform(_arrtrFormationFW[i]);
            AMisc.ClearTransform(_arrtrFormationAM[i]);
            AMisc.ClearTransform(_arrtrFormationMF[i]);
            AMisc.ClearTransform(_arrtrFormationDM[i]);
            AMisc.ClearTransform(_arrtrFormationDF[i]);
        }
    }

    void initSimpleStrategyOption()
    {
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

        lPlayer = GameInfo.Instance.getLineup(Tactics_Mgr.I.SquadType, true);
        foreach (S_TeamManagement_TeamInfo_PlayerList_V2 info in lPlayer)
        {
            GameObject go = Instantiate(goCard) as GameObject;
            FmtLocation loc = Tactics_Mgr.I.m_fmt.loc_normal[info.aiTeamFormtIndex[(int)Tactics_Mgr.I.SquadType]];
            Transform trParent = getLineUpPosition(loc.line, loc.seq);
            go.transform.parent = trParent;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;

            UIFcmLineUpSmallCard componet = go.GetComponent<UIFcmLineUpSmallCard>();
            // Empty handler names give the card no callbacks, and removing its BoxCollider below
            // stops it from receiving taps.
            componet.setLineUpPlayerInfo(gameObject, string.Empty, string.Empty, string.Empty, info, false);

            //SET LINE
            componet.setLineUpFmt(loc);

            BoxCollider component = go.GetComponent<BoxCollider>();
            if (component != null)
            {
                Object.Destroy(component);
            }

        }

        aSprAtt[Tactics_Mgr.I.m_fmt.iAtkSimpleStrategyOption].gameObject.SetActive(true);
        aSprDef[Tactics_Mgr.I.m_fmt.iDefSimpleStrategyOption].gameObject.SetActive(true);

        //Set initial simple tactics chk 
        Tactics_Mgr.I.SetChkPrivateTacticAtt(ref Tactics_Mgr.I.m_fmt, false);
        Tactics_Mgr.I.SetChkPrivateTacticDef(ref Tactics_Mgr.I.m_fmt, false);

        // The strategy panel is opened only when the lineup panel is hidden.
        if (!goPanel[0].activeSelf)
            TacticsShow(true,false);

        // After 0.2 seconds invokeLoadCheck calls PopupManager.SceneLoading(false).
        Invoke("invokeLoadCheck", 0.2f);

        captainMSG();
    }

    void captainMSG()
    {
        // The warning shows when the lineup has captain-licensed starters and none of them matches
        // the captain registered in the formation.
        bool captExist = false;
        int iEnchant = 0;
        int captInChat = getRegistredCaptainId(ref iEnchant);
        int[] captArray = getCaptainInStarting();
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
    /// Ids of captain-licensed players among the first 11 entries, cut at the first zero; lPlayer
    /// must hold at least 11 players.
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
        for (loopNum = 0; loopNum < captInStarting.Length; ++loopNum)
        {
            if (captInStarting[loopNum] == 0)
            {
                break;
            }
        }

        renewCapt = new int[loopNum];
        for (int i = 0; i < loopNum; ++i)
        {
            renewCapt[i] = captInStarting[i];
        }

        return renewCapt;
    }

    /// <summary>
    /// Picks the slot array by line and indexes it by seq; a line outside the six handled cases
    /// returns null.
    /// </summary>
    Transform getLineUpPosition(EFmtLocVertical eVert, EFmtLocHorizontal eHori)
    {
        int hori = (int)eHori;
        Transform parent = null;
        switch (eVert)
        {
            case EFmtLocVertical.eFmtLocVerticalMF:
                parent = _arrtrFormationMF[hori].transform;
                break;
            case EFmtLocVertical.eFmtLocVerticalAM:
                parent = _arrtrFormationAM[hori].transform;
                break;
            case EFmtLocVertical.eFmtLocVerticalDF:
                parent = _arrtrFormationDF[hori].transform;
                break;
            case EFmtLocVertical.eFmtLocVerticalDM:
                parent = _arrtrFormationDM[hori].transform;
                break;
            case EFmtLocVertical.eFmtLocVerticalFW:
                parent = _arrtrFormationFW[hori].transform;
                break;
            case EFmtLocVertical.eFmtLocVerticalGK:
                parent = _trFormationGK;
                break;
        }

        return parent;
    }

    void invokeLoadCheck()
    {
        PopupManager.SceneLoading(false);
    }

    public void OnTacticshow(bool bActive)
    {
        TacticsShow(bActive);
    }

    /// <summary>
    /// When bActive is true, panel 0 is hidden and panel 1 is shown; panel 1 is never hidden here.
    /// The tweens of pl_att and pl_def are reset when bReset is set, and otherwise played forward
    /// to show or backward to hide. When showing, the checkbox named after the option plus one in
    /// two digits is ticked, so attack option 2 ticks check_att_03.
    /// </summary>
    void TacticsShow(bool bActive,bool bReset = false)
    {
        goPanel[0].SetActive(!bActive);

        TweenPosition twPos = null;
        if (bActive)
        {
            goPanel[1].SetActive(bActive);
        }

        Transform subTransform = goPanel[1].transform.FindChild("pl_att");
        if (subTransform != null)
        {
            twPos = subTransform.GetComponent<TweenPosition>();
            if(bReset)
            {
                twPos.Reset();
            }
            else
            {
                twPos.Play(bActive);
            }
            

            // The help button is hidden while the panels are shown and shown again when they
            // close; only the attack branch changes it.
            if(bActive)
            {
                string strChk = "check_att_" + ((int)(Tactics_Mgr.I.m_fmt.iAtkSimpleStrategyOption + 1)).ToString("00");
                subTransform.FindChild(strChk).GetComponent<UICheckbox>().Set(true);
                //set helper button
                Tactics_Mgr.I.TacticsMenu._btActiveHelp.setActive(false);
            }
            else
            {
                Tactics_Mgr.I.TacticsMenu._btActiveHelp.setActive(true);
            }
        }
        subTransform = goPanel[1].transform.FindChild("pl_def");
        if (subTransform != null)
        {
            twPos = subTransform.GetComponent<TweenPosition>();
            if (bReset)
            {
                twPos.Reset();
            }
            else
            {
                twPos.Play(bActive);
            }

            if (bActive)
            {
                string strChk = "check_def_" + ((int)(Tactics_Mgr.I.m_fmt.iDefSimpleStrategyOption + 1)).ToString("00");
                subTransform.FindChild(strChk).GetComponent<UICheckbox>().Set(true);
            }
        }
        

        // The bottom buttons follow the same show and reset flags.
        Tactics_Mgr.I.TacticsMenu.BottomBtnShow(bActive, bReset);
    }

    void OnTacticsShowSelect()
    {
        // Leaving the lineup scene makes Update hide the captain warning before the panel opens.
        Home_Tactics.isLineupScene = false;
        TacticsShow(true);
    }

    /// <summary>
    /// Maps a tapped object whose name holds a two-digit option from 01 to 06 back to a zero-based
    /// option, the reverse of TacticsShow's naming, so check_def_04 sets the defence option to 3.
    /// Names containing att set the attack option and all others set the defence option. The
    /// matching private tactic checks are then updated with true.
    /// </summary>
    void OnSelectTactics(GameObject go)
    {
        for(int i=0; i<MAX_TEAM_TACTICS; i++)
        {
            if(go.name.Contains((i+1).ToString("00")))
            {
                if(go.name.Contains("att"))
                {
                    Tactics_Mgr.I.m_fmt.iAtkSimpleStrategyOption = (byte)(i);
                    Tactics_Mgr.I.SetChkPrivateTacticAtt(ref Tactics_Mgr.I.m_fmt, true);
                }
                else
                {
                    Tactics_Mgr.I.m_fmt.iDefSimpleStrategyOption = (byte)(i);
                    Tactics_Mgr.I.SetChkPrivateTacticDef(ref Tactics_Mgr.I.m_fmt, true);
                }
                break;
            }
        }
    }
}
