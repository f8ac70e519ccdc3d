/*
 * Evaluates team-color bonuses from table rows against a squad's players. The list overload looks
 * up a row by ID and rejects rows that are missing or inactive. It then passes each player with
 * remaining contract days to the per-player overload, which branches on the row's condition type
 * into an equality test, a threshold comparison or a sub-table lookup. The bonus holds when the
 * number of matching players reaches the row's iSize. checkTeamColor and checkTeamColorType check
 * a color chosen for one of two slots against the color already held in the other slot.
 */
using UnityEngine;
using System.Collections.Generic;

public class TeamColorMgr
{
    /// <summary>
    /// Direction of GetTeamColorComparison, with the table value as the threshold: _DOWN passes
    /// when the player's value is at or below it, _NONE when they are equal, and _UP when it is at
    /// or above. The table stores these as ints and the code casts them, so the declared order must
    /// not change.
    /// </summary>
    public enum TEAMCOLOR_COMPARISONTYPE
    {
        _DOWN = 0,
        _NONE,
        _UP,
    }

    /// <summary>
    /// The iConditionType column of a table row is cast straight to this enum, so the order must
    /// match the table. _TOTAL and any value outside the range reach no case, so such a row yields
    /// false.
    /// </summary>
    public enum TEAMCOLOR_CONDITIONTYPE // 엑셀정보 TeamColor_En 변경시 추가
    {
        _PLAYINGCLUBID = 0,    //선수소속구단
        _PLAYNATIONID,         //선수국적
        _AGE,                  //나이
        _CARDTYPE,             //카드종류     
        _LICENSEPLAYER,        //라이센스선수(초상권선수) 
        _CONDITION,            //컨디션
        _HEIGHT,               //키
        _MAXLEVEL,             //인마레벨
        _STATS,                //스탯
        _PLAYERLEVEL,          //레벨
        _PLAYERTABLE,          //특정선수
        _TOTAL
    }

    private static TeamColorMgr instance;
    private TeamColorMgr() { }
    /// <summary>
    /// The instance is created on first access, and Init is called once, right after creation.
    /// </summary>
    public static TeamColorMgr I
    {
        get
        {
            if( instance == null ) 
            {
                instance = new TeamColorMgr();
                instance.Init();
            }
            return instance;
        }
    }

    public void Init()
    {
    }

    void Start()
    {
    }

    void Update()
    {
    }

    /// <summary>
    /// On a missing or inactive row, returns false before iCount is touched, so the caller's value
    /// is kept. Otherwise iCount is reset and counts matches. Only the first 18 players with
    /// contract days left are tested, and players with zero days do not use up that cap. Example:
    /// iSize 5 and 20 contracted players, 6 of whom match within the first 18, gives iCount 6 and
    /// true.
    /// </summary>
    public bool SetUseTeamColorBuffer(List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2> lPlayer, int iTeamColorID, ref int iCount)
    {
        CommonTableData.TeamColorData stTeamColor = CommonTableData.I.getFindTeamColorData(iTeamColorID);
        if (stTeamColor == null)
        {
            return false;
        }

        if (stTeamColor.iActivation == 0) // 조건검색을 체크하지 않아서 비활성화된 상태
        {
            return false;
        }

        iCount = 0;

        int count = 0;
        foreach (CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 listData in lPlayer)
        {
            if (listData.iLeftContractDays == 0) continue;
            
            if (count < 18)
            {
                iCount += SetUseTeamColorBuffer(stTeamColor, listData) ? 1 : 0;
            }

            ++count;
        }

        return iCount >= stTeamColor.iSize ? true : false;
    }

    /// <summary>
    /// Converts the detailed player record into the list-entry form through
    /// PopupPlayerInfoCompare.SwitchPlayerData, then applies the same single-row rules.
    /// </summary>
    public bool SetUseTeamColorBuffer(CommonTableData.TeamColorData stTeamColor, CommonUITeamanagement.S_TeamManagement_PlayerInfo_V2 PlayerInfo)
    {
        return SetUseTeamColorBuffer(stTeamColor, PopupPlayerInfoCompare.SwitchPlayerData(PlayerInfo, PlayerInfo.licenseNumber));
    }

