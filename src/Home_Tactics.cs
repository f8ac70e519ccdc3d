/*
 * Drives a tactics screen with three tabs (team, player and assign) that edit one squad's
 * formation held in the Tactics_Mgr singleton. On enable it decodes the stored formation for the
 * current squad into Tactics_Mgr.I.m_fmt. It also registers the team tab's callbacks as the
 * manager's _ShowTab and _ShowTactics delegates, and wires the bottom buttons to OnReset, OnApply
 * and OnCancel by name. Tab buttons swap which of mTT, mTP or mTA those delegates point at, and
 * squad buttons reload m_fmt from a different stored row. Apply sends the encoded formation
 * through Tactics_Mgr, and only the success response writes it back into GameInfo's stored team
 * info.
 */
using UnityEngine;
using System;

public class Home_Tactics : BaseScene
{
    #region define
    /// <summary>
    /// The current tab; _NONE is never assigned anywhere in this class.
    /// </summary>
    public enum TacticsType
    {
        _NONE = 0
        , _TEAM_TACTICS = 1
        ,_PLAYER_TACTICS = 2
        ,_ASSIGN_TACTICS = 3
    }
    #endregion

    #region var
    /// <summary>
    /// The three tab components whose OnShow and OnTacticshow methods become the manager's
    /// delegates in OnShowTab.
    /// </summary>
    public Tactics_Team mTT;
    public Tactics_Player mTP;
    public Tactics_Assign mTA;

    //1~4 라인업 체크박스
    public UICheckbox[] aCBLineup;
    //팀, 개인, 어사인할때만 나오는 설명글
    public UILabel lbInstruction;
    //상단 Att/Def 버튼
    public GameObject goTopButtonAttDef;
    //하단 Reset, Apply, Cancel
    public GameObject goBottomButton;
    //하단 Scrap 선택 / 취소
    public GameObject goBottomButtonPick;
    //팀, 개인, 배정 선택(GOALKEEPER)
    public GameObject goLineUpTap;

    /// <summary>
    /// Static, so it outlives this component. It is set to true on Awake, on bottom-button wiring,
    /// on Cancel and on Apply, and nothing here sets it to false.
    /// </summary>
    public static bool isLineupScene = true;
    /// <summary>
    /// Static, so a newly created screen starts with the previous tab value until OnShowTab sets
    /// it.
    /// </summary>
    public static TacticsType eTacticsCheckType;

    /// <summary>
    /// Read through Tactics_Mgr.I.TacticsMenu in eventClickTutorial to reset scroll positions,
    /// separately from mTP and mTA.
    /// </summary>
    public Tactics_Team _scTacticsTeam;
    public Tactics_Player _scTacticsPlayer;
    public Tactics_Assign _scTacticsAssign;
    #endregion

    #region basic
    protected override void Awake()
    {
        base.Awake();
        initTeamInfo();
        initGameNetLink();
        
        // Registers this screen so that tab components can reach BottomBtnShow and
        // BottomBtnPickShow through the manager, and starts on the first squad type.
        Tactics_Mgr.I.TacticsMenu = this;
        Tactics_Mgr.I.SquadType = CommonUITeamanagement.E_SQUAD_TYPE._1;

        isLineupScene = true;
    }

    protected override void Start()
    {
        base.Start();
    }

    protected override void Update()
    {
        base.Update();
    }

    #endregion

    void OnEnable()
    {
        PopupManager.SceneLoading(false);

        // The stored formation must be decoded before any tab draws, because every tab reads
        // m_fmt.
        getOriFmt();

        // 팀전술 보이기
        Tactics_Mgr.I._ShowTab = null;
        // Clearing _ShowTab first makes the equality check in OnShowTab fail, so the team tab is
        // redrawn even if it was the tab showing when the screen was last disabled.
        OnShowTab(null);

        // 라인업 셋팅
        CommonUITeamanagement.S_TeamManagement_TeamInfo_V2 curTeamIngo = GameInfo.Instance.stManagementTeamInfo;
        // Starts at 1, so checkbox 0 keeps its authored state. The others show only when
        // isFormtOn[i] is exactly 1, and aCBLineup must not be longer than isFormtOn.
        for (int i = 1; i < aCBLineup.Length; i++)
        {
            if (curTeamIngo.isFormtOn[i] == 1)
            {
                aCBLineup[i].gameObject.SetActive(true);
            }
            else
            {
                aCBLineup[i].gameObject.SetActive(false);
            }
        }

        initBottomBtn();
        initBottomBtnPick();


        Tactics_Mgr.I.isEnable = true;
    }

    void OnDisable()
    {
        Tactics_Mgr.I.isEnable = false;
    }

