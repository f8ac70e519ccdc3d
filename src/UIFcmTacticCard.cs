/*
 * Shows a tactic card. setTacticCard looks up the card by id, derives an ability from its sAbility
 * string, a rank from the item bonus table and a position group from digits in its sPosition
 * string. It then sets the ability, rank and position sprites from atTactic, plus the count label.
 * The ability sprite names sit in a static array that init fills once and every card shares. Its
 * order must match eAbility, because each ability value minus two indexes both that array and
 * m_arrnAblityStringID.
 */
using UnityEngine;

public class UIFcmTacticCard : MonoBehaviour {
    public UISprite spAbil;
    public UILabel lbCount;
    public UISprite spRank;
    public UISprite spPosition;
    public UISprite spSelected;
    public UIAtlas atTactic;

    /// <summary>
    /// Text ids in eAbility order from SHOT to KICKING; getAbilityString reads them at the enum
    /// value minus two.
    /// </summary>
    private int[] m_arrnAblityStringID = 
	{
		4114,
		22007,
		22008,
		22009,
		4113,
		22011,
		2104,
		22013,
		22014,
		22015,
		22016,
		22017,
		22018,
		22019,
		22020,
		22021,
		22022,
		22023,
		22024,
		22025,
		22026,
		22027,
		22028,
		22029,
    };
    /// <summary>
    /// Static, so one copy serves every card, and isInit makes init fill it only on the first
    /// setTacticCard call. Each block of four follows one group letter from getAbilityInfo, in the
    /// order A, T, M, P, D, G.
    /// </summary>
    static public string[] sAbilResources = new string[24];
    static public bool isInit = false;
    void init()
    {
        if (!isInit)
        {
            //A
            sAbilResources[0] = "tacticcard_b_of_01_shots";             //슈팅
            sAbilResources[1] = "tacticcard_b_of_02_passing";           //패스
            sAbilResources[2] = "tacticcard_b_of_03_offtheball";        //판단 이동
            sAbilResources[3] = "tacticcard_b_of_04_finishing";         //침착성
            //T
            sAbilResources[4] = "tacticcard_b_th_01_dribbling";         //드리블
            sAbilResources[5] = "tacticcard_b_th_02_Heading";           //헤딩
            sAbilResources[6] = "tacticcard_b_th_03_ballcontrol";       //볼컨트롤
            sAbilResources[7] = "tacticcard_b_th_04_crossing";          //크로스
            //M 
            sAbilResources[8] = "tacticcard_b_mt_01_decisions";         //판단력
            sAbilResources[9] = "tacticcard_b_mt_02_anticipation";      //예측력
            sAbilResources[10] = "tacticcard_b_mt_03_determination";    //투지
            sAbilResources[11] = "tacticcard_b_mt_04_leadership";       //리더쉽
            //P
            sAbilResources[12] = "tacticcard_b_ph_01_velocity";         //순발력
            sAbilResources[13] = "tacticcard_b_ph_02_agility";          //민첩
            sAbilResources[14] = "tacticcard_b_ph_03_stamina";          //스테미너
            sAbilResources[15] = "tacticcard_b_ph_04_strength";         //몸싸움
            //D
            sAbilResources[16] = "tacticcard_b_df_01_tackle";
            sAbilResources[17] = "tacticcard_b_df_02_positioning";
            sAbilResources[18] = "tacticcard_b_df_03_marking";
            sAbilResources[19] = "tacticcard_b_df_04_concentration";
            //G
            sAbilResources[20] = "tacticcard_b_gk_01_handling";         //공처리
            sAbilResources[21] = "tacticcard_b_gk_02_positioning";
            sAbilResources[22] = "tacticcard_b_gk_03_reflexes";
            sAbilResources[23] = "tacticcard_b_gk_04_kicking";          
            isInit = true;
        }
    }
    public void setTacticCard(int iId, int iCount)
    {
        init();
        eAbility eAblity = getAbilityInfo(iId);
        string strAblityString = getAbilityString(eAblity);
        eRank eRank = getRankInfo(iId);
        ePosition ePosition = getPositionInfo(iId);

        spAbil.atlas = atTactic;
        // SHOT (2) maps to index 0 and KICKING (25) to 23. A value below 2 or above 25 gives an
        // index outside the array and throws.
        spAbil.spriteName = sAbilResources[(int)(eAblity) - 2];

        // A count of zero leaves the label blank instead of showing 0.
        if (iCount == 0)
        {
            lbCount.text = string.Empty;
        }
        else
        {
            lbCount.text = iCount.ToString();
        }
        spRank.atlas = atTactic;
        // Sprite names are built from enum member names: eRank.c gives "rank_c" and ePosition.mf
        // gives "position_mf", so renaming a member changes which sprite is looked up. ERROR gives
        // "rank_ERROR" or "position_ERROR".
        spRank.spriteName = "rank_" + eRank.ToString();

        spPosition.atlas = atTactic;
        spPosition.spriteName = "position_" + ePosition.ToString();
    }

