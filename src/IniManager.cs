/*
 * Keeps "section/key = value" settings from an INI-style file in a static Hashtable and mirrors
 * every change back to disk. The first use of Instance or GetInstance builds the single object,
 * and Init points it at "sav.ini" under Application.persistentDataPath and loads that file. If the
 * file is missing, Load writes an empty one instead. The public Set* methods store one value under
 * the "sav" section and then rewrite the whole file. The Get* methods read the table only and
 * return the caller's default when a key is absent.
 */
using System;
using System.Collections;
using System.IO;
using ExtensionMethods;
using UnityEngine;

/// <summary>
/// C#에서 ini 파일을 읽고 쓰기 위한 클래스입니다.
/// </summary>
public class IniManager 
{
    #region ========= 단일클래스 =========
    private static IniManager instance = null;
    public static IniManager Instance
    {
        get
        {
            // The instance is created lazily, and Init runs right after construction, so the table
            // is loaded before the first caller ever sees the object.
            if (instance == null)
            {
                instance = new IniManager();
                instance.Init();
            }

            return instance;
        }
    }

    /// <summary>
    /// IniManager의 새 인스턴스를 생성 합니다.
    /// </summary>
    private IniManager() { }
    #endregion

    /// <summary>
    /// This path is shared by Load and the parameterless Save, so it must be set by Init before
    /// either one is called.
    /// </summary>
    public static string _strCurrentFilePath;
    /// <summary>
    /// A composite Hashtable key. Being a struct, two pairs with equal Section and Key strings
    /// count as the same key when hashing.
    /// </summary>
    private struct SectionPair
    {
        public String Section;
        public String Key;
    }

    /// <summary>
    /// ini 파일과 연결할 Hashtable을 선언합니다. (해쉬테이블은 키값, 데이터값 쌍으로 데이터가 실제로 저장됩니다.)
    /// </summary>
    static Hashtable keyPairs = new Hashtable();
    
    /// <summary>
    /// 인스톨 함수(ini매니저)
    /// </summary>
    public void Install()
    {
    }

    /// <summary>
    /// 로컬 저장소 ini파일의 Read를 하기 위한 준비를 합니다.
    /// </summary>
    public void Init()
    {
        // Every Set* call rewrites this file.
        _strCurrentFilePath = Application.persistentDataPath + "/sav.ini";
        Load();
    }

