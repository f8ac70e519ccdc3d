/*
 * Holds shared tactics-editing state as a lazily created singleton: the formation being edited,
 * the squad, the tab callbacks set by Home_Tactics, and the packet sent to the server. It also
 * fills personal tactic cells from simple strategy presets. GetSimpleDetailTactic reads a preset
 * table value and, for columns whose option count is 11, remaps it with SetConvertTatic and adds
 * one. OnApply encodes m_fmt, collects starting player IDs and sends an update request whose
 * response is handled by Home_Tactics.
 */
using UnityEngine;

public class Tactics_Mgr
{
    #region var
    private static Tactics_Mgr instance;

    /// <summary>
    /// The working copy edited by all tabs; it is replaced whenever Home_Tactics decodes stored
    /// data.
    /// </summary>
    public vsmMatchFormation.FmtFormation m_fmt = new vsmMatchFormation.FmtFormation();
    /// <summary>
    /// The last packet sent by OnApply. Home_Tactics copies its encoded bytes into stored info on a
    /// success response.
    /// </summary>
    public CommonUITeamanagement.S_TeamManagement_TeamFormt stUseTeamFormt = new CommonUITeamanagement.S_TeamManagement_TeamFormt();

    CommonUITeamanagement.E_SQUAD_TYPE m_eSquadType;
    int m_iSelectPlayerID;
    bool m_IsOverLap;
    bool m_IsPlayerTacticsAttack = true;
    /// <summary>
    /// Set by Home_Tactics.OnShowTab to the current tab's OnShow and OnTacticshow.
    /// </summary>
    public Tactics_Mgr.OnShowTap _ShowTab;
    public Tactics_Mgr.OnTacticsShow _ShowTactics;
    public Home_Tactics TacticsMenu;
    #endregion

    #region def
    public delegate void OnShowTap();

    public delegate void OnTacticsShow(bool isShow);

    // Personal tactic columns: attack 0 to 13, defence from 20, interception 28.
    public enum TACTICS_TYPE
    {
        INFIGHTING_PRESS = 0,
        WING_PRIORITY = 13,
        INFIGHTING_OFFSIDE_TRAP = 20,
        INFIGHTING_INTERCEPTION = 28
    }
    #endregion
    /// <summary>
    /// The number of choices per column; a value of 11 marks the columns that go through
    /// SetConvertTatic.
    /// </summary>
    public byte[] m_SimpleTacticCnt = new byte[2];
    public byte[] m_AttackTacticCnt = new byte[15];
    public byte[] m_DefendTacticCnt = new byte[10];

	#region basic
	private Tactics_Mgr() { }

    /// <summary>
    /// Created and initialised on first access; every caller shares this one instance.
    /// </summary>
    public static Tactics_Mgr I
    {
        get
        {
            if (instance == null)
            {
                instance = new Tactics_Mgr();
                instance.Init();
            }
            return instance;
        }
    }

    public void Init()
    {
        SquadType = CommonUITeamanagement.E_SQUAD_TYPE._1;

        initTacticsCntData();
    }

    void Start()
    {

    }

    void Update()
    {

    }

    #endregion

    public bool isEnable
    {
        get { return m_isEnable; }
        set { m_isEnable = value; }
    }
    public bool m_isEnable;

    #region get/set
    public CommonUITeamanagement.E_SQUAD_TYPE SquadType
    {
        set { m_eSquadType = value; }
        get { return m_eSquadType; }
    }

    public int PlayerID
    {
        set { m_iSelectPlayerID = value; }
        get { return m_iSelectPlayerID; }
    }

    public bool isOverlap
    {
        set { m_IsOverLap = value; }
        get { return m_IsOverLap; }
    }

    public bool isPlayerTacticsAttack
    {
        set { m_IsPlayerTacticsAttack = value; }
        get { return m_IsPlayerTacticsAttack; }
    }
    #endregion

