/*
 * Builds the emblem-selection step. Each nation's team table rows become union records, and
 * picking a nation replaces the carousel with ten emblem prefabs. Each prefab is bound to an
 * atlas, a sprite name, a localized name and the union at the same index. Every frame, the emblem
 * targeted by the centring table becomes the selection: its union goes to Create_Team's shared
 * field and its name to the label. The chosen nation sits in a static field that step 2 reads when
 * it requests licence players. A nation switch shows a loading overlay, clears the old emblems and
 * rebuilds after a delayed Invoke.
 */
using System;
using System.Collections.Generic;

using UnityEngine;


public class Create_Team_Step1 : MonoBehaviour
{
    /// <summary>
    /// These values are sent to the server as the nation id when licence players are requested, so
    /// renumbering them changes that request. Only Spain, France, Italy and England have atlases,
    /// sprite prefixes, names and union lists in this class.
    /// </summary>
    public enum CreateTeamNationState
    {
        _INIT         = 0,
        _KOREA        = 1,		// 한국.
        _ENGLAND      = 2,		// 영국.
        _ITALY        = 3,		// 이태리.
        _SPAIN        = 4,		// 스페인.
        _NETHERLAND   = 5,		// 네덜란드.
        _FRANCE       = 6,		// 프랑스.
        _EURO         = 1001,   // 유럽.
        _LATINO       = 1002,	// 남미.
        _NATION_END   = 1003,   // 국가 EMAX 값.
    }

    /// <summary>
    /// Number of emblems built per nation. Each per-nation name array and union list is indexed
    /// from 0 to EMBLEM_MAX - 1, so each must hold at least this many entries.
    /// </summary>
    private const int EMBLEM_MAX = 10;
    /// <summary>
    /// Static so step 2 can read it. It is updated only inside setCreateTeamNation, when the
    /// delayed rebuild runs, and reset to _INIT by initCreateTeamUnion.
    /// </summary>
    public static CreateTeamNationState _eSelectCreateTeamNationState = CreateTeamNationState._INIT;

    public GameObject goNationAsia;
    public GameObject goNationKor;
    public GameObject goNationJpn;

    public GameObject _goResEmblem;

    public UIAtlas _atlasSpain;
    public UIAtlas _atlasEngland;
    public UIAtlas _atlasItaly;
    public UIAtlas _atlasFrance;
    public UIAtlas _atlasBasicKr;

    public UITable _tableEmblem;

    public UIObjectLabelBtn _objectPrevLabelBtn;
    public UIObjectLabelBtn _objectNextLabelBtn;

    public UILabel _lbEmblemName;

    #region Private Variable
    /// <summary>
    /// Union records per nation, rebuilt from the table on Start; row i is paired with emblem i.
    /// </summary>
    private List<UIDataClassGroup.CreateTeamUnion> m_ltBrisavioEnglandCreateTeamUnion = new List<UIDataClassGroup.CreateTeamUnion>();
    private List<UIDataClassGroup.CreateTeamUnion> m_ltBrisavioItalyCreateTeamUnion = new List<UIDataClassGroup.CreateTeamUnion>();
    private List<UIDataClassGroup.CreateTeamUnion> m_ltBrisavioSpainCreateTeamUnion = new List<UIDataClassGroup.CreateTeamUnion>();
    private List<UIDataClassGroup.CreateTeamUnion> m_ltBrisavioFranceCreateTeamUnion = new List<UIDataClassGroup.CreateTeamUnion>();

    private List<UIFcmCreateEmblem> m_ltCreateEmblem = new List<UIFcmCreateEmblem>();
    #endregion



    #region Private static
    /// <summary>
    /// The emblem currently centred in the table, refreshed every frame by
    /// updateTargetCreateEmblem.
    /// </summary>
    public static UIFcmCreateEmblem _scSelectCreateEmblem = null;
    #endregion

    void Start()
    {
        // Resetting the nation to _INIT first matters because the field is static and may still
        // hold Spain from an earlier visit. Without the reset, eventClickSpain below would return
        // early and leave the table empty.
        initCreateTeamUnion();

        goNationAsia.active = true;
        goNationKor.active = false;
        goNationJpn.active = false;

        // Spain is the nation shown when the step first opens.
        eventClickSpain();
    }

    void OnEnable()
    {
        // This is the first step, so Prev is hidden and only Next is offered.
        _objectPrevLabelBtn.gameObject.SetActive(false);
        _objectNextLabelBtn.gameObject.SetActive(true);

        _objectPrevLabelBtn._lbBtnLabel.StringID = 36036;
        _objectNextLabelBtn._lbBtnLabel.StringID = 36037;
    }

    void Update()
    {
        updateTargetCreateEmblem();
    }