    #region notiFunctions
    // 상단 Team/Player/Assign 탭
    public void OnShowTab(GameObject go)
    {
        // A name containing "01", "02" or "03" picks the team, player or assign tab, and null
        // picks the team tab. A click on a tab that is already current returns before anything
        // changes.
        Tactics_Mgr.OnShowTap onShowTab = null;

        if (go == null)
        {
            onShowTab = new Tactics_Mgr.OnShowTap(mTT.OnShow);
            Tactics_Mgr.I._ShowTactics = new Tactics_Mgr.OnTacticsShow(mTT.OnTacticshow);
            eTacticsCheckType = TacticsType._TEAM_TACTICS;
			TutorialManager.showInitialTutorial(TutorialManager.TutorialType._TEAM_TACTICS, null, 0.3f);
			_btActiveHelp.setActive(true);
        }
        else if (go.name.Contains("01"))
        {
            if (eTacticsCheckType == TacticsType._TEAM_TACTICS)
            {
                return;
            }

            onShowTab = new Tactics_Mgr.OnShowTap(mTT.OnShow);
            Tactics_Mgr.I._ShowTactics = new Tactics_Mgr.OnTacticsShow(mTT.OnTacticshow);
            eTacticsCheckType = TacticsType._TEAM_TACTICS;
			TutorialManager.showInitialTutorial(TutorialManager.TutorialType._TEAM_TACTICS, null, 0.3f);
			_btActiveHelp.setActive(true);
        }
        else if (go.name.Contains("02"))
        {
            if (eTacticsCheckType == TacticsType._PLAYER_TACTICS)
            {
                return;
            }
                
            onShowTab = new Tactics_Mgr.OnShowTap(mTP.OnShow);
            Tactics_Mgr.I._ShowTactics = new Tactics_Mgr.OnTacticsShow(mTP.OnTacticshow);
            eTacticsCheckType = TacticsType._PLAYER_TACTICS;
			_btActiveHelp.setActive(false);
        }
        else if (go.name.Contains("03"))
        {
            if (eTacticsCheckType == TacticsType._ASSIGN_TACTICS)
            {
                return;
            }

            onShowTab = new Tactics_Mgr.OnShowTap(mTA.OnShow);
            Tactics_Mgr.I._ShowTactics = new Tactics_Mgr.OnTacticsShow(mTA.OnTacticshow);
            eTacticsCheckType = TacticsType._ASSIGN_TACTICS;
			TutorialManager.showInitialTutorial(TutorialManager.TutorialType._ASSIGN_TACTICS, null, 0.3f);
			_btActiveHelp.setActive(true);
        }
        

        // Delegates compare by target and method, so this is true when the same tab's OnShow is
        // already registered.
        if (Tactics_Mgr.I._ShowTab == onShowTab) return;

        // Turns the loading overlay on; the methods here that turn it off are OnEnable,
        // OnSceneLoadComplete and OnOk.
        PopupManager.SceneLoading(true);

        goLineUpTap.SetActive(true);
        // A freshly built delegate for mTT.OnShow equals onShowTab only on the team tab, so the
        // instruction label shows only there.
        lbInstruction.gameObject.SetActive((onShowTab == new Tactics_Mgr.OnShowTap(mTT.OnShow)));
        Tactics_Mgr.I._ShowTab = onShowTab;
        Tactics_Mgr.I._ShowTab();

    }

    public override void eventClickTutorial()
    {
        base.eventClickTutorial();
        // The player tab also snaps its grid back to the start, and the assign tab resets its
        // draggable panel.
        switch (eTacticsCheckType)
        {
            case TacticsType._TEAM_TACTICS:
                TutorialManager.showTutorial(TutorialManager.TutorialType._TEAM_TACTICS);
                break;
            case TacticsType._PLAYER_TACTICS:
                TutorialManager.showTutorial(TutorialManager.TutorialType._PERSONAL_TACTICS);
                AMisc.setGridResetPos(Tactics_Mgr.I.TacticsMenu._scTacticsPlayer.goGrid);
                break;
            case TacticsType._ASSIGN_TACTICS:
                TutorialManager.showTutorial(TutorialManager.TutorialType._ASSIGN_TACTICS);
                Tactics_Mgr.I.TacticsMenu._scTacticsAssign.dpl.ResetPosition();
                break;
            default:
                break;
        }
    }