    /// <summary>
    /// True only when the player meets the row's one condition. A null row or player gives false,
    /// and so does any case that ends in break.
    /// </summary>
    public bool SetUseTeamColorBuffer(CommonTableData.TeamColorData stTeamColor, CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 PlayerInfo)
    {
        if (stTeamColor == null)
        {
            return false;
        }

        if (PlayerInfo == null)
        {
            return false;
        }

        switch ((TEAMCOLOR_CONDITIONTYPE)stTeamColor.iConditionType)
        {
            case TEAMCOLOR_CONDITIONTYPE._PLAYINGCLUBID:

                return stTeamColor.iSubType == PlayerInfo.iPlayingClubId;

            case TEAMCOLOR_CONDITIONTYPE._PLAYNATIONID:

                return stTeamColor.iSubType == PlayerInfo.iPlayingNationId;

            case TEAMCOLOR_CONDITIONTYPE._AGE:

                return GetTeamColorComparison((TEAMCOLOR_COMPARISONTYPE)stTeamColor.iComparison, stTeamColor.iSubType, PlayerInfo.iAge);

            case TEAMCOLOR_CONDITIONTYPE._CARDTYPE:

                // The grade must match first. Then iSubTypeSize either is 0 or must equal the
                // player's nation ID. Any other combination breaks to false.
                if (stTeamColor.iSubType == (int)PlayerInfo.ePlayerGrade)
                {
                    // 전설인경우
                    if (stTeamColor.iSubTypeSize == 0)
                    {
                        return true;
                    }

                    // 전설특정국가
                    if (stTeamColor.iSubTypeSize == PlayerInfo.iPlayingNationId)
                    {
                        return true;
                    }
                }

                break;

            case TEAMCOLOR_CONDITIONTYPE._LICENSEPLAYER:

                return stTeamColor.iSubType == (int)PlayerInfo.eLicenseType;

            case TEAMCOLOR_CONDITIONTYPE._CONDITION:

                return GetTeamColorComparison((TEAMCOLOR_COMPARISONTYPE)stTeamColor.iComparison, stTeamColor.iSubType, PlayerInfo.iDaily_Condition);

            case TEAMCOLOR_CONDITIONTYPE._HEIGHT:

                 return GetTeamColorComparison((TEAMCOLOR_COMPARISONTYPE)stTeamColor.iComparison, stTeamColor.iSubType, PlayerInfo.iHeight);

            case TEAMCOLOR_CONDITIONTYPE._MAXLEVEL:

                // Only players whose cost level has reached its maximum can qualify. For them the
                // level is compared to the threshold in iSubType.
                if (PlayerInfo.iMaxCostLevel != PlayerInfo.iCostLevel)
                {
                    break;
                }                

                return GetTeamColorComparison((TEAMCOLOR_COMPARISONTYPE)stTeamColor.iComparison, stTeamColor.iSubType, PlayerInfo.iCostLevel);

            case TEAMCOLOR_CONDITIONTYPE._STATS:
                // For stats, iSubType is an index into the ability arrays and iSubTypeSize is the
                // threshold. The bonus table depends on the license type and on whether the
                // license data is flagged isRetured.
                bool isReturnLicense = false;
                CommonTableData.LicensePlayerData licensePlayerData = CommonTableData.I.getLicensePlayerData(PlayerInfo.iLicenseNumber);
                
                if (licensePlayerData != null && licensePlayerData.isRetured)
                {
                    isReturnLicense = true;
                }

                int[] aiAbilityBonus = TeamManagementMGR.I.getAbBonusValues(PlayerInfo.eLicenseType, isReturnLicense);

                // Effective stat is base plus license bonus plus enchant. Example: 80 + 3 + 2 =
                // 85, and with _UP and a threshold of 85 the row passes.
                int nStatsValues = PlayerInfo.aiAbValues[stTeamColor.iSubType] + aiAbilityBonus[stTeamColor.iSubType] + PlayerInfo.aiAbValuesEnchant[stTeamColor.iSubType];

                return GetTeamColorComparison((TEAMCOLOR_COMPARISONTYPE)stTeamColor.iComparison, stTeamColor.iSubTypeSize, nStatsValues);

            case TEAMCOLOR_CONDITIONTYPE._PLAYERLEVEL:

                // Same level comparison as _MAXLEVEL, but without the maximum-level requirement.
                return GetTeamColorComparison((TEAMCOLOR_COMPARISONTYPE)stTeamColor.iComparison, stTeamColor.iSubType, PlayerInfo.iCostLevel);

            case TEAMCOLOR_CONDITIONTYPE._PLAYERTABLE:

                // The row's two sub-type fields are two sub-table IDs, and the player qualifies if
                // listed in either one.
                return GetTeamColorPlayerTable(PlayerInfo.iLicenseNumber, stTeamColor.iSubType, stTeamColor.iSubTypeSize);
        }

        return false;
    }