    #region private findCreateEmblem.
    private void setCreateTeamNation(CreateTeamNationState createTeamNation)
    {
        _eSelectCreateTeamNationState = createTeamNation;

        // Emblems are instantiated and parented in index order 0 to 9, so the sprite, name and
        // union lookups all use the same index.
        for (int i = 0; i < EMBLEM_MAX; i++)
        {
            GameObject goCreateEmblem = (GameObject)Instantiate(_goResEmblem);
            AMisc.SetAttach(_tableEmblem.transform, goCreateEmblem.transform, 1.5f, 1f);
            UIFcmCreateEmblem scCreateEmblem = goCreateEmblem.GetComponent<UIFcmCreateEmblem>();
            scCreateEmblem.setEmblem(getCreateTeamNationAtlas(), getCreateTeamEmblemSprite(i), getCreateTeamEmblemName(i), getCreateTeamUnion(i));

            m_ltCreateEmblem.Add(scCreateEmblem);
        }

        // Layout and centring are refreshed only after all children exist. The loading overlay
        // raised by the click handler is closed here, once the rebuild is done.
        _tableEmblem.Reposition();
        _tableEmblem.GetComponent<UITableCenterChildren>().updateChildren();

        PopupManager.SceneLoading(false);
    }

    private void setCreateTeamNationSpain()
    {
        setCreateTeamNation(CreateTeamNationState._SPAIN);
    }

    private void setCreateTeamNationFrance()
    {
        setCreateTeamNation(CreateTeamNationState._FRANCE);
    }

    private void setCreateTeamNationItaly()
    {
        setCreateTeamNation(CreateTeamNationState._ITALY);
    }

    private void setCreateTeamNationEngland()
    {
        setCreateTeamNation(CreateTeamNationState._ENGLAND);
    }

    private void clearCreateEmblem()
    {
        // Empties the emblem list and calls initCamPos on the centring component before the next
        // nation's emblems are built.
        AMisc.clearMonoBehaviourList<UIFcmCreateEmblem>(ref m_ltCreateEmblem);
        _tableEmblem.GetComponent<UITableCenterChildren>().initCamPos();
    }

    private void updateTargetCreateEmblem()
    {
        UITableCenterChildren tableCenterChildren = _tableEmblem.GetComponent<UITableCenterChildren>();
        Transform trTarget = tableCenterChildren.trTarget;

        // With no target, the previous selection and label are left unchanged.
        if (trTarget != null)
        {
            _scSelectCreateEmblem = trTarget.GetComponent<UIFcmCreateEmblem>();
            // The shared union follows the centred emblem frame by frame, so the selection is
            // whatever is centred when the player moves on.
            Create_Team._UseCreateTeamUnion = _scSelectCreateEmblem.createTeamUnion;
            _lbEmblemName.text = _scSelectCreateEmblem._strEmblemName;
        }
    }
    #endregion

    #region event
    public void eventClickSpain()
    {
        // A click on the nation already built is ignored. Otherwise the overlay is raised, the old
        // emblems are cleared and the rebuild waits 0.3 seconds. Invoke finds the method by its
        // string name, so renaming setCreateTeamNationSpain breaks this without a compile error.
        if (_eSelectCreateTeamNationState == CreateTeamNationState._SPAIN)
        {
            return;
        }

        PopupManager.SceneLoading(true);

        clearCreateEmblem();

        Invoke("setCreateTeamNationSpain", 0.3f);
    }
    public void eventClickFrance()
    {
        // Same flow as eventClickSpain, for France.
        if (_eSelectCreateTeamNationState == CreateTeamNationState._FRANCE)
        {
            return;
        }

        PopupManager.SceneLoading(true);

        clearCreateEmblem();

        Invoke("setCreateTeamNationFrance", 0.3f);
    }
    public void eventClickItaly()
    {
        // Same flow as eventClickSpain, for Italy.
        if (_eSelectCreateTeamNationState == CreateTeamNationState._ITALY)
        {
            return;
        }

        PopupManager.SceneLoading(true);

        clearCreateEmblem();

        Invoke("setCreateTeamNationItaly", 0.3f);
    }
    public void eventClickEngland()
    {
        // Same flow as eventClickSpain, for England.
        if (_eSelectCreateTeamNationState == CreateTeamNationState._ENGLAND)
        {
            return;
        }

        PopupManager.SceneLoading(true);

        clearCreateEmblem();

        Invoke("setCreateTeamNationEngland", 0.3f);
    }
    #endregion


    private String getCreateTeamEmblemSprite(int nEmblemIndex)
    {
        String strReturn = String.Empty;

        switch (_eSelectCreateTeamNationState)
        {
            case CreateTeamNationState._SPAIN:
                strReturn = "SPA_";
                break;

            case CreateTeamNationState._FRANCE:
                strReturn = "FRA_";
                break;

            case CreateTeamNationState._ITALY:
                strReturn = "ITA_";
                break;

            case CreateTeamNationState._ENGLAND:
                strReturn = "ENG_";
                break;
        }

        // Appends the 1-based index as four digits: index 0 gives "0001" and index 9 gives "0010",
        // so Spain's first sprite is SPA_0001. A nation with no case gets only the digits.
        strReturn += (nEmblemIndex + 1).ToString("000#");

        return strReturn;
    }