    public void eventTactics(GameObject go)
    {
        // Button names containing _A, _B or _C pick squad 1, 2 or 3. Any other name keeps the
        // current squad, but the formation is still reloaded below.
        if (go.name.Contains("_A"))
            Tactics_Mgr.I.SquadType = CommonUITeamanagement.E_SQUAD_TYPE._1;
        else if (go.name.Contains("_B"))
            Tactics_Mgr.I.SquadType = CommonUITeamanagement.E_SQUAD_TYPE._2;
        else if (go.name.Contains("_C"))
            Tactics_Mgr.I.SquadType = CommonUITeamanagement.E_SQUAD_TYPE._3;

        // Reloading discards any unapplied edits to m_fmt.
        getOriFmt();

        if (Tactics_Mgr.I._ShowTab != null)
            Tactics_Mgr.I._ShowTab();

        // Runs after the redraw. It fills only the personal-tactic cells that are still 0, using
        // the squad's simple attack and defence options.
        Tactics_Mgr.I.SetChkPrivateTacticAtt(ref Tactics_Mgr.I.m_fmt);
        Tactics_Mgr.I.SetChkPrivateTacticDef(ref Tactics_Mgr.I.m_fmt);
    }

    public void eventAttDef(GameObject go)
    {
        // Names containing 01 select attack and names containing 02 select defence; any other name
        // leaves the flag unchanged.
        if (go.name.Contains("01"))
            Tactics_Mgr.I.isPlayerTacticsAttack = true;
        else if (go.name.Contains("02"))
            Tactics_Mgr.I.isPlayerTacticsAttack = false;

        if (Tactics_Mgr.I._ShowTab != null)
            Tactics_Mgr.I._ShowTactics(true);
    }

    private void initBottomBtn()
    {
        // Binds each child, found by fixed name, to this object's OnReset, OnApply or OnCancel
        // through UIButtonMessage. A missing child is skipped.
        Transform tmp = goBottomButton.transform.FindChild("btn_01");
        if (tmp != null)
        {
            UIButtonMessage btnMsg = tmp.GetComponent<UIButtonMessage>();
            btnMsg.target = gameObject;
            btnMsg.functionName = "OnReset";
        }

        tmp = goBottomButton.transform.FindChild("btn_02");
        if (tmp != null)
        {
            UIButtonMessage btnMsg = tmp.GetComponent<UIButtonMessage>();
            btnMsg.target = gameObject;
            btnMsg.functionName = "OnApply";

            isLineupScene = true;
        }

        tmp = goBottomButton.transform.FindChild("btn_red");
        if (tmp != null)
        {
            UIButtonMessage btnMsg = tmp.GetComponent<UIButtonMessage>();
            btnMsg.target = gameObject;
            btnMsg.functionName = "OnCancel";
        }
    }

    private void initBottomBtnPick()
    {
        // The pick bar has only Apply and Cancel, wired to the same handlers as the main bar.
        Transform tmp = goBottomButtonPick.transform.FindChild("btn_blue");
        if (tmp != null)
        {
            UIButtonMessage btnMsg = tmp.GetComponent<UIButtonMessage>();
            btnMsg.target = gameObject;
            btnMsg.functionName = "OnApply";
        }

        tmp = goBottomButtonPick.transform.FindChild("btn_red");
        if (tmp != null)
        {
            UIButtonMessage btnMsg = tmp.GetComponent<UIButtonMessage>();
            btnMsg.target = gameObject;
            btnMsg.functionName = "OnCancel";
        }
    }

    /// <summary>
    /// This only ever activates the bar; hiding is left to the tween played backwards. When bReset
    /// is true the tween is rewound instead of played. The instruction label is shown whenever the
    /// bar is not.
    /// </summary>
    public void BottomBtnShow(bool bActive, bool bReset = false)
    {
        if (bActive)
        {
            goBottomButton.SetActive(bActive);
        }


        TweenPosition tp = goBottomButton.GetComponent<TweenPosition>();

        if (bReset) tp.Reset();
        else tp.Play(bActive);

        lbInstruction.gameObject.SetActive(!bActive);
    }

    public void BottomBtnPickShow(bool bActive, bool bReset = false)
    {
        if (bActive)
        {
            goBottomButtonPick.SetActive(bActive);
        }

        TweenPosition tp = goBottomButtonPick.GetComponent<TweenPosition>();

        if (bReset) tp.Reset();
        else tp.Play(bActive);

        lbInstruction.gameObject.SetActive(!bActive);
    }

    #endregion

    #region NotifyMessages
    /// <summary>
    /// Rebuilds m_fmt from stored data, redraws the tab and keeps the tactics panel open with true.
    /// </summary>
    private void OnReset()
    {
        getOriFmt();

        Tactics_Mgr.I._ShowTab();
        Tactics_Mgr.I._ShowTactics(true);
    }