    #region functions
    public void OnApply()
    {
        stUseTeamFormt.abyFormationTextEncoded = AMisc.FmtEncodeFormation(m_fmt);
        stUseTeamFormt.aiStartingPlayerId = getArrayPlayersID();
        // The squad number sent to the server is one higher than the enum's numeric value.
        GameNetST.N.REQUEST2_TeamManagement_TeamFormt_Update((int)I.SquadType + 1, stUseTeamFormt);
    }

    /// <summary>
    /// Builds 18 slots indexed by each player's formation index for the current squad. Players with
    /// an index of 18 or more are skipped, and unfilled slots stay 0.
    /// </summary>
    public int[] getArrayPlayersID()
    {
        int[] result = new int[18];

        var list = GameInfo.Instance.getLineup(SquadType, false);
        foreach (var player in list)
        {
            int idx = player.aiTeamFormtIndex[(int)SquadType];
            if (idx >= 18) continue;
            result[idx] = player.iPlayerID;
        }

        return result;
    }
    #endregion

    private void initTacticsCntData()
    {
        m_SimpleTacticCnt[0] = 5;
        m_SimpleTacticCnt[1] = 5;

        m_AttackTacticCnt[0] = 6;
        m_AttackTacticCnt[1] = 6;

        m_AttackTacticCnt[2] = 4;
        m_AttackTacticCnt[3] = 5;
        m_AttackTacticCnt[4] = 5;

        m_AttackTacticCnt[5] = 11;
        m_AttackTacticCnt[6] = 11;
        m_AttackTacticCnt[7] = 11;
        m_AttackTacticCnt[8] = 11;
        m_AttackTacticCnt[9] = 11;
        m_AttackTacticCnt[10] = 5;
        m_AttackTacticCnt[11] = 11;
        m_AttackTacticCnt[12] = 11;
        m_AttackTacticCnt[13] = 11;

        m_AttackTacticCnt[14] = 3;

        m_DefendTacticCnt[0] = 6;
        m_DefendTacticCnt[1] = 3;
        m_DefendTacticCnt[2] = 11;
        m_DefendTacticCnt[3] = 11;
        m_DefendTacticCnt[4] = 11;
        m_DefendTacticCnt[5] = 11;
        m_DefendTacticCnt[6] = 11;
        m_DefendTacticCnt[7] = 3;
        m_DefendTacticCnt[8] = 3;
        m_DefendTacticCnt[9] = 3;
    }

    /// <summary>
    /// Example: an attack column with count 11 and preset value 3, under an option in the first
    /// case group of SetConvertTatic, converts to 9 and returns 10. Columns with any other count
    /// return the preset unchanged. The -1 guards apply only when idx is 5 or above, and the
    /// callers in this class pass subIdx of at most 13 for attack and 8 for defence.
    /// </summary>
    public int GetSimpleDetailTactic(bool isDef, int idx, int subIdx)
    {
        if (isDef && idx >= 5 && subIdx > 8) return -1;
        if (!isDef && idx >= 5 && subIdx > 13) return -1;
        byte rst = 0;

        if (isDef)
        {
            if (m_DefendTacticCnt[subIdx] == 11)
            {
                rst = (byte)(SetConvertTatic(subIdx + 20, vsmDetailTactics.m_SetSimpleDetailDefInfo[idx, subIdx]) + 1);
            }
            else 
                rst = vsmDetailTactics.m_SetSimpleDetailDefInfo[idx, subIdx];

            return rst;
        }

        if (m_AttackTacticCnt[subIdx] == 11)
        {
            rst = (byte)(SetConvertTatic(subIdx, vsmDetailTactics.m_SetSimpleDetailAttInfo[idx, subIdx]) + 1);
        }
        else
            rst = vsmDetailTactics.m_SetSimpleDetailAttInfo[idx, subIdx];

        return rst;
    }

