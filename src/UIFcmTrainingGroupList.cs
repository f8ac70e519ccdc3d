/*
 * Drives one row of a training screen: a training card slot, an item slot and up to five player
 * slots, plus labels, buttons and two once-per-second timers. The row's data lives in
 * TeamManagementMGR.I.dicTrainingSchedule under the key getIndex(), which comes from the
 * GameObject's name. Entry 0 of that list holds the training id, item id and start time, and entry
 * n holds the player of slot n. m_aiPlayer mirrors those player ids locally. setTrainingList
 * applies a TrainingState by setting each TrainingSlot's look, the buttons and the timers. Edits
 * set the m_abSlotChange flag; updateData or a start, cancel or delete request then sends the row
 * to the server as slot getIndex()+1 and clears the flag.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// One instance per row; every schedule lookup, change flag and server slot number depends on
/// getIndex(), so the row's GameObject name must contain a digit from 1 to 5.
/// </summary>
public class UIFcmTrainingGroupList : MonoBehaviour
{
    #region // TrainingSlot Struct
    /// <summary>
    /// Groups the child transforms of one clickable slot. Its state is shown only by which child is
    /// active and whether the parent's collider takes clicks.
    /// </summary>
    [Serializable]
    public class TrainingSlot
    {
        /// <summary>
        /// setEnd also stores _TRAINING, so _TRAINING covers both a running and a finished slot;
        /// click handlers only test for _TARGET.
        /// </summary>
        public enum SlotState : int { _LOCK = 0, _OPEN, _TARGET, _TRAINING }

        /// <summary>
        /// The click handlers read this field: _TARGET means the slot holds a card, so a click
        /// removes it instead of opening a picker.
        /// </summary>
        public SlotState _eSlotState;

        /// <summary>
        /// Dereferenced without a null check in every setter below, so it must be assigned in the
        /// inspector.
        /// </summary>
        public Transform _trParent;
        public Transform _trLock;
        public Transform _trOpen;
        /// <summary>
        /// Holds the attached card as its first child; the goTraining, goItem and arrgoPlayers
        /// getters read that child.
        /// </summary>
        public Transform _trTarget;
        public Transform _trTraining;

        #region // SlotState Function
        //--------------------------------------------------------------------------
        // 슬롯 상태변경 - _LOCK(잠김), _OPEN(열림), _TARGET(대상확인), _TRAINING(훈련중)
        //--------------------------------------------------------------------------
        private void setState(bool bIsLock, bool bIsOpen, bool bIsTarget, bool bIsTraining)
        {
            // Each child is optional here, so a slot prefab may omit any of the four markers.
            if (_trLock != null) _trLock.gameObject.SetActive(bIsLock);
            if (_trOpen != null) _trOpen.gameObject.SetActive(bIsOpen);
            if (_trTarget != null) _trTarget.gameObject.SetActive(bIsTarget);
            if (_trTraining != null) _trTraining.gameObject.SetActive(bIsTraining);
        }

        //--------------------------------------------------------------------------
        // 잠김 상태 지정
        //--------------------------------------------------------------------------
        public void setLock()
        {
            // A locked slot takes no clicks and shows no card, so any card still under the target
            // is destroyed.
            if (_trParent.collider != null) _trParent.collider.enabled = false;
            // The child-count check skips the clear call when the slot is already empty.
            if (_trTarget != null && _trTarget.GetChildCount() > 0) AMisc.ClearTransform(_trTarget);
            setState(true, false, false, false);

            _eSlotState = SlotState._LOCK;
        }

        //--------------------------------------------------------------------------
        // 열림 상태 지정
        //--------------------------------------------------------------------------
        public void setOpen()
        {
            // An open slot is clickable but empty, so an old card is removed here as well.
            if (_trParent.collider != null) _trParent.collider.enabled = true;
            if (_trTarget != null && _trTarget.GetChildCount() > 0) AMisc.ClearTransform(_trTarget);
            setState(false, true, false, false);

            _eSlotState = SlotState._OPEN;
        }

        //--------------------------------------------------------------------------
        // TARGET 상태 지정
        //--------------------------------------------------------------------------
        public void setTarget()
        {
            // Unlike setLock and setOpen, this keeps the children of _trTarget, because callers
            // attach the card just before or just after this call.
            if (_trParent.collider != null) _trParent.collider.enabled = true;
            setState(false, false, true, false);

            _eSlotState = SlotState._TARGET;
        }

        //--------------------------------------------------------------------------
        // 훈련 상태 지정
        //--------------------------------------------------------------------------
        public void setTraining(bool bOpen = false)
        {
            // A training slot takes no clicks. _trTarget and _trTraining are used without null
            // checks here, so both must exist.
            if (_trParent.collider != null) _trParent.collider.enabled = false;

            // The slot is empty, so bOpen chooses the look: true shows the open frame under the
            // training marker, false shows the lock. Player slots inside the allowed count pass
            // true, and the ones beyond it pass false.
            if (_trTarget.GetChildCount() == 0)
            {
                if (bOpen) setState(false, true, false, true);
                else setState(true, false, false, false);
            }
            else setState(false, false, true, true);

            // The Spin component under the training marker animates only while training runs;
            // setEnd turns it off again.
            Spin spin = _trTraining.GetComponentInChildren<Spin>();
            if (spin != null) spin.active = true;

            _eSlotState = SlotState._TRAINING;
        }

        //--------------------------------------------------------------------------
        // 훈련 완료 상태 지정
        //--------------------------------------------------------------------------
        public void setEnd()
        {
            if (_trParent.collider != null) _trParent.collider.enabled = false;

            // Same look as setTraining(false), but the spinner stops and the collider stays off.
            if (_trTarget.GetChildCount() == 0) setState(true, false, false, false);
            else setState(false, false, true, true);

            Spin spin = _trTraining.GetComponentInChildren<Spin>();
            if (spin != null) spin.active = false;
            
            // Stored as _TRAINING rather than a separate end state, so a finished slot still
            // refuses the remove-on-click path.
            _eSlotState = SlotState._TRAINING;
        }
        #endregion
    }
    #endregion

    /// <summary>
    /// The order of values matters: checks of the form "&gt;= _TRAINING" treat _TRAINING, _END and
    /// _CANCEL alike as busy. setTrainingList never leaves _CANCEL stored, because it turns it into
    /// _WAIT.
    /// </summary>
    public enum TrainingState : int { _LOCK = 0, _OPEN, _WAIT, _TRAINING, _END, _CANCEL }

    /// <summary>
    /// Player slots 0 and 1 are always usable. An item can open more, up to PLAYER_SLOT_MAX, which
    /// is also the length of m_aiPlayer.
    /// </summary>
    private const int PLAYER_SLOT_BASE = 2;
    private const int PLAYER_SLOT_MAX = 5;

    private TrainingState m_eTrainingState;

    /// <summary>
    /// Set when the slot's usage period runs out while training is still running. TrainingFinish
    /// then locks the slot instead of resetting it to open.
    /// </summary>
    private bool m_bWaitSlotLock = false;

    /// <summary>
    /// Player id per slot, with 0 meaning empty. setRemovePlayer and setTrainingPlayerAttach keep
    /// the filled ids packed at the front.
    /// </summary>
    private int[] m_aiPlayer = new int[PLAYER_SLOT_MAX];
    /// <summary>
    /// Slot being filled next. eventClickPlayer and setData set it, and setTrainingPlayerAttach
    /// reads it and may lower it.
    /// </summary>
    private int m_iPlayerSelectSlot;
    /// <summary>
    /// Extra player slots granted by the current item. OnCancelSlot, OnDeleteSlot and setRemoveItem
    /// reset it to 0.
    /// </summary>
    private int m_nAddPlayerSlot;
    public TrainingState eTrainingState
    {
        get { return m_eTrainingState; }
        set { m_eTrainingState = value; }
    }
    public int[] aiPlayer
    {
        get { return m_aiPlayer; }
    }

    public int m_iTimeRemaining;
    /// <summary>
    /// -1 means no local notification is pending; TrainingCancel cancels the pending one and writes
    /// -1 back.
    /// </summary>
    public int m_iLocalNotiID = -1; //TrainingSlot에 대한 로컬푸시 노티 ID

    public TrainingSlot _slotTraining;
    public TrainingSlot _slotItem;
    public TrainingSlot[] _arrslotPlayers;

    public UILabel _lbAvailable;
    public UILabel _lbTrainingName;
    public UILabel _lbTimeRemaining;
    public UILabel _lbTrainingPercent;
    public UILabel _lbTrainingState;

    public UIImageButton _btnTrainingDetail;
    public UIImageButton _btnTrainingMinus;
    public UIImageButton _btnTrainingPlus;
    public UIImageButton _btnTrainingStart;
    
    public GameObject goTraining
    {
        // Null when no training card is attached; the item getter below follows the same rule.
        get { return _slotTraining._trTarget.GetChildCount() > 0 ? _slotTraining._trTarget.GetChild(0).gameObject : null; }
    }
    public GameObject goItem
    {
        get { return _slotItem._trTarget.GetChildCount() > 0 ? _slotItem._trTarget.GetChild(0).gameObject : null; }
    }
    public GameObject[] arrgoPlayers
    {
        get
        {
            // Builds a new array on every access, with one entry per player slot and null for
            // empty ones, so indexes match _arrslotPlayers.
            List<GameObject> goPlayer = new List<GameObject>();
            goPlayer.Clear();

            foreach (TrainingSlot ts in this._arrslotPlayers)
            {
                GameObject go = ts._trTarget.GetChildCount() > 0 ? ts._trTarget.GetChild(0).gameObject : null;
                goPlayer.Add(go);
            }

            return goPlayer.ToArray();
        }
    }

    private string m_strRemainTime = string.Empty;
    
    void Awake()
    {
    }
    
    void OnEnable()
    {
    }
    /// <summary>
    /// When the row hides with unsaved edits, every entry of m_aiPlayer is given state value 0,
    /// empty entries with id 0 included. The flag is then cleared without sending anything to the
    /// server.
    /// </summary>
    void OnDisable()
    {
        // 데이타가 수정되었고, 저장해야한다면 저장 후에 팀에서 사용중인 선수 정보를 초기화 한다.
        if (TeamManagementMGR.I.m_abSlotChange[getIndex()])
        {
            foreach (int p in m_aiPlayer)
            {
                GameInfo.Instance.setPlayerState(p, GameInfo.ePlayerChangeType._STATE, new int[]{0});
            }
            this.setTrainingChange(false);
        }
        
        // Both timers are stopped by method name, so these strings must match the method names
        // exactly.
        base.CancelInvoke("setProgressTime");
        base.CancelInvoke("setProgressSlotTime");
    }

    //--------------------------------------------------------------------------
    // 시간 표시
    //--------------------------------------------------------------------------
    private void setProgressTime()
    {
        // Runs every second while training. It stops itself when the row has no schedule list or
        // an empty one, and otherwise passes the first entry to checkTrainingSlotState.
        if (false == TeamManagementMGR.I.dicTrainingSchedule.ContainsKey(getIndex()))
        {
            base.CancelInvoke("setProgressTime");
            return;
        }
        
        if (TeamManagementMGR.I.dicTrainingSchedule[getIndex()].Count < 1)
        {
            base.CancelInvoke("setProgressTime");
            return;
        }

        TeamManagementMGR.I.checkTrainingSlotState(this.gameObject, TeamManagementMGR.I.dicTrainingSchedule[getIndex()][0]);
    }

    //--------------------------------------------------------------------------
    // 슬롯사용시간 표시
    //--------------------------------------------------------------------------
    private void setProgressSlotTime()
    {
        // Counts down the slot's usage period every second. A locked row has no period, so the
        // timer stops.
        if (m_eTrainingState == TrainingState._LOCK)
        {
            base.CancelInvoke("setProgressSlotTime");
            return;
        }

        int iIdx = getIndex();
        // Reads entry 0 without a key check, so this timer may only run while the row's schedule
        // exists.
        CommonUITrainingCenter.S_TrainingScheduleList tsl = TeamManagementMGR.I.dicTrainingSchedule[iIdx][0];

        if (tsl.iUseDays > 0)
        {
            // Example: a slot opened at 10:00 with iUseDays = 3 ends three days later at 09:59,
            // because of the one-minute shift.
            DateTime ts_startTime = tsl.timeOpenSlot.GetDateTime().AddMinutes(-1);//베이스넷 서버 컨버팅 분 : 없을수 있음 분오차(보정-1)
            DateTime ts_convertEndTime = ts_startTime.AddDays(tsl.iUseDays);

            // Remaining time in 100-nanosecond ticks, measured against the local clock.
            long ts_remainTime = ts_convertEndTime.Ticks - DateTime.Now.Ticks;

            if(ts_remainTime > 0) //기간내
            {
                TimeSpan gap = new TimeSpan(ts_remainTime);
                    _lbAvailable.text = this.getTrainingSlotRemainString(gap);
            }
            else //기간만료
            {
                // Expired during training: the row keeps running, the label shows the wait
                // message, and m_bWaitSlotLock tells TrainingFinish to lock the slot later.
                if (this.m_eTrainingState == TrainingState._TRAINING)
                {
                    //훈련만기 : 슬롯 대기상태로 전환 
                    _lbAvailable.text = string.Format(CommonTextData.I.getGameText(65027),getIndex()+1);
                    m_bWaitSlotLock = true;                    
                }
                else
                {
                    //대기중 : 12시간 3시간이라도 안채웠을시 모든 정보 초기화
                    TeamManagementMGR.I.dicTrainingSchedule[getIndex()].Clear();
                    TeamManagementMGR.I.dicTrainingSchedule[getIndex()] = null;

                    int i = 0;
                    foreach (int iPlayerID in m_aiPlayer)
                    {
                        // Only real ids go back to _NORMAL, but every array entry is zeroed.
                        if (iPlayerID > 0) GameInfo.Instance.setPlayerState(iPlayerID, GameInfo.ePlayerChangeType._STATE, new int[] { (int)GameInfo.ePlayerState._NORMAL });
                        m_aiPlayer[i] = 0;

                        ++i;
                    }

                    // Locking also hides the buttons and labels; the timer is cancelled just below
                    // in either branch.
                    this.setTrainingList(TrainingState._LOCK);
                }

                base.CancelInvoke("setProgressSlotTime");
            }
        }
        else
        {
            // A period of 0 or less days means the slot has no time limit, so the label is emptied
            // and the countdown ends.
            _lbAvailable.text = string.Empty;
            base.CancelInvoke("setProgressSlotTime");
            return;
        }
    }

    //--------------------------------------------------------------------------
    // UILabel 초기화
    //--------------------------------------------------------------------------
    private void initLable()
    {   
        // Resets the labels for a fresh state. A locked row shows no percent and no buff text.
        _lbAvailable.text = string.Empty;
        _lbTrainingName.text = "Training";
        _lbTimeRemaining.text = getTrainingBuffString();
        _lbTrainingPercent.text = (m_eTrainingState == TrainingState._LOCK) ? string.Empty : "0%";
    }

    //--------------------------------------------------------------------------
    // 사용기간 남은시간 가져오기
    //--------------------------------------------------------------------------
    private string getTrainingSlotRemainString(TimeSpan tspanGapTime)
    {
        // Slot 남은시간 : 
        string strTimeGap = CommonTextData.I.getGameText(9148) + " : ";

        // Picks the largest unit whose total exceeds 1. Days round up and the other units round
        // down. Example: 1 day 2 hours gives 2 days; exactly 60 minutes is not over 1 hour, so it
        // shows 60 minutes. Under one second, the whole string, prefix included, becomes empty.
        if (tspanGapTime.TotalDays > 1) strTimeGap += Math.Ceiling(tspanGapTime.TotalDays).ToString("#") + CommonTextData.I.getGameText(65312);    // 65312 => "일"
        else if (tspanGapTime.TotalHours > 1) strTimeGap += Math.Floor(tspanGapTime.TotalHours).ToString("#") + CommonTextData.I.getGameText(65349);  // 65349 => "시"
        else if (tspanGapTime.TotalMinutes > 1) strTimeGap += Math.Floor(tspanGapTime.TotalMinutes).ToString("#") + CommonTextData.I.getGameText(25077);    // 25077 => "분"
        else if (tspanGapTime.TotalSeconds > 1) strTimeGap += Math.Floor(tspanGapTime.TotalSeconds).ToString("#") + CommonTextData.I.getGameText(38933);   // 38933 => "초"
        else strTimeGap = string.Empty;

        return strTimeGap;
    }

    //--------------------------------------------------------------------------
    // 훈련 버프시간 가져오기
    //--------------------------------------------------------------------------
    private string getTrainingBuffString()
    {
        // Builds the buff text: the summed buff value, then its sources in parentheses. It is
        // empty when locked or when no buff applies.
        if (m_eTrainingState == TrainingState._LOCK) return string.Empty;
        
        // A positive PC-room code adds a fixed 10 to the federation buff value.
        float nPcBuffTime = GameInfo.Instance.stInitMyTeam.iPCRoomCode > 0 ? 10f : 0f;
        float nFedBuffTime = FederationMGR.I.getTrainingBuffTimeValue();
        float nSummBuffTime = nPcBuffTime + nFedBuffTime;

        string strReturn = string.Empty;

        if (nSummBuffTime > 0)
        {
            strReturn = string.Format(CommonTextData.I.getGameText(65022), nSummBuffTime) + "(";
            int nPcBuffType = GameInfo.Instance.stInitMyTeam.iPCRoomCode;
            if (nPcBuffType > 0)
            {
                if (nPcBuffType > 2)
                {
                    // PC-room codes above 2 pick consecutive text ids: code 3 gives 190 and code 4
                    // gives 191. Codes 1 and 2 share text 113.
                    int nTextId = 190 + (nPcBuffType - 3);
                    strReturn += CommonTextData.I.getGameText(nTextId);
                }
                else
                {
                    strReturn += CommonTextData.I.getGameText(113); // PC방 이벤트(113)
                }
            }
            if (nFedBuffTime > 0)
            {
                // The separator appears only when both sources apply. Example: PC code 1 with a
                // federation buff of 5 formats 15 and then lists text 113, ", " and text 27001.
                if (nPcBuffType > 0)
                {
                    strReturn += ", ";
                }
                strReturn += CommonTextData.I.getGameText(27001); //연맹버프
            }
            strReturn += ")";
        }

        return strReturn;
    }
    
    //--------------------------------------------------------------------------
    // 라벨 표시
    //--------------------------------------------------------------------------
    public void setTrainingProgressLabel(string sPercent, string sTimeRemain, int iSecond)
    {
        // The caller passes the percent without its sign, and it is appended here.
        _lbTrainingPercent.text = sPercent + "%";
        _lbTimeRemaining.text = sTimeRemain;
        m_iTimeRemaining = iSecond;
    }
    

    //--------------------------------------------------------------------------
	// UIFcmTrainingGroupList's Index
	//--------------------------------------------------------------------------
    public int getIndex(string sName = "")
	{
		// Returns the first digit from 1 to 5 found in the name, checked in that order, so
		// "Slot12" gives 1. It returns 0 when none is found. Server requests add 1 to this value.
		if(sName.Equals(string.Empty)==true)
		{
			if(this.name.Contains("1")) return 1;
			else if(this.name.Contains("2")) return 2;
			else if(this.name.Contains("3")) return 3;
			else if(this.name.Contains("4")) return 4;
			else if(this.name.Contains("5")) return 5;
		}
		else
		{
			if(sName.Contains("1")) return 1;
			else if(sName.Contains("2")) return 2;
			else if(sName.Contains("3")) return 3;
			else if(sName.Contains("4")) return 4;
			else if(sName.Contains("5")) return 5;
		}
        return 0;
    }

    //--------------------------------------------------------------------------
    // 추가슬롯 갯수 지정
    //--------------------------------------------------------------------------
    public void setAddPlayerSlot(int nItemID)
    {
        // Resets the bonus first, so an id of 0, an unknown item or a non-slot item leaves 0 extra
        // slots.
        m_nAddPlayerSlot = 0;

        CommonTableData.GameItem gi = nItemID == 0 ? null : CommonTableData.I.getGameItemData(nItemID);

        // Only the first parameter is checked here, while getItemAddPlayerCount also checks the
        // second one. The int cast drops any fractional part.
        if (gi != null && gi.nParmaType1 == (int)FCMGameCommon.E_ItemType_V2.ITEM_TYPE_TRAINING_SLOT_ACTIVE_PLAYER)
        {
            m_nAddPlayerSlot = (int)gi.dParmaValue1;
        }
    }

    #region // Event Function
    //--------------------------------------------------------------------------
    // UIFcmTrainingGroupList collider 이벤트
    //--------------------------------------------------------------------------
    public void eventClickTraining()
    {
        // A click on a filled training slot asks to delete the whole row rather than open the
        // picker.
        if (_slotTraining._eSlotState == TrainingSlot.SlotState._TARGET) { eventClickDeleteSlot(null); return; } // 슬롯 삭제
        if (m_eTrainingState >= TrainingState._TRAINING) { Toast.ToastMsg(CommonTextData.I.getGameText(9015), 3f); return; } // Lock 일때만 가능합니다.
        popupTrainingSelect(); // 목록 팝업창 띄우기
    }
    public void eventClickItem()
    {
        if (_slotItem._eSlotState == TrainingSlot.SlotState._TARGET) { setRemoveItem(); return; }
        if (m_eTrainingState >= TrainingState._TRAINING) { Toast.ToastMsg(CommonTextData.I.getGameText(9015), 3f); return; } // Lock 일때만 가능합니다.
        // An item can only be chosen after a training id is stored in entry 0; this reads the
        // row's schedule without a key check.
        if (TeamManagementMGR.I.dicTrainingSchedule[getIndex()][0].iTrainingId > 0) popupItemSelect(); // 목록 팝업창 띄우기
        else Toast.ToastMsg(CommonTextData.I.getGameText(65457), 3f); // 상품카드가 마련 된 상태에서만 가능합니다.
    }
    public void eventClickPlayer(GameObject go)
    {
        int i = 0;
        // Player slot index from the clicked object's name: "04" to "07" map to 1 to 4, and any
        // other name maps to slot 0.
        if (go.name.Contains("04")) i = 1;
        else if (go.name.Contains("05")) i = 2;
        else if (go.name.Contains("06")) i = 3;
        else if (go.name.Contains("07")) i = 4;

        // A filled slot is emptied and the players after it shift forward.
        if (_arrslotPlayers[i]._eSlotState == TrainingSlot.SlotState._TARGET) { setRemovePlayer(i); return; } // 선수 삭제

        // A training card must be attached before players can be picked; that check comes before
        // the busy-state check.
        if (_slotTraining._trTarget.childCount <= 0) Toast.ToastMsg(CommonTextData.I.getGameText(65457), 3f); // 상품카드를 지정해 주세요.
        else if (m_eTrainingState >= TrainingState._TRAINING) { Toast.ToastMsg(CommonTextData.I.getGameText(9015), 3f); return; } // Lock 일때만 가능합니다.
        else { m_iPlayerSelectSlot = i; popupPlayerSelect(m_aiPlayer[m_iPlayerSelectSlot]); }
    }
    public void eventClickDeleteSlot(GameObject go)
    {
		// Opens a two-button confirmation; confirming calls setRemoveTraining, which resets the
		// row to open.
		Popup_Alram_Common popup = PopupManager.popupBasic<Popup_Alram_Common>(PopupManager.PopupType._COMMON_ALRAM_BTN_02, CommonTextData.I.getGameText(41282), 3119, new EventProcess.EventProcessFunction(setRemoveTraining), 1068, null, 0, null, 0, null, null);
        popup.SetMessge(CommonTextData.I.getGameText(65466));
    }
	public void eventClickExpandSlot(GameObject go)
	{
        popupSlotExpand();
	}

    //--------------------------------------------------------------------------
    // 훈련 상태변경시
    //--------------------------------------------------------------------------
    private void OnStateBtn(GameObject go)
    {
        // Handles the start button, and what it does depends on the stored state.
        switch (m_eTrainingState)
        {
        case TrainingState._LOCK:
        case TrainingState._OPEN: return;
        case TrainingState._WAIT:
            int iPlayerCount = 0;
            foreach (int i in m_aiPlayer) { if (i > 0) ++iPlayerCount; }
            if(iPlayerCount < 1)
            {
                // 훈련을 시작하려면 선수가 1명 이상 등록되어 있어야 합니다.
                Toast.ToastMsg(CommonTextData.I.getGameText(9016), 3f);
                return;
            }
            // Cost scales with the filled slots. Example: 3 players and a training cost of 500
            // need 1500 funds.
            int nCost = iPlayerCount * CommonTableData.I.getTrainingData(TeamManagementMGR.I.dicTrainingSchedule[getIndex()][0].iTrainingId).nCost;

            if (GameInfo.Instance.stTeamInfo.i64Fund < nCost)
            {
                Toast.ToastMsg(CommonTextData.I.getGameText(10009), 3f);
                return;
            }
            GameNetST.N.REQUEST2_TrainingCenter_TrainingUpdate(GameInfo.Instance.stInitMyTeam.iTeamId, this.getIndex() + 1, TeamManagementMGR.I.dicTrainingSchedule[getIndex()][0].iTrainingId, TeamManagementMGR.I.dicTrainingSchedule[getIndex()][0].iItemId, iPlayerCount, m_aiPlayer);
            // The fund is lowered and shown at once after the request is sent, without waiting for
            // the server's reply.
            if (nCost != 0)
            {
                // 선수 등록 비용 차감
                GameInfo.Instance.stTeamInfo.i64Fund = GameInfo.Instance.stTeamInfo.i64Fund - nCost;
                TeamManagementMGR.I.m_teamMenu.reflash_Fund_Cash_GoldenBall();
            }
            break;
        case TrainingState._TRAINING:
            // 훈련을 중단하시겠습니까?
            popupTrainingCancel();
            break;
        case TrainingState._END:
            GameNetST.N.REQUEST2_TrainingCenter_TrainingFinish(GameInfo.Instance.stInitMyTeam.iTeamId, this.getIndex()+1);
            break;
        }
        // Reached after a start request, a cancel confirmation popup or a finish request. The
        // change flag is cleared in each of these cases, including the popup case where nothing
        // has been sent yet.
        TeamManagementMGR.I.m_uiRetSlot = this;
        this.setTrainingChange(false);
    }
    private void popupTrainingCancel()
    {
		Popup_Alram_Common popup = PopupManager.popupBasic<Popup_Alram_Common>(PopupManager.PopupType._COMMON_ALRAM_BTN_02, CommonTextData.I.getGameText(41282), 3119, new EventProcess.EventProcessFunction(reqTrainingCancel), 1068, null, 0, null, 0, null, null);
		popup.SetMessge(CommonTextData.I.getGameText(9083));
    }
    private void reqTrainingCancel()
    {
        // The server slot number is one more than getIndex(), as in every request from this row.
        GameNetST.N.REQUEST2_TrainingCenter_TrainingCancel(GameInfo.Instance.stInitMyTeam.iTeamId, this.getIndex()+1);
		PopupManager.ClosePopup(PopupManager.PopupType._COMMON_ALRAM_BTN_02);
    }
    private void OnCancelSlot(GameObject go)
    {
        // A null sender, as from TrainingCancel, runs the reset whatever the state. Players in the
        // two base slots stay, and the rest are removed along with the item.
        if (m_eTrainingState == TrainingState._TRAINING || go == null)
        {
            int nIndex = getIndex();

            int nPlayerCount = 0;
            // Only base-slot players are counted, because extra slots are emptied below and the
            // count sent must match the ids that remain.
            for (int i = 0; i < PLAYER_SLOT_BASE; ++i) { if (m_aiPlayer[i] > 0) ++nPlayerCount; }

            for (int i = PLAYER_SLOT_BASE; i < PLAYER_SLOT_MAX; ++i)
            {
                int nPlayerID = m_aiPlayer[i];
                if (nPlayerID > 0)
                {
                    m_aiPlayer[i] = 0;
                    GameInfo.Instance.setPlayerState(nPlayerID, GameInfo.ePlayerChangeType._STATE, new int[] { (int)GameInfo.ePlayerState._NORMAL });
                    // Each removal at index 2 shifts the later entries down, so index 2 is used
                    // every time. Example: five entries with players in slots 2 to 4 shrink to two
                    // after three removals.
                    if (TeamManagementMGR.I.dicTrainingSchedule[nIndex].Count > PLAYER_SLOT_BASE) TeamManagementMGR.I.dicTrainingSchedule[nIndex].RemoveAt(PLAYER_SLOT_BASE);
                }
            }
            m_nAddPlayerSlot = 0;
            
            // tsl is the stored first entry itself, since entries are edited through the list
            // indexer elsewhere, so the edits below change the schedule directly.
            CommonUITrainingCenter.S_TrainingScheduleList tsl =TeamManagementMGR.I.dicTrainingSchedule[nIndex][0];
            tsl.iItemId = 0;
            
            // 훈련정보 초기화
            tsl.timeStart = new SYSTEMTIME();
            // Stored so the reply path can tell a cancel apart; setTrainingList turns _CANCEL into
            // _WAIT after drawing it.
            m_eTrainingState = TrainingState._CANCEL;

            TeamManagementMGR.I.m_uiRetSlot = this;

            GameNetST.N.REQUEST2_TrainingCenter_TrainingUpdate(GameInfo.Instance.stInitMyTeam.iTeamId, getIndex()+1, tsl.iTrainingId, tsl.iItemId, nPlayerCount, m_aiPlayer);
            setTrainingChange(false);
        }
        // Stopped even when the guard above fails.
        base.CancelInvoke("setProgressTime");
    }
    private void OnDeleteSlot(GameObject go)
    {
        // A null sender, as from setRemoveTraining and TrainingFinish, resets the row whatever its
        // state. It frees all players, returns any item to the inventory and leaves one blank
        // schedule entry.
        if (m_eTrainingState == TrainingState._WAIT || go == null)
        {
            foreach (int p in m_aiPlayer) { if (p > 0) GameInfo.Instance.setPlayerState(p, GameInfo.ePlayerChangeType._STATE, new int[] { (int)GameInfo.ePlayerState._NORMAL }); }
            m_aiPlayer = new int[PLAYER_SLOT_MAX];
            m_nAddPlayerSlot = 0;
            int nIndex = getIndex();
            CommonUITrainingCenter.S_TrainingScheduleList tsl = TeamManagementMGR.I.dicTrainingSchedule[nIndex][0];

            if (tsl.iItemId > 0)
            {
                // Only a real item is returned; TrainingFinish sets the item id to 0 first, so a
                // finished training keeps its item used.
                TeamManagementMGR.I.collectTrainingItem(tsl.iItemId);
            }

            tsl.iTrainingId = 0;
            tsl.iItemId = 0;
            tsl.iPlayerId = 0;
            tsl.iIsPCRoom = GameInfo.Instance.stInitMyTeam.iPCRoomCode;

            tsl.timeStart = new SYSTEMTIME();
            // The list is cut to just the first entry, now blank, and the PC-room code is
            // refreshed.
            TeamManagementMGR.I.dicTrainingSchedule[nIndex].Clear();
            TeamManagementMGR.I.dicTrainingSchedule[nIndex].Add(tsl);
            m_eTrainingState = TrainingState._OPEN;

            TeamManagementMGR.I.m_uiRetSlot = this;

            // Sends zeros for training, item and player count, with the array of zeros made above.
            GameNetST.N.REQUEST2_TrainingCenter_TrainingUpdate(GameInfo.Instance.stInitMyTeam.iTeamId, getIndex()+1, 0, 0, 0, m_aiPlayer);
            setTrainingChange(false);
        }
        base.CancelInvoke("setProgressTime");
    }
    private void setRemoveTraining()
    {
        this.OnDeleteSlot(null);
		PopupManager.ClosePopup(PopupManager.PopupType._COMMON_ALRAM_BTN_02);
    }
    private void setRemoveItem()
    {
        // Removing the item also removes the extra slots it opened, so the players in slots 2 to 4
        // lose them.
        m_nAddPlayerSlot = 0;

        int nIndex = getIndex();
        TeamManagementMGR.I.collectTrainingItem(TeamManagementMGR.I.dicTrainingSchedule[nIndex][0].iItemId);
        TeamManagementMGR.I.dicTrainingSchedule[nIndex][0].iItemId = 0;
        TeamManagementMGR.I.dicTrainingSchedule[nIndex][0].timeStart = new SYSTEMTIME();
        for (int i = PLAYER_SLOT_BASE; i < PLAYER_SLOT_MAX; ++i)
        {
            // Each loop step removes at index 2 while extra entries remain, matching the shift
            // shown in OnCancelSlot.
            if (TeamManagementMGR.I.dicTrainingSchedule[nIndex].Count > PLAYER_SLOT_BASE) TeamManagementMGR.I.dicTrainingSchedule[nIndex].RemoveAt(PLAYER_SLOT_BASE);
            // Runs for slots 2 to 4 whether or not a player is there.
            GameInfo.Instance.setPlayerState(m_aiPlayer[i], GameInfo.ePlayerChangeType._STATE, new int[] { (int)GameInfo.ePlayerState._NORMAL });
            m_aiPlayer[i] = 0;
        }

        _slotItem.setOpen();
        // With the bonus now 0, this locks slot 2 and above again.
        updatePlayerSlot();
        setTrainingChange(true);
        
        TeamManagementMGR.I.checkTrainingSlotState(this.gameObject, TeamManagementMGR.I.dicTrainingSchedule[getIndex()][0]);
    }
    private void setRemovePlayer(int nSlot)
    {
        int i = 0;

        int playerID = m_aiPlayer[nSlot];
        List<GameObject> oldgoPlayer = new List<GameObject>();
        oldgoPlayer.Clear();
        // Shifts later ids one step forward until the next empty slot. Example: {11,22,33,0,0}
        // with slot 0 removed gives {22,33,0,0,0}, i = 2, and the cards of slots 1 and 2 are moved
        // into slots 0 and 1.
        for (int j = nSlot; j < m_aiPlayer.Length; ++j)
        {
            int iIdx = j + 1;
            if (iIdx >= m_aiPlayer.Length || m_aiPlayer[iIdx] == 0)
            {
                // The removed slot was the last filled one, so nothing moves into it and its card
                // is cleared through its parent transform.
                if (j == nSlot) AMisc.ClearTransform(this.arrgoPlayers[j].transform.parent);
                m_aiPlayer[j] = 0;
                i = j;
                break;
            }
            else
            {
                m_aiPlayer[j] = m_aiPlayer[iIdx];
                oldgoPlayer.Add(arrgoPlayers[iIdx].gameObject);
            }
        }

        int index = nSlot;
        foreach (GameObject go in oldgoPlayer)
        {
            Transform tr = _arrslotPlayers[index]._trTarget;
            // Only the first target still holds the removed player's card; the later targets were
            // emptied when their cards moved forward.
            if(index == nSlot) AMisc.ClearTransform(tr);

            AMisc.SetAttach(tr, go.transform);
            index++;
        }

        int nIndex = getIndex();
        // Entry 0 also holds the training and item data, so it cannot be removed. Its player id is
        // taken from entry 1, and entry 1 is removed instead. Any other slot's entry is removed
        // directly, so the later entries shift down to match m_aiPlayer.
        if (nSlot == 0)
        {
            if (TeamManagementMGR.I.dicTrainingSchedule[nIndex].Count > 1)
            {
                int nextPlayerIndex = nSlot + 1;
                int nextPlayerID = TeamManagementMGR.I.dicTrainingSchedule[nIndex][nextPlayerIndex].iPlayerId;
                TeamManagementMGR.I.dicTrainingSchedule[nIndex][nSlot].iPlayerId = nextPlayerID;

                TeamManagementMGR.I.dicTrainingSchedule[nIndex].RemoveAt(nextPlayerIndex);
            }
            else TeamManagementMGR.I.dicTrainingSchedule[nIndex][0].iPlayerId = 0;
        }
        else TeamManagementMGR.I.dicTrainingSchedule[nIndex].RemoveAt(nSlot);

        GameInfo.Instance.setPlayerState(playerID, GameInfo.ePlayerChangeType._STATE, new int[] { (int)GameInfo.ePlayerState._NORMAL });

        // i is the slot that became empty at the end of the packed run.
        _arrslotPlayers[i].setOpen();
        setTrainingChange(true);
    }
    private void OnDetailSlot(GameObject go)
    {
        PopupManager.popupTrainingDetail(CommonTextData.I.getGameText(65475), TeamManagementMGR.I.dicTrainingSchedule[getIndex()][0], this, goTraining, goItem, arrgoPlayers);// 훈련중인 프로그램
    }

    public bool updateData()
    { 
        // Returns whether a save request was sent: it is sent only when the row has unsaved edits
        // and a schedule list.
        if (!TeamManagementMGR.I.m_abSlotChange[getIndex()]) return false;
        if (!TeamManagementMGR.I.dicTrainingSchedule.ContainsKey(getIndex())) return false;
        
        int iCount = 0;
        foreach (int i in m_aiPlayer) { if (i > 0) ++iCount; }
        // 저장
        GameNetST.N.REQUEST2_TrainingCenter_TrainingUpdate(GameInfo.Instance.stInitMyTeam.iTeamId, getIndex() + 1, TeamManagementMGR.I.dicTrainingSchedule[getIndex()][0].iTrainingId, TeamManagementMGR.I.dicTrainingSchedule[getIndex()][0].iItemId, iCount, m_aiPlayer);
        TeamManagementMGR.I.m_uiRetSlot = this;
        this.setTrainingChange(false);

        return true;
    }
    #endregion

    #region // TrainingState Function
    //--------------------------------------------------------------------------
    // 훈련 상태 표시
    //--------------------------------------------------------------------------
    public void setTrainingList(TrainingState eTrainingState)
    {
        // Stores the state first, because the state setters and the label logic below read
        // m_eTrainingState.
        m_eTrainingState = eTrainingState;

        // _TRAINING and _END replace the default label text id.
        int iStringID = 65176;

        switch (eTrainingState)
        {
        case TrainingState._LOCK: setTrainingLock(); break;
        case TrainingState._OPEN: setTrainingOpen(); break;
        case TrainingState._WAIT: setTrainingWait(); break;
        case TrainingState._TRAINING: setTrainingTraining(); iStringID = 1068; break;
        case TrainingState._END: setTrainingEnd(); iStringID = 18007; break;
        case TrainingState._CANCEL: 
            setTrainingCancel();
            m_eTrainingState = TrainingState._WAIT;
            break;
        }
        // The state setters decide the start button's visibility first, so the label only changes
        // when that button shows.
        if (this._btnTrainingStart.gameObject.activeSelf) { _lbTrainingState.StringID = iStringID; }
    }
    private void setTrainingLock()
    {
        _slotTraining.setLock();
        _slotItem.setLock();

        foreach (TrainingSlot ts in this._arrslotPlayers) ts.setLock();

        initLable();

        // A locked row shows only the plus button.
        setBtnState(true, false, false, false);
        _lbAvailable.text = string.Empty;
    }
    private void setTrainingOpen()
    {
        _slotTraining.setOpen();
        _slotItem.setOpen();

        foreach (TrainingSlot ts in this._arrslotPlayers) ts.setLock();

        initLable();
        setBtnState(false, false, false, false);

        // Starts after one second and repeats every second; the IsInvoking check stops a second
        // copy from starting when the state is applied again.
        if (!base.IsInvoking("setProgressSlotTime")) base.InvokeRepeating("setProgressSlotTime", 1, 1);
    }
    private void setTrainingWait()
    {
        initLable();

        int arrCount = 0;
        // Example: an item with a bonus of 1 opens slots 0 to 2 and locks 3 and 4. This uses the
        // bonus from before setData below recomputes it.
        int playerSlot = PLAYER_SLOT_BASE + m_nAddPlayerSlot;
        foreach (TrainingSlot ts in _arrslotPlayers)
        {
            if (playerSlot > arrCount) ts.setOpen();
            else ts.setLock();

            ++arrCount;
        }

        setData();

        setBtnState(false, true, true, true);

        // 아이템카드 증발
        int nIndex = getIndex();
        // Whenever _WAIT is applied while entry 0 holds an item, useTrainingItem is called for it.
        CommonUITrainingCenter.S_TrainingScheduleList tsl = TeamManagementMGR.I.dicTrainingSchedule[nIndex][0];
        if (tsl.iItemId > 0) { TeamManagementMGR.I.useTrainingItem(tsl.iItemId); }

        if (!base.IsInvoking("setProgressSlotTime")) base.InvokeRepeating("setProgressSlotTime", 1, 1);
    }
    private void setTrainingTraining()
    {
        initLable();
        setData();

        // The training slot shows the lock look when empty, while the item slot shows open under
        // the training marker.
        _slotTraining.setTraining(false);
        _slotItem.setTraining(true);

        int arrCount = 0;
        // Player slots inside the allowed count show open under the marker when empty, and the
        // rest show the lock look. The bonus is read from the item table here, not from
        // m_nAddPlayerSlot.
        int playerSlot = PLAYER_SLOT_BASE;

        CommonUITrainingCenter.S_TrainingScheduleList tsl = TeamManagementMGR.I.dicTrainingSchedule[getIndex()][0];
        if (tsl.iItemId > 0)
        {
            playerSlot += getItemAddPlayerCount(tsl.iItemId);
        }

        foreach (TrainingSlot ts in _arrslotPlayers)
        {
            bool bTrainingState = arrCount < playerSlot ? true : false;
            ts.setTraining(bTrainingState);

            ++arrCount;
        }
        setBtnState(false, false, false, true);

        // Progress and usage-period timers both run during training.
        if (!base.IsInvoking("setProgressTime")) base.InvokeRepeating("setProgressTime", 1, 1);
        if (!base.IsInvoking("setProgressSlotTime")) base.InvokeRepeating("setProgressSlotTime", 1, 1);
    }
    private void setTrainingEnd()
    {
        initLable();
        setData();

        _slotTraining.setEnd();
        _slotItem.setEnd();
        foreach (TrainingSlot ts in _arrslotPlayers) { ts.setEnd(); }
        setBtnState(false, false, false, true);

        // The progress poll stops at the end of training, while the usage-period countdown keeps
        // running.
        base.CancelInvoke("setProgressTime");
        if (!base.IsInvoking("setProgressSlotTime")) base.InvokeRepeating("setProgressSlotTime", 1, 1);
    }
    private void setTrainingCancel()
    {
        initLable();

        int arrCount = 0;
        foreach (TrainingSlot ts in _arrslotPlayers)
        {
            // Empty base slots open again. Base slots that hold a player keep their look, and
            // extra slots lock.
            if (arrCount < PLAYER_SLOT_BASE)
            {
                if (m_aiPlayer[arrCount] <= 0) ts.setOpen();
            }
            else ts.setLock();

            ++arrCount;
        }

        setData();
        setBtnState(false, true, true, true);

        if (!base.IsInvoking("setProgressSlotTime")) base.InvokeRepeating("setProgressSlotTime", 1, 1);
    }
    //--------------------------------------------------------------------------
    // 데이터 표시 - 훈련상품
    //--------------------------------------------------------------------------
    private void setData()
    {
        // Rebuilds the row's cards from the stored schedule: training card, then player cards,
        // then the item card.
        if (false == TeamManagementMGR.I.dicTrainingSchedule.ContainsKey(getIndex())) return;

        CommonTableData.TrainingData td = CommonTableData.I.getTrainingData(TeamManagementMGR.I.dicTrainingSchedule[getIndex()][0].iTrainingId);
        
        if (td != null)
        {
            GameObject go = Instantiate(TeamManagementMGR.I.m_teamMenu._goTrainingCard) as GameObject;
            UIFcmBaseItem item = go.GetComponent<UIFcmBaseItem>();
            item.setItem(WebImageLoad.WebImageLoadState._TRAINING, td.nResID);

            setTrainingSelectAttach(go, CommonTextData.I.getGameText(td.nNameID).Replace("\n", string.Empty));
        }

        int iPlayerCount = 0;

        foreach (CommonUITrainingCenter.S_TrainingScheduleList tsl in TeamManagementMGR.I.dicTrainingSchedule[getIndex()])
        {
            CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 tip = TeamManagementMGR.I.getTrainingPlayer(tsl.iPlayerId);
            
            if (tip != null)
            {
                // setTrainingPlayerAttach reads this position and the target object, so both are
                // set before the manager is asked to place the player.
                m_iPlayerSelectSlot = iPlayerCount;
                TeamManagementMGR.I.m_TrainingPlayerTarget = this.gameObject;
                TeamManagementMGR.I.setTrainingPlayer(tip);
            }

            ++iPlayerCount;
        }

        // The item sets the extra-slot count, so m_nAddPlayerSlot is refreshed whenever the data
        // is shown.
        if (TeamManagementMGR.I.dicTrainingSchedule[getIndex()][0].iItemId > 0)
        {
            _slotItem.setTarget();
            m_nAddPlayerSlot = getItemAddPlayerCount(TeamManagementMGR.I.dicTrainingSchedule[getIndex()][0].iItemId);
            setTrainingItemSelectAttach(TeamManagementMGR.I.dicTrainingSchedule[getIndex()][0].iItemId);
        }
        else _slotItem.setOpen();

        // The shown data now matches the stored schedule, so nothing is left to save.
        setTrainingChange(false);
    }
    //--------------------------------------------------------------------------
    // 데이터 표시
    //--------------------------------------------------------------------------
    public void setWaitTime(int nTrainingID, int iItemID = 0)
    {
        // Stores a chosen but not started training: ids in entry 0, a blank start time and the
        // current PC-room code.
        TeamManagementMGR.I.dicTrainingSchedule[getIndex()][0].iTrainingId = nTrainingID;
        TeamManagementMGR.I.dicTrainingSchedule[getIndex()][0].iItemId = iItemID;
        TeamManagementMGR.I.dicTrainingSchedule[getIndex()][0].iIsPCRoom = GameInfo.Instance.stInitMyTeam.iPCRoomCode;
        TeamManagementMGR.I.dicTrainingSchedule[getIndex()][0].timeStart = new SYSTEMTIME();
            
        TeamManagementMGR.I.checkTrainingSlotState(this.gameObject, TeamManagementMGR.I.dicTrainingSchedule[getIndex()][0]);
    }
    public void setStartTime(int nTrainingID, int iItemID = 0)
    {
        TeamManagementMGR.I.dicTrainingSchedule[getIndex()][0].iTrainingId = nTrainingID;
        TeamManagementMGR.I.dicTrainingSchedule[getIndex()][0].iItemId = iItemID;
        TeamManagementMGR.I.dicTrainingSchedule[getIndex()][0].iIsPCRoom = GameInfo.Instance.stInitMyTeam.iPCRoomCode;
        TeamManagementMGR.I.dicTrainingSchedule[getIndex()][0].timeStart = new SYSTEMTIME();

        // Start time is the local clock minus CommonBase.TimeOffset hours. Example: an offset of 9
        // at 18:00 stores 09:00.
        DateTime dt = DateTime.Now;
        dt = dt.AddHours(CommonBase.TimeOffset * -1);
        // The day of week is passed as DayOfWeek's number, and 100 is added to the milliseconds.
        TeamManagementMGR.I.dicTrainingSchedule[getIndex()][0].timeStart.SetDate(dt.Year, dt.Month, (int)dt.DayOfWeek, dt.Day, dt.Hour, dt.Minute, dt.Second, dt.Millisecond + 100);

        TeamManagementMGR.I.checkTrainingSlotState(this.gameObject, TeamManagementMGR.I.dicTrainingSchedule[getIndex()][0]);
    }

    //--------------------------------------------------------------------------
    // Button
    //--------------------------------------------------------------------------
    private void setBtnState(bool bIsPlus, bool bIsMinus, bool bIsDetail, bool bIsStart)
    {
        // Argument order: plus, minus, detail, start.
        this._btnTrainingPlus.gameObject.SetActive(bIsPlus);
        this._btnTrainingMinus.gameObject.SetActive(bIsMinus);
        this._btnTrainingDetail.gameObject.SetActive(bIsDetail);
        this._btnTrainingStart.gameObject.SetActive(bIsStart);
    }
    #endregion
    
    #region // Save Data
    //--------------------------------------------------------------------------
    // SaveData함수에서 데이터 확인할 변수
    //--------------------------------------------------------------------------
    private void setTrainingChange(bool bChange = true) { TeamManagementMGR.I.m_abSlotChange[getIndex()] = bChange; }

    #endregion
    #region // Popup
    //--------------------------------------------------------------------------
    // 팝업 띄우기
    //--------------------------------------------------------------------------
    private void popupTrainingSelect()
    {
        // The popup calls the parameterless setTrainingSelectAttach when a training is picked.
        PopupManager.popupTrainingSelect(string.Empty, new EventProcess.EventProcessFunction(setTrainingSelectAttach));
    }
    private void popupItemSelect()
    {
        PopupManager.popupTrainingItemSelect(string.Empty, PopupTrainingItemSelect.eTrainingType._INIT, TeamManagementMGR.I.ltTeamItemInvenSlot, new EventProcess.EventProcessFunction(setTrainingItemSelectAttach));
    }
    private void popupPlayerSelect(int playerID)
    {
        // setTrainingPlayerAttach is reached with this row as the target.
        TeamManagementMGR.I.m_TrainingPlayerTarget = this.gameObject;
        PopupLineUpPlayer.LineupType = 3;
        
        //39033 훈련카드에서 슬롯 사용가능 선수 정보
        PopupTrainingPlayerList popup = PopupManager.popupBasic<PopupTrainingPlayerList>(PopupManager.PopupType._TEAM_MANAGEMENT_TRANNING_USE_PLAYER_LIST_TAB, string.Empty);
        popup.setData(TeamManagementMGR.I.dicTrainingSchedule[getIndex()][0].iTrainingId);
    }
    private void popupSlotExpand()
    {
        // The popup calls setTrainingSlotExpand when an item is picked.
        PopupManager.popupTrainingItemSelect(string.Empty, PopupTrainingItemSelect.eTrainingType._SLOT_ITEM, TeamManagementMGR.I.ltTeamItemInvenSlot, new EventProcess.EventProcessFunction(setTrainingSlotExpand));
    }

    //--------------------------------------------------------------------------
    // 팝업 띄우기
    //--------------------------------------------------------------------------
    private void setTrainingSelectAttach()
    {
        // Makes sure entry 0 exists by adding one only if the list is empty.
        this.DataSafeCheck(0);

        // Clears item and players before entering _WAIT, so setTrainingWait finds no item id and
        // does not call useTrainingItem.
        changeMain();
        setTrainingList(TrainingState._WAIT);

        // 임시 훈련id저장
        this.setWaitTime(PopupTrainingSelect.m_Ins.SelectTraining.nID, 0);

        GameObject go = PopupTrainingSelect.getInsSelectCard();
        // Replaces whatever card setData attached from the old training id with the card picked in
        // the popup.
        setTrainingSelectAttach(go, PopupTrainingSelect.m_Ins._lbTrainingName.text);
        
        setTrainingChange(true);

        int idx = this.getIndex();
        // getIndex() returns 0 only when the name has no digit from 1 to 5.
        if (idx == 0)
        {
            //그리드 포지션을 리셋한다.
            AMisc.setGridResetPos(TeamManagementMGR.I.m_teamMenu._scTeamManagementTraining._grid);            
        }
    }
    private void setTrainingSelectAttach(GameObject go, string strName)
    {
        // Keeps one card per slot and puts the new card on this row's layer.
        AMisc.ClearTransform(_slotTraining._trTarget);
        NGUITools.SetLayer(go, this.gameObject.layer);
        AMisc.SetAttach(_slotTraining._trTarget, go.transform);
        
        UIPanel up = go.GetComponent<UIPanel>();
        // Removing the card's own NGUI UIPanel lets the row's panel draw it.
        if (up != null) DestroyObject(up);

        _lbTrainingName.text = strName;
        _slotTraining.setTarget();
    }

    private void setTrainingItemSelectAttach()
    {
        // Only acts when the item popup has a selection stored in
        // UIFcmTrainingItem.scTrainingItem.
        if (UIFcmTrainingItem.scTrainingItem == null) return;

        TeamManagementMGR.I.dicTrainingSchedule[getIndex()][0].iItemId = UIFcmTrainingItem.scTrainingItem.nItemID;

        // Applies the current state again with the new item id, so in _WAIT the item is used and
        // the extra-slot count refreshed.
        setTrainingList(eTrainingState);
        setWaitTime(TeamManagementMGR.I.dicTrainingSchedule[getIndex()][0].iTrainingId, UIFcmTrainingItem.scTrainingItem.nItemID);
        setTrainingItemSelectAttach(UIFcmTrainingItem.scTrainingItem.nItemID);
        _slotItem.setTarget();
        setTrainingChange(true);
        // Opens the extra slots granted by the new item without clearing the filled ones.
        updatePlayerSlot();
    }
    private void setTrainingItemSelectAttach(int iItemID)
    {
        AMisc.ClearTransform(_slotItem._trTarget);

        GameObject go = Instantiate(TeamManagementMGR.I.m_teamMenu._scTeamManagementTraining._goTrainingItemSubCard) as GameObject;
        UIFcmBaseItemEx item = go.GetComponent<UIFcmBaseItemEx>();
        item.setItem(WebImageLoad.WebImageLoadState._ITEM, iItemID);

        AMisc.SetAttach(_slotItem._trTarget, go.transform);
        NGUITools.SetLayer(go, this.gameObject.layer);

        UIPanel up = go.GetComponent<UIPanel>();
        if (up != null)
        {
            DestroyObject(up);
        }
    }

    public void setTrainingPlayerAttach(GameObject go)
    {
        // Moves the target down to the first empty slot of the run, keeping players packed.
        // Example: slot 0 filled, slots 1 and 2 empty and slot 2 picked places the player in slot
        // 1.
        if ((m_iPlayerSelectSlot > 0) && (_arrslotPlayers[m_iPlayerSelectSlot-1]._trTarget.GetChildCount() <= 0))
        {
            --m_iPlayerSelectSlot;
            this.setTrainingPlayerAttach(go);
            return;
        }
        AMisc.ClearTransform(_arrslotPlayers[m_iPlayerSelectSlot]._trTarget);
        AMisc.SetAttach(_arrslotPlayers[m_iPlayerSelectSlot]._trTarget, go.transform);

        UIPanel up = go.GetComponent<UIPanel>();
        if (up != null)
        {
            DestroyObject(up);
        }

        UIFcmLineUpSmallCard lusc = go.GetComponent<UIFcmLineUpSmallCard>();
        // A player being replaced goes back to _NORMAL first.
        if (m_aiPlayer[m_iPlayerSelectSlot] > 0) GameInfo.Instance.setPlayerState(m_aiPlayer[m_iPlayerSelectSlot], GameInfo.ePlayerChangeType._STATE, new int[] { (int)GameInfo.ePlayerState._NORMAL });
        _arrslotPlayers[m_iPlayerSelectSlot].setTarget();

        m_aiPlayer[m_iPlayerSelectSlot] = lusc.teamPlayerInfo.iPlayerID;

        // When the list is exactly as long as this index, a copy of entry 0 is added, carrying its
        // training and item data, so the write below has an entry.
        DataSafeCheck(this.m_iPlayerSelectSlot);
        TeamManagementMGR.I.dicTrainingSchedule[getIndex()][m_iPlayerSelectSlot].iPlayerId = lusc.teamPlayerInfo.iPlayerID;
        if( m_aiPlayer[m_iPlayerSelectSlot] > 0)
        {
            // A player added after training has begun is marked as training; before that, the
            // player is only marked as in use on this screen.
            if(m_eTrainingState >= TrainingState._TRAINING )
            {
                GameInfo.Instance.setPlayerState(m_aiPlayer[m_iPlayerSelectSlot], GameInfo.ePlayerChangeType._STATE, new int[] { (int)GameInfo.ePlayerState._TRAINING });
            }
            else
            {
                GameInfo.Instance.setPlayerState(m_aiPlayer[m_iPlayerSelectSlot], GameInfo.ePlayerChangeType._STATE, new int[] { (int)GameInfo.ePlayerState._UI });
            }
        }     

        setTrainingChange(true);
    }
    //--------------------------------------------------------------------------
    // 슬롯 확장권 적용
    //--------------------------------------------------------------------------
	public void setTrainingSlotExpand()
	{
        // Does nothing without a popup selection. The selected item must be present in
        // ltTeamItemInvenSlot, since the matching entry is used below.
        if (UIFcmTrainingItem.scTrainingItem == null) return;

        CommonUIInventory.S_TeamItemInvenSlot teamItemInvSlot = null;
        foreach (CommonUIInventory.S_TeamItemInvenSlot _item in TeamManagementMGR.I.ltTeamItemInvenSlot)
        {
            if (UIFcmTrainingItem.scTrainingItem.nItemID == _item.iItemId)
            {
                teamItemInvSlot = _item;
                break;
            }
        }

		// The use request always sends the assist-card type, whatever the selected item is.
		FCMGameCommon.E_ItemType_V2 eIType = FCMGameCommon.E_ItemType_V2.ITEM_TYPE_TRAINING_ASSIST_CARD;
        GameNetST.N.REQUEST2_Inventory_Item_Use(GameInfo.Instance.stInitMyTeam.iTeamId, teamItemInvSlot.iISlotNum, teamItemInvSlot.iItemId, eIType, null);
        // The used inventory slot is stored on the manager.
        TeamManagementMGR.I.sUseSlotItem = teamItemInvSlot;
	}
    #endregion        

    #region // function
    //--------------------------------------------------------------------------
    // 테이블이나 팝업에서 조재 안하는 인덱스를 바르는경우가 있음, 이때 최소단위로 체킹하기
    //--------------------------------------------------------------------------
    private void DataSafeCheck(int nListIndex = 0)
    {
        // Adds an empty list for a row with no key yet.
        if (false == TeamManagementMGR.I.dicTrainingSchedule.ContainsKey(getIndex())) TeamManagementMGR.I.dicTrainingSchedule[getIndex()] = new List<CommonUITrainingCenter.S_TrainingScheduleList>();

        if (TeamManagementMGR.I.dicTrainingSchedule[getIndex()].Count == nListIndex)
        {
            CommonUITrainingCenter.S_TrainingScheduleList tsl = new CommonUITrainingCenter.S_TrainingScheduleList();
            // Only an append at the exact end is made, and a player entry starts as a copy of
            // entry 0.
            if (nListIndex != 0) tsl = TeamManagementMGR.I.dicTrainingSchedule[getIndex()][0].CloneData();
            TeamManagementMGR.I.dicTrainingSchedule[getIndex()].Add(tsl);
        }
    }

    //--------------------------------------------------------------------------
    // 슬롯 확장권 시 메인에 선수 널 처리
    //--------------------------------------------------------------------------
    private void changeMain()
    {
        // Clears the item and every player, but keeps the schedule entries with their player ids
        // zeroed.
        TeamManagementMGR.I.dicTrainingSchedule[getIndex()][0].iItemId = 0;
        _slotItem.setOpen();
        AMisc.ClearTransform(_slotItem._trTarget);

        int i = 0;
        foreach (int playerID in m_aiPlayer)
        {
            if (playerID > 0)
            {
                GameInfo.Instance.setPlayerState(playerID, GameInfo.ePlayerChangeType._STATE, new int[] { (int)GameInfo.ePlayerState._NORMAL });
                // The count check skips players without a schedule entry.
                if (TeamManagementMGR.I.dicTrainingSchedule[getIndex()].Count > i) TeamManagementMGR.I.dicTrainingSchedule[getIndex()][i].iPlayerId = 0;
                _arrslotPlayers[i].setOpen();
                m_aiPlayer[i] = 0;
            }

            ++i;
        }
    }

    //--------------------------------------------------------------------------
    // 아이템별 추가슬롯 갯수
    //--------------------------------------------------------------------------
    private int getItemAddPlayerCount(int iItemID)
    {
        int iReturn = 0;
        CommonTableData.GameItem gi = CommonTableData.I.getGameItemData(iItemID);
        // The first parameter wins when both parameters grant slots. The table row must exist,
        // since it is read without a null check.
        if (gi.nParmaType1 == (int)FCMGameCommon.E_ItemType_V2.ITEM_TYPE_TRAINING_SLOT_ACTIVE_PLAYER) iReturn = (int)gi.dParmaValue1;
        else if (gi.nParmaType2 == (int)FCMGameCommon.E_ItemType_V2.ITEM_TYPE_TRAINING_SLOT_ACTIVE_PLAYER) iReturn = (int)gi.dParmaValue2;
        return iReturn;
    }
    #endregion

    //------------------------------------------------------------------------------
    // 소켓작업
    //------------------------------------------------------------------------------
	public void TrainingCancel()
	{
		//로컬푸시는 중지인데 REQUEST2_TrainingCenter_TrainingCancel를 치는것 같으니, 결과를 받아서 노티를 캔슬하자
		if (m_iLocalNotiID != -1)
        {
            // The pending notification is cancelled before the row is reset.
            NativeHandler.Ins().cancelLocalPush(m_iLocalNotiID);
            m_iLocalNotiID = -1;
        }
        // Null sender, so the cancel reset runs whatever the stored state.
        OnCancelSlot(null);
	}

    public void TrainingFinish()
    {
        int iIndex = getIndex();
        // Clearing the item first means OnDeleteSlot below does not call collectTrainingItem for
        // it.
        TeamManagementMGR.I.dicTrainingSchedule[iIndex][0].iItemId = 0;

        if (m_bWaitSlotLock)
        {
            // The usage period ended during training, so the row drops its schedule and locks
            // instead of reopening.
            TeamManagementMGR.I.dicTrainingSchedule[getIndex()].Clear();
            TeamManagementMGR.I.dicTrainingSchedule[getIndex()] = null;
            setTrainingList(TrainingState._LOCK);
            m_bWaitSlotLock = false;
        }
        else
        {
            OnDeleteSlot(null);
        }
    }

    // 확장권 사용시 라인초기화 방지
    public void updatePlayerSlot()
    {
        // Opens only locked slots within the allowed count, so filled slots keep their players.
        // Slots beyond the count are locked, and their players go back to _NORMAL first.
        int iArrCount = 0;
        int nPlayerSlot = PLAYER_SLOT_BASE + m_nAddPlayerSlot;
        foreach (TrainingSlot ts in _arrslotPlayers)
        {
            if (nPlayerSlot > iArrCount)
            {
                if (ts._eSlotState == TrainingSlot.SlotState._LOCK) ts.setOpen();
            }
            else
            {
                // NOTE : 기존 라인업 코드 수정, 아래의 if 구문에서 ts._eSlotState == TrainingSlot.SlotState._TARGET 조건이 누락되어 있어, 선수 팝업이 뜨지 않는 문제 있었음.
                if (ts._eSlotState == TrainingSlot.SlotState._TARGET) GameInfo.Instance.setPlayerState(m_aiPlayer[iArrCount], GameInfo.ePlayerChangeType._STATE, new int[] { (int)GameInfo.ePlayerState._NORMAL });
                // Locking also destroys the slot's card.
                ts.setLock();
            }

            ++iArrCount;
        }
    }
}
