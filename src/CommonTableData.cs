/*
 * Holds the game's static tables in memory in one shared instance that is created on first use;
 * each table arrives as an array of comma-separated text rows and is parsed into dictionaries or
 * lists of the small data classes nested at the end. A loader passes a table's file name and rows
 * to setData, which picks the matching private parser. Each parser runs getSplitData on a row,
 * converts fixed column positions and stores the result, usually by the ID in column 0. Public
 * getters on an empty store ask StaticTableLoader to load that table by the same file name, then
 * read the store as it stands. Close methods clear a store, so the next getter requests the table
 * again.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class CommonTableData
{
    private static CommonTableData instance = null;
    /// <summary>
    /// Shared access point: the first read builds the instance and runs Init, and every later read
    /// returns that same object.
    /// </summary>
    public static CommonTableData I
    {
        get
        {
            if (instance == null)
            {
                instance = new CommonTableData();
                // Init runs on the new object before the property returns it.
                instance.Init();
            }

            return instance;
        }
    }

    // 8포텐 선호도 선수 리스트
    private List<TeamCreatePreferPlayerData> _lt8potenData = new List<TeamCreatePreferPlayerData>();

    // 9포텐 선호도 선수 리스트
    private List<TeamCreatePreferPlayerData> _lt9potenData = new List<TeamCreatePreferPlayerData>();

    // 게임텍스트
    private Dictionary<int, GameText> dicGameText = new Dictionary<int, GameText>();

    // 팀아이템
    private Dictionary<int, GameItem> dicGameItem = new Dictionary<int, GameItem>();

    // 팀아이템리소스
    private Dictionary<int, ItemResData> dicItemRes = new Dictionary<int, ItemResData>();

    // 패키지아이템
    private Dictionary<int, List<ItemPackageData>> dicItemPackage = new Dictionary<int, List<ItemPackageData>>();

    // 인벤토리 보너스 아이템
    private Dictionary<int, ItemBonusData> dicItemBonus = new Dictionary<int, ItemBonusData>();

    // 계약금 적용
    private Dictionary<int, CostData> dicCost = new Dictionary<int, CostData>();
    
    // 육성
    private Dictionary<int, TransData> dicTrans = new Dictionary<int, TransData>();

    // 팀컵러
    public const int MAX_TEAMCOLOR_SUB = 30;
    /// <summary>
    /// Public, so other code can read or change team color rows directly. Rows stay in table order
    /// and are reached by position through getTeamColorData or by ID through getFindTeamColorData.
    /// </summary>
    public List<TeamColorData> lTeamColor = new List<TeamColorData>();
    
    // 팀컵러
    private Dictionary<int, TeamColorSubData> dicTeamColorSub = new Dictionary<int, TeamColorSubData>();
    
    // 트레이닝
    private Dictionary<int, TrainingData> dicTrainingData = new Dictionary<int, TrainingData>();
    
    // 트레이닝
    private List<TrainingData> m_ltExpertTraining = new List<TrainingData>();

    // 트레이닝
    private List<TrainingData> m_ltAbilityTraining = new List<TrainingData>();
    
    // 트레이닝
    private List<TrainingData> m_ltChildTraining = new List<TrainingData>();

	// id필터링 데이터
	private List<string> m_IdFiltering = new List<string>();

    // 라씨스 플레이어 리스트
    private Dictionary<int, LicensePlayerData> dicLicensePlayerData = new Dictionary<int, LicensePlayerData>();

    // 팀생성 팀 리스트
    private Dictionary<int, TeamCreateTeamData> dicTeamCreateTeamData = new Dictionary<int, TeamCreateTeamData>();

    // 팀생성 잉글랜드 팀 리스트
    private List<TeamCreateTeamData> m_ltEnglandTeamCreate = new List<TeamCreateTeamData>();

    // 팀생성 이탈리아 팀 리스트
    private List<TeamCreateTeamData> m_ltItalyTeamCreate = new List<TeamCreateTeamData>();

    // 팀생성 스페인 팀 리스트
    private List<TeamCreateTeamData> m_ltSpainTeamCreate = new List<TeamCreateTeamData>();
    
    // 팀생성 프랑스 팀 리스트
    private List<TeamCreateTeamData> m_ltFranceTeamCreate = new List<TeamCreateTeamData>();
   
    // 캡틴효과적용
    private Dictionary<int, CaptainEffect> dicCaptainEffectData = new Dictionary<int, CaptainEffect>();

    // 도시이름/게임족보
    private Dictionary<int, List<CityData>> dicCityData = new Dictionary<int, List<CityData>>();

    // 엄블럼 좌표변경
    private Dictionary<int, EmblemResData> dicEmblemResData = new Dictionary<int, EmblemResData>();

    // 프로뉴스 텍스트
    private Dictionary<int, NewsData> dicNewsData = new Dictionary<int, NewsData>();

    /// <summary>
    /// Tactic card rows by the ID in column 0. They are added with Add, so a second parse without
    /// closeTacticCardData throws on the first repeated ID.
    /// </summary>
    private Dictionary<int, TacticCardData> dicTacticCardData = new Dictionary<int,TacticCardData>();

    /// <summary>
    /// Facility rows keyed by the level in column 1, not by the row ID in column 0.
    /// </summary>
    private Dictionary<int, FacilityData> dicFacilityData = new Dictionary<int, FacilityData>();

    /// <summary>
    /// Federation buff rows by buff ID; the parser clears it first, so a reload replaces the
    /// contents rather than adding to them.
    /// </summary>
    private Dictionary<int, FederationBuffData> dicFederationBuffData = new Dictionary<int,FederationBuffData>();

    /// <summary>
    /// Captain resource rows by the captain license number from column 0; cleared at the start of
    /// each parse.
    /// </summary>
    private Dictionary<int, CaptainResData> dicCaptainResData = new Dictionary<int, CaptainResData>();

    /// <summary>
    /// Private, so instances come only from I.
    /// </summary>
    private CommonTableData()
    {
    }

    /// <summary>
    /// Called once, right after the constructor inside I. It does no work, so every table starts
    /// empty until the loader or a getter fills it.
    /// </summary>
    public void Init()
    {
    }

    /// <summary>
    /// Routes one loaded table to its parser by file name. The name must equal one of these
    /// literals exactly, including the mixed case of the prefer-player name, and any other name is
    /// ignored without error. Every parser skips the first and the last element of Data.
    /// </summary>
    public void setData(string sName, string[] Data)
    {
        if (sName.CompareTo("FCMM_STATIC_STRING_LANG.dat_u") == 0)
        {
            setGameTextData(Data);
        }
        else if (sName.CompareTo("FCMM_Static_TeamCreation_Prefer.dat_u") == 0)
        {
            setTeamCreatePreferPlayerData(Data);
        }
        else if (sName.CompareTo("FCMM_STATIC_Item.dat_u") == 0)
        {
            setGameItemData(Data);
        }
        else if (sName.CompareTo("FCMM_STATIC_Item_Resource.dat_u") == 0)
        {
            setItemResData(Data);
        }
        else if (sName.CompareTo("FCMM_STATIC_PackageItem.dat_u") == 0)
        {
            setItemPackageData(Data);
        }
        else if (sName.CompareTo("FCMM_STATIC_BonusCard.dat_u") == 0)
        {
            setItemBonusData(Data);
        }
        else if (sName.CompareTo("FCMM_STATIC_Player_Cost.dat_u") == 0)
        {
            setCostData(Data);
        }
        else if (sName.CompareTo("FCMM_STATIC_Player_Stats_Trans.dat_u") == 0)
        {
            setTransData(Data);
        }
        else if (sName.CompareTo("FCMM_STATIC_TeamColor.dat_u") == 0)
        {
            setTeamColorData(Data);
        }
        else if (sName.CompareTo("FCMM_STATIC_TeamColor_SUB.dat_u") == 0)
        {
            setTeamColorSubData(Data);
        }
        else if (sName.CompareTo("FCMM_STATIC_Training_LANG.dat_u") == 0)
        {
            setTrainingData(Data);
        }
        else if (sName.CompareTo("FCMM_STATIC_TeamCreation_Team.dat_u") == 0)
        {
            setTeamCreateTeamData(Data);
        }
        else if (sName.CompareTo("FCMM_STATIC_LicensePlayer.dat_u") == 0)
        {
            setLicensePlayerData(Data);
        }
        else if (sName.CompareTo("FCMM_STATIC_CITY_LANG.dat_u") == 0)
        {
            setCityData(Data);
        }
        else if (sName.CompareTo("FCMM_STATIC_Temp_Emblem.dat_u") == 0)
        {
            setEmblemResData(Data);
        }
        else if (sName.CompareTo("FCMM_News_String.dat_u") == 0)
        {
            setNewsData(Data);
        }
        else if (sName.CompareTo("FCMM_STATIC_CaptainEffect.dat_u") == 0)
        {
            // This file goes to setCaptainData, which reads rows in blocks of four rather than one
            // row per entry.
            setCaptainData(Data);
        }
        else if (sName.CompareTo("FCMM_STATIC_TacticCard.dat_u") == 0)
        {
            setTacticCardData(Data);
        }
        else if (sName.CompareTo("FCMM_STATIC_Facility.dat_u") == 0)
        {
            setFacilityData(Data);
        }
        else if (sName.CompareTo("FCMM_STATIC_FederationBuff.dat_u") == 0)
        {
            setFederationBuffData(Data);
        }
		else if (sName.CompareTo("FCMM_STATIC_FILTER.dat_u") == 0)
		{
			setIdFilteringData(Data);
		}
        else if (sName.CompareTo("FCMM_STATIC_Captain.dat_u") == 0)
        {
            setCaptainResData(Data);
        }

        return;
    }

    /// <summary>
    /// Splits one row on commas but keeps commas inside double-quoted fields: each quoted field has
    /// its commas turned into backticks and its quotes removed before the split. Example: for
    /// 1,"a,b",2 the quote is found at 2, the closing quote is searched from index 4, the 5
    /// characters "a,b" are taken and rewritten as a, a backtick and b, and the split gives three
    /// fields. Callers that need the original text turn backticks back into commas, as
    /// setGameTextData does.
    /// </summary>
    private string[] getSplitData(string sValue)
    {
        int nFind = sValue.IndexOf("\"");
        // The loop runs only while a quote sits after the first character. A quote at index 0
        // leaves the row as it is, and a row with no quote goes straight to the split.
        while (nFind > 0)
        {
            // The search for the closing quote starts two characters past the opening one, so it
            // cannot match the opening quote itself. That is why the length below adds 3: 2 for
            // the skipped characters and 1 to include the closing quote.
            string sTemp = sValue.Substring(nFind + 2);
            int nFind2 = sTemp.IndexOf("\"");
            sTemp = sValue.Substring(nFind, nFind2 + 3);
            // Replace changes every copy of that quoted text in the row. Because the quotes are
            // removed, the next IndexOf finds the following quoted field.
            sValue = sValue.Replace(sTemp, sTemp.Replace(",", "`").Replace("\"", string.Empty));

            nFind = sValue.IndexOf("\"");
        }

        // String.Split never returns an empty array, so the Length > 0 checks in the parsers pass
        // for every row. An empty row gives one empty field, and a row too short for a parser
        // fails at the first missing column with IndexOutOfRangeException.
        string[] sReturn = sValue.Split(',');

        return sReturn;
    }

    #region 게임텍스트 테이블
    /// <summary>
    /// Reads the text table: column 0 is the text ID and column 2 the text, and column 1 is not
    /// read. Backticks from getSplitData go back to commas and a doubled percent sign becomes one,
    /// so 50%% is stored as 50%. Because the value is set through the indexer, a repeated ID keeps
    /// the later row.
    /// </summary>
    private void setGameTextData(string[] Data)
    {
        // The loop starts at 1 and stops before the last element, so the first row and the final
        // element are never parsed. The row-per-entry parsers below use the same bounds.
        for (int i = 1; i < Data.Length - 1; i++)
        {
            string[] sTemp = getSplitData(Data[i]);
            if (sTemp.Length > 0)
            {
                // Convert.ToInt32 throws FormatException on an empty or non-numeric ID. That ends
                // the parse, and the rows stored before it stay in place.
                int nID = Convert.ToInt32(sTemp[0] as string);
                
                if (nID == 25071)
                {
                    Debug.Log("NID " + nID);
                }

                GameText sGameText = new GameText();
                sGameText.Text = Convert.ToString(sTemp[2] as string).Replace("`", ",").Replace("%%", "%");
                dicGameText[nID] = sGameText;
            }
        }
    }

    /// <summary>
    /// Debug helper. It logs as warnings how many loaded texts contain the search word, then each
    /// matching ID with its text. It returns nothing and changes no table.
    /// </summary>
    public void FindString(string sFind)
    {
        List<string> sList = new List<string>();
        Dictionary<int, string> dTemp = new Dictionary<int, string>();

        sFind = "지원";
        foreach (int nKey in dicGameText.Keys)
        {
            if (dicGameText[nKey].Text.Contains(sFind))
            {
                dTemp.Add(nKey, dicGameText[nKey].Text);
            }
        }

        Debug.LogWarning("FIND " + sFind + " RESULT " + dTemp.Count);

        foreach (int nKey in dTemp.Keys)
        {
            Debug.LogWarning(nKey + "  " + dTemp[nKey]);
        }
    }

    /// <summary>
    /// Returns the stored GameText for an ID and requests the text table first if the dictionary is
    /// empty. An unknown ID gives a new GameText with empty Text, not null, so callers can read
    /// Text without a check. A found entry is the cached object itself, so changing it changes what
    /// every later caller sees.
    /// </summary>
    public GameText getGameTextData(int nID)
    {
        GameText textData = new GameText();
        textData.Text = "Error!";
        if (dicGameText.Count == 0)
        {
            // After the request the dictionary is read as it stands. If it is still empty, every
            // lookup gives the empty-text result and the request repeats on the next call.
            StaticTableLoader.Instance.LoadTableType("FCMM_STATIC_STRING_LANG.dat_u");
        }

        if (!dicGameText.ContainsKey(nID))
        {
            textData.Text = string.Empty;
            return textData;
        }
        
        return dicGameText[nID];
    }

    /// <summary>
    /// Reverse lookup from text to ID by a linear scan over every entry, compared with
    /// string.Equals, which is ordinal and case-sensitive. It returns the first match in the
    /// dictionary's enumeration order, or 0 when nothing matches, so 0 cannot be told apart from a
    /// real text whose ID is 0.
    /// </summary>
    public int getGameTextID(string strfind)
    {
        if (dicGameText.Count == 0)
        {
            StaticTableLoader.Instance.LoadTableType("FCMM_STATIC_STRING_LANG.dat_u");
        }

        Dictionary<int, CommonTableData.GameText>.Enumerator it = dicGameText.GetEnumerator();
        // Counting up to Count and calling MoveNext by hand visits each entry once, the same as a
        // foreach.
        for (int i = 0; i < dicGameText.Count; i++)
        {
            it.MoveNext();
            CommonTableData.GameText txt = it.Current.Value;
            if (txt != null && txt.Text.Equals(strfind))
            {
                return it.Current.Key;
            }
        }

        return 0;
    }

    /// <summary>
    /// Empties the text table; the next getGameTextData or getGameTextID call requests it again.
    /// </summary>
    public void closeGameTextData()
    {
        dicGameText.Clear();
    }

    /// <summary>
    /// 게임텍스트
    /// </summary>
    public class GameText
    {
        public string Text = string.Empty;
    }
    #endregion

    #region 팀생성 선호도 선수 리스트 테이블
    /// <summary>
    /// Sorts preferred players into two lists by the potential in column 4. Exactly 9 goes to the 9
    /// list, and any other value, including 8, 10 or 0, goes to the 8 list. Column 0 is not read,
    /// and the lists are only appended to, so loading again without closeTeamCreatePreferPlayerData
    /// repeats every entry.
    /// </summary>
    private void setTeamCreatePreferPlayerData(string[] Data)
    {
        for (int i = 1; i < Data.Length - 1; i++)
        {
            string[] sTemp = getSplitData(Data[i]);
            if (sTemp.Length > 0)
            {
                TeamCreatePreferPlayerData sPlayerData = new TeamCreatePreferPlayerData();

                sPlayerData.iLicenseNumber = Convert.ToInt32(sTemp[1] as string);
                sPlayerData.strPlayerName = sTemp[2].ToString();
                sPlayerData.iCostLevel = Convert.ToInt32(sTemp[3] as string);
                sPlayerData.iPotential = Convert.ToInt32(sTemp[4] as string);
                sPlayerData.iRegImgID = Convert.ToInt32(sTemp[5] as string);
                sPlayerData.iPosition = Convert.ToInt32(sTemp[6] as string);
                sPlayerData.iOption = Convert.ToInt32(sTemp[7] as string);

                if (sPlayerData.iPotential == 9)
                {
                    _lt9potenData.Add(sPlayerData);
                }
                else
                {
                    _lt8potenData.Add(sPlayerData);
                }
            }
        }
    }

    /// <summary>
    /// Returns the stored list for the chosen potential, so adding or removing items changes the
    /// cache. The load is requested whenever that list is empty, even if the other list is already
    /// filled.
    /// </summary>
    public List<TeamCreatePreferPlayerData> getTeamCreatePreferPlayerDataList(bool b9Po)
    {
        if (b9Po == true)
        {
            if (_lt9potenData.Count == 0)
            {
                StaticTableLoader.Instance.LoadTableType("FCMM_Static_TeamCreation_Prefer.dat_u");
            }

            return _lt9potenData;
        }
        else
        {
            if (_lt8potenData.Count == 0)
            {
                StaticTableLoader.Instance.LoadTableType("FCMM_Static_TeamCreation_Prefer.dat_u");
            }

            return _lt8potenData;
        }
    }

    /// <summary>
    /// Clears both potential lists together, since one parse fills both.
    /// </summary>
    public void closeTeamCreatePreferPlayerData()
    {
        _lt9potenData.Clear();
        _lt8potenData.Clear();
    }
    #endregion

    #region 팀아이템
    /// <summary>
    /// Maps item rows column by column into GameItem, keyed by the ID in column 0; columns 2, 23
    /// and 33 are not read. The three parameter values are parsed as double, the name as a string
    /// and everything else as int. A repeated ID keeps the later row.
    /// </summary>
    private void setGameItemData(string[] Data)
    {
        for (int i = 1; i < Data.Length - 1; i++)
		{
			string[] sTemp = getSplitData(Data[i]);
			if(sTemp.Length>0)
			{
                // Every converted column must hold a number, because an empty cell throws
                // FormatException. Column 37 is the last one read, so a row needs at least 38
                // fields.
                int nID = Convert.ToInt32(sTemp[0] as string);
                GameItem sGameItem = new GameItem();
                sGameItem.nItemID = nID;
                sGameItem.strItemName = Convert.ToString(sTemp[1] as string);
                sGameItem.nItemNameID = Convert.ToInt32(sTemp[3] as string);
                sGameItem.nItemType = Convert.ToInt32(sTemp[4] as string);
                sGameItem.nParmaType1 = Convert.ToInt32(sTemp[5] as string);
                sGameItem.dParmaValue1 = Convert.ToDouble(sTemp[6] as string);
                sGameItem.nParmaType2 = Convert.ToInt32(sTemp[7] as string);
                sGameItem.dParmaValue2 = Convert.ToDouble(sTemp[8] as string);
                sGameItem.nParmaType3 = Convert.ToInt32(sTemp[9] as string);
                sGameItem.dParmaValue3 = Convert.ToDouble(sTemp[10] as string);
                sGameItem.nResImgID = Convert.ToInt32(sTemp[11] as string);
                sGameItem.isHot = Convert.ToInt32(sTemp[12] as string);
                sGameItem.isSale = Convert.ToInt32(sTemp[13] as string);
				sGameItem.isNew = Convert.ToInt32(sTemp[14] as string);
                sGameItem.iPriceGame = Convert.ToInt32(sTemp[15] as string);
                sGameItem.iPriceCash = Convert.ToInt32(sTemp[16] as string);
				sGameItem.iPriceBouns = Convert.ToInt32(sTemp[17] as string);
                sGameItem.isUseInven = Convert.ToInt32(sTemp[18] as string);
                sGameItem.iUseDay = Convert.ToInt32(sTemp[19] as string);
				sGameItem.iDupSlot = Convert.ToInt32(sTemp[20] as string);
                sGameItem.nItemCount = Convert.ToInt32(sTemp[21] as string);
                sGameItem.nMaxBuyCount = Convert.ToInt32(sTemp[22] as string);
                sGameItem.nDescID = Convert.ToInt32(sTemp[24] as string);
                sGameItem.iSellType = Convert.ToInt32(sTemp[25] as string);
                sGameItem.nShopIndex = Convert.ToInt32(sTemp[26] as string);
                sGameItem.iRandomBoxEffect = Convert.ToInt32(sTemp[27] as string);
                sGameItem.iMaxBuyerTeamGamesType = Convert.ToInt32(sTemp[28] as string);
                sGameItem.iMaxBuyerTeamGamesLevel = Convert.ToInt32(sTemp[29] as string);
                sGameItem.iMaxTeamBuyCount = Convert.ToInt32(sTemp[30] as string);
                sGameItem.iMinUserTeamGamesType = Convert.ToInt32(sTemp[31] as string);
                sGameItem.iMinUserTeamGamesLevel = Convert.ToInt32(sTemp[32] as string);
                sGameItem.nTipID = Convert.ToInt32(sTemp[34] as string);
                sGameItem.iSellPrice = Convert.ToInt32(sTemp[35] as string);
                sGameItem.iPakageType = Convert.ToInt32(sTemp[36] as string);
                sGameItem.iPriceGoldenball = Convert.ToInt32(sTemp[37] as string);
                dicGameItem[nID] = sGameItem;
			}
		}
    }

    /// <summary>
    /// Returns one item by ID, or null when the ID is absent even after the load request.
    /// </summary>
    public GameItem getGameItemData(int nID)
    {
        if (dicGameItem.Count == 0)
        {
            StaticTableLoader.Instance.LoadTableType("FCMM_STATIC_Item.dat_u");
        }

        if (!dicGameItem.ContainsKey(nID))
        {
            return null;
        }

        return dicGameItem[nID];
    }

    /// <summary>
    /// 전체 아이템 리스트 가져오기
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, GameItem> getGameItem()
    {
        if (dicGameItem.Count == 0)
        {
            StaticTableLoader.Instance.LoadTableType("FCMM_STATIC_Item.dat_u");
        }
        
        // Returns the stored dictionary itself, not a copy, so callers that change it change the
        // cache. The load is requested only when the dictionary is empty.
        return dicGameItem;
    }

    public void closeGameItemData()
    {
        dicGameItem.Clear();
    }
    #endregion

    #region 팀아이템리소스
    /// <summary>
    /// Keeps the two resource strings from columns 2 and 3 for each item-resource ID; column 1 is
    /// not read, and a repeated ID keeps the later row.
    /// </summary>
    private void setItemResData(string[] Data)
    {
        for (int i = 1; i < Data.Length - 1; i++)
		{
			string[] sTemp = getSplitData(Data[i]);
			if(sTemp.Length>0)
			{

                int nID = Convert.ToInt32(sTemp[0] as string);
                ItemResData sGameItem = new ItemResData();
                sGameItem.strRes_s = Convert.ToString(sTemp[2] as string);
                sGameItem.strRes_b = Convert.ToString(sTemp[3] as string);

                dicItemRes[nID] = sGameItem;
			}
		}
    }

    /// <summary>
    /// Null when the ID is absent after the load request.
    /// </summary>
    public ItemResData getItemResData(int nID)
    {
        if (dicItemRes.Count == 0)
        {
            StaticTableLoader.Instance.LoadTableType("FCMM_STATIC_Item_Resource.dat_u");
        }

        if (!dicItemRes.ContainsKey(nID))
        {
            return null;
        }

        return dicItemRes[nID];
    }

    public void closeItemResData()
    {
        dicItemRes.Clear();
    }
    #endregion

    #region 패키지아이템
    /// <summary>
    /// Builds package contents: each row adds one sub-item to the list for the package ID in column
    /// 0, so a package with three rows gets a list of three in table order. Rows for one package
    /// need not be next to each other. The lists grow on every parse, so a second load without
    /// closeItemPackageData doubles each package.
    /// </summary>
    private void setItemPackageData(string[] Data)
    {
        for (int i = 1; i < Data.Length - 1; i++)
		{
			string[] sTemp = getSplitData(Data[i]);
            if (sTemp.Length > 0)
            {

                int nPacakgeID = Convert.ToInt32(sTemp[0] as string);
                ItemPackageData sGameItem = new ItemPackageData();
                sGameItem.nSubItemNum = Convert.ToInt32(sTemp[1] as string);
                sGameItem.iSubItemID = Convert.ToInt32(sTemp[2] as string);
                sGameItem.nSubItemCount = Convert.ToInt32(sTemp[3] as string);

                // Creates the list on the first row seen for this package.
                if (dicItemPackage.ContainsKey(nPacakgeID) == false)
                {
                    dicItemPackage[nPacakgeID] = new List<ItemPackageData>();
                }

                dicItemPackage[nPacakgeID].Add(sGameItem);
            }
		}
    }

    /// <summary>
    /// Returns the stored list for a package, or null when the package ID is absent.
    /// </summary>
    public List<ItemPackageData> getItemPackageData(int nID)
    {
        if (dicItemPackage.Count == 0)
        {
            StaticTableLoader.Instance.LoadTableType("FCMM_STATIC_PackageItem.dat_u");
        }

        if (!dicItemPackage.ContainsKey(nID))
        {
            return null;
        }

        return dicItemPackage[nID];
    }

    public void closeItemPackageData()
    {
        dicItemPackage.Clear();
    }
    #endregion

    #region InvenBonusTable
    /// <summary>
    /// Parses bonus card rows. The three parameter types go into iParamType[0] to [2]; the first
    /// parameter value is a float and the other two are ints. Columns 1 and 12 are skipped, and
    /// iUseInInven and iRank are not set here, so they stay 0. Entries are added with Add, so a
    /// repeated ID, or a second load without closeItemBonusData, throws ArgumentException.
    /// </summary>
    private void setItemBonusData(string[] Data)
    {
        for (int i = 1; i < Data.Length - 1; i++)
        {
            string[] sTemp = getSplitData(Data[i]);
            if (sTemp.Length > 0)
            {
                int nID = Convert.ToInt32(sTemp[0] as string);
                ItemBonusData sItemData = new ItemBonusData();
                sItemData.iNameID = Convert.ToInt32(sTemp[2] as string);
                sItemData.iCardType = Convert.ToInt32(sTemp[3] as string);
                sItemData.iApplyType = Convert.ToInt32(sTemp[4] as string);
                sItemData.iParamType[0] = Convert.ToInt32(sTemp[5] as string);
                sItemData.fParamValue1 = Convert.ToSingle(sTemp[6] as string);
                sItemData.iParamType[1] = Convert.ToInt32(sTemp[7] as string);
                sItemData.iParamValue2 = Convert.ToInt32(sTemp[8] as string);
                sItemData.iParamType[2] = Convert.ToInt32(sTemp[9] as string);
                sItemData.iParamValue3 = Convert.ToInt32(sTemp[10] as string);
                sItemData.iCostLevel = Convert.ToInt32(sTemp[11] as string);
                sItemData.iDescID = Convert.ToInt32(sTemp[13] as string);
                sItemData.iResID = Convert.ToInt32(sTemp[14] as string);
                sItemData.iEffectID = Convert.ToInt32(sTemp[15] as string);
                sItemData.iSellType = Convert.ToInt32(sTemp[16] as string);
                sItemData.iPriceCash = Convert.ToInt32(sTemp[17] as string);
                dicItemBonus.Add(nID, sItemData);
            }
        }
    }

    /// <summary>
    /// Null when the ID is absent after the load request.
    /// </summary>
    public ItemBonusData getItemBonusData(int nID)
    {
        if (dicItemBonus.Count == 0)
        {
            StaticTableLoader.Instance.LoadTableType("FCMM_STATIC_BonusCard.dat_u");
        }

        if (!dicItemBonus.ContainsKey(nID))
        {
            return null;
        }

        return dicItemBonus[nID];
    }

    public void closeItemBonusData()
    {
        dicItemBonus.Clear();
    }
    #endregion

	#region IdFilteringData
	/// <summary>
	/// Requests the filter table only while the filter list is empty; the bool overload calls this
	/// before every check.
	/// </summary>
	public void getIDFilteringData()
	{
		if(m_IdFiltering.Count == 0)
		{
			StaticTableLoader.Instance.LoadTableType("FCMM_STATIC_FILTER.dat_u");
		}
	}

	/// <summary>
	/// fitering 
	/// </summary>
	/// <param name="sId"></param>
	public bool getIDFilteringData(string sId)
	{
		getIDFilteringData();

		// Substring match, ordinal and case-sensitive: any filter word found anywhere inside sId
		// makes the result true, so the filter ab matches xaby. An empty filter list gives false.
		foreach(string filter in m_IdFiltering)
		{
			if( sId.Contains(filter) )
			{
				return true;
			}
		}

		return false;
	}

	public void CloseIdFilteringData()
	{
		m_IdFiltering.Clear();
	}
	#endregion

    #region 계약금
    /// <summary>
    /// Cost bands by the cost level in column 0, each with the min and max from columns 1 and 2; a
    /// repeated level keeps the later row.
    /// </summary>
    private void setCostData(string[] Data)
    {
        for (int i = 1; i < Data.Length - 1; i++)
        {
            string[] sTemp = getSplitData(Data[i]);
            if (sTemp.Length > 0)
            {
                int nLv = Convert.ToInt32(sTemp[0] as string);
                CostData cost = new CostData();
                cost.iMin = Convert.ToInt32(sTemp[1] as string);
                cost.iMax = Convert.ToInt32(sTemp[2] as string);

                dicCost[nLv] = cost;
            }
        }
    }

    /// <summary>
    /// Null when the level is absent after the load request.
    /// </summary>
    public CostData getCostData(int nCostLv)
    {
        if (dicCost.Count == 0)
        {
            StaticTableLoader.Instance.LoadTableType("FCMM_STATIC_Player_Cost.dat_u");
        }

        if (!dicCost.ContainsKey(nCostLv))
        {
            return null;
        }

        return dicCost[nCostLv];
    }

    public void closeCostData()
    {
        dicCost.Clear();
    }
    #endregion

    #region 육성
    /// <summary>
    /// Maps the stat value in column 0 to a conversion value and a target experience; a repeated
    /// key keeps the later row.
    /// </summary>
    private void setTransData(string[] Data)
    {
        for (int i = 1; i < Data.Length - 1; i++)
        {
            string[] sTemp = getSplitData(Data[i]);
            if (sTemp.Length > 0)
            {
                int bstatus = Convert.ToInt32(sTemp[0] as string);
                TransData trans = new TransData();
                trans.iTrans = Convert.ToInt32(sTemp[1] as string);
                trans.iTargetExp = Convert.ToInt32(sTemp[2] as string);

                dicTrans[bstatus] = trans;
            }
        }
    }

    /// <summary>
    /// Null when the stat key is absent after the load request.
    /// </summary>
    public TransData getTransData(int nStats)
    {
        if (dicTrans.Count == 0)
        {
            StaticTableLoader.Instance.LoadTableType("FCMM_STATIC_Player_Stats_Trans.dat_u");
        }

        if (!dicTrans.ContainsKey(nStats))
        {
            return null;
        }

        return dicTrans[nStats];
    }

    public void closeTransData()
    {
        dicTrans.Clear();
    }
    #endregion

    #region 팀컵러
    /// <summary>
    /// Appends team color rows to the public list in table order. Columns 1 and 3 are not read, and
    /// columns 13 and 14 are kept as raw strings. Because rows are appended, loading again without
    /// closeTeamColorData puts every row in the list a second time.
    /// </summary>
    private void setTeamColorData(string[] Data)
    {
        for (int i = 1; i < Data.Length - 1; i++)
        {
            string[] sTemp = getSplitData(Data[i]);
            if (sTemp.Length > 0)
            {
                TeamColorData color = new TeamColorData();
                color.nID = Convert.ToInt32(sTemp[0] as string);
                color.nNameID = Convert.ToInt32(sTemp[2] as string);
                color.iDescID = Convert.ToInt32(sTemp[4] as string);
                color.iResID = Convert.ToInt32(sTemp[5] as string);
                color.iLevel = Convert.ToInt32(sTemp[6] as string);
                color.iActivation = Convert.ToInt32(sTemp[7] as string);
                color.iConditionType = Convert.ToInt32(sTemp[8] as string);
                color.iSubType = Convert.ToInt32(sTemp[9] as string);
                color.iSubTypeSize = Convert.ToInt32(sTemp[10] as string);
                color.iSize = Convert.ToInt32(sTemp[11] as string);
                color.iComparison = Convert.ToInt32(sTemp[12] as string);
                color.sEffect = Convert.ToString(sTemp[13] as string);
                color.sDuplication = Convert.ToString(sTemp[14] as string);

                lTeamColor.Add(color);
            }
        }
    }

    /// <summary>
    /// Unlike most getters here, it indexes the dictionary directly, so the caller must pass an ID
    /// that exists. An absent ID throws KeyNotFoundException, even after the load request.
    /// </summary>
    public TacticCardData getTacticCardData(int iID)
    {
        if (dicTacticCardData.Count == 0)
        {
            StaticTableLoader.Instance.LoadTableType("FCMM_STATIC_TacticCard.dat_u");
        }
        return dicTacticCardData[iID];
    }
    /// <summary>
    /// ID값이 맞는것을 찾아서 가져오기
    /// </summary>
    /// <param name="nID"></param>
    /// <returns></returns>
    public TeamColorData getFindTeamColorData(int nID)
    {
        if (lTeamColor.Count == 0)
        {
            StaticTableLoader.Instance.LoadTableType("FCMM_STATIC_TeamColor.dat_u");
        }

        // Linear scan in list order: the first row with a matching nID wins, and null means no
        // match.
        foreach (var item in lTeamColor)
        {
            if (item.nID == nID)
            {
                return item;
            }
        }

        return null;
    }

    /// <summary>
    /// 색깔가져오기
    /// </summary>
    /// <param name="nIndex">낮은수부터로해서 오름차순 범위만큼 가져오기</param>
    /// <returns></returns>
    public TeamColorData getTeamColorData(int nIndex)
    {
        if (lTeamColor.Count == 0)
        {
            StaticTableLoader.Instance.LoadTableType("FCMM_STATIC_TeamColor.dat_u");
        }

        // nIndex is a list position, not an ID. With 12 rows, index 11 is the last row and 12 or
        // more gives null. A negative index is not checked and makes the list indexer throw.
        if (lTeamColor.Count <= nIndex)
        {
            return null;
        }

        return lTeamColor[nIndex];
    }

    public void closeTeamColorData()
    {
        lTeamColor.Clear();
    }
    /// <summary>
    /// Clears captain effects, so getCaptainData requests the table again; this also lets the Add
    /// calls in setCaptainData run again without duplicate keys.
    /// </summary>
    public void closeCaptainData()
    {
        dicCaptainEffectData.Clear();
    }
    /// <summary>
    /// Clears tactic cards, which lets the Add calls in initTable run again without duplicate-key
    /// errors.
    /// </summary>
    public void closeTacticCardData()
    {
        dicTacticCardData.Clear();
    }
    #endregion

    #region 팀컵러적용선수
    /// <summary>
    /// Reads MAX_TEAMCOLOR_SUB (30) player IDs per row into a fixed array keyed by the ID in column
    /// 0. A row with fewer than 31 fields throws IndexOutOfRangeException, and a repeated ID keeps
    /// the later row.
    /// </summary>
    private void setTeamColorSubData(string[] Data)
    {
        for (int i = 1; i < Data.Length - 1; i++)
        {
            string[] sTemp = getSplitData(Data[i]);
            if (sTemp.Length > 0)
            {
                int nID = Convert.ToInt32(sTemp[0] as string);
                TeamColorSubData color = new TeamColorSubData();
                for (int j = 0; j < CommonTableData.MAX_TEAMCOLOR_SUB; j++)
                {
                    // j + 1 skips the ID column, so slot 0 comes from column 1 and slot 29 from
                    // column 30.
                    color.aiPlayerID[j] = Convert.ToInt32(sTemp[j + 1] as string);
                }

                dicTeamColorSub[nID] = color;
            }
        }
    }

    /// <summary>
    /// Null when the ID is absent after the load request.
    /// </summary>
    public TeamColorSubData getTeamColorSubData(int nID)
    {
        if (dicTeamColorSub.Count == 0)
        {
            StaticTableLoader.Instance.LoadTableType("FCMM_STATIC_TeamColor_SUB.dat_u");
        }

        if (!dicTeamColorSub.ContainsKey(nID))
        {
            return null;
        }

        return dicTeamColorSub[nID];
    }

    /// <summary>
    /// True when the player ID appears in any of the 30 slots of that team color entry. False when
    /// the entry is missing or no slot matches. A slot holding 0 matches a query for player 0.
    /// </summary>
    public bool isTeamColorSubData(int nID, int nPlayerID)
    {
        TeamColorSubData tempData = getTeamColorSubData(nID);
        if (tempData == null)
        {
            return false;
        }

        foreach (var item in tempData.aiPlayerID)
        {
            if (item == nPlayerID)
            {
                return true;
            }
        }

        return false;
    }

    public void closeTeamColorSubData()
    {
        dicTeamColorSub.Clear();
    }
    #endregion

    #region 트레이닝
    /// <summary>
    /// Parses training rows into the by-ID dictionary and, through setSortTraining, into the three
    /// category lists. Each list is sorted by iSortType only after every row is read. Columns 12 to
    /// 16 fill the five anEffect values, and any non-zero value in column 18 makes the row visible.
    /// </summary>
    private void setTrainingData(string[] Data)
    {
        for (int i = 1; i < Data.Length - 1; i++)
        {
            string[] sTemp = getSplitData(Data[i]);
            if (sTemp.Length > 0)
            {
                int nID = Convert.ToInt32(sTemp[0] as string);

                TrainingData sTraining = new TrainingData();
                sTraining.nID = nID;
                sTraining.nNameID = Convert.ToInt32(sTemp[1] as string);
                sTraining.nLevel = Convert.ToInt32(sTemp[2] as string);
                sTraining.nCost = Convert.ToInt32(sTemp[3] as string);
                sTraining.iType = Convert.ToInt32(sTemp[4] as string);
                sTraining.nResID = Convert.ToInt32(sTemp[5] as string);
                sTraining.nMaxPlayer = Convert.ToInt32(sTemp[6] as string);
                sTraining.nTime = Convert.ToInt32(sTemp[7] as string);
                sTraining.nConsumeCondi = Convert.ToInt32(sTemp[8] as string);
                sTraining.nPosType = Convert.ToInt32(sTemp[9] as string);
                sTraining.nEffectMultiple = Convert.ToInt32(sTemp[10] as string);
                sTraining.nEffectValue = Convert.ToInt32(sTemp[11] as string);
                // anEffect has 5 entries, so j runs from 0 to 4 over columns 12 to 16, and the
                // next read jumps to column 17.
                for (int j = 0; j < sTraining.anEffect.Length; j++)
                {
                    sTraining.anEffect[j] = Convert.ToInt32(sTemp[12 + j] as string);
                }

                sTraining.nDescID = Convert.ToInt32(sTemp[17] as string);
                sTraining.isVisible = Convert.ToInt32(sTemp[18] as string) == 0 ? false : true;
                sTraining.iSortType = Convert.ToInt32(sTemp[19] as string);

                dicTrainingData[nID] = sTraining;

                setSortTraining(sTraining);
            }
        }

        //정렬
        m_ltExpertTraining.Sort(new sortTrainingType());
        // List.Sort is not stable, so rows that share one iSortType may end up in any order among
        // themselves in each of the three lists.
        m_ltAbilityTraining.Sort(new sortTrainingType());
        m_ltChildTraining.Sort(new sortTrainingType());
    }

    /// <summary>
    /// Hidden rows stay in the by-ID dictionary but join no list. Sort types 1 to 99 go to ability
    /// and 101 to 199 to child. Every other value, including 0, 100, 200 and negatives, goes to
    /// expert; for example 150 is a child training and 100 an expert one.
    /// </summary>
    private void setSortTraining(TrainingData stData)
    {
        if (stData.isVisible == false)
        {
            return;
        }

        if (stData.iSortType > 0 && stData.iSortType < 100)
        {
            m_ltAbilityTraining.Add(stData);
        }
        else if (stData.iSortType > 100 && stData.iSortType < 200)
        {
            m_ltChildTraining.Add(stData);
        }
        else
        {
            m_ltExpertTraining.Add(stData);
        }
    }

    /// <summary>
    /// Null when the ID is absent after the load request.
    /// </summary>
    public TrainingData getTrainingData(int nID)
    {
        if (dicTrainingData.Count == 0)
        {
            StaticTableLoader.Instance.LoadTableType("FCMM_STATIC_Training_LANG.dat_u");
        }

        if (!dicTrainingData.ContainsKey(nID))
        {
            return null;
        }

        return dicTrainingData[nID];
    }

    /// <summary>
    /// Each category getter requests the training table when its own list is empty, even if another
    /// list is filled, and returns the stored list itself.
    /// </summary>
    public List<TrainingData> getExpertTrainingData()
    {
        if (m_ltExpertTraining.Count == 0)
        {
            StaticTableLoader.Instance.LoadTableType("FCMM_STATIC_Training_LANG.dat_u");
        }

        return m_ltExpertTraining;
    }

    public List<TrainingData> getAbilityTrainingData()
    {
        if (m_ltAbilityTraining.Count == 0)
        {
            StaticTableLoader.Instance.LoadTableType("FCMM_STATIC_Training_LANG.dat_u");
        }

        return m_ltAbilityTraining;
    }

    public List<TrainingData> getChildTrainingData()
    {
        if (m_ltChildTraining.Count == 0)
        {
            StaticTableLoader.Instance.LoadTableType("FCMM_STATIC_Training_LANG.dat_u");
        }

        return m_ltChildTraining;
    }

    /// <summary>
    /// Clears the dictionary and all three lists together, since one parse fills all of them.
    /// </summary>
    public void closeTrainingData()
    {
        dicTrainingData.Clear();
        m_ltExpertTraining.Clear();
        m_ltAbilityTraining.Clear();
        m_ltChildTraining.Clear();
    }
    #endregion

    #region 라이센스 선수 
    /// <summary>
    /// Builds license players keyed by the license number in column 0, mostly inside the nested
    /// sInfo record. That record gets the name as a char array, body data, foot type and best
    /// position cast from their ints, 24 ability values placed by ability enum, and position
    /// suitability floats from column 42 onward. Columns 10 to 12 and 41 are not read. Every entry
    /// is marked as a real-license player.
    /// </summary>
    private void setLicensePlayerData(string[] Data)
    {
        for (int i = 1; i < Data.Length - 1; i++)
        {
            string[] sTemp = getSplitData(Data[i]);
            if (sTemp.Length > 0)
            {
                LicensePlayerData sLicensePlayerData = new LicensePlayerData();

                sLicensePlayerData.sInfo.licenseNumber = Convert.ToInt32(sTemp[0] as string);
                // Stored as a char array; getLicensePlayerID builds a string from it again to
                // search names.
                sLicensePlayerData.sInfo.strPlayerName = Convert.ToString(sTemp[1] as string).ToCharArray();
                sLicensePlayerData.sInfo.iPlayingNationId = Convert.ToInt32(sTemp[2] as string);
                sLicensePlayerData.sInfo.iAge = Convert.ToInt32(sTemp[3] as string);
                sLicensePlayerData.sInfo.iHeigth = Convert.ToInt32(sTemp[4] as string);
                sLicensePlayerData.sInfo.iWeight = Convert.ToInt32(sTemp[5] as string);
                // The enum cast accepts any int, including one that has no named member.
                sLicensePlayerData.sInfo.eFootType = (FCMGameCommon.E_Player_FootType_V2)Convert.ToInt32(sTemp[6] as string);
                sLicensePlayerData.iOriginID = Convert.ToInt32(sTemp[7] as string);
                sLicensePlayerData.sInfo.iPlayerGrade = Convert.ToInt32(sTemp[8] as string);
                sLicensePlayerData.sInfo.iResImgId = Convert.ToInt32(sTemp[9] as string);
                sLicensePlayerData.sInfo.iCostLevel = Convert.ToInt32(sTemp[13] as string);
                sLicensePlayerData.sInfo.iMaxCostLevel = Convert.ToInt32(sTemp[14] as string);

                //능력치
                sLicensePlayerData.sInfo.aiAbValues[(int)FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_ATT_SHOOT] = Convert.ToInt32(sTemp[15] as string);
                sLicensePlayerData.sInfo.aiAbValues[(int)FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_ATT_PASS] = Convert.ToInt32(sTemp[16] as string);
                sLicensePlayerData.sInfo.aiAbValues[(int)FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_ATT_OFFTHEBALL] = Convert.ToInt32(sTemp[17] as string);
                sLicensePlayerData.sInfo.aiAbValues[(int)FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_ATT_FINISH] = Convert.ToInt32(sTemp[18] as string);
                sLicensePlayerData.sInfo.aiAbValues[(int)FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_GK_HANDLING] = Convert.ToInt32(sTemp[19] as string);
                sLicensePlayerData.sInfo.aiAbValues[(int)FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_GK_COMMUNICATION] = Convert.ToInt32(sTemp[20] as string);
                sLicensePlayerData.sInfo.aiAbValues[(int)FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_GK_REFLEX] = Convert.ToInt32(sTemp[21] as string);
                sLicensePlayerData.sInfo.aiAbValues[(int)FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_GK_GOALKICK] = Convert.ToInt32(sTemp[22] as string);
                sLicensePlayerData.sInfo.aiAbValues[(int)FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_TEC_DRIBBLE] = Convert.ToInt32(sTemp[23] as string);
                sLicensePlayerData.sInfo.aiAbValues[(int)FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_DEF_TACKLE] = Convert.ToInt32(sTemp[24] as string);
                sLicensePlayerData.sInfo.aiAbValues[(int)FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_TEC_HEADING] = Convert.ToInt32(sTemp[25] as string);
                sLicensePlayerData.sInfo.aiAbValues[(int)FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_TEC_TECHNIQUE] = Convert.ToInt32(sTemp[26] as string);
                sLicensePlayerData.sInfo.aiAbValues[(int)FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_TEC_CROSS] = Convert.ToInt32(sTemp[27] as string);
                sLicensePlayerData.sInfo.aiAbValues[(int)FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_DEF_CONCENTRATION] = Convert.ToInt32(sTemp[28] as string);
                sLicensePlayerData.sInfo.aiAbValues[(int)FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_DEF_POSITIONING] = Convert.ToInt32(sTemp[29] as string);
                sLicensePlayerData.sInfo.aiAbValues[(int)FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_DEF_MARKING] = Convert.ToInt32(sTemp[CommonTableData.MAX_TEAMCOLOR_SUB] as string);
                sLicensePlayerData.sInfo.aiAbValues[(int)FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_PHY_VELOCITY] = Convert.ToInt32(sTemp[31] as string);
                sLicensePlayerData.sInfo.aiAbValues[(int)FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_PHY_AGILITY] = Convert.ToInt32(sTemp[32] as string);
                sLicensePlayerData.sInfo.aiAbValues[(int)FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_PHY_STAMINA] = Convert.ToInt32(sTemp[33] as string);
                sLicensePlayerData.sInfo.aiAbValues[(int)FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_PHY_STRENGTH] = Convert.ToInt32(sTemp[34] as string);

                sLicensePlayerData.sInfo.aiAbValues[(int)FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_MEN_DECISION] = Convert.ToInt32(sTemp[35] as string);
                sLicensePlayerData.sInfo.aiAbValues[(int)FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_MEN_ANTICIPATION] = Convert.ToInt32(sTemp[36] as string);
                sLicensePlayerData.sInfo.aiAbValues[(int)FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_MEN_DETERMINATION] = Convert.ToInt32(sTemp[37] as string);
                sLicensePlayerData.sInfo.aiAbValues[(int)FCMGameCommon.E_PlayerAbType_V2.PLAYER_AB_MEN_LEADERSHIP] = Convert.ToInt32(sTemp[38] as string);

                sLicensePlayerData.sInfo.iPlayingSense = Convert.ToInt32(sTemp[39] as string);
                sLicensePlayerData.sInfo.eBestPosAbType = (FCMGameCommon.E_PlayerPosAbType)Convert.ToInt32(sTemp[40] as string);

                //기용성
                for (int j = 0; j < sLicensePlayerData.sInfo.afPosAbValues.Length; j++)
                {
                    // The array length comes from sInfo, so the last column read is 41 plus that
                    // length. A row too short for it throws IndexOutOfRangeException.
                    sLicensePlayerData.sInfo.afPosAbValues[j] = Convert.ToSingle(sTemp[42 + j] as string);
                }

                // isRetured is true when column 59 holds 0 and false for any other value, while
                // isRookie is true only for exactly 1.
                sLicensePlayerData.isRetured = Convert.ToInt32(sTemp[59] as string) == 0 ? true : false;
                sLicensePlayerData.isRookie = Convert.ToInt32(sTemp[60] as string) == 1 ? true : false;
                sLicensePlayerData.sInfo.eLicenseType = FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_REAL_V2;
                // A table player belongs to no team, so he never passes for one of the user's own,
                // not even before the user has a team (team id 0).
                sLicensePlayerData.sInfo.iTeamID = -1;

                // A repeated license number keeps the later row.
                dicLicensePlayerData[sLicensePlayerData.sInfo.licenseNumber] = sLicensePlayerData;
            }
        }
    }

    /// <summary>
    /// 이름으로 선수 찾기
    /// </summary>
    /// <param name="strName"></param>
    public void getLicensePlayerID(string strName)
    {
        strName = "야누자이";
        if (dicLicensePlayerData.Count == 0)
        {
            StaticTableLoader.Instance.LoadTableType("FCMM_STATIC_LicensePlayer.dat_u");
        }

        
        // Debug search: logs as warnings the count and then each license number whose player name
        // contains strName. It returns nothing.
        Dictionary<int, string> dTemp = new Dictionary<int, string>();
        foreach (int nKey in dicLicensePlayerData.Keys)
        {
            string strTeam = new string(dicLicensePlayerData[nKey].sInfo.strPlayerName);

            if (strTeam.Contains(strName))
            {
                dTemp.Add(nKey, strTeam);
            }
        }

        Debug.LogWarning("FIND " + strName + " RESULT " + dTemp.Count);

        foreach (int nKey in dTemp.Keys)
        {
            Debug.LogWarning(nKey + "  " + dTemp[nKey]);
        }
    }

    /// <summary>
    /// 라이센스 번호에 따른 선수 구별
    /// </summary>
    /// <param name="nID"></param>
    /// <returns></returns>
    public LicensePlayerData getLicensePlayerData(int nID)
    {
        if (dicLicensePlayerData.Count == 0)
        {
            StaticTableLoader.Instance.LoadTableType("FCMM_STATIC_LicensePlayer.dat_u");
        }

        // Null when the license number is absent after the load request.
        if (!dicLicensePlayerData.ContainsKey(nID))
        {
            return null;
        }

        return dicLicensePlayerData[nID];
    }

    public void closeLicensePlayersData()
    {
        dicLicensePlayerData.Clear();
    }
    #endregion

    #region 팀생성 팀
    /// <summary>
    /// Team-creation teams keyed by the ID in column 0, each with a name ID, an emblem and the kit
    /// IDs for home, away and goalkeeper. Each row also goes, in table order, to one country list
    /// through setSortTeamCreateTeam. The lists are appended to, so a second load without
    /// closeTeamCreateTeamData repeats entries.
    /// </summary>
    private void setTeamCreateTeamData(string[] Data)
    {
        for (int i = 1; i < Data.Length - 1; i++)
        {
            string[] sTemp = getSplitData(Data[i]);
            if (sTemp.Length > 0)
            {
                int nTeamCreateTeamID = Convert.ToInt32(sTemp[0] as string);
                TeamCreateTeamData sTeamCreateTeamData = new TeamCreateTeamData();
                sTeamCreateTeamData.nTeamID = nTeamCreateTeamID;
                sTeamCreateTeamData.nNameID = Convert.ToInt32(sTemp[1] as string);
                sTeamCreateTeamData.nHomeTop = Convert.ToInt32(sTemp[2] as string);
                sTeamCreateTeamData.nEmblemID = Convert.ToInt32(sTemp[3] as string);
                sTeamCreateTeamData.nHomeBottom = Convert.ToInt32(sTemp[4] as string);
                sTeamCreateTeamData.nHomeShoes = Convert.ToInt32(sTemp[5] as string);
                sTeamCreateTeamData.nAwayTop = Convert.ToInt32(sTemp[6] as string);
                sTeamCreateTeamData.nAwayBottom = Convert.ToInt32(sTemp[7] as string);
                sTeamCreateTeamData.nAwayShoes = Convert.ToInt32(sTemp[8] as string);
                sTeamCreateTeamData.nGkTop = Convert.ToInt32(sTemp[9] as string);
                sTeamCreateTeamData.nGkBottom = Convert.ToInt32(sTemp[10] as string);
                sTeamCreateTeamData.nGkShoes = Convert.ToInt32(sTemp[11] as string);
                sTeamCreateTeamData.nGkGloves = Convert.ToInt32(sTemp[12] as string);
                
                dicTeamCreateTeamData[nTeamCreateTeamID] = sTeamCreateTeamData;
                
                setSortTeamCreateTeam(sTeamCreateTeamData);
            }
        }
    }
    
    /// <summary>
    /// Splits teams by ID in blocks of ten: 1 to 10 England, 11 to 20 Italy, 21 to 30 Spain, and
    /// every other ID, including 0, negatives and 31 upward, France. For example, 15 joins the
    /// Italy list and 40 the France list.
    /// </summary>
    private void setSortTeamCreateTeam(TeamCreateTeamData stData)
    {
        if (stData.nTeamID > 0 && stData.nTeamID < 11)
        {
            m_ltEnglandTeamCreate.Add(stData);
        }
        else if (stData.nTeamID > 10 && stData.nTeamID < 21)
        {
            m_ltItalyTeamCreate.Add(stData);
        }
        else if (stData.nTeamID > 20 && stData.nTeamID < 31)
        {
            m_ltSpainTeamCreate.Add(stData);
        }
        else
        {
            m_ltFranceTeamCreate.Add(stData);
        }
    }

    public TeamCreateTeamData getTeamCreateTeamData(int nID)
    {
        if (dicTeamCreateTeamData.Count == 0)
        {
            StaticTableLoader.Instance.LoadTableType("FCMM_STATIC_TeamCreation_Team.dat_u");
        }

        if (!dicTeamCreateTeamData.ContainsKey(nID))
        {
            return null;
        }

        return dicTeamCreateTeamData[nID];
    }

    /// <summary>
    /// Each country getter requests the table when its own list is empty and returns the stored
    /// list itself.
    /// </summary>
    public List<TeamCreateTeamData> getEnglandTeamCreateTeam()
    {
        if (m_ltEnglandTeamCreate.Count == 0)
        {
            StaticTableLoader.Instance.LoadTableType("FCMM_STATIC_TeamCreation_Team.dat_u");
        }

        return m_ltEnglandTeamCreate;
    }

    public List<TeamCreateTeamData> getItalyTeamCreateTeam()
    {
        if (m_ltItalyTeamCreate.Count == 0)
        {
            StaticTableLoader.Instance.LoadTableType("FCMM_STATIC_TeamCreation_Team.dat_u");
        }

        return m_ltItalyTeamCreate;
    }

    public List<TeamCreateTeamData> getSpainTeamCreateTeam()
    {
        if (m_ltSpainTeamCreate.Count == 0)
        {
            StaticTableLoader.Instance.LoadTableType("FCMM_STATIC_TeamCreation_Team.dat_u");
        }

        return m_ltSpainTeamCreate;
    }
    
    public List<TeamCreateTeamData> getFranceTeamCreateTeam()
    {
        if (m_ltFranceTeamCreate.Count == 0)
        {
            StaticTableLoader.Instance.LoadTableType("FCMM_STATIC_TeamCreation_Team.dat_u");
        }

        return m_ltFranceTeamCreate;
    }

    /// <summary>
    /// Clears the dictionary and all four country lists together, since one parse fills all of
    /// them.
    /// </summary>
    public void closeTeamCreateTeamData()
    {
        dicTeamCreateTeamData.Clear();
        m_ltEnglandTeamCreate.Clear();
        m_ltItalyTeamCreate.Clear();
        m_ltSpainTeamCreate.Clear();
        m_ltFranceTeamCreate.Clear();
    }
    #endregion

    #region 캡틴이펙트
    /// <summary>
    /// Reads captain effects in blocks of four rows. The first row of a block gives the captain ID,
    /// and each of the four rows adds one detail keyed by its enchant level in column 1. Column 2
    /// is a string of single digits by position and column 3 a string of single digits by ability;
    /// each character's index equals the enum value it fills. There is no empty-row check, and
    /// int.Parse throws on any non-digit.
    /// </summary>
    private void setCaptainData(string[] Data)
    {
        int nID = 0;
        CaptainEffect effect = null;
        // i steps by 4 while i < Length - 2. With 10 elements, blocks start at 1 and 5 and cover
        // elements 1 to 8. The rows between the first and last element must come in full blocks of
        // four, or the inner loop reads past the array.
        for (int i = 1; i < Data.Length - 2; i += 4)
        {
            string[] sTemp = getSplitData(Data[i]);
            // Only the first row of a block sets the ID; the ID column of the other three rows is
            // not read.
            nID = int.Parse(sTemp[0]);
            effect = new CaptainEffect();

            for (int j = i; j < i + 4; j++)
            {
                string[] sTempData = getSplitData(Data[j]);
                int enchant = int.Parse(sTempData[1]);

                // Indexes 0, 4, 8, 12, 16 and 20 are the group markers FWSTART to GKSTART and are
                // not read, so those slots stay 0, and the string needs at least 22 characters.
                // Example: a string starting 0120 gives LFW 1, FW 2 and RFW 0.
                string[] arrPos = splitPosData(sTempData[2]);
                int[] arrTarget = new int[(int)CommonTableData.CaptainEffectDetail.E_POSITION.POSEND];
                arrTarget[(int)CommonTableData.CaptainEffectDetail.E_POSITION.LFW] = int.Parse(arrPos[1]);
                arrTarget[(int)CommonTableData.CaptainEffectDetail.E_POSITION.FW] = int.Parse(arrPos[2]);
                arrTarget[(int)CommonTableData.CaptainEffectDetail.E_POSITION.RFW] = int.Parse(arrPos[3]);
                arrTarget[(int)CommonTableData.CaptainEffectDetail.E_POSITION.LWM] = int.Parse(arrPos[5]);
                arrTarget[(int)CommonTableData.CaptainEffectDetail.E_POSITION.CAM] = int.Parse(arrPos[6]);
                arrTarget[(int)CommonTableData.CaptainEffectDetail.E_POSITION.RWM] = int.Parse(arrPos[7]);
                arrTarget[(int)CommonTableData.CaptainEffectDetail.E_POSITION.LM] = int.Parse(arrPos[9]);
                arrTarget[(int)CommonTableData.CaptainEffectDetail.E_POSITION.CM] = int.Parse(arrPos[10]);
                arrTarget[(int)CommonTableData.CaptainEffectDetail.E_POSITION.RM] = int.Parse(arrPos[11]);
                arrTarget[(int)CommonTableData.CaptainEffectDetail.E_POSITION.LWB] = int.Parse(arrPos[13]);
                arrTarget[(int)CommonTableData.CaptainEffectDetail.E_POSITION.CDM] = int.Parse(arrPos[14]);
                arrTarget[(int)CommonTableData.CaptainEffectDetail.E_POSITION.RWB] = int.Parse(arrPos[15]);
                arrTarget[(int)CommonTableData.CaptainEffectDetail.E_POSITION.LB] = int.Parse(arrPos[17]);
                arrTarget[(int)CommonTableData.CaptainEffectDetail.E_POSITION.CB] = int.Parse(arrPos[18]);
                arrTarget[(int)CommonTableData.CaptainEffectDetail.E_POSITION.RB] = int.Parse(arrPos[19]);
                arrTarget[(int)CommonTableData.CaptainEffectDetail.E_POSITION.GK] = int.Parse(arrPos[21]);

                // Abilities use the same scheme. Indexes 0, 5, 10, 15, 20 and 25 are group entries
                // and are skipped, so at least 30 characters are needed, and each value is one
                // digit from 0 to 9.
                string[] arrAbil = splitAbilData(sTempData[3]);
                int[] arrEffect = new int[(int)CommonTableData.CaptainEffectDetail.E_CAPTAINABILBOUNS.PLAYER_AB_TYPE_END_V2];
                arrEffect[(int)CommonTableData.CaptainEffectDetail.E_CAPTAINABILBOUNS.PLAYER_AB_ATT_SHOOT] = int.Parse(arrAbil[1]);
                arrEffect[(int)CommonTableData.CaptainEffectDetail.E_CAPTAINABILBOUNS.PLAYER_AB_ATT_PASS] = int.Parse(arrAbil[2]);
                arrEffect[(int)CommonTableData.CaptainEffectDetail.E_CAPTAINABILBOUNS.PLAYER_AB_ATT_OFFTHEBALL] = int.Parse(arrAbil[3]);
                arrEffect[(int)CommonTableData.CaptainEffectDetail.E_CAPTAINABILBOUNS.PLAYER_AB_ATT_FINISH] = int.Parse(arrAbil[4]);
                arrEffect[(int)CommonTableData.CaptainEffectDetail.E_CAPTAINABILBOUNS.PLAYER_AB_TEC_DRIBBLE] = int.Parse(arrAbil[6]);
                arrEffect[(int)CommonTableData.CaptainEffectDetail.E_CAPTAINABILBOUNS.PLAYER_AB_TEC_HEADING] = int.Parse(arrAbil[7]);
                arrEffect[(int)CommonTableData.CaptainEffectDetail.E_CAPTAINABILBOUNS.PLAYER_AB_TEC_TECHNIQUE] = int.Parse(arrAbil[8]);
                arrEffect[(int)CommonTableData.CaptainEffectDetail.E_CAPTAINABILBOUNS.PLAYER_AB_TEC_CROSS] = int.Parse(arrAbil[9]);
                arrEffect[(int)CommonTableData.CaptainEffectDetail.E_CAPTAINABILBOUNS.PLAYER_AB_MEN_DECISION] = int.Parse(arrAbil[11]);
                arrEffect[(int)CommonTableData.CaptainEffectDetail.E_CAPTAINABILBOUNS.PLAYER_AB_MEN_ANTICIPATION] = int.Parse(arrAbil[12]);
                arrEffect[(int)CommonTableData.CaptainEffectDetail.E_CAPTAINABILBOUNS.PLAYER_AB_MEN_DETERMINATION] = int.Parse(arrAbil[13]);
                arrEffect[(int)CommonTableData.CaptainEffectDetail.E_CAPTAINABILBOUNS.PLAYER_AB_MEN_LEADERSHIP] = int.Parse(arrAbil[14]);
                arrEffect[(int)CommonTableData.CaptainEffectDetail.E_CAPTAINABILBOUNS.PLAYER_AB_PHY_VELOCITY] = int.Parse(arrAbil[16]);
                arrEffect[(int)CommonTableData.CaptainEffectDetail.E_CAPTAINABILBOUNS.PLAYER_AB_PHY_AGILITY] = int.Parse(arrAbil[17]);
                arrEffect[(int)CommonTableData.CaptainEffectDetail.E_CAPTAINABILBOUNS.PLAYER_AB_PHY_STAMINA] = int.Parse(arrAbil[18]);
                arrEffect[(int)CommonTableData.CaptainEffectDetail.E_CAPTAINABILBOUNS.PLAYER_AB_PHY_STRENGTH] = int.Parse(arrAbil[19]);
                arrEffect[(int)CommonTableData.CaptainEffectDetail.E_CAPTAINABILBOUNS.PLAYER_AB_DEF_TACKLE] = int.Parse(arrAbil[21]);
                arrEffect[(int)CommonTableData.CaptainEffectDetail.E_CAPTAINABILBOUNS.PLAYER_AB_DEF_POSITIONING] = int.Parse(arrAbil[22]);
                arrEffect[(int)CommonTableData.CaptainEffectDetail.E_CAPTAINABILBOUNS.PLAYER_AB_DEF_MARKING] = int.Parse(arrAbil[23]);
                arrEffect[(int)CommonTableData.CaptainEffectDetail.E_CAPTAINABILBOUNS.PLAYER_AB_DEF_CONCENTRATION] = int.Parse(arrAbil[24]);
                arrEffect[(int)CommonTableData.CaptainEffectDetail.E_CAPTAINABILBOUNS.PLAYER_AB_GK_HANDLING] = int.Parse(arrAbil[26]);
                arrEffect[(int)CommonTableData.CaptainEffectDetail.E_CAPTAINABILBOUNS.PLAYER_AB_GK_COMMUNICATION] = int.Parse(arrAbil[27]);
                arrEffect[(int)CommonTableData.CaptainEffectDetail.E_CAPTAINABILBOUNS.PLAYER_AB_GK_REFLEX] = int.Parse(arrAbil[28]);
                arrEffect[(int)CommonTableData.CaptainEffectDetail.E_CAPTAINABILBOUNS.PLAYER_AB_GK_GOALKICK] = int.Parse(arrAbil[29]);

                // addDetail uses Add, so two rows of one block with the same enchant level throw
                // ArgumentException.
                effect.addDetail(enchant, arrTarget, arrEffect);
            }


            // Add throws on a repeated captain ID, which also happens when the table is parsed
            // again before closeCaptainData.
            dicCaptainEffectData.Add(nID, effect);
            
        }

    }

    /// <summary>
    /// Turns a string into one string per character, so 305 becomes 3, 0 and 5.
    /// </summary>
    private string[] splitAbilData(string data)
    {
        char[] temp = data.ToCharArray();
        string[] abil = new string[temp.Length];
        for (int i = 0; i < temp.Length; ++i)
            abil[i] = "" + temp[i];

        return abil;
    }
    /// <summary>
    /// Does the same per-character split as splitAbilData, for position strings.
    /// </summary>
    private string[] splitPosData(string data)
    {
        char[] temp = data.ToCharArray();
        string[] pos = new string[temp.Length];
        for (int i = 0; i < temp.Length; ++i)
            pos[i] = "" + temp[i];

        return pos;
    }

    /// <summary>
    /// 캡틴의 라이센스별 가져오기
    /// </summary>
    /// <param name="nLicenseNumber"></param>
    /// <returns></returns>
    public CaptainEffect getCaptainData(int nLicenseNumber)
    {
        if (dicCaptainEffectData.Count == 0)
        {
            StaticTableLoader.Instance.LoadTableType("FCMM_STATIC_CaptainEffect.dat_u");
        }

        // Direct index: an absent license number throws KeyNotFoundException, even after the load
        // request.
        return dicCaptainEffectData[nLicenseNumber];
    }
    #endregion

    #region 도시이름,게임족보
    /// <summary>
    /// Groups city rows into lists by the ID in column 0, in table order; columns 2 and 3 are not
    /// read. A second load without closeCityData appends every row again.
    /// </summary>
    private void setCityData(string[] Data)
    {
        for (int i = 1; i < Data.Length - 1; i++)
        {
            string[] sTemp = getSplitData(Data[i]);
            if (sTemp.Length > 0)
            {
                int nCityCreateTeamID = Convert.ToInt32(sTemp[0] as string);
                CityData sCityData = new CityData();
                sCityData.nCityID = Convert.ToInt32(sTemp[1] as string);
                sCityData.nNameID = Convert.ToInt32(sTemp[4] as string);
                sCityData.nTeamCount = Convert.ToInt32(sTemp[5] as string);
                sCityData.nGamesType = Convert.ToInt32(sTemp[6] as string);
                sCityData.nGamesLevel = Convert.ToInt32(sTemp[7] as string);
                sCityData.nAmaGamesLevel1Node = Convert.ToInt32(sTemp[8] as string);
                sCityData.nAmaGamesLevel2Node = Convert.ToInt32(sTemp[9] as string);
                sCityData.nAmaGamesLevel3Node = Convert.ToInt32(sTemp[10] as string);
                sCityData.nOptOpen = Convert.ToInt32(sTemp[11] as string);

                if (!dicCityData.ContainsKey(nCityCreateTeamID))
                {
                    dicCityData[nCityCreateTeamID] = new List<CityData>();
                }

                dicCityData[nCityCreateTeamID].Add(sCityData);
            }
        }
    }

    /// <summary>
    /// Returns the stored list for a group ID, or null when the ID is absent after the load
    /// request.
    /// </summary>
    public List<CityData> getCityData(int nID)
    {
        if (dicCityData.Count == 0)
        {
            StaticTableLoader.Instance.LoadTableType("FCMM_STATIC_CITY_LANG.dat_u");
        }

        if (!dicCityData.ContainsKey(nID))
        {
            return null;
        }

        return dicCityData[nID];
    }

    public void closeCityData()
    {
        dicCityData.Clear();
    }
    #endregion
    
    #region 팀에무블럼좌표

    /// <summary>
    /// Stores two resource strings and a layer type per emblem ID; a repeated ID keeps the later
    /// row.
    /// </summary>
    private void setEmblemResData(string[] Data)
    {
        for (int i = 1; i < Data.Length - 1; i++)
        {
            string[] sTemp = getSplitData(Data[i]);
            if (sTemp.Length > 0)
            {
                int nEmblemId = Convert.ToInt32(sTemp[0] as string);
                EmblemResData sEmblemResData = new EmblemResData();
                sEmblemResData.sRes[0] = Convert.ToString(sTemp[1] as string);
                sEmblemResData.sRes[1] = Convert.ToString(sTemp[2] as string);
                sEmblemResData.nLayerType = Convert.ToInt32(sTemp[3] as string);

                dicEmblemResData[nEmblemId] = sEmblemResData;
            }
        }
    }

    public EmblemResData getEmblemResData(int nID)
    {
        if (dicEmblemResData.Count == 0)
        {
            StaticTableLoader.Instance.LoadTableType("FCMM_STATIC_Temp_Emblem.dat_u");
        }

        if (!dicEmblemResData.ContainsKey(nID))
        {
            return null;
        }

        return dicEmblemResData[nID];
    }

    public void closeEmblemResData()
    {
        dicEmblemResData.Clear();
    }
    #endregion
    
    #region 프로 뉴스 텍스트
    /// <summary>
    /// News rows keyed by the ID in column 0, which is also stored as iMentID; columns 3 to 6 fill
    /// the four detail IDs.
    /// </summary>
    private void setNewsData(string[] Data)
    {
        for (int i = 1; i < Data.Length - 1; i++)
        {
            string[] sTemp = getSplitData(Data[i]);
            if (sTemp.Length > 0)
            {
                int nID = Convert.ToInt32(sTemp[0] as string);
                NewsData sNewsData = new NewsData();
                sNewsData.iMentID = nID;
                sNewsData.iHeadLineID = Convert.ToInt32(sTemp[1] as string);
                sNewsData.iNewsType = Convert.ToInt32(sTemp[2] as string);
                sNewsData.iDetailID[0] = Convert.ToInt32(sTemp[3] as string);
                sNewsData.iDetailID[1] = Convert.ToInt32(sTemp[4] as string);
                sNewsData.iDetailID[2] = Convert.ToInt32(sTemp[5] as string);
                sNewsData.iDetailID[3] = Convert.ToInt32(sTemp[6] as string);
                sNewsData.iSort = Convert.ToInt32(sTemp[7] as string);

                dicNewsData[nID] = sNewsData;
            }
        }
    }

    public NewsData getNewsData(int nID)
    {
        if (dicNewsData.Count == 0)
        {
            StaticTableLoader.Instance.LoadTableType("FCMM_News_String.dat_u");
        }

        if (!dicNewsData.ContainsKey(nID))
        {
            return null;
        }

        return dicNewsData[nID];
    }

    public void closeNewsData()
    {
        dicNewsData.Clear();
    }
    #endregion

    /// <summary>
    /// Tactic cards are parsed by initTable.
    /// </summary>
    private void setTacticCardData(string[] Data)
    {
        initTable(Data);
    }

    #region 공통테이블뽑기

    /// <summary>
    /// Reads tactic cards with int.Parse, keyed by column 0. Columns 2 to 8 are not read, and
    /// position and ability stay raw strings. Entries are added with Add, so a repeated ID, or a
    /// parse with no closeTacticCardData before it, throws ArgumentException.
    /// </summary>
    private void initTable(string[] Data)
    {
        for (int i = 1; i < Data.Length - 1; i++)
        {
            string[] temp = getSplitData(Data[i]);
            if (temp.Length > 0)
            {
                TacticCardData tempTacticCardData = new TacticCardData();
                int iRealID = int.Parse(temp[0]);

                tempTacticCardData.iName = int.Parse(temp[1]);
                tempTacticCardData.sPosition = temp[9];
                tempTacticCardData.sAbility = temp[10];
                tempTacticCardData.iContents = int.Parse(temp[11]);
                tempTacticCardData.iImg = int.Parse(temp[12]);

                dicTacticCardData.Add(iRealID, tempTacticCardData);
            }
        }
    }
    #endregion

    #region 시설
    /// <summary>
    /// Cleared first, so each parse replaces the table.
    /// </summary>
    private void setFacilityData(string[] Data)
    {
        dicFacilityData.Clear();

        for (int i = 1; i < Data.Length - 1; i++)
        {
            string[] sTemp = getSplitData(Data[i]);
            if (sTemp.Length > 0)
            {
                // Column 0 is converted, so it must be numeric, but the key below is the level
                // from column 1; two rows with the same level keep the later one.
                int nID = Convert.ToInt32(sTemp[0] as string);
                FacilityData sFacilityData = new FacilityData();
                sFacilityData.nLevel = Convert.ToInt32(sTemp[1] as string);
                sFacilityData.fTrainCenterCostDecrease = Convert.ToSingle(sTemp[2] as string);
                sFacilityData.fTrainCenterEffectIncrease = Convert.ToSingle(sTemp[3] as string);

                dicFacilityData[sFacilityData.nLevel] = sFacilityData;
            }
        }
    }
    #endregion

    #region 시설
    /// <summary>
    /// Null when the level is absent after the load request.
    /// </summary>
    public FacilityData getFacilityData(int nLevel)
    {
        if (dicFacilityData.Count == 0)
        {
            StaticTableLoader.Instance.LoadTableType("FCMM_STATIC_Facility.dat_u");
        }

        if (!dicFacilityData.ContainsKey(nLevel))
        {
            return null;
        }

        return dicFacilityData[nLevel];
    }

    #endregion

    public void closeFacilityData()
    {
        dicFacilityData.Clear();
    }

	/// <summary>
	/// Rebuilds the filter word list from the first three columns of each row and skips empty
	/// cells, so one row adds up to three words. The list is cleared first, so a parse replaces it.
	/// </summary>
	private void setIdFilteringData(string[] Data)
	{
		m_IdFiltering.Clear();

		for (int i = 1; i < Data.Length - 1; i++)
		{
			string[] sTemp = getSplitData(Data[i]);
			if(sTemp.Length>0)
			{
				if(sTemp.Length >= 1 && sTemp[0].Length > 0)
				{
					m_IdFiltering.Add(sTemp[0]);
				}

				if(sTemp.Length >= 2 && sTemp[1].Length > 0)
				{
					m_IdFiltering.Add(sTemp[1]);
				}

				if(sTemp.Length >= 3 && sTemp[2].Length > 0)
				{
					m_IdFiltering.Add(sTemp[2]);
				}
			}
		}
	}

    #region 연맹버프

    /// <summary>
    /// Cleared first; buff rows are keyed by the ID in column 0 and carry a name, a type and a
    /// float value.
    /// </summary>
    private void setFederationBuffData(string[] Data)
    {
        dicFederationBuffData.Clear();

        for (int i = 1; i < Data.Length - 1; i++)
        {
            string[] sTemp = getSplitData(Data[i]);
            if (sTemp.Length > 0)
            {
                int nID = Convert.ToInt32(sTemp[0] as string);
                FederationBuffData sFederationBuffData = new FederationBuffData();
                sFederationBuffData.nBuffID = nID;
                sFederationBuffData.strBuffName = Convert.ToString(sTemp[1] as string);
                sFederationBuffData.nBuffType = Convert.ToInt32(sTemp[2] as string);
                sFederationBuffData.fBuffValue = Convert.ToSingle(sTemp[3] as string);
                
                dicFederationBuffData[sFederationBuffData.nBuffID] = sFederationBuffData;
            }
        }
    }

    public FederationBuffData getFederationBuffData(int nBuffID)
    {
        if (dicFederationBuffData.Count == 0)
        {
            StaticTableLoader.Instance.LoadTableType("FCMM_STATIC_FederationBuff.dat_u");
        }

        if (!dicFederationBuffData.ContainsKey(nBuffID))
        {
            return null;
        }

        return dicFederationBuffData[nBuffID];
    }

    #endregion

    public void closeFederationData()
    {
        dicFederationBuffData.Clear();
    }

    /// <summary>
    /// Cleared before the null check, so a null Data leaves the table empty. Each row holds a
    /// captain license, name and string ID, then 15 groups of three ints from column 3. Group j
    /// reads columns 3 + 3j to 5 + 3j, so group 2 uses 9, 10 and 11 and the last group ends at
    /// column 47.
    /// </summary>
    private void setCaptainResData(string[] Data)
    {
        dicCaptainResData.Clear();

        if (Data == null)
        {
            return;
        }

        for (int i = 1; i < Data.Length - 1; i++)
        {
            string[] sTemp = getSplitData(Data[i]);

            if (sTemp.Length > 0)
            {
                int nID = Convert.ToInt32(sTemp[0] as string);
                CaptainResData sCaptainResData = new CaptainResData();
                sCaptainResData.nCaptainLicense = nID;
                sCaptainResData.strCaptainName = Convert.ToString(sTemp[1] as string);
                sCaptainResData.nStringID = Convert.ToInt32(sTemp[2] as string);

                for (int j = 0; j < 15; j++)
                {
                    int nOffset = j * 3;
                    SubCaptainResData sSubCaptainResData = new SubCaptainResData();
                    // These conversions pass the field straight to Convert.ToInt32(string), so an
                    // empty cell throws FormatException and a short row throws
                    // IndexOutOfRangeException.
                    sSubCaptainResData.nResLicense = Convert.ToInt32(sTemp[3 + nOffset]);
                    sSubCaptainResData.nResLicenseType = Convert.ToInt32(sTemp[3 + nOffset + 1]);
                    sSubCaptainResData.nResEnchant = Convert.ToInt32(sTemp[3 + nOffset + 2]);

                    sCaptainResData.arrSubCaptainResData[j] = sSubCaptainResData;
                }

                dicCaptainResData[sCaptainResData.nCaptainLicense] = sCaptainResData;
            }
        }
    }

    public CaptainResData getCaptainResData(int nCaptainID)
    {
        if (dicCaptainResData.Count == 0)
        {
            StaticTableLoader.Instance.LoadTableType("FCMM_STATIC_Captain.dat_u");
        }

        if (!dicCaptainResData.ContainsKey(nCaptainID))
        {
            return null;
        }

        return dicCaptainResData[nCaptainID];
    }

    /// <summary>
    /// True when any sub entry of any captain has the given license as nResLicense, found by a
    /// linear scan over every captain and all 15 slots.
    /// </summary>
    public bool isCaptainRes(int nLicenseID)
    {
        if (dicCaptainResData.Count == 0)
        {
            StaticTableLoader.Instance.LoadTableType("FCMM_STATIC_Captain.dat_u");
        }

        // This second check covers a load request that left the table empty, and returns false
        // before the scan.
        if (dicCaptainResData.Count == 0)
        {
            return false;
        }

        foreach (KeyValuePair<int, CaptainResData> kv in dicCaptainResData)
        {
            CaptainResData item = kv.Value;
            for (int i = 0; i < item.arrSubCaptainResData.Length; i ++ )
			{
                // Reads each slot directly; the parser fills all 15 slots of every row it stores.
                if (item.arrSubCaptainResData[i].nResLicense == nLicenseID)
                {
                    return true;
                }
			}
        }

        return false;
    }

    public void closeCaptainResData()
    {
        dicCaptainResData.Clear();
    }
    #region 

    /// <summary>
    /// 8포텐9포텐 선호도 선수
    /// </summary>
    public class TeamCreatePreferPlayerData
    {
        public int iLicenseNumber;
        public string strPlayerName = string.Empty;
        public int iCostLevel;
        public int iPotential;
        public int iRegImgID;
        public int iPosition;
        public int iOption;
    }
    #endregion

    #region 
    /// <summary>
    /// 팀아이템
    /// </summary>
	public class GameItem
	{
		public int nItemID;
		public string strItemName = string.Empty;
		public int nItemNameID;
		public int nItemType;
		public int nParmaType1;
		public double dParmaValue1;
		public int nParmaType2;
		public double dParmaValue2;
		public int nParmaType3;
		public double dParmaValue3;
		public int nResImgID;
		/// <summary>
		/// Kept as ints exactly as read from the table; nothing here turns them into bools.
		/// </summary>
		public int isHot;
        public int isSale;
		public int isNew;
        public int iPriceGame;
		public int iPriceCash;
		public int iPriceBouns;
		public int isUseInven;
		public int iUseDay;
        public int iDupSlot;
		public int nItemCount;
		public int nMaxBuyCount;
		public int nDescID;
		public int iSellType;
		public int nShopIndex;
        public int iRandomBoxEffect;
        public int iMaxBuyerTeamGamesType;
        public int iMaxBuyerTeamGamesLevel;
        public int iMaxTeamBuyCount;
        public int iMinUserTeamGamesType;
        public int iMinUserTeamGamesLevel;
        public int nTipID;
        public int iSellPrice;
        public int iPakageType;
        public int iPriceGoldenball;
	}
	#endregion

    #region 팀아이템리소스
	public class ItemResData
	{
		public string strRes_s;
		public string strRes_b;
	}
	#endregion
	
    #region 패키지아이템
	public class ItemPackageData
	{
		public int nSubItemNum;
        public int iSubItemID;
		public int nSubItemCount;
    }
    #endregion

    #region 
	public class ItemBonusData
	{
        public int iNameID;
        public int iCardType;
        public int iApplyType;
        /// <summary>
        /// Sized 3 to match the three parameter-type columns; each parameter's value has its own
        /// field below.
        /// </summary>
        public int[] iParamType = new int[3];
        public float fParamValue1;
        public int iParamValue2;
        public int iParamValue3;
        public int iCostLevel;
        public int iDescID;
        public int iResID;
        public int iEffectID;
        public int iSellType;
        public int iPriceCash;
        /// <summary>
        /// Neither this field nor iRank is set by setItemBonusData.
        /// </summary>
        public int iUseInInven;
        public int iRank;
    }
    #endregion

    #region 계약금
    /// <summary>
    /// 계약금
    /// </summary>
    public class CostData
    {
        public int iMin;
        public int iMax;
    }
    #endregion
    #region 육성
    /// <summary>
    /// 전환 경험치
    /// </summary>
    public class TransData
    {
        public int iTrans;
        public int iTargetExp;
    }
    #endregion

    #region 팀컵러
    /// <summary>
    /// 팀컵러
    /// </summary>
    public class TeamColorData
    {
        public int nID;
        public int nNameID;
        public int iDescID;
        public int iResID;
        public int iLevel;
        public int iActivation;
        public int iConditionType;
        public int iSubType;
        public int iSubTypeSize;
        public int iSize;
        public int iComparison;
        public string sEffect;
        public string sDuplication;
    }
    #endregion

    #region 팀컵러적용선수
    /// <summary>
    /// 팀컵러적용선수
    /// </summary>
    public class TeamColorSubData
    {
        /// <summary>
        /// Fixed at 30 entries, and setTeamColorSubData fills every one.
        /// </summary>
        public int[] aiPlayerID = new int[CommonTableData.MAX_TEAMCOLOR_SUB];
    }
    #endregion

    #region 
    /// <summary>
    /// 트레이닝
    /// </summary>
    public class TrainingData
    {
        public int nID;
        public int nNameID;
        public int nLevel;
        public int nCost;
        public int iType;
        public int nResID;
        public int nMaxPlayer;
        public int nTime;
        public int nConsumeCondi;
        public int nPosType;
        public int nEffectMultiple;
        public int nEffectValue;
        public int nDescID;
        public bool isVisible;
        public int iSortType;
        /// <summary>
        /// Not set by setTrainingData.
        /// </summary>
        public bool isRetire;
        /// <summary>
        /// Five effect values, filled from columns 12 to 16.
        /// </summary>
        public int[] anEffect = new int[5];

    }

    /// <summary>
    /// Orders training ascending by iSortType; equal values compare as 0.
    /// </summary>
    public class sortTrainingType : IComparer<TrainingData>
    {
        public int Compare(TrainingData a, TrainingData b)
        {
            if (a.iSortType < b.iSortType)
            {
                return -1;
            }
            else if (a.iSortType > b.iSortType)
            {
                return 1;
            }

            return 0;
        }
    }
    #endregion

    #region 
    /// <summary>
    /// 라이센스 선수
    /// </summary>
    public class LicensePlayerData 
    {
        /// <summary>
        /// Holds most of the player's table values; the parser writes into it field by field.
        /// </summary>
        public CommonUITeamanagement.S_TeamManagement_PlayerInfo_V2 sInfo = new CommonUITeamanagement.S_TeamManagement_PlayerInfo_V2();
        public bool isRookie;
        public bool isRetured;
        /// <summary>
        /// Not set by setLicensePlayerData.
        /// </summary>
        public int iTeamNation;
        public int iOriginID;
    }
    #endregion

    #region 팀생성 팀
    /// <summary>
    /// 팀생성 팀
    /// </summary>
    public class TeamCreateTeamData
    {
        public int nTeamID;
        public int nNameID;
        public int nHomeTop;
        public int nEmblemID;
        public int nHomeBottom;
        public int nHomeShoes;
        public int nAwayTop;
        public int nAwayBottom;
        public int nAwayShoes;
        public int nGkTop;
        public int nGkBottom;
        public int nGkShoes;
        public int nGkGloves;
    }
    #endregion

    #region 캡틴이펙트
    /// <summary>
    /// 캡틴이펙트
    /// </summary>
    public class CaptainEffect
    {
        /// <summary>
        /// Details by enchant level, one for each row of the captain's four-row block.
        /// </summary>
        private Dictionary<int, CaptainEffectDetail> dicEffectDetail;

        public CaptainEffect()
        {
            dicEffectDetail = new Dictionary<int, CaptainEffectDetail>();
        }

        public void addDetail(int nEnchant, int[] nTarget, int[] nEffect)
        {
            CaptainEffectDetail effect = new CaptainEffectDetail();
            effect.setTarget(nTarget);
            effect.setEffect(nEffect);
            dicEffectDetail.Add(nEnchant, effect);
        }

        /// <summary>
        /// An absent enchant level throws KeyNotFoundException.
        /// </summary>
        public CaptainEffectDetail getEffectDetail(int nEnchantLevel)
        {
            return dicEffectDetail[nEnchantLevel];
        }
    }

    /// <summary>
    /// 캡틴이펙트 디테일
    /// </summary>
    public class CaptainEffectDetail
    {
        /// <summary>
        /// Values match character positions in the ability string. The group entries at 0, 5, 10,
        /// 15, 20 and 25 are skipped by the parser, and PLAYER_AB_TYPE_END_V2 (30) sizes the effect
        /// array.
        /// </summary>
        public enum E_CAPTAINABILBOUNS
		{
			PLAYER_AB_ATTACK,			// 00.공격력.v3
			PLAYER_AB_ATT_SHOOT,		// 01.슈팅.v3
			PLAYER_AB_ATT_PASS,			// 02.패스.v3
			PLAYER_AB_ATT_OFFTHEBALL,	// 03.공격가담.v3
			PLAYER_AB_ATT_FINISH,		// 04.결정력.v3
			PLAYER_AB_TECTIC,			// 05.테크닉.v3
			PLAYER_AB_TEC_DRIBBLE,		// 06.드리블.v3
			PLAYER_AB_TEC_HEADING,		// 07.헤딩.v3
			PLAYER_AB_TEC_TECHNIQUE,	// 08.기술.v3
			PLAYER_AB_TEC_CROSS,		// 09.크로스.v3
			PLAYER_AB_MENTAL,			// 10.멘탈.v3
			PLAYER_AB_MEN_DECISION,		// 11.판단력.v3
			PLAYER_AB_MEN_ANTICIPATION,	// 12.예측력.v3
			PLAYER_AB_MEN_DETERMINATION,	// 13.투지.v3
			PLAYER_AB_MEN_LEADERSHIP,	// 14.리더십.v3
			PLAYER_AB_PHYSICAL,			// 15.피지컬.v3
			PLAYER_AB_PHY_VELOCITY,		// 16.스피드.v3
			PLAYER_AB_PHY_AGILITY,		// 17.민첩성.v3
			PLAYER_AB_PHY_STAMINA,		// 18.스태미너.v3
			PLAYER_AB_PHY_STRENGTH,		// 19.강인함.v3
			PLAYER_AB_DEFENCE,			// 20.수비력.v3
			PLAYER_AB_DEF_TACKLE,		// 21.태클/블럭.v3
			PLAYER_AB_DEF_POSITIONING,		// 22.포지셔닝.v3
			PLAYER_AB_DEF_MARKING,		// 23.마킹.v3
			PLAYER_AB_DEF_CONCENTRATION,		// 24.집중력.v3
			PLAYER_AB_GOALKICK,		// 25.골키킥능력.v3
			PLAYER_AB_GK_HANDLING,		// 26.캐칭(핸들링).v3
			PLAYER_AB_GK_COMMUNICATION,		// 27.소통(류팅).v3
			PLAYER_AB_GK_REFLEX,		// 28.반사신경.v3
			PLAYER_AB_GK_GOALKICK,		// 29.골킥.v3
			PLAYER_AB_TYPE_END_V2,
		}

		/// <summary>
		/// Values match character positions in the position string. The START entries are group
		/// markers left at 0, and POSEND (22) sizes the target array.
		/// </summary>
		public enum E_POSITION
		{
			FWSTART,
			LFW,
			FW,
			RFW,
			AMSTART,
			LWM,
			CAM,
			RWM,
			MFSTART,
			LM,
			CM,
			RM,
			WBSTART,
			LWB,
			CDM,
			RWB,
			FBSTART,
			LB,
			CB,
			RB,
			GKSTART,
			GK,
			POSEND
		};

        /// <summary>
        /// Both arrays are kept by reference exactly as built in setCaptainData.
        /// </summary>
        private int[] Target;
        private int[] Effect;
        public void setTarget(int[] ArrTarget)
        {
            Target = ArrTarget;
        }

        public void setEffect(int[] ArrEffect)
        {
            Effect = ArrEffect;
        }

        /// <summary>
        /// Indexes by enum value; a marker such as FWSTART returns 0 for parsed data.
        /// </summary>
        public int getTarget(E_POSITION epos)
        {
            return Target[(int)epos];
        }

        public int getEffect(E_CAPTAINABILBOUNS ecap)
        {
            // Indexes by enum value; PLAYER_AB_TYPE_END_V2 itself is one past the end and makes
            // the array index throw.
            return Effect[(int)ecap];
        }
    }
    #endregion

    #region 게임, 도시
    /// <summary>
    /// 게임, 도시
    /// </summary>
    public class CityData
    {
        public int nCityID;
        public int nNameID;
        public int nTeamCount;              //수 입력 하되 팀생성에서 1~8팀까지 한정
        public int nGamesType;              //경기종류
        public int nGamesLevel;             //경기레벨
        public int nAmaGamesLevel1Node;     //아마추어경기별 1노드 수 입력
        public int nAmaGamesLevel2Node;     //아마추어경기별 2노드 수 입력
        public int nAmaGamesLevel3Node;     //아마추어경기별 3노드 수 입력
        public int nOptOpen;                //OPT 체크
    }
    #endregion
    
    #region 엄블럼 로컬 위치값
    /// <summary>
    /// sRes holds the two resource strings from columns 1 and 2.
    /// </summary>
    public class EmblemResData
    {
        public int nLayerType;
        public string[] sRes = new string[2];
    }
    #endregion

    /// <summary>
    /// 프로 뉴스
    /// </summary>
    public class NewsData
    {
        public int iMentID;
        public int iHeadLineID;
        public int iNewsType;
        /// <summary>
        /// Four detail IDs, from columns 3 to 6.
        /// </summary>
        public int[] iDetailID = new int[4];
        public int iSort;
    }

    public class TacticCardData
    {
        /// <summary>
        /// Raw strings from columns 9 and 10, not split further here.
        /// </summary>
        public string sPosition;
        public string sAbility;
        public int iImg;
        public int iName;
        public int iContents;
    }

    public class FacilityData
    {
        public int nLevel;
        public float fTrainCenterCostDecrease;
        public float fTrainCenterEffectIncrease;
    }

    public class FederationBuffData
    {
        public int nBuffID;
        public string strBuffName;
        public int nBuffType;
        public float fBuffValue;
    }

    public class SubCaptainResData
    {
        public int nResLicense;
        public int nResLicenseType;
        public int nResEnchant;
    }

    public class CaptainResData
    {
        public int nCaptainLicense;
        public string strCaptainName = string.Empty;
        public int nStringID;
        /// <summary>
        /// Fixed at 15 slots, one for each group of three columns.
        /// </summary>
        public SubCaptainResData[] arrSubCaptainResData = new SubCaptainResData[15];
    }
}