    public ePosition getPositionInfo(int iId)
    {
        // Missing card data returns ERROR before the string is read.
        if (CommonTableData.I.getTacticCardData(iId) == null) return ePosition.ERROR;
        string strPosition = CommonTableData.I.getTacticCardData(iId).sPosition;

        // Each character read must be a single digit, so the string needs at least 22 characters.
        // Positions 0, 4, 8, 12, 16 and 20 are never read.
        char[] arrPositionInfo = strPosition.ToCharArray();

        bool[] bPositionCheck = new bool[4] { false, false, false, false };

        if (int.Parse(arrPositionInfo[1].ToString()) + int.Parse(arrPositionInfo[2].ToString()) + int.Parse(arrPositionInfo[3].ToString()) > 0)
        {
            bPositionCheck[0] = true;
        }

        if (int.Parse(arrPositionInfo[5].ToString()) + int.Parse(arrPositionInfo[6].ToString()) + int.Parse(arrPositionInfo[7].ToString())
                + int.Parse(arrPositionInfo[9].ToString()) + int.Parse(arrPositionInfo[10].ToString()) + int.Parse(arrPositionInfo[11].ToString())
                + int.Parse(arrPositionInfo[13].ToString()) > 0)
        {
            bPositionCheck[1] = true;
        }

        if (int.Parse(arrPositionInfo[14].ToString()) + int.Parse(arrPositionInfo[15].ToString()) + int.Parse(arrPositionInfo[17].ToString())
                + int.Parse(arrPositionInfo[18].ToString()) + int.Parse(arrPositionInfo[19].ToString()) > 0)
        {
            bPositionCheck[2] = true;
        }

        if (int.Parse(arrPositionInfo[21].ToString()) > 0)
        {
            bPositionCheck[3] = true;
        }
        // A card open to all four groups is all. Otherwise the first group set wins, in the order
        // st, mf, df, gk. Nonzero digits only at 1 and 14 give st, only at 21 give gk, and none at
        // all gives ERROR.
        if (bPositionCheck[0] && bPositionCheck[1] && bPositionCheck[2] && bPositionCheck[3])
        {
            return ePosition.all;
        }
        if (bPositionCheck[0])
        {
            return ePosition.st;
        }
        if (bPositionCheck[1])
        {
            return ePosition.mf;
        }
        if (bPositionCheck[2])
        {
            return ePosition.df;
        }
        if (bPositionCheck[3])
        {
            return ePosition.gk;
        }
        return ePosition.ERROR;
    }

    public eRank getRankInfo(int iID)
    {
        if (CommonTableData.I.getItemBonusData(iID) == null) return eRank.ERROR;
        // iRank is cast straight to eRank, so 1 to 6 give a to f. A value with no matching member
        // stays numeric and prints as digits.
        eRank tempRank =(eRank) CommonTableData.I.getItemBonusData(iID).iRank;
        return tempRank;
    }

    public eAbility getAbilityInfo( int nID)
    {
       string strAbilitiesInfo= CommonTableData.I.getTacticCardData(nID).sAbility;

       char[] arrAbilitiesInfo = strAbilitiesInfo.ToCharArray();
       // n holds the number of the latest group letter seen, from A=1 to G=6, and the scan stops
       // at the first '1'.
       int i,n = 0;
       for (i = 0; i < arrAbilitiesInfo.Length ; ++i)
       {
           if (arrAbilitiesInfo[i].CompareTo('A') == 0)
           {
               n = 1;
           }
           else if (arrAbilitiesInfo[i].CompareTo('T') == 0)
           {
               n = 2;
           }
           else if (arrAbilitiesInfo[i].CompareTo('M') == 0)
           {
               n = 3;
           }
           else if (arrAbilitiesInfo[i].CompareTo('P') == 0)
           {
               n = 4;
           }
           else if (arrAbilitiesInfo[i].CompareTo('D') == 0)
           {
               n = 5;
           }
           else if (arrAbilitiesInfo[i].CompareTo('G') == 0)
           {
               n = 6;
           }
           if(arrAbilitiesInfo[i].CompareTo('1') == 0)
           {
               break;
           }
       }
        // When the letters appear once each in A, T, M, P, D, G order, i - n removes the letters
        // before the '1' and leaves its digit position; adding 2 skips NOVALUE and ALL. For
        // example, "A0000T0100" has its '1' at index 7 after two letters, giving 7 - 2 + 2 = 7,
        // which is HEADING. With no '1', i ends at the string length.
        return (eAbility)(i - n + 2);
    }
    /// <summary>
    /// Values 2 to 25 follow the order of sAbilResources and m_arrnAblityStringID; NOVALUE and ALL
    /// have no sprite or text.
    /// </summary>
    public enum eAbility
    {
        NOVALUE = 0,
        ALL,
        SHOT,		// 슈팅
        PASS,		//패스
		OFFTHEBALL,//공간 이동
        FINISH,		//침착성
        DRIBBLE,	//드리블
        HEADING,	//헤딩
        BALLCONTROL,//볼 컨트롤
        CROSS,		//크로스
        DECISIONS,	//판단력
        ANTICIPATION,//예측력
        DETERMINATION,//투지
        LEADERSHIP,	//리더쉽
        VELOCITY,	//순발력
        AGILITY,	//민첩성
        STAMINA,	//스테미너
        STRENGTH,	//몸싸움
        TACKLING,//기술
        POSITION,	//수비위치 선정
        MARKING,	//대인방어
        CONCENTRATION,//집중력
        HANDLING,	//공 처리
		COMMUNICATION,//팀플레이
		REFLEXES,
		KICKING,
    }