    /// <summary>
    /// Performs the same reload as OnReset, but closes the panel by passing false.
    /// </summary>
    private void OnCancel()
    {
        getOriFmt();

        Tactics_Mgr.I._ShowTab();
        Tactics_Mgr.I._ShowTactics(false);

        isLineupScene = true;
    }

    /// <summary>
    /// Stored team info is not changed here; that happens only in the server response handler
    /// below.
    /// </summary>
    private void OnApply()
    {
        Tactics_Mgr.I.OnApply();

        Tactics_Mgr.I._ShowTactics(false);

        isLineupScene = true;
    }

    private void OnSceneLoadComplete()
    {
        PopupManager.SceneLoading(false);
    }

    private void OnOk()
    {
        PopupManager.SceneLoading(false);
    }
    #endregion

    #region functions
    /// <summary>
    /// Copies the squad's 1024-byte row out of the two-dimensional formationTextEncoded array and
    /// decodes it into m_fmt. Squad value 0 reads row 0, _2 reads row 1 and _3 reads row 2. Any
    /// other squad leaves m_fmt unchanged.
    /// </summary>
    private void getOriFmt()
    {
        CommonUITeamanagement.S_TeamManagement_TeamInfo_V2 curTeamIngo = GameInfo.Instance.stManagementTeamInfo;

        if ((int)Tactics_Mgr.I.SquadType == 0)
        {
            byte[] abyTmpFormationText = new byte[1024];
            for (int i = 0; i < 1024; ++i)
            {
                abyTmpFormationText[i] = curTeamIngo.formationTextEncoded[0, i];
            }

            Tactics_Mgr.I.m_fmt = AMisc.FmtDecodeFormation(abyTmpFormationText);
        }
        else if (Tactics_Mgr.I.SquadType == CommonUITeamanagement.E_SQUAD_TYPE._2)
        {
            byte[] abyTmpFormationText = new byte[1024];
            for (int i = 0; i < 1024; ++i)
            {
                abyTmpFormationText[i] = curTeamIngo.formationTextEncoded[1, i];
            }

            Tactics_Mgr.I.m_fmt = AMisc.FmtDecodeFormation(abyTmpFormationText);
        }
        else if (Tactics_Mgr.I.SquadType == CommonUITeamanagement.E_SQUAD_TYPE._3)
        {
            byte[] abyTmpFormationText = new byte[1024];
            for (int i = 0; i < 1024; ++i)
            {
                abyTmpFormationText[i] = curTeamIngo.formationTextEncoded[2, i];
            }

            Tactics_Mgr.I.m_fmt = AMisc.FmtDecodeFormation(abyTmpFormationText);
        }

    }

    #endregion

    public override void RESPONSE2_TeamManagement_TeamFormt_Update(int iResult, BitStream val)
    {
        // Any nonzero result returns with the stored info, the UI and the loading overlay left as
        // they were.
        if (iResult != (int)0)
        {
            return;
        }


        byte[] abyTmpFormationText = new byte[1024];

        // Copies the bytes sent by Tactics_Mgr.OnApply into the same row that getOriFmt reads, so
        // later reloads and squad switches see the applied formation.
        if ((int)Tactics_Mgr.I.SquadType == 0)
        {
            for (int i = 0; i < 1024; ++i)
            {
                GameInfo.Instance.stManagementTeamInfo.formationTextEncoded[0, i] = Tactics_Mgr.I.stUseTeamFormt.abyFormationTextEncoded[i];
            }
        }
        else if (Tactics_Mgr.I.SquadType == CommonUITeamanagement.E_SQUAD_TYPE._2)
        {
            for (int i = 0; i < 1024; ++i)
            {
                GameInfo.Instance.stManagementTeamInfo.formationTextEncoded[1, i] = Tactics_Mgr.I.stUseTeamFormt.abyFormationTextEncoded[i];
            }
        }
        else if (Tactics_Mgr.I.SquadType == CommonUITeamanagement.E_SQUAD_TYPE._3)
        {
            for (int i = 0; i < 1024; ++i)
            {
                GameInfo.Instance.stManagementTeamInfo.formationTextEncoded[2, i] = Tactics_Mgr.I.stUseTeamFormt.abyFormationTextEncoded[i];
            }
        }

        // Redraws, then shows a one-button popup whose OnOk callback clears the loading overlay.
        if (Tactics_Mgr.I._ShowTab != null)
            Tactics_Mgr.I._ShowTab();

        Popup_Alram_Common bp = PopupManager.popupBasic<Popup_Alram_Common>(PopupManager.PopupType._COMMON_ALRAM_BTN_01, " ", (int)CommonTextData.eGameTextID.GID_3119, OnOk);
        bp.SetMessge(CommonTextData.I.getGameText(CommonTextData.eGameTextID.GID_41142));
    }
}
