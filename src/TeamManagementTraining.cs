/*
 * Shows the training center's schedule slots. The first enable after start requests the schedule
 * once. SetTrainingScheduleLoad then reads the reply stream and merges it into TeamManagementMGR's
 * schedule dictionary, keeping slots flagged as changed. It also reloads the item slots and
 * players and sets each slot button's state. OnApply walks the slot buttons, using the manager's
 * m_iUpdateCount as a cursor, and asks each editable slot to send its update.
 */
using UnityEngine;
using System.Collections.Generic;

public class TeamManagementTraining : SubMonoBehaviour
{
	private enum TrainingGroupList
	{
		_0 = 0,
		_1,
		_2,
		_3,
		_4,
		_5,
	}

    public GameObject goCard;
	public GameObject _goTrainingItemCard;			//	훈련 외
	public GameObject _goTrainingItemSubCard;		//  훈련 내

	public UIFcmTrainingGroupList[] _arrscTrainingList;

	public UIGrid _grid;

    public GameObject _goCaptainWarning;                //  주장 아님

    /// <summary>
    /// Set on the first request and not cleared in this class, so later enables reuse the loaded
    /// schedule.
    /// </summary>
    bool m_bOnceScheduleLoad = false;

    void Awake()
	{
		_goCaptainWarning.SetActive(false);
	}

	void Start ()
	{
		base.Start();
	}

	#region 훈련센터 스케줄 불러오기

	void OnEnable()
	{
        if (TeamManagementMGR.I.m_goCardClone != null)
        {
            TeamManagementMGR.I.m_goCardClone.gameObject.SetActive(false);
        }

		// Before Start has run, only the card clone is hidden.
		if (!m_bIsStartFunc)
		{
			return;
		}

        if (m_bOnceScheduleLoad == false)
        {
            GameNetST.N.REQUEST2_TrainingCenter_TrainingScheduleLoad(LoginInfo.iTeamId);
            m_bOnceScheduleLoad = true;
        }
        AMisc.setGridResetPos(_grid);
        TutorialManager.showInitialTutorial(TutorialManager.TutorialType._TRAINING);
        _goCaptainWarning.SetActive(false);
    }

