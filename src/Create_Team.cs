/*
 * Drives a six-step team-creation scene. It keeps the current step in an enum, and as the player
 * moves forward or back it rewrites the title and slides step panels in and out with position
 * tweens. On load it reads ID filtering data, starts the keep-alive timer and requests the
 * player's team list; a successful reply marks the home scene for a one-time create-team request.
 * Static fields carry the chosen emblem union and the squad order between the step components, and
 * step 2 sends its licence-player request through the static method here. Escape opens a confirm
 * popup whose callback tears down the connection and returns to login.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using static CommonUIMain;
using static FCMGameCommon;

public class Create_Team : BaseScene
{
    /// <summary>
    /// Step order of the scene. Each member's numeric value is also the index into
    /// _arrgoCreateTeam, and that value plus one is the step number shown in the title, so
    /// reordering members changes both.
    /// </summary>
    private enum CreateTeamState
    {
        _SELECT_EMBLEM = 0,
        _SELECT_PLAYERS,
        _USE_8_POTEN_PLAYER,
        _USE_9_POTEN_PLAYER,
        _SELECT_CITY,
        _CREATE_TEAM_END,
    }

    /// <summary>
    /// Current step. It is moved only by eventNextStep and eventPrevStep, and both clamp it to the
    /// enum range.
    /// </summary>
    private CreateTeamState m_eCrateTeamState = CreateTeamState._SELECT_EMBLEM;

    /// <summary>
    /// These are static, so they outlive the scene instance. Step 1 writes the centred emblem's
    /// union here every frame, and step 2 reads its club id from it.
    /// </summary>
    public static UIDataClassGroup.CreateTeamUnion _UseCreateTeamUnion = new UIDataClassGroup.CreateTeamUnion();
    public static S_TeamCreation_City_V2 _dataCreateTeamCity = new S_TeamCreation_City_V2();
    /// <summary>
    /// For each player in the order the server sent them, this holds that player's slot in step 2's
    /// sorted lineup.
    /// </summary>
    public static List<Int32> _ltnSquadPlayerList = new List<Int32>();

    public static S_TeamPreferPlayers _dataTeamPreferPlayers = new S_TeamPreferPlayers();

    public UILabel _lbTitle;
    public GameObject[] _arrgoCreateTeam;

    /// <summary>
    /// Side positions for the panel being left: moving forward it slides out toward _vecPrevStep,
    /// moving back toward _vecNextStep.
    /// </summary>
    public Vector3 _vecNextStep = Vector3.zero;
    public Vector3 _vecPrevStep = Vector3.zero;

    #region idolFoundation
    public static int ipp = 0;
    #endregion

    protected void Awake()
    {
        base.Awake();

        initGameNetLink();

        // StartCoroutine runs the body up to its first yield at once, so the table load happens
        // during Awake. The yield only delays the coroutine's end by one frame.
        StartCoroutine(getIDFilteringData());
    }

    #region inupdate idolFoundation
    IEnumerator getIDFilteringData()
    {
        CommonTableData db = CommonTableData.I;
        db.getIDFilteringData();

        yield return null; 
    }
    #endregion

    protected void Start()
    {
        base.Start();

        // This runs while the field still holds its initial _SELECT_EMBLEM, so the title reads
        // step 1 of 6.
        _lbTitle.text = CommonTextData.I.getGameText(65367) + "( " + (int)(m_eCrateTeamState+1) + " / 6)";

        CommonTimerProcess.I.StartKeepAlive();

        reqCheckMyTeamListV2();

        m_eCrateTeamState = CreateTeamState._SELECT_EMBLEM;
    }

    private void Update()
    {
        updateKey();
    }


    #region event
    public void eventNextStep()
    {
        m_eCrateTeamState++;

        // This is true only when Next is pressed while already on the final step: 5 + 1 = 6 is
        // past _CREATE_TEAM_END, so the team-creation request is sent. The state is then clamped
        // back to 5 and the final step's title and tweens run again.
        if (m_eCrateTeamState > CreateTeamState._CREATE_TEAM_END)
        {
            Create_Team_Step6.reqCreateTeamEnd();
        }

        if (m_eCrateTeamState >= CreateTeamState._CREATE_TEAM_END)
        {
            m_eCrateTeamState = CreateTeamState._CREATE_TEAM_END;
        }

        setTakeStep(m_eCrateTeamState, true);
    }

    public void eventPrevStep()
    {
        m_eCrateTeamState--;

        // Pressing Back on the first step gives -1, which is clamped to 0 before the panels are
        // tweened.
        if (m_eCrateTeamState <= CreateTeamState._SELECT_EMBLEM)
        {
            m_eCrateTeamState = CreateTeamState._SELECT_EMBLEM;
        }

        setTakeStep(m_eCrateTeamState, false);
    }
    #endregion

    #region keycode대체
    protected override void updateKey()
    {
        // BACK 버튼 : Esc = 27
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            popupSceneLogin();
        }
    }
    #endregion

    #region popup
    void popupSceneLogin()
    {
        // Two-button confirm popup with sceneLogin registered as its callback; the message text is
        // set after the popup is created.
        Popup_Alram_Common popup_pfhas_quit_game_confirm = PopupManager.popupBasic<Popup_Alram_Common>(PopupManager.PopupType._COMMON_ALRAM_BTN_02, CommonTextData.I.getGameText(41282), 3119, new EventProcess.EventProcessFunction(sceneLogin), 1068);
        popup_pfhas_quit_game_confirm.SetMessge(CommonTextData.I.getGameText(65474));
    }
    #endregion

    public override void sceneLogin()
    {
        // The login and home request flags are set first. Then sockets, the keep-alive timer and
        // the session are torn down, and only after that does the base class leave the scene.
        _eLoginState = LoginState._RE_LOG_IN;
        Home_Home._eReqState = Home_Home.HomeReqState._ONCE_MY_TEAM_LIST;

        // 접속 종료
        ClientSocketManager.DisconnectAll();
        CommonTimerProcess.I.Dispose();
        GameInfo.Instance.LogOut();

        PopupManager.ClosePopup(PopupManager.PopupType._COMMON_ALRAM_BTN_02);

        base.sceneLogin();
    }

    private void setTakeStep(CreateTeamState createTeamState, bool bNextStep)
    {
        // The enum value is the panel index. _USE_8_POTEN_PLAYER and _USE_9_POTEN_PLAYER share the
        // same title text.
        int nStepIndex = (int)createTeamState;

        switch (createTeamState)
        {
            case CreateTeamState._SELECT_EMBLEM:
                setTakeStepProcess(nStepIndex, CommonTextData.I.getGameText(65367), bNextStep);
                break;
            case CreateTeamState._SELECT_PLAYERS:
                setTakeStepProcess(nStepIndex, CommonTextData.I.getGameText(65171), bNextStep);
                break;
            case CreateTeamState._USE_8_POTEN_PLAYER:
                setTakeStepProcess(nStepIndex, CommonTextData.I.getGameText(36098), bNextStep);
                break;
            case CreateTeamState._USE_9_POTEN_PLAYER:
                setTakeStepProcess(nStepIndex, CommonTextData.I.getGameText(36098), bNextStep);
                break;
            case CreateTeamState._SELECT_CITY:
                setTakeStepProcess(nStepIndex, CommonTextData.I.getGameText(67), bNextStep);
                break;
            case CreateTeamState._CREATE_TEAM_END:
                setTakeStepProcess(nStepIndex, CommonTextData.I.getGameText(36023), bNextStep);
                break;
            default:
                break;
        }
    }

    private void setTakeStepProcess(int nStepIndex, string strTitleName, bool bNextStep)
    {
        _lbTitle.text = strTitleName + "( " + (nStepIndex + 1) + " / 6 )";

        // A green title marks the final step; every other step is white.
        if (m_eCrateTeamState == CreateTeamState._CREATE_TEAM_END)
        {
            _lbTitle.color = new Color(0, 255, 0);
        }
        else
        {
            _lbTitle.color = new Color(255, 255, 255);
        }

        GameObject go_exit_step = null;
        // Going forward, the panel left behind is the one before the new index; going back, it is
        // the one after. Forward moves always land on index 1 or higher and backward moves on 4 or
        // lower, so the neighbour index stays within the six steps.
        if (bNextStep)
        {
            go_exit_step = _arrgoCreateTeam[nStepIndex - 1];
        }
        else
        {
            go_exit_step = _arrgoCreateTeam[nStepIndex + 1];
        }

        if (go_exit_step != null)
        {
            TweenPosition tp1 = go_exit_step.GetComponent<TweenPosition>();
            if (tp1 != null)
            {
                // The exit tween is played in reverse, carrying the old panel from zero out to the
                // side it leaves on.
                tp1.from = bNextStep ? _vecPrevStep : _vecNextStep;
                tp1.to = Vector3.zero;
                tp1.Play(false);
            }
        }

        // The entering panel plays its own tween forward and is activated. Unlike the exit panel,
        // it is not null-checked, so every step panel needs a TweenPosition.
        GameObject go = _arrgoCreateTeam[nStepIndex];
        TweenPosition tp = go.GetComponent<TweenPosition>();
        tp.Play(true);
        go.SetActive(true);
    }

    #region PACKET
    // 1-8 [V2]
    public void reqCheckMyTeamListV2()
    {
        // The V2 request also sends strCPID; reqCheckMyTeamList below sends the same fields
        // without it.
        GameNetST.N.REQUEST2_Init_CheckMyTeamList_V2(GameInfo.Instance.m_isDevLogin, LoginInfo.uiLoginServerBindX, LoginInfo.uiLoginServerIdentity, LoginInfo.strID, LoginInfo.existTeamworldId, LoginInfo.strCPID);
    }

    public void reqCheckMyTeamList()
    {
        GameNetST.N.REQUEST2_Init_CheckMyTeamList(GameInfo.Instance.m_isDevLogin, LoginInfo.uiLoginServerBindX, LoginInfo.uiLoginServerIdentity, LoginInfo.strID, LoginInfo.existTeamworldId);
    }

    public override void RESPONSE2_Init_CheckMyTeamList(Int32 iResult, BitStream val)
    {
        // A non-zero result is dropped without calling the base handler, so the home request state
        // keeps its previous value.
        if (iResult != 0)
        {
            return;
        }

        base.RESPONSE2_Init_CheckMyTeamList(iResult, val);

        // Set after the base handler has processed the list, marking the home scene for a one-time
        // create-team request.
        Home_Home._eReqState = Home_Home.HomeReqState._ONCE_CREATE_TEAM;
    }

    // 0-34
    public static void reqCreateTeamLicensePlayerList(Create_Team_Step1.CreateTeamNationState eCreateTeamNationID, int nCreateTeamClubID)
    {
        // The nation enum is sent as its raw integer, so the member values of
        // CreateTeamNationState become part of the request.
        GameNetST.N.REQUEST2_TeamCreation_LicensePlayerList((int)eCreateTeamNationID, nCreateTeamClubID);
    }

    public virtual void RESPONSE2_TeamCreation_LicensePlayerList(Int32 iResult, BitStream val)
    {
        // Non-zero results are dropped; only successful lists reach the base handler.
        if (iResult != 0)
        {
            return;
        }

        base.RESPONSE2_TeamCreation_LicensePlayerList(iResult, val);
    }
    #endregion
}