    /// <summary>
    /// Member names become part of sprite names in setTacticCard.
    /// </summary>
    public enum ePosition
    {
        NOVALUE = 0,
        all,
        st,
        mf,
        df,
        gk,
        ERROR
    }

    public enum eRank
    {
        NOVALUE = 0,
        a,
        b,
        c,
        d,
        e,
        f,
        ERROR
    }

    /// <summary>
    /// Values outside SHOT to KICKING return an empty string.
    /// </summary>
    string getAbilityString(eAbility _eAbility)
    {
        switch(_eAbility)
        {
            case eAbility.SHOT:
                return CommonTextData.I.getGameText(m_arrnAblityStringID[0]);
            case eAbility.PASS:
                return CommonTextData.I.getGameText(m_arrnAblityStringID[1]);
			case eAbility.OFFTHEBALL:
				return CommonTextData.I.getGameText(m_arrnAblityStringID[2]);
            case eAbility.FINISH:
				return CommonTextData.I.getGameText(m_arrnAblityStringID[3]);
            case eAbility.DRIBBLE:
				return CommonTextData.I.getGameText(m_arrnAblityStringID[4]);
            case eAbility.HEADING:
				return CommonTextData.I.getGameText(m_arrnAblityStringID[5]);
            case eAbility.BALLCONTROL:
				return CommonTextData.I.getGameText(m_arrnAblityStringID[6]);
            case eAbility.CROSS:
				return CommonTextData.I.getGameText(m_arrnAblityStringID[7]);
            case eAbility.DECISIONS:
				return CommonTextData.I.getGameText(m_arrnAblityStringID[8]);
            case eAbility.ANTICIPATION:
				return CommonTextData.I.getGameText(m_arrnAblityStringID[9]);
			case eAbility.DETERMINATION:
				return CommonTextData.I.getGameText(m_arrnAblityStringID[10]);
			case eAbility.LEADERSHIP:
				return CommonTextData.I.getGameText(m_arrnAblityStringID[11]);
			case eAbility.VELOCITY:
				return CommonTextData.I.getGameText(m_arrnAblityStringID[12]);
			case eAbility.AGILITY:
				return CommonTextData.I.getGameText(m_arrnAblityStringID[13]);
			case eAbility.STAMINA:
				return CommonTextData.I.getGameText(m_arrnAblityStringID[14]);
			case eAbility.STRENGTH:
				return CommonTextData.I.getGameText(m_arrnAblityStringID[15]);
			case eAbility.TACKLING:
				return CommonTextData.I.getGameText(m_arrnAblityStringID[16]);
			case eAbility.POSITION:
				return CommonTextData.I.getGameText(m_arrnAblityStringID[17]);
			case eAbility.MARKING:
				return CommonTextData.I.getGameText(m_arrnAblityStringID[18]);
			case eAbility.CONCENTRATION:
				return CommonTextData.I.getGameText(m_arrnAblityStringID[19]);
			case eAbility.HANDLING:
				return CommonTextData.I.getGameText(m_arrnAblityStringID[20]);
			case eAbility.COMMUNICATION:
				return CommonTextData.I.getGameText(m_arrnAblityStringID[21]);
			case eAbility.REFLEXES:
				return CommonTextData.I.getGameText(m_arrnAblityStringID[22]);
			case eAbility.KICKING:
				return CommonTextData.I.getGameText(m_arrnAblityStringID[23]);
        }
        return string.Empty;
    }
}