	/// <summary>
	/// Reads in a fixed order: team id, schedule entries, item slots, then the full player list.
	/// Each count comes before its entries, so the reads must keep this order.
	/// </summary>
	public void SetTrainingScheduleLoad(int iResult, BitStream val)
	{
		int iTeamId = val.ReadInt();
		Dictionary<int, List<CommonUITrainingCenter.S_TrainingScheduleList>> dic = new Dictionary<int, List<CommonUITrainingCenter.S_TrainingScheduleList>>();
        //  훈련 스케줄
		TeamManagementMGR.I.ltTeamItemInvenSlot.Clear();
		dic.Clear();
		// dic now refers to the manager's dictionary, so the edits below change it in place; the
		// dictionary created above is dropped.
		dic = TeamManagementMGR.I.dicTrainingSchedule;

        // For each slot not flagged in m_abSlotChange, repeatedly removes the first entry. The --i
        // makes the same index run again until the list is empty, and the break leaves the foreach
        // because List enumeration fails after Remove. Flagged slots keep their local entries.
        for (int i = 0; i < _arrscTrainingList.Length; ++i)
        {
            if (TeamManagementMGR.I.m_abSlotChange[i])
                continue;

            if (dic.ContainsKey(i) == false)
                continue;

            foreach (var v in dic[i])
            {
                if (v.iTrainingSlotNum == TeamManagementMGR.I.dicTrainingSchedule[i][0].iTrainingSlotNum)
                {
                    dic[i].Remove(v);
                    --i;
                    break;
                }
            }
        }

        int nUseCount = val.ReadInt();
		for (int i = 0; i < nUseCount; i++)
		{
			CommonUITrainingCenter.S_TrainingScheduleList stData = null;
			stData = new CommonUITrainingCenter.S_TrainingScheduleList();
			stData.Read(val);

            // Server slot numbers start at 1 and are stored under key slot−1; for example, slot 2
            // goes to key 1. Numbers below 1 are dropped, and entries for flagged slots are
            // ignored so local edits win.
            if (stData.iTrainingSlotNum < 1)
                continue;

            if (stData.iTrainingSlotNum < 1)
                continue;

            if (TeamManagementMGR.I.m_abSlotChange[stData.iTrainingSlotNum - 1])
                continue;

            if (dic.ContainsKey(stData.iTrainingSlotNum - 1) == false)
                dic[stData.iTrainingSlotNum - 1] = new List<CommonUITrainingCenter.S_TrainingScheduleList>();

            dic[stData.iTrainingSlotNum - 1].Add(stData);
		}

        TeamManagementMGR.I.dicTrainingSchedule = dic;

        //  훈련센터 아이템 슬롯
        int nSlotCount = val.ReadInt();
		for (int i = 0; i < nSlotCount; i++)
		{
			CommonUIInventory.S_TeamItemInvenSlot stData = new CommonUIInventory.S_TeamItemInvenSlot();
			stData.Read(val);
			TeamManagementMGR.I.ltTeamItemInvenSlot.Add(stData);
		}

        // 전체 선수정보
        int iTotalPlayerCount = val.ReadInt();
        TeamManagementMGR.I.lPlayer.Clear();
        for (int i = 0; i < iTotalPlayerCount; ++i)
        {
            CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 stData = new CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2();
            stData.Read(val);
            TeamManagementMGR.I.lPlayer.Add(stData);
        }

        //  스케줄이 없으면 리스트를 만들어줌.
        for (int i = 0; i < 3; ++i)
        {
            CommonUITrainingCenter.S_TrainingScheduleList stData = new CommonUITrainingCenter.S_TrainingScheduleList();
            stData.iTrainingSlotNum = i + 1;

            if( dic.ContainsKey(i) == false )
                dic[i] = new List<CommonUITrainingCenter.S_TrainingScheduleList>();

            if ( dic[i].Count == 0)
            { 
                dic[i].Add(stData);
            }
        }

        // A slot whose first entry has training id 0 is marked open. Others keep the button's
        // current state, which is mirrored into m_aiSlotState.
        foreach( var v in dic.Values)
        {
            if (v.Count == 0)
                continue;

            int iIndex = v[0].iTrainingSlotNum - 1;
            if (iIndex < 0)
                continue;

            var btn = _arrscTrainingList[iIndex];
            if (v[0].iTrainingId == 0)
                btn.eTrainingState = UIFcmTrainingGroupList.TrainingState._OPEN;
            
            TeamManagementMGR.I.m_aiSlotState[iIndex] = btn.eTrainingState;
        }

        int index = 0;

        // Buttons are matched to keys by position. A missing key locks the button, and an empty
        // list shows it open or locked by its state. Otherwise the first entry's item and state
        // are displayed.
        foreach ( var btn in _arrscTrainingList)
        {
            if( dic.ContainsKey(index))
            {
                if (dic[index].Count == 0 )
                {
                    if(btn.eTrainingState == UIFcmTrainingGroupList.TrainingState._OPEN)
                        btn.setTrainingList(UIFcmTrainingGroupList.TrainingState._OPEN);
                    else
                        btn.setTrainingList(UIFcmTrainingGroupList.TrainingState._LOCK);
                }
                else
                {
                    btn.setAddPlayerSlot(dic[index][0].iItemId);
                    TeamManagementMGR.I.checkTrainingSlotState(btn.gameObject, dic[index][0]);
                }
            }
            else
            {
                btn.setTrainingList(UIFcmTrainingGroupList.TrainingState._LOCK);
            }

            index += 1;
        }
    }
	#endregion

	/// <summary>
	/// Each call handles at most one slot that accepts an update. A click restarts the cursor at 0.
	/// Slots in training or ended, and slots whose updateData returns false, are skipped by
	/// recursing with null. The call stops after the first slot whose updateData returns true.
	/// Example: with states TRAINING, OPEN, OPEN and slot 1 accepting, slot 0 is skipped, slot 1 is
	/// sent and the cursor ends at 2.
	/// </summary>
	public void OnApply(GameObject go)
	{
        // Checked before the click reset, so a click while the cursor sits at the end only resets
        // it to 0.
        if (TeamManagementMGR.I.m_iUpdateCount >= _arrscTrainingList.Length)
        {
            TeamManagementMGR.I.m_iUpdateCount = 0;
            return;
        }

        if (go != null)
			TeamManagementMGR.I.m_iUpdateCount = 0;

        if (_arrscTrainingList[TeamManagementMGR.I.m_iUpdateCount].eTrainingState == UIFcmTrainingGroupList.TrainingState._TRAINING ||
            _arrscTrainingList[TeamManagementMGR.I.m_iUpdateCount].eTrainingState == UIFcmTrainingGroupList.TrainingState._END)
        {
            ++TeamManagementMGR.I.m_iUpdateCount;
            OnApply(null);
            return;
        }
        else
        {
            if (_arrscTrainingList[TeamManagementMGR.I.m_iUpdateCount].updateData() == false)
            {
                ++TeamManagementMGR.I.m_iUpdateCount;
                OnApply(null);
                return;
            }
        }
        ++TeamManagementMGR.I.m_iUpdateCount;
    }
}