    private UIAtlas getCreateTeamNationAtlas()
    {
        // Returns null for any nation without an atlas here, such as _INIT.
        switch (_eSelectCreateTeamNationState)
        {
            case CreateTeamNationState._SPAIN:
                return _atlasSpain;

            case CreateTeamNationState._FRANCE:
                return _atlasFrance;

            case CreateTeamNationState._ITALY:
                return _atlasItaly;

            case CreateTeamNationState._ENGLAND:
                return _atlasEngland;

            default:
                return null;
        }
    }

    private String getCreateTeamEmblemName(int nEmblemIndex)
    {
        String strReturn = String.Empty;

        // Text ids of the ten emblem names per nation; position i names emblem i.
        int[] arrnEnglandName = { 36054, 36055, 36056, 36057, 36058, 36059, 36060, 36061, 36062, 36063 };
        int[] arrnFranceName = { 36064, 36065, 36066, 36067, 36068, 36069, 36070, 36071, 36072, 36073 };
        int[] arrnItalyName = { 36074, 36075, 36076, 36077, 36078, 36079, 36080, 36081, 36082, 36083 };
        int[] arrnSpainName = { 36084, 36085, 36086, 36087, 36088, 36089, 36090, 36091, 36092, 36093 };

        switch (_eSelectCreateTeamNationState)
        {
            case CreateTeamNationState._SPAIN:
                strReturn = CommonTextData.I.getGameText(arrnSpainName[nEmblemIndex]);
                break;

            case CreateTeamNationState._FRANCE:
                strReturn = CommonTextData.I.getGameText(arrnFranceName[nEmblemIndex]);
                break;

            case CreateTeamNationState._ITALY:
                strReturn = CommonTextData.I.getGameText(arrnItalyName[nEmblemIndex]);
                break;

            case CreateTeamNationState._ENGLAND:
                strReturn = CommonTextData.I.getGameText(arrnEnglandName[nEmblemIndex]);
                break;

            // A nation without a name array yields an empty string.
            default:
                break;
        }

        return strReturn;
    }

    private UIDataClassGroup.CreateTeamUnion getCreateTeamUnion(int nEmblemIndex)
    {
        // This stays null for any nation outside the four cases, so the indexing below works only
        // for those four. The list must also hold more than nEmblemIndex entries.
        List<UIDataClassGroup.CreateTeamUnion> ltCreateTeamUnion = null;

        switch (_eSelectCreateTeamNationState)
        {
            case CreateTeamNationState._SPAIN:
                ltCreateTeamUnion = m_ltBrisavioSpainCreateTeamUnion;
                break;

            case CreateTeamNationState._FRANCE:
                ltCreateTeamUnion = m_ltBrisavioFranceCreateTeamUnion;
                break;

            case CreateTeamNationState._ITALY:
                ltCreateTeamUnion = m_ltBrisavioItalyCreateTeamUnion;
                break;

            case CreateTeamNationState._ENGLAND:
                ltCreateTeamUnion = m_ltBrisavioEnglandCreateTeamUnion;
                break;
        }

        return ltCreateTeamUnion[nEmblemIndex];
    }

    #region Init CreateTeamUnion
    private void setTeamCreateTeam(ref List<UIDataClassGroup.CreateTeamUnion> ltCreateTeamUnion, List<CommonTableData.TeamCreateTeamData> ltTeamCreateTeamData)
    {
        // Cleared first so a repeated call rebuilds the list instead of appending to it.
        ltCreateTeamUnion.Clear();

        foreach (CommonTableData.TeamCreateTeamData data in ltTeamCreateTeamData)
        {
            // Copies each row's emblem, name and team ids, plus its home, away and goalkeeper kit
            // parts, into a union record, keeping the table's row order.
            UIDataClassGroup.CreateTeamUnion createTeamUnion = new UIDataClassGroup.CreateTeamUnion(data.nEmblemID, data.nNameID, data.nTeamID, data.nHomeTop, data.nHomeBottom, data.nHomeShoes, data.nAwayTop, data.nAwayBottom, data.nAwayShoes, data.nGkTop, data.nGkBottom, data.nGkShoes, data.nGkGloves);
            ltCreateTeamUnion.Add(createTeamUnion);
        }
    }

    private void initCreateTeamUnion()
    {
        _eSelectCreateTeamNationState = CreateTeamNationState._INIT;

        setTeamCreateTeam(ref m_ltBrisavioEnglandCreateTeamUnion, CommonTableData.I.getEnglandTeamCreateTeam());
        setTeamCreateTeam(ref m_ltBrisavioItalyCreateTeamUnion, CommonTableData.I.getItalyTeamCreateTeam());
        setTeamCreateTeam(ref m_ltBrisavioSpainCreateTeamUnion, CommonTableData.I.getSpainTeamCreateTeam());
        setTeamCreateTeam(ref m_ltBrisavioFranceCreateTeamUnion, CommonTableData.I.getFranceTeamCreateTeam());
    }
    #endregion
}
