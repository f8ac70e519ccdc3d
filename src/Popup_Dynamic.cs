/*
 * Builds a popup at run time: a grid of buttons or of checkboxes, one per given title. SetBtnPopup
 * makes radio buttons that each call the caller's method at the same index and then close the
 * popup. SetCheckPopup makes checkboxes from the caller's bool array and keeps a reference to it.
 * CheckApply later writes the checkbox states back into that array. When blocking is on, the OK
 * button is enabled only while at least one checkbox is checked.
 */
using UnityEngine;

//#Redmine 6775:[UI] 용병 선택시 
//관리 팝업용 팝업으로 맞춰서 정식 팝업으로 만든다.
public class Popup_Dynamic : SubMonoBehaviour
{
    public GameObject goRefCheck;
    public GameObject goRefBtn;

    public UIGrid grid;

    /// <summary>
    /// The caller's own array from SetCheckPopup. CheckApply writes into it, so the caller sees the
    /// results.
    /// </summary>
    bool[] mabCheck;

    /// <summary>
    /// When true, each checkbox click rechecks whether OK may be enabled.
    /// </summary>
    bool m_bBlockBtn = false;
    public UIImageButtonActive _activeBtnOk;

    System.Collections.Generic.List<UICheckbox> ltcheckBtn = new System.Collections.Generic.List<UICheckbox>();

    void Awake()
    {
        // Saves the grid's starting position once so Init can restore it before every rebuild.
        getGridInitPos(grid, ref m_fInitDragY, ref m_fInitCenterY);
    }

    void Start()
    {
    }

    /// <summary>
    /// Clears state and old rows. Both SetBtnPopup and SetCheckPopup call it first.
    /// </summary>
    void Init()
    {
        m_bBlockBtn = false;
        ltcheckBtn.Clear();
        setGridInitPos(grid, m_fInitDragY, m_fInitCenterY);
        AMisc.ClearTransform(grid.transform);
    }

    void Update()
    {
    }
    void closeThis()
    {
        PopupManager.ClosePopup(PopupManager.PopupType._COMMON_DYNAMIC);
    }

    bool isCheckBtn()
    {
        bool isCheckBtn = false;
        foreach (UICheckbox uc in ltcheckBtn)
        {
            if (uc.isChecked)
            {
                isCheckBtn = true;
                break;
            }
        }
        return isCheckBtn;
    }

    void invokeIsCheck()
    {
        bool isCHeckBtn = isCheckBtn();
        _activeBtnOk.setActive(isCHeckBtn);
    }

    /// <summary>
    /// Converts each title text ID to its text, then builds the same popup as the string overload.
    /// </summary>
    public void SetBtnPopup(GameObject goEventParent, int[] aTitleId, string[] aMessge)
    {
        string[] _arrTitle = new string[aTitleId.Length];
        for (int i = 0; i < _arrTitle.Length ; ++i )
        {
            _arrTitle[i] = CommonTextData.I.getGameText(aTitleId[i]);
        }
        SetBtnPopup(goEventParent, _arrTitle, aMessge);
    }

    public void SetBtnPopup(GameObject goEventParent, string[] arrstrTitle, string[] aMessge) {
        Init();

        GameObject goRef = goRefBtn;
        grid.cellHeight = 120;

        int nIndex = 0;
        foreach (string a in arrstrTitle)
        {
            GameObject go = Instantiate(goRef) as GameObject;
            AMisc.SetAttach(grid.transform, go.transform);
            // Each button is named after its index in the title array.
            go.name = nIndex.ToString();

            Transform t = go.transform.FindChild("lb_title");
            if (t != null)
            {
                t.GetComponent<UILabel>().text = a;
            }

            {
                UICheckbox c = go.GetComponent<UICheckbox>();
                if (c != null)
                {
                    c.radioButtonRoot = grid.transform;
                }
            }

            {
                UIButtonMessage buttonMessage = null;
                buttonMessage = go.GetComponent<UIButtonMessage>();
                // The prefab's button message is pointed at the caller's method of the same index,
                // if one is given.
                if (buttonMessage != null && aMessge != null && nIndex < aMessge.Length)
                {
                    buttonMessage.target = goEventParent;
                    buttonMessage.functionName = aMessge[nIndex];
                }

                // A second button message is added, so every button also calls closeThis.
                buttonMessage = go.AddComponent<UIButtonMessage>();
                buttonMessage.target = gameObject;
                buttonMessage.functionName = "closeThis";
            }
            
            UIPanel p = go.GetComponent<UIPanel>();
            if (p != null)
            {
                Destroy(p);
            }
            nIndex++;
        }

        grid.Reposition();
    }

    /// <summary>
    /// abCheck needs an entry for every title whose row has a Checkbox child, because it is read at
    /// the same index.
    /// </summary>
    public void SetCheckPopup(GameObject goEventParent, int[] aTitleId, string[] aMessge, bool[] abCheck, bool bBlockBtn = false)
    {
        Init();

        m_bBlockBtn = bBlockBtn;

        GameObject goRef = goRefCheck;
        grid.cellHeight = 100;

        int nIndex = 0;
        foreach (int a in aTitleId)
        {
            GameObject go = Instantiate(goRef) as GameObject;
            AMisc.SetAttach(grid.transform, go.transform);

            Transform t = go.transform.FindChild("lb_title");
            if (t != null)
            {
                // Each title is set as a text ID on the label.
                t.GetComponent<UILabel>().StringID = a;
            }

            {
                t = go.transform.FindChild("Checkbox");
                if (t != null)
                {
                    UICheckbox c = t.GetComponent<UICheckbox>();
                    c.Set(abCheck[nIndex]);
                    ltcheckBtn.Add(c);
                }
            }
            {
                UIButtonMessage buttonMessage = go.GetComponent<UIButtonMessage>();
                if (buttonMessage != null && aMessge != null && nIndex < aMessge.Length)
                {
                    buttonMessage.target = goEventParent;
                    buttonMessage.functionName = aMessge[nIndex];
                }
                else
                {
                    buttonMessage.target = gameObject;
                }
            }
            UIPanel p = go.GetComponent<UIPanel>();
            if (p != null)
            {
                Destroy(p);
            }
            nIndex++;
        }

        mabCheck = abCheck;
        grid.Reposition();
    }

    public void OnClickCheckBtn(GameObject go)
    {
        Transform t = go.transform.FindChild("Checkbox");
        if (t != null)
        {
            UICheckbox c = t.GetComponent<UICheckbox>();
            bool bChk = c.isChecked;
            // Clicking toggles the checkbox directly.
            c.Set(bChk ? false : true);
        }
        if (m_bBlockBtn)
        {
            // The check runs after 0.1 seconds, not right away, and then sets the OK button from
            // the current states.
            Invoke("invokeIsCheck", 0.1f);
        }
    }

    /// <summary>
    /// Writes the state of the checkbox at grid child i into mabCheck[i], using the child's
    /// position in the grid as the index.
    /// </summary>
    public void CheckApply()
    {
        Transform child = null;
        int nCntGrid = grid.transform.childCount;
        for (int i = 0; i < nCntGrid; i++)
        {
            child = grid.transform.GetChild(i);
            if (child != null)
            {
                Transform t = child.FindChild("Checkbox");
                if (t != null)
                {
                    mabCheck[i] = t.GetComponent<UICheckbox>().isChecked;
                }
            }
        }
    }

    public UIGrid getGrid()
    {
        return grid;
    }
}
