/*
 * Lets the player pick which two team colors each squad uses. When the panel opens, the saved
 * colors are copied from GameInfo into a local working copy. The current squad's pair is shown in
 * two equip slots, and the activated colors from the table fill a recycled scroll list, usable
 * ones first. A change is made by selecting one equip slot and one list entry, in either order.
 * Once both selections are held on TeamManagementMGR, setTeamColor validates the pick, writes it
 * into the working copy and rebuilds both views. Nothing is sent until OnApply sends the whole
 * working copy.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class TeamManagementTC : SubMonoBehaviour
{
	/// <summary>
	/// _APPLY means the working copy still matches what was loaded, so the equip slots may show
	/// their effect lines. _MODIF is set after any accepted change, so later rebuilds leave those
	/// lines as they are. _INIT is only the starting value.
	/// </summary>
	private enum TeamColorSetupState
	{
		_INIT = 0,
		_MODIF = 1,
		_APPLY = 2,
	}

	public GameObject goRefTCList;			//	색상 아이템

	public Transform[] atrEquipTeamColor;           //  장착 팀 컬러

    public UIReuseScrollControl _scTeamColorScrollControl;   //  전체 팀 컬러
    public UIImageButton btnMinus;                       //  팀 컬러 전체 숨기기 버튼
    public UIImageButton btnPlus;                       //  팀 컬러 전체 보기 버튼

	/// <summary>
	/// Lineup of the current squad, refreshed in setEquipData and reused by setTeamColorList to
	/// decide which colors are usable.
	/// </summary>
	List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2> m_lPlayer = null;
	/// <summary>
	/// Slot ids of the current squad, rebuilt as a fresh two-element array on every setEquipData.
	/// Editing it changes nothing saved until setApplyTeamColor copies it into m_stTeamColor.
	/// </summary>
	int[] aiTeamColor = null;

	private bool m_bShowAll = false;
    public int[] currentTeamColor { get { return aiTeamColor; } }

    /// <summary>
    /// Parallel lists: the scroll callback reads entry n from both, so they grow together only
    /// through setList.
    /// </summary>
    List<CommonTableData.TeamColorData> m_ltScrollTeamColorData = new List<CommonTableData.TeamColorData>();
    List<bool> m_ltScrollTeamColorDataActive = new List<bool>();

    public GameObject _goCaptainWarning;                //  주장 아님

	/// <summary>
	/// Working copy of every squad's team colors, indexed as [squad row, slot].
	/// </summary>
	CommonUITeamanagement.S_TeamManagement_TeamColor m_stTeamColor = new CommonUITeamanagement.S_TeamManagement_TeamColor();
	TeamColorSetupState m_eTeamColorSetupState = TeamColorSetupState._INIT;
	public GameObject[] _arrgoTeamColorEffectLine;

    protected override void Start()
    {
		base.Start();
	}

    private void Update()
    {
    }

    void OnEnable()
	{
		// Reset on every open, so the list starts with usable colors only.
		m_bShowAll = false;
		// The clone must come before showTeamColor so the slots read freshly loaded values, which
		// discards unapplied edits from a previous visit.
		setCloneTeamColor();
		showTeamColor();
		if(m_bIsStartFunc)
		{
			TutorialManager.showInitialTutorial(TutorialManager.TutorialType._TEAM_COLOR);
			_goCaptainWarning.SetActive(false);
            Home_TeamManagement.teamManagementType = Home_TeamManagement.TeamManagementType._TEAM_COLOR;
        }
	}

    void OnDisable()
    {
        CommonTableData.I.closeTeamColorData();
        CommonTableData.I.closeTeamColorSubData();
    }


	public void showTeamColor()
	{
        // Skipped while the object is inactive; OnEnable calls it again when the panel opens.
        if (!gameObject.activeSelf)
            return;

        setEquipData();
		setTeamColorList();

        if( TeamManagementMGR.I.m_goCardClone != null )
        {
            TeamManagementMGR.I.m_goCardClone.gameObject.SetActive(false);
        }

        btnMinus.gameObject.SetActive(m_bShowAll);
        btnPlus.gameObject.SetActive(!m_bShowAll);
    }


    public void setCloneTeamColor()
    {
        // Array.Copy walks a two-dimensional array in row-major order, so each value lands at the
        // same [row, slot] position when both arrays share their shape.
        System.Array.Copy(GameInfo.Instance.stTeamColor.nTeamColorID, m_stTeamColor.nTeamColorID, GameInfo.Instance.stTeamColor.nTeamColorID.Length);

        // A fresh copy matches the saved state, so effect lines may follow usability again.
        m_eTeamColorSetupState = TeamColorSetupState._APPLY;
    }

	void setEquipData()
	{
        // Picks the row for the current squad: _1 reads row 0, _2 row 1 and _3 row 2. Any other
        // squad type leaves both ids at 0, which the loop below treats as empty slots.
        aiTeamColor = new System.Func<int[]>( () => { int[] ai = new int[2]; if (TeamManagementMGR.I.SquadType == CommonUITeamanagement.E_SQUAD_TYPE._1) { ai[0] = m_stTeamColor.nTeamColorID[0, 0]; ai[1] = m_stTeamColor.nTeamColorID[0, 1]; } else if (TeamManagementMGR.I.SquadType == CommonUITeamanagement.E_SQUAD_TYPE._2) { ai[0] = m_stTeamColor.nTeamColorID[1, 0]; ai[1] = m_stTeamColor.nTeamColorID[1, 1]; } else if (TeamManagementMGR.I.SquadType == CommonUITeamanagement.E_SQUAD_TYPE._3) { ai[0] = m_stTeamColor.nTeamColorID[2, 0]; ai[1] = m_stTeamColor.nTeamColorID[2, 1]; } return ai; }) ();

        // Passed by ref to both usability checks, so whatever the first slot's check accumulates
        // carries into the second.
        int iNextSeq = 0;
        m_lPlayer = GameInfo.Instance.getLineup(TeamManagementMGR.I.SquadType, false);

        for (int i = 0; i < 2; ++i)
        {

            bool bUsable = false;
            // An id of 0 is an empty slot: it skips the check and stays unusable.
            if (aiTeamColor[i] != 0)
            {
                bUsable = TeamColorMgr.I.SetUseTeamColorBuffer(m_lPlayer, aiTeamColor[i], ref iNextSeq);
            }

            //	선택된 장비의 UI를 출력
            AMisc.ClearTransform(atrEquipTeamColor[i]);
            // Each rebuild clears the slot and attaches a fresh item, which the click handlers
            // later reach through GetChild(0).
            GameObject goObj = Instantiate(goRefTCList) as GameObject;
            AMisc.SetAttach(atrEquipTeamColor[i], goObj.transform);
            NGUITools.SetLayer(goObj, gameObject.layer);

            UIFcmTeamColorList scTeamColorListEquip = goObj.GetComponent<UIFcmTeamColorList>();
            CommonTableData.TeamColorData sTCData = CommonTableData.I.getFindTeamColorData(aiTeamColor[i]);
            UIButtonMessage btnEquip = scTeamColorListEquip.GetComponent<UIButtonMessage>();

            // Clicks are routed by name to checkEquipTeamColorSelect on this object.
            btnEquip.target = gameObject;
			btnEquip.functionName = "checkEquipTeamColorSelect";

			scTeamColorListEquip.SetData(sTCData, bUsable, true);
            scTeamColorListEquip.SquadType = TeamManagementMGR.I.SquadType;

			// Effect lines follow usability only while nothing has changed since loading. After a
			// change, setTeamColor hides them and rebuilds leave them hidden.
			if(m_eTeamColorSetupState == TeamColorSetupState._APPLY)
				_arrgoTeamColorEffectLine[i].SetActive(bUsable);
		}
	}

    void setTeamColorList()
    {
        // One counter is shared by ref across every table entry's usability check.
        int nLineupCount = 0;

        List<CommonTableData.TeamColorData> ltTeamColor_NotEquip = new List<CommonTableData.TeamColorData>();
        List<CommonTableData.TeamColorData> ltTeamColor_Equip = new List<CommonTableData.TeamColorData>();
        
        int i = 0;
        // Walks table indexes from 0 until the lookup returns null. Entries with iActivation 0 are
        // skipped without ending the walk.
        while(true)
        {
            CommonTableData.TeamColorData sTCData = CommonTableData.I.getTeamColorData(i);
            i++;

            if (sTCData == null)
                break;

            if (sTCData.iActivation == 0)
                continue;

            bool bUsable = TeamColorMgr.I.SetUseTeamColorBuffer(m_lPlayer, sTCData.nID, ref nLineupCount);

            if (bUsable == true)
                ltTeamColor_Equip.Add(sTCData);
            else
                ltTeamColor_NotEquip.Add( sTCData );
        }
        _scTeamColorScrollControl.Clear();

        m_ltScrollTeamColorData.Clear();
        m_ltScrollTeamColorDataActive.Clear();

        //  장착된거 먼저
        foreach (var v in ltTeamColor_Equip)
            setList(v, true);
        // Unusable colors are appended after the usable ones only when show-all is on. For
        // example, 3 usable and 5 unusable colors give 3 rows normally and 8 with show-all.
        if(m_bShowAll)
            foreach (var v in ltTeamColor_NotEquip)
            	setList(v, false);
        
        // The scroll control builds items from goRefTCList and calls linkSetTeamColorItemInfo with
        // each item's index into the parallel lists.
        _scTeamColorScrollControl.Init(goRefTCList, m_ltScrollTeamColorData.Count, linkSetTeamColorItemInfo);
    }

    void setList( CommonTableData.TeamColorData sData, bool bEnable)
    {
        m_ltScrollTeamColorData.Add(sData);
        m_ltScrollTeamColorDataActive.Add(bEnable);
    }

	void setEffectLineActive(bool bActive)
	{
		foreach(var v in _arrgoTeamColorEffectLine)
			v.SetActive(bActive);
	}

    /// <summary>
    /// Fills a recycled scroll item. The check mark is recomputed by comparing ids with the
    /// manager's selected list color, so the selection survives scrolling and rebuilds.
    /// </summary>
    void linkSetTeamColorItemInfo(ref GameObject goItem, int nItemIndex)
    {
        NGUITools.SetLayer(goItem, gameObject.layer);

        CommonTableData.TeamColorData sTCData = m_ltScrollTeamColorData[nItemIndex];
        bool bUsable = m_ltScrollTeamColorDataActive[nItemIndex];

        UIFcmTeamColorList scTeamColorListEquip = goItem.GetComponent<UIFcmTeamColorList>();

        scTeamColorListEquip.SetData(sTCData, bUsable, true);
        bool isCheck = TeamManagementMGR.I.m_SelectListTeamColor != null && TeamManagementMGR.I.m_SelectListTeamColor.nID == scTeamColorListEquip.TeamColorData.nID ? true : false;
        scTeamColorListEquip.setCheck(isCheck);
        scTeamColorListEquip.SquadType = TeamManagementMGR.I.SquadType;

        UIButtonMessage btnEquip = scTeamColorListEquip.GetComponent<UIButtonMessage>();
        btnEquip.target = gameObject;
        btnEquip.functionName = "checkListTeamColorSelect";

        UIPanel _uiPanel = scTeamColorListEquip.gameObject.GetComponent<UIPanel>();
        if (_uiPanel != null)
        {

            DestroyObject(_uiPanel);
        }
    }

	/// <summary>
	/// Handles a click on an equip slot. Clicking the slot that is already selected deselects and
	/// empties it, and clicking any other slot selects it. All other slots are unchecked first.
	/// </summary>
	void checkEquipTeamColorSelect(GameObject go)
	{
		CommonTableData.TeamColorData sTCDataClone = TeamManagementMGR.I.m_SelectEquipTeamColor;
		TeamManagementMGR.I.m_SelectEquipTeamColor = null;

		// Stays 0 if the clicked item's parent matches none of the slots.
		int iTargetSlot = 0;
		int iArrayCount = 0;
		foreach(var qrUI in atrEquipTeamColor)
		{
			UIFcmTeamColorList script = qrUI.GetChild(0).GetComponent<UIFcmTeamColorList>();
			script.setCheck(false);

			if (go.transform.parent.Equals(qrUI))
				iTargetSlot = iArrayCount;

			iArrayCount++;
		}


		UIFcmTeamColorList scTeamColorList = go.GetComponent<UIFcmTeamColorList>();
		CommonTableData.TeamColorData sTCData = scTeamColorList.TeamColorData;
		
		// A second click on the currently selected data counts as deselection.
		bool bCheck = (sTCDataClone != null && sTCDataClone.Equals(sTCData)) ? false : true;
		if (bCheck == false)
		{	//	장착 해제
			// Emptying writes 0 into the slot and the working copy. A slot already at 0 only has
			// its display cleared.
			if (aiTeamColor[iTargetSlot] != 0)
			{
				setEffectLineActive(false);
				aiTeamColor[iTargetSlot] = 0;
				setApplyTeamColor(TeamManagementMGR.I.SquadType, aiTeamColor);
			}
			
			scTeamColorList.SetData(null, true, false);
		}
		scTeamColorList.setCheck(bCheck);
		TeamManagementMGR.I.m_SelectEquipTeamColor = (bCheck == true) ? sTCData : null;

		// 팀 색상 장착 함수 
		if (TeamManagementMGR.I.m_SelectListTeamColor != null && TeamManagementMGR.I.m_SelectEquipTeamColor != null)
		{
			setTeamColor(iTargetSlot);
		}
	}

	/// <summary>
	/// Handles a click on a list entry with the same toggle rule as the equip slots. When an equip
	/// slot is also selected, the change is applied to that slot.
	/// </summary>
	void checkListTeamColorSelect(GameObject go)
	{
		CommonTableData.TeamColorData sTCDataClone = TeamManagementMGR.I.m_SelectListTeamColor;

		TeamManagementMGR.I.m_SelectListTeamColor = null;
		// Unchecks every instantiated item; reused items get their mark back from
		// linkSetTeamColorItemInfo.
		for (int i = 0; i < _scTeamColorScrollControl.arrgoItem.Length; i++)
		{
			var qrUI = _scTeamColorScrollControl.arrgoItem[i];

			UIFcmTeamColorList script = qrUI.GetComponent<UIFcmTeamColorList>();
			script.setCheck(false);
		}

        UIFcmTeamColorList scTeamColorList = go.GetComponent<UIFcmTeamColorList>();
        CommonTableData.TeamColorData sTCData = scTeamColorList.TeamColorData;

        bool bCheck = (sTCDataClone != null && sTCDataClone.Equals(sTCData)) ? false : true;
		scTeamColorList.setCheck(bCheck);
        TeamManagementMGR.I.m_SelectListTeamColor = (bCheck == true) ? sTCData : null;

        if (TeamManagementMGR.I.m_SelectListTeamColor != null && TeamManagementMGR.I.m_SelectEquipTeamColor != null)
        {
            // The target slot is found by matching the selected slot's data and stays 0 when none
            // matches.
            int iTargetSlot = 0;
            int iArrayCount = 0;

            foreach (var qrUI in atrEquipTeamColor)
            {
                UIFcmTeamColorList script = qrUI.GetChild(0).GetComponent<UIFcmTeamColorList>();
                CommonTableData.TeamColorData tempTeamColorData = script.TeamColorData;

                if (TeamManagementMGR.I.m_SelectEquipTeamColor.Equals(tempTeamColorData))
                    iTargetSlot = iArrayCount;

                iArrayCount++;
            }

            setTeamColor(iTargetSlot);
        }
	}

	/// <summary>
	/// Applies the selected list color to slot nIndex. A failed first check shows an alert. If the
	/// second check fails or the slot already holds that id, nothing changes. Both selections are
	/// always cleared and the view is rebuilt, so each pair of clicks is one attempt.
	/// </summary>
	void setTeamColor(int nIndex)
	{
		int iTeamColorId = TeamManagementMGR.I.m_SelectListTeamColor.nID;

		// 팀 색상 장착 시 체크함수
		bool islockTeamColor = TeamColorMgr.I.checkTeamColor(nIndex, iTeamColorId);
		if (islockTeamColor == true)
		{
			bool error = TeamColorMgr.I.checkTeamColorType(nIndex, iTeamColorId);
			if (error && !aiTeamColor[nIndex].Equals(iTeamColorId))
			{ 
				aiTeamColor[nIndex] = iTeamColorId;
				setApplyTeamColor(TeamManagementMGR.I.SquadType, aiTeamColor);
				setEffectLineActive(false);
				// _MODIF keeps the effect lines as they are during the rebuild below.
				m_eTeamColorSetupState = TeamColorSetupState._MODIF;
			}
		}
		else
		{   // 팝업창 출력
			PopupManager.popupAlert(CommonTextData.I.getGameText(41282), CommonTextData.I.getGameText(56905));
		}
		TeamManagementMGR.I.m_SelectListTeamColor = null;
		TeamManagementMGR.I.m_SelectEquipTeamColor = null;

		showTeamColor();
	}

    /// <summary>
    /// Writes the current slot pair into the working copy's row chosen by the squad enum's integer
    /// value.
    /// </summary>
    void setApplyTeamColor( CommonUITeamanagement.E_SQUAD_TYPE eSquadType, int[]aTeamColor)
    {
		int iSquadType = (int)eSquadType;
        m_stTeamColor.nTeamColorID[iSquadType, 0] = aiTeamColor[0];
        m_stTeamColor.nTeamColorID[iSquadType, 1] = aiTeamColor[1];
	}

    /// <summary>
    /// Only the list is rebuilt; the equip slots and the selections are untouched.
    /// </summary>
    void OnToggle()
    {
        m_bShowAll = !m_bShowAll;

        btnMinus.gameObject.SetActive(m_bShowAll);
        btnPlus.gameObject.SetActive(!m_bShowAll);
        
        setTeamColorList();
    }

    //  적용 버튼.
    void OnApply(GameObject go)
    {
        // Sends the whole working copy, covering every squad row, in one request.
        GameNetST.N.REQUEST2_TeamManagement_TeamColor_Set(m_stTeamColor);
    }
}
