/*
 * Lists, in a draggable grid, the team color entries that apply to one player. SetTeamColorList
 * scans the team color table and keeps active rows that TeamColorMgr accepts for the player. It
 * sorts them and builds one row object for each. The color tables are closed right after building
 * and again when the panel is disabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class PopupPlayerInfoTeamColor : MonoBehaviour
{
    public UIGrid grid;
    public GameObject goList;
    public bool bDetail = true;
  
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnEnable()
    {
        if (grid != null)
        {
            // Resets the scroll position 0.3 s after the panel is enabled. The grid's parent must
            // carry a UIDraggablePanel.
            grid.transform.parent.GetComponent<UIDraggablePanel>().Invoke("ResetPosition", 0.3f);
        }
    }

    void OnDisable()
    {
        CommonTableData.I.closeTeamColorData();
        CommonTableData.I.closeTeamColorSubData();
    }

    public void SetTeamColorList(CommonUITeamanagement.S_TeamManagement_PlayerInfo_V2 playerInfo)
    {
        List<CommonTableData.TeamColorData> TColorData = new List<CommonTableData.TeamColorData>();
        int iDataIdx = 0;
        // Reads indices upward from 0 until the table returns null. The index is advanced before
        // the skip checks, so continue never repeats an index.
        while (true)
        {
            CommonTableData.TeamColorData tData = CommonTableData.I.getTeamColorData(iDataIdx);
            iDataIdx++;
            if (tData == null) break;
            if (tData.iActivation == 0) continue;
            if (!TeamColorMgr.I.SetUseTeamColorBuffer(tData, playerInfo)) continue;   
            TColorData.Add(tData);
        }

        TColorData.Sort(new sortTableTeamColor());

        AMisc.ClearTransform(grid.transform);

        foreach (CommonTableData.TeamColorData tData in TColorData)
        {
            GameObject o = Instantiate(goList) as GameObject;
            // Rows take this panel's layer so they render and receive input with it.
            NGUITools.SetLayer(o, base.gameObject.layer);
            o.transform.parent = grid.transform;
            o.transform.localPosition = Vector3.zero;
            o.transform.localScale = Vector3.one;

            UIFcmTeamColorList scList = o.GetComponent<UIFcmTeamColorList>();
            scList.SetData(tData, true, false, bDetail);
        }
        grid.Reposition();
        CommonTableData.I.closeTeamColorData();
        CommonTableData.I.closeTeamColorSubData();
    }

    public class sortTableTeamColor : IComparer<CommonTableData.TeamColorData>
    {
        public int Compare(CommonTableData.TeamColorData a,
             CommonTableData.TeamColorData b)
        {
            // Sorts higher iConditionType first. List.Sort is unstable, so entries of equal type
            // may come out in any order.
            if (a.iConditionType > b.iConditionType) { return -1; }
            else if (a.iConditionType < b.iConditionType) { return 1; }
            else return 0;
        }
    }
}