    /// <summary>
    /// 현재 경로 위치에 있는 ini파일의 정보를 읽어들여, Hashtable타입의 keyPairs에 입력 시킵니다.
    /// 파일이 없으면 새로 저장합니다.
    /// </summary>
    public void Load()
    {
        TextReader iniFile = null;
        String strLine = null;
        String currentRoot = null;
        String[] keyPair = null;

        if (File.Exists(_strCurrentFilePath))
        {
            try
            {
                iniFile = new StreamReader(_strCurrentFilePath);

                strLine = iniFile.ReadLine();

                while (strLine != null)
                {
                    // Blank lines are skipped. A line such as "[SAV]" becomes the current section
                    // name "SAV", and every other line is read as a setting of that section.
                    if (strLine != String.Empty)
                    {
                        if (strLine.StartsWith("[") && strLine.EndsWith("]"))
                        {
                            currentRoot = strLine.Substring(1, strLine.Length - 2);
                        }
                        else
                        {
                            // The split is limited to two parts, so only the first '=' separates
                            // key from value. For example, "A=b=c" gives key "A" and value "b=c".
                            keyPair = strLine.Split(new char[] { '=' }, 2);
                            
                            SectionPair sectionPair;
                            String value = null;

                            // Settings that appear before any section header are filed under
                            // "ROOT".
                            if (currentRoot == null)
                                currentRoot = "ROOT";

                            sectionPair.Section = currentRoot;
                            sectionPair.Key = keyPair[0];

                            // A line with no '=' keeps a null value. Save writes it back as a bare
                            // key, so such a line survives a load/save round trip.
                            if (keyPair.Length > 1)
                                value = keyPair[1];

                            keyPairs.Add(sectionPair, value);
                        }
                    }

                    strLine = iniFile.ReadLine();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (iniFile != null)
                    iniFile.Close();
            }
        }
        else
        {
            // With no file on disk, this writes an empty file, since the table holds nothing yet
            // at startup.
            Save(); 
        }
    }

    /// <summary>
    /// 섹션과 키에 해당하는 설정 값을 가져옵니다. 없으면 null을 반환합니다.
    /// </summary>
    /// <param name="sectionName">섹션 이름</param>
    /// <param name="settingName">키 이름</param>
    /// <returns>설정 값</returns>
    private String GetSetting(String sectionName, String settingName)
    {
        SectionPair sectionPair;
        // Section and key are upper-cased, so lookups ignore case. This matches what AddSetting
        // stores, and the file Save writes therefore carries upper-case names that Load reads back
        // unchanged.
        sectionPair.Section = sectionName.ToUpper();
        sectionPair.Key = settingName.ToUpper();

        if (keyPairs.ContainsKey(sectionPair))
            return (String)keyPairs[sectionPair];

        return null;
    }

    /// <summary>
    /// 입력된 섹션에 속한 키 목록을 반환합니다.
    /// </summary>
    /// <param name="sectionName">섹션 이름</param>
    /// <returns>String[] 배열을 반환합니다.</returns>
    public String[] EnumSection(String sectionName)
    {
        ArrayList tmpArray = new ArrayList();

        // Keys are returned as they are stored, which is upper case for anything added through
        // AddSetting. An unknown section gives an empty array, not null.
        foreach (SectionPair pair in keyPairs.Keys)
        {
            if (pair.Section == sectionName.ToUpper())
                tmpArray.Add(pair.Key);
        }

        return (String[])tmpArray.ToArray(typeof(String));
    }

    /// <summary>
    /// 입력된 값을 keyPairs에 추가합니다. 입력된 키가 이미 있다면 현재 값을 덮어씌웁니다.
    /// </summary>
    /// <param name="sectionName">섹션 이름</param>
    /// <param name="settingName">ini파일에 있는 key값을 의미합니다.</param>
    /// <param name="settingValue">입력될 데이터입니다.</param>
    private void AddSetting(String sectionName, String settingName, String settingValue)
    {
        SectionPair sectionPair;
        sectionPair.Section = sectionName.ToUpper();
        sectionPair.Key = settingName.ToUpper();

        // A Hashtable indexer could overwrite in place. Removing and then adding has the same
        // effect and leaves exactly one entry per section/key pair.
        if (keyPairs.ContainsKey(sectionPair))
            keyPairs.Remove(sectionPair);

        keyPairs.Add(sectionPair, settingValue);
    }

    /// <summary>
    /// 입력된 키가 keyPairs(Hashtable) 에 존재한다면 "없애버립니다".
    /// </summary>
    /// <param name="sectionName">섹션 이름</param>
    /// <param name="settingName">ini파일에 있는 key값을 의미합니다.</param>
    private void DeleteSetting(String sectionName, String settingName)
    {
        SectionPair sectionPair;
        sectionPair.Section = sectionName.ToUpper();
        sectionPair.Key = settingName.ToUpper();

        if (keyPairs.ContainsKey(sectionPair))
            keyPairs.Remove(sectionPair);
    }

    /// <summary>
    /// 현재의 상태에서 입력된 새 경로위치에 저장을 합니다.
    /// </summary>
    /// <param name="newFilePath">저장할 파일 경로</param>
    private void Save(string newFilePath)
    {
        ArrayList sections = new ArrayList();

        string tmpValue = string.Empty;
        string strToSave = string.Empty;

        // Hashtable enumeration order is not defined, so the order of sections and keys in the
        // saved file can differ from the order they were added in.
        foreach (SectionPair pair in keyPairs.Keys)
        {
            if (!sections.Contains(pair.Section))
                sections.Add(pair.Section);
        }

        foreach (string section in sections)
        {
            strToSave += ("[" + section + "]\r\n");

            foreach (SectionPair pair in keyPairs.Keys)
            {
                if (pair.Section == section)
                {
                    tmpValue = (string)keyPairs[pair];

                    // A null value is written as the bare key with no '=', which matches how Load
                    // treats such a line.
                    if (tmpValue != null)
                        tmpValue = "=" + tmpValue;


                    strToSave += (pair.Key + tmpValue + "\r\n");
                }
            }

            // Each section block ends with a blank line, which Load skips.
            strToSave += "\r\n";
        }
        try
        {
            // StreamWriter replaces any existing content, so the whole file is rewritten from the
            // table on every save.
            TextWriter iniFile = new StreamWriter(newFilePath);
            iniFile.Write(strToSave);
            iniFile.Close();
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void Save()
    {
        Save(_strCurrentFilePath);
    }

    public void SetData(string strKey, string strValue)
    {
        // SetData and SetString are identical. Each Set* method upper-cases the key into the "SAV"
        // section and writes the file at once.
        AddSetting("sav", strKey, strValue);
        Save();
    }

    public void SetInt(string strKey, int iValue)
    {
        AddSetting("sav", strKey, iValue.ToString());
        Save();
    }

    public void SetBool(string strKey, bool bValue)
    {
        AddSetting("sav", strKey, bValue.ToString());
        Save();
    }

    public void SetFloat(string strKey, float fValue)
    {
        // float and double go through the culture-sensitive ToString. GetFloat and GetDouble parse
        // them back with the culture-sensitive TryParse.
        AddSetting("sav", strKey, fValue.ToString());
        Save();
    }

    public void SetDouble(string strKey, double dfValue)
    {
        AddSetting("sav", strKey, dfValue.ToString());
        Save();
    }

    public void SetByte(string strKey, byte byValue)
    {
        AddSetting("sav", strKey, byValue.ToString());
        Save();
    }

    public void SetString(string strKey, string strValue)
    {
        AddSetting("sav", strKey, strValue);
        Save();
    }

    /// <summary>
    /// ini 파일에 존재하는 키인지 확인합니다.
    /// </summary>
    public bool IsKey(string strKey)
    {
        // A key that was loaded with no '=' has a null value, so it reports false here even though
        // it is in the table.
        string strGetData = GetSetting("sav", strKey);
        if (strGetData == null)
        {
            return false;
        }

        return true;

    }


    /// <summary>
    /// 현재 로컬 ini에 있는 파일 중에서 strKey와 동일한 key값을 찾아냅니다.
    /// 못찾았으면 Default값을, 찾았으면 strValue값을 가져옵니다.
    /// </summary>
    public string GetString(string strKey, string strDefault)
    {
        string strGetData = GetSetting("sav", strKey);
        if (strGetData == null)
            return strDefault;

        return strGetData;
    }

    public int GetInt(string strKey, int Default)
    {
        string strGetData = GetSetting("sav", strKey);
        if (strGetData == null)
            return Default;
        
        // If a stored value doesn't parse, TryParse leaves 0 and that 0 is returned, not Default.
        // Default applies only when the key is absent. The other typed getters below behave the
        // same way, with false for bool.
        int iValue;
        int.TryParse(strGetData, out iValue);

        return iValue;
    }

    public bool GetBool(string strKey, bool Default)
    {
        string strGetData = GetSetting("sav", strKey);
        if (strGetData == null)
            return Default;

        bool bValue;
        bool.TryParse(strGetData, out bValue);

        return bValue;
    }

    public byte GetByte(string strKey, byte Default)
    {
        string strGetData = GetSetting("sav", strKey);
        if (strGetData == null)
            return Default;

        byte byValue;
        byte.TryParse(strGetData, out byValue);

        return byValue;
    }

    public float GetFloat(string strKey, float Default)
    {
        string strGetData = GetSetting("sav", strKey);
        if (strGetData == null)
            return Default;

        float fValue;
        float.TryParse(strGetData, out fValue);
        return fValue;
    }

    public double GetDouble(string strKey, double Default)
    {
        string strGetData = GetSetting("sav", strKey);
        if (strGetData == null)
            return Default;

        double dfValue;
        double.TryParse(strGetData, out dfValue);

        return dfValue;
    }

    public string GetPrefixRemoveID(string strPrefix, string strID)
    {
        if (strID.Contains("@"))
        {
            int ito = strID.IndexOf("@");
            int ifrom = strID.IndexOf(".");
            if (ito < ifrom)
            {
                return strID;
            }

            string szRightID = ExtensionMethods.StringParsingExtensions.RightOf(strID, ".", false);
            return szRightID;


        }

        string result = strID;

        // A prefix found at index 0 or not found at all leaves the ID as is. Otherwise everything
        // up to and including the character at the match index is cut. For example, prefix "_" on
        // "ab_12" gives index 2, Remove(0, 3), and the result "12".
        int itemID = strID.IndexOf(strPrefix);
        if (0 < itemID)
        {
            result = result.Remove(0, itemID + 1);
        }

        return result;
    }


    /// <summary>
    /// Does the same lazy creation and loading as the Instance property, and returns the same
    /// shared object.
    /// </summary>
    public static IniManager GetInstance()
    {
        if (instance== null)
        {
            instance = new IniManager();
            instance.Init();
        }
        return instance;
    }
}