    /// <summary>
    /// Example: _DOWN with iSize 25 and an age of 23 evaluates 25 &gt;= 23, which is true.
    /// </summary>
    private bool GetTeamColorComparison(TEAMCOLOR_COMPARISONTYPE eCom, int iSize, int iValue)
    {
        switch (eCom)
        {
            case TEAMCOLOR_COMPARISONTYPE._DOWN: if (iSize >= iValue) return true; break;
            case TEAMCOLOR_COMPARISONTYPE._NONE: if (iSize == iValue) return true; break;
            case TEAMCOLOR_COMPARISONTYPE._UP: if (iSize <= iValue) return true; break;
        }
        return false;
    }

    /// <summary>
    /// A player ID of zero or less gives false. Because res is always true, the result is simply
    /// whether either sub-table contains the player.
    /// </summary>
    private bool GetTeamColorPlayerTable(int iPlayerID, int iTypeID_1, int iTypeID_2)
    {
        bool res = true;
        if (iPlayerID <= 0)
        {
            return false;
        }

        bool res_1 = CommonTableData.I.isTeamColorSubData(iTypeID_1, iPlayerID);

        bool res_2 = CommonTableData.I.isTeamColorSubData(iTypeID_2, iPlayerID);

        return (res_1 || res_2) == res;
    }

    /// <summary>
    /// Flips iIndex to the other slot: 0 becomes 1 and anything else becomes 0. Returns false when
    /// the other slot's color has the same nNameID as the new color. Returns true when the other
    /// slot's lookup yields null.
    /// </summary>
    public bool checkTeamColor(int iIndex, int iID)
    {
        iIndex = iIndex == 0 ? 1 : 0;

        CommonTableData.TeamColorData newTeamColorData = CommonTableData.I.getFindTeamColorData(iID);

        int[] teamColorList = TeamManagementMGR.I.m_teamMenu._scTeamMangementTeamColor.currentTeamColor;
        CommonTableData.TeamColorData otherTeamColorData = CommonTableData.I.getFindTeamColorData(teamColorList[iIndex]);

        if (otherTeamColorData != null && otherTeamColorData.nNameID == newTeamColorData.nNameID)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// An empty other slot (ID 0) always allows the choice. Otherwise sDuplication is read as
    /// colon-separated IDs, and the method returns false if the other slot's ID is among them.
    /// Example: "3:7:12" with 7 in the other slot gives false.
    /// </summary>
    public bool checkTeamColorType(int iIndex, int iID)
    {
        iIndex = iIndex == 0 ? 1 : 0;

        CommonTableData.TeamColorData newTeamColorData = CommonTableData.I.getFindTeamColorData(iID);

        int[] teamColorList = TeamManagementMGR.I.m_teamMenu._scTeamMangementTeamColor.currentTeamColor;

        if (teamColorList[iIndex] == 0)
        {
            return true;
        }
        // 동시에 사용가능한 목록을 파싱
        string[] row = newTeamColorData.sDuplication.Split(new char[] { ':' }, System.StringSplitOptions.RemoveEmptyEntries);

        foreach (string item in row)
        {
            // RemoveEmptyEntries drops blank segments such as those from "3::7". A non-numeric
            // entry makes Convert.ToInt32 throw.
            int id = System.Convert.ToInt32(item);

            if (id == teamColorList[iIndex])
            {
                return false;
            }
        }

        return true;
    }
}