    /// <summary>
    /// For each of 11 rows, fills attack columns 0 to 13 and column 28 when they are 0 or when
    /// bClear is set. Column 28 takes defence table entry 8, but indexed by the attack simple
    /// option.
    /// </summary>
    public void SetChkPrivateTacticAtt(ref vsmMatchFormation.FmtFormation pFmt, bool bClear = false)
    {
        for(int i=0;i<11; ++i)
        {
            for (int j=0;j < 14;++j )
            {
                if (pFmt.iDetailStrategyOptionPersonal[i, j] == 0 || bClear)
                    pFmt.iDetailStrategyOptionPersonal[i, j] = (byte)GetSimpleDetailTactic(false, pFmt.iAtkSimpleStrategyOption, j);
            }

            if (pFmt.iDetailStrategyOptionPersonal[i, 28] == 0 || bClear)
                pFmt.iDetailStrategyOptionPersonal[i, 28] = (byte)GetSimpleDetailTactic(true, pFmt.iAtkSimpleStrategyOption, 8);
        }
    }

    /// <summary>
    /// Fills defence columns 20 to 27 from defence table entries 0 to 7, again only where a cell is
    /// 0 or bClear is set.
    /// </summary>
    public void SetChkPrivateTacticDef(ref vsmMatchFormation.FmtFormation pFmt, bool bClear = false)
    {
        for (int i = 0; i < 11; ++i)
        {
            for (int j = 20; j < 28; ++j)
            {
                if (pFmt.iDetailStrategyOptionPersonal[i, j] == 0 || bClear)
                    pFmt.iDetailStrategyOptionPersonal[i, j] = (byte)GetSimpleDetailTactic(true, pFmt.iDefSimpleStrategyOption, j - 20);
            }
        }
    }

    /// <summary>
    /// Remaps values 1 to 10 into a different order for each group of options. Values outside 1 to
    /// 10, and options not listed, return iValue unchanged. Example: in the tempo group 2 maps to 9
    /// and 3 maps to 4.
    /// </summary>
    public int SetConvertTatic(int idx, int iValue)
    {
        switch ((vsmDetailTactics.StrategyOption)idx)
        {
            case vsmDetailTactics.StrategyOption.eStrategyOption_MidShoot:
            case vsmDetailTactics.StrategyOption.eStrategyOption_Dribble:
            case vsmDetailTactics.StrategyOption.eStrategyOption_ThroughPass:
            case vsmDetailTactics.StrategyOption.eStrategyOption_Overlapping:
            case vsmDetailTactics.StrategyOption.eStrategyOption_Cross:
            case vsmDetailTactics.StrategyOption.eStrategyOption_Tackle:
            case vsmDetailTactics.StrategyOption.eStrategyOption_TacklePower:
                switch (iValue)
                {
                    case 1:
                        return 0;
                    case 2:
                        return 4;
                    case 3:
                        return 9;
                    case 4:
                        return 1;
                    case 5:
                        return 2;
                    case 6:
                        return 3;
                    case 7:
                        return 5;
                    case 8:
                        return 6;
                    case 9:
                        return 7;
                    case 10:
                        return 8;
                }
                break;

            case vsmDetailTactics.StrategyOption.eStrategyOption_OffensiveTempo:
            case vsmDetailTactics.StrategyOption.eStrategyOption_PlayTempo:
                switch (iValue)
                {
                    case 1:
                        return 0;
                    case 2:
                        return 9;
                    case 3:
                        return 4;
                    case 4:
                        return 1;
                    case 5:
                        return 2;
                    case 6:
                        return 3;
                    case 7:
                        return 5;
                    case 8:
                        return 6;
                    case 9:
                        return 7;
                    case 10:
                        return 8;
                }
                break;

            case vsmDetailTactics.StrategyOption.eStrategyOption_OffensiveLineDepth:
            case vsmDetailTactics.StrategyOption.eStrategyOption_OffensiveWidth:
            case vsmDetailTactics.StrategyOption.eStrategyOption_DefenceLine:
            case vsmDetailTactics.StrategyOption.eStrategyOption_FormationWidth:
                switch (iValue)
                {
                    case 1:
                        return 0;
                    case 2:
                        return 2;
                    case 3:
                        return 4;
                    case 4:
                        return 6;
                    case 5:
                        return 9;
                    case 6:
                        return 1;
                    case 7:
                        return 3;
                    case 8:
                        return 5;
                    case 9:
                        return 7;
                    case 10:
                        return 8;
                }
                break;

            default:
                break;
        }

        return iValue;
    }
}
