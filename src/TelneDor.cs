/*
 * Hosts the game's single Lua state. TelneDor builds it lazily on first access to Instance,
 * registers C# functions, tables and types as Lua globals, and runs three bundled scripts. It can
 * later run every file in an external script directory, once. Lua reports errors back through
 * LuaError, which toasts and logs them and also calls the Lua function RequestLog. The static
 * GetData, GetInt, GetString and related helpers read values out of Lua by name and index, and
 * several of them treat a value as a numeric ID and translate it through Locale for the current
 * locale type. TelneDorStringArray is a small string list that Lua scripts allocate through
 * T3Array.Alloc.
 */
using UnityEngine;
using System;
using System.Collections;
using LuaInterface;
using System.Text;
using System.Collections.Generic;
using System.IO;

public class TelneDor
{
    /// <summary>
    /// The sole instance; it is set only by the Instance getter, because the constructor is
    /// private.
    /// </summary>
    private static TelneDor instance;
    public static TelneDor Instance
    {
        get
		{
            if (instance == null)
            {
                // The field is assigned before Init runs, so any Instance access during Init
                // returns this same object instead of building a second Lua state. One such access
                // is LuaError reaching GetInterface while a startup script fails.
                instance = new TelneDor();
                instance.Init();
            }

            return instance;
        }
    }

    public void Init()
	{
		// The error callback is the instance method LuaError. m_lua must be set here before
		// InitLua and LoadLua run, because both use it.
		m_lua = new Lua("Gl",LuaError);
       
		// Registration comes before loading so the startup scripts can call the registered globals
		// and tables from their first line.
		InitLua();
		LoadLua();
    }

	/// <summary>
	/// The one Lua state; every Register method, LoadLua and the static readers go through it.
	/// </summary>
	private Lua m_lua = null;

	// The web cache of the Lua scripts (Gl.m_webcachemanager): they add downloads with their
	// callbacks and call Check with their scene every frame.
	public static WebCache.WebCacheManager m_webcachemanager = new WebCache.WebCacheManager();
	
	/// <summary>
	/// Receives Lua error text and shows it as a toast for 3 seconds, writes it to the Unity log,
	/// then passes it to the Lua function RequestLog with "andr - " in front. For example, "boom"
	/// becomes "andr - boom".
	/// </summary>
	public void LuaError( string errorstring)
	{
		Toast.ToastMsg(errorstring, 3.0f);
		Debug.Log(errorstring);
		
		Instance.GetInterface().CallFunction<int, string>("RequestLog", "andr - " + errorstring );
	}
	
	/// <summary>
	/// Exposed to Lua as the global getBuildOption; it always returns 1.
	/// </summary>
	public int getBuildOption(){
		return 1;
	}

	/// <summary>
	/// Counts the external files run by LoadLuaFromExternal; any value above zero makes later calls
	/// return at once.
	/// </summary>
	private int m_nLoadLuaFromExternalCount = 0;

    private TelneDor()
	{
  	}
	
	public void Install()
	{
	}
	
	/// <summary>
	/// Gives the static helpers below and outside callers access to the Lua state created in Init.
	/// </summary>
	public Lua GetInterface()
	{
		return m_lua;
	}
	
	/// <summary>
	/// Each Register method creates one Lua table and fills it with delegates, and the calls after
	/// them bind single globals. Both print and Print map to Print, so scripts get log output
	/// decoded from code page 949 whichever spelling they use.
	/// </summary>
	private void InitLua()
	{
        RegisterCommon();
        RegisterIniManager();
        RegisterLuaStringArray();

        RegisterT3HttpCheckLuncher();
        RegisterT3HTTPEvent();

		RegisterT3HTTPLogin();
        RegisterT3HTTPNotice();
		RegisterstrT3HTTPLoginD();
		RegisterstrT3HTTPLoginN();
		RegisterAmisc();
		RegisterTouchScreenKeyboard();

		m_lua.RegisterVoidFunction<byte[]>("Print", Print );
		m_lua.RegisterVoidFunction<byte[]>("print", Print );
		m_lua.RegisterFunction<int>( "getBuildOption", getBuildOption );
		m_lua.RegisterVariable<ClientSocketManager>("_clientsocketmanager",null);
		m_lua.RegisterVariable<BaseScene,LoginNet>("_loginNet",null );
		// Only _gameNet gets a concrete object here, GameNetST.I, which is read once at startup.
		m_lua.RegisterVariable<GameNetST,GameNet>("_gameNet", GameNetST.I );
		m_lua.RegisterVariable<Intro_Patch,Patch.PatchManager>("m_patchmanager", null );
		m_lua.RegisterVariable<TelneDor,WebCache.WebCacheManager>("m_webcachemanager", null );
		m_lua.RegisterVariable<TelneDor>("_TelneDor");
		m_lua.RegisterVariable<Time>("_Time");
		m_lua.RegisterVariable<GameObject>("_GameObject");
		m_lua.RegisterVariable<Application>("_Application");
		m_lua.RegisterVariable<Resources>("_Resources");
		m_lua.RegisterVariable<AMisc>("_AMisc" );
		m_lua.RegisterVariable<AMiscPacket>("_AMiscPacket" );
		m_lua.RegisterVariable<PopupManager>("_PopupManager" );
		m_lua.RegisterVariable<CommonTextData>("_CommonTextData" );
		m_lua.RegisterVariable<WWW>("_WWW");
		m_lua.RegisterVariable<WWWForm>("_WWWForm");
		m_lua.RegisterVariable<LoginInfo>("_LoginInfo" );
		m_lua.RegisterVariable<UnityEngine.Object>("_Object" );
		m_lua.RegisterVariable<T3MD5>("_T3MD5" );
		m_lua.RegisterVariable<SoundSystem>("_SoundSystem" );
		m_lua.RegisterVariable<NativeHandler>("_NativeHandler" );
		m_lua.RegisterVariable<Input>("_Input");
		m_lua.RegisterVariable<Screen>("_Screen");
	}
	
	private void LoadLua()
	{
		// The three scripts run in this fixed order, so a later script can rely on globals defined
		// by an earlier one.
		string[] sName = new string[] { "a.lua", "a1.lua", "AMisc.lua" };
		
		for( int i = 0; i < sName.Length; ++i ) 
		{
			// If an asset is not found, Resources.Load returns null and the bytes access throws,
			// so the remaining scripts are not run.
			TextAsset textAsset = (TextAsset)Resources.Load ("prelua/" + sName[i]);
			m_lua.lua_dobuffer(textAsset.bytes,textAsset.name);
		}
	}

	/// <summary>
	/// Runs every file in the directory that AMisc.getLoadDirPath gives for "/lua_asia", in name
	/// order, so "01_base.lua" executes before "02_ui.lua". The count guard makes the method
	/// one-shot only once at least one file has run. An empty directory leaves the count at 0, and
	/// a later call scans again.
	/// </summary>
	public void LoadLuaFromExternal()
	{
		if( m_nLoadLuaFromExternalCount > 0 )	return;

		string strPath = string.Empty;

		strPath = AMisc.getLoadDirPath("/lua_asia");
		
		DirectoryInfo info = new DirectoryInfo( strPath );
		// The "*.*" pattern takes every file regardless of extension; subdirectories are not
		// listed.
		FileInfo[] aFileInfo = info.GetFiles("*.*");
		List<FileInfo> aSortList = new List<FileInfo>();

		for( int i = 0; i < aFileInfo.Length; ++i )
		{
			aSortList.Add( aFileInfo[i] );
		}

		// Sorting with string.CompareTo, a culture-aware comparison, makes the execution order
		// follow file names rather than the order GetFiles returns.
		aSortList.Sort( delegate( FileInfo s1, FileInfo s2 )
		{
			return s1.Name.CompareTo( s2.Name );
		} );

		for (int i = 0 ; i < aSortList.Count; ++i)
		{
			FileInfo fi = aSortList[i] as FileInfo;
			FileStream fs = fi.OpenRead();
			byte[] aData = new byte[(int)fi.Length];
			// A single Read call fills the buffer with the file's bytes. The length is cast to
			// int, so the file must fit in one int-sized array.
			fs.Read(aData, 0, (int)fi.Length);

			byte[] aNewData = new byte[(int)fi.Length - 3];

			// If the data starts with any of the listed byte patterns, the first three bytes are
			// dropped before the chunk runs. For example, a 100-byte file starting EF BB BF runs
			// as 97 bytes, while a file without a match runs unchanged.
			if( aData[0] == 0xEF && aData[1] == 0xBB && aData[2] == 0xBF ||
				aData[0] == 0xFF && aData[1] == 0xFE ||
				aData[0] == 0xFE && aData[1] == 0xFF ||
				aData[0] == 0x00 && aData[1] == 0x00 && aData[2] == 0xFE && aData[3] == 0xFF )
			{
				System.Buffer.BlockCopy(aData, 3, aNewData, 0, (int)fi.Length-3 );
				m_lua.lua_dobuffer(aNewData, fi.Name);
			}
			else
			{
				m_lua.lua_dobuffer(aData, fi.Name);
			}

			fs.Close();
			// Increments once per file run, so a directory of 5 files leaves the count at 5.
			m_nLoadLuaFromExternalCount++;
		}
	}

	/// <summary>
	/// Removes the listed globals and both print names from the Lua state.
	/// </summary>
	private void Uninit()
	{
		m_lua.UnregisterVariable( "_clientsocketmanager" );
		m_lua.UnregisterVariable( "_loginNet" );
		m_lua.UnregisterVariable( "_gameNet" );
		m_lua.UnregisterVariable( "_TelneDor" );
		m_lua.UnregisterVariable( "_Time" );
		m_lua.UnregisterVariable( "_GameObject" );
		m_lua.UnregisterVariable( "_Application" );
		m_lua.UnregisterVariable( "_Resources" );
		m_lua.UnregisterVariable( "_AMisc" );
		m_lua.UnregisterVariable( "_WWWForm" );
		m_lua.UnregisterVariable( "_LoginInfo" );
		m_lua.UnregisterVariable( "_Object" );
		m_lua.UnregisterVariable( "_T3MD5" );
		m_lua.UnregisterFunction("print");
		m_lua.UnregisterFunction("Print" );
	}

	/// <summary>
	/// Creates the Lua table SYSTEMTIME and exposes SYSTEMTIME.New inside it as New, so scripts can
	/// construct that type.
	/// </summary>
	private void RegisterCommon()
	{
		string strFunction = "SYSTEMTIME";
		m_lua.lua_createtable(strFunction);

		m_lua.RegisterFunction<SYSTEMTIME>( strFunction, "New", SYSTEMTIME.New );	
	}

	/// <summary>
	/// Lua scripts get string lists through T3Array.Alloc, which returns a new TelneDorStringArray
	/// each call.
	/// </summary>
	private void RegisterLuaStringArray()
	{
		string strFunction = "T3Array";
		m_lua.lua_createtable(strFunction);

		m_lua.RegisterFunction<TelneDorStringArray>( strFunction, "Alloc", TelneDorStringArray.Alloc );
	}

	private void RegisterIniManager()
	{
		string strFunction = "IniManager";

		m_lua.lua_createtable(strFunction);

		// Instance is registered as the GetInstance method. The other entries are delegates bound
		// to the object IniManager.Instance returns at this moment, so Lua keeps calling that
		// object even if the property later returns another. The T3HTTP tables below are bound the
		// same way.
		m_lua.RegisterFunction<IniManager>(strFunction, "Instance",IniManager.GetInstance);

		m_lua.RegisterVoidFunction(strFunction, "Save",IniManager.Instance.Save);
		m_lua.RegisterVoidFunction(strFunction, "Load",IniManager.Instance.Load);
		m_lua.RegisterVoidFunction(strFunction, "Install",IniManager.Instance.Install);

		m_lua.RegisterVoidFunction<string,string>(strFunction, "SetData",IniManager.Instance.SetData);
		m_lua.RegisterFunction<string,string,string>(strFunction, "GetString",IniManager.Instance.GetString);
		m_lua.RegisterFunction<int,string,int>(strFunction, "GetInt",IniManager.Instance.GetInt);
		m_lua.RegisterFunction<string,string,string>(strFunction, "GetPrefixRemoveID",IniManager.Instance.GetPrefixRemoveID);
		m_lua.RegisterFunction<bool,string,bool>(strFunction, "GetBool",IniManager.Instance.GetBool);
		m_lua.RegisterFunction<byte,string,byte>(strFunction, "GetByte",IniManager.Instance.GetByte);
		m_lua.RegisterFunction<float,string,float>(strFunction, "GetFloat",IniManager.Instance.GetFloat);
		m_lua.RegisterFunction<double,string,double>(strFunction, "GetDouble",IniManager.Instance.GetDouble);
	}

	private void RegisterT3HttpCheckLuncher()
	{
		string strFunction = "T3HTTPCheckLuncher";

        m_lua.lua_createtable(strFunction);
        m_lua.RegisterVoidFunction<string>(strFunction, "Start",T3HTTPCheckLuncher.Instance.Start);
		m_lua.RegisterVoidFunction<bool>( strFunction ,"Visible", T3HTTPCheckLuncher.Instance.Visible );
        m_lua.RegisterVoidFunction(strFunction, "Update", T3HTTPCheckLuncher.Instance.Update);
		// Lua hands its callbacks in through these two setters as LuaCallback values.
		m_lua.RegisterVoidFunction<LuaCallback>(strFunction, "CallbackCheckLuncherForLua", T3HTTPCheckLuncher.Instance.CallbackCheckLuncherForLua);
		m_lua.RegisterVoidFunction<LuaCallback>(strFunction, "CallbackCheckLuncherErrorForLua", T3HTTPCheckLuncher.Instance.CallbackCheckLuncherErrorForLua);
	}
   
	private void RegisterT3HTTPEvent()
	{
		string strFunction = "T3HTTPEvent";

		m_lua.lua_createtable(strFunction);
		
		m_lua.RegisterVoidFunction(strFunction, "Start", T3HTTPEvent.Instance.Start);
		m_lua.RegisterVoidFunction(strFunction, "Update", T3HTTPEvent.Instance.Update);
	}

	private void RegisterT3HTTPLogin()
	{
		string strFunction = "T3HTTPLogin";

		m_lua.lua_createtable(strFunction);

		m_lua.RegisterVoidFunction<string,string>(strFunction, "Start", T3HTTPLogin.Instance.Start);
		m_lua.RegisterVoidFunction(strFunction,"Update", T3HTTPLogin.Instance.Update);
    }

    private void RegisterstrT3HTTPLoginD()
	{
		// This table name starts with an underscore, unlike most tables here, so Lua code must use
		// exactly _T3HTTPDaltaniaLogin; the Naver table below follows the same pattern.
		string strFunction = "_T3HTTPDaltaniaLogin";

		m_lua.lua_createtable(strFunction);
		
		m_lua.RegisterVoidFunction<string,string>(strFunction, "Start", T3HTTPDaltaniaLogin.Instance.Start);
		m_lua.RegisterVoidFunction(strFunction,"Update", T3HTTPDaltaniaLogin.Instance.Update);
		m_lua.RegisterVoidFunction<LuaCallback>(strFunction,"CallbackRunForLua", T3HTTPDaltaniaLogin.Instance.CallbackRunForLua );
		m_lua.RegisterVoidFunction<LuaCallback>(strFunction,"CallbackErrorForLua", T3HTTPDaltaniaLogin.Instance.CallbackErrorForLua );
    }

	private void RegisterstrT3HTTPLoginN()
	{
		string strFunction = "_T3HTTPNaverLogin";
		
		m_lua.lua_createtable(strFunction);
		
		m_lua.RegisterVoidFunction<string,string>(strFunction, "Start", T3HTTPNaverLogin.Instance.Start);
		m_lua.RegisterVoidFunction(strFunction,"Update", T3HTTPNaverLogin.Instance.Update);
		m_lua.RegisterVoidFunction<LuaCallback>(strFunction,"CallbackRunForLua", T3HTTPNaverLogin.Instance.CallbackRunForLua );
		m_lua.RegisterVoidFunction<LuaCallback>(strFunction,"CallbackErrorForLua", T3HTTPNaverLogin.Instance.CallbackErrorForLua );
    }

	private void RegisterT3HTTPNotice()
   	{
        string strFunction = "T3HTTPNotice";

        m_lua.lua_createtable(strFunction);
		
		m_lua.RegisterVoidFunction<string,int,int>(strFunction, "Start", T3HTTPNotice.Instance.Start);
        m_lua.RegisterVoidFunction(strFunction, "Update", T3HTTPNotice.Instance.Update);
        m_lua.RegisterVoidFunction<T3HTTPNotice.DelegateNotice>(strFunction, "CallbackList",T3HTTPNotice.Instance.CallbackList);
        m_lua.RegisterVoidFunction<T3HTTPNotice.DelegateNoticeBody>(strFunction, "CallbackBody",T3HTTPNotice.Instance.CallbackBody);
        m_lua.RegisterVoidFunction<T3HTTPNotice.DelegateNoticeError>(strFunction, "CallbackError", T3HTTPNotice.Instance.CallbackError);
	}

	/// <summary>
	/// Binds static AMisc methods, so no instance is captured here, unlike the tables above.
	/// </summary>
	private void RegisterAmisc()
   	{
		string strFunction = "AMisc";

		m_lua.lua_createtable(strFunction);
		
		m_lua.RegisterVoidFunction<GameObject,string>(strFunction,"SetAppVer",AMisc.SetAppVer);
		m_lua.RegisterVoidFunction<int,int>(strFunction, "ShowPatchProgress",AMisc.ShowPatchProgress);
		m_lua.RegisterVoidFunction<bool>(strFunction, "PopupReqLoading",AMisc.PopupReqLoading);
		m_lua.RegisterVoidFunction<int,float>(strFunction, "ToastMsg",AMisc.ToastMsg);
		m_lua.RegisterVoidFunction(strFunction, "LoginDisConnect",AMisc.LoginDisConnect);
		m_lua.RegisterVoidFunction<GameObject>(strFunction, "popupDropUserLogin",AMisc.popupDropUserLogin);
		m_lua.RegisterVoidFunction<GameObject>(strFunction,"SetPopupServerList",AMisc.SetPopupServerList);
		m_lua.RegisterVoidFunction(strFunction, "popupServerDisConnect",AMisc.popupServerDisConnect);
		m_lua.RegisterVoidFunction(strFunction, "LoginOn",AMisc.LoginOn);
		m_lua.RegisterVoidFunction(strFunction, "popupInspection",AMisc.popupInspection);
		m_lua.RegisterVoidFunction(strFunction, "ToastMSG_FOR_DALTANIA_ERRORID_ONLY_",AMisc.ToastMSG_FOR_DALTANIA_ERRORID_ONLY_);
   	}
   
	private void RegisterTouchScreenKeyboard()
	{
		string strFunction = "TouchScreenKeyboard";
		m_lua.lua_createtable(strFunction);
		
		// Each OpenN name wraps TouchScreenKeyboard.Open with a delegate of fixed arity taking the
		// first N arguments. A script picks the name by how many arguments it passes, for example
		// Open2(text, type) or Open7 with all seven.
		m_lua.RegisterFunction<TouchScreenKeyboard, string>(strFunction, "Open1", TouchScreenKeyboard.Open);
		m_lua.RegisterFunction<TouchScreenKeyboard, string, TouchScreenKeyboardType>(strFunction, "Open2", TouchScreenKeyboard.Open);
		m_lua.RegisterFunction<TouchScreenKeyboard, string, TouchScreenKeyboardType, bool>(strFunction, "Open3", TouchScreenKeyboard.Open);
		m_lua.RegisterFunction<TouchScreenKeyboard, string, TouchScreenKeyboardType, bool, bool>(strFunction, "Open4", TouchScreenKeyboard.Open);
		m_lua.RegisterFunction<TouchScreenKeyboard, string, TouchScreenKeyboardType, bool, bool, bool>(strFunction, "Open5", TouchScreenKeyboard.Open);
		m_lua.RegisterFunction<TouchScreenKeyboard, string, TouchScreenKeyboardType, bool, bool, bool, bool>(strFunction, "Open6", TouchScreenKeyboard.Open);
		m_lua.RegisterFunction<TouchScreenKeyboard, string, TouchScreenKeyboardType, bool, bool, bool, bool, string>(strFunction, "Open7", TouchScreenKeyboard.Open);
	}

	/// <summary>
	/// Decodes the bytes Lua passes using code page 949 before logging, so text stored in that
	/// encoding reads correctly in the Unity log.
	/// </summary>
	public void Print(byte[] abyData)
	{
		string str = Encoding.GetEncoding(949).GetString (abyData);
		Debug.Log(str);
	}

	/// <summary>
	/// A static counterpart of Print with the same decoding; Lua calls the instance Print, not this
	/// one.
	/// </summary>
	public static void print(byte[] abyData)
	{
		string str = Encoding.GetEncoding(949).GetString (abyData);
		Debug.Log(str);
	}

	// 실 클라에서 특별히 사용하지 않고, 디버깅 용으로 확인할 경우 사용함.
	public static string GetLuaString(byte[] abyData)
	{
		string str = Encoding.GetEncoding(949).GetString (abyData);
		return str;
	}
		
	/// <summary>
	/// Reads a global by name into Ret through the singleton's Lua state. Ret keeps its prior value
	/// unless lua_getvar writes to it; the overloads below do the same with a table and key name,
	/// one index, or two indices.
	/// </summary>
	public static void GetData<T>( string strVarName, ref T Ret )
	{
		Instance.GetInterface().lua_getvar(strVarName,ref Ret);
	}
	
	public static void GetData<T>( string strTableName, string strVarName, ref T Ret )
	{
		Instance.GetInterface().lua_getvar(strTableName, strVarName, ref Ret );
	}
	
	public static void GetData<T>( string strTable, int iIdx, ref T Ret )
	{
		Instance.GetInterface().lua_getvar(strTable, iIdx, ref Ret );
	}
	
	public static void GetData<T>( string strTable, int iIdx1, int iIdx2, ref T Ret )
	{
		Instance.GetInterface().lua_getvar(strTable, iIdx1, iIdx2, ref Ret );
	}
	
    /// <summary>
    /// Returns 0 if lua_getvar leaves the local untouched, so a caller cannot tell a missing value
    /// from a stored 0.
    /// </summary>
    public static int GetInt( string strTable )
    {
		int iRet = 0;
		
		Instance.GetInterface().lua_getvar( strTable ,ref iRet);
        
        return iRet;
    }
	
    public static int GetInt( string strTable, int iIdx1 )
    {
		int iRet = 0;
		
		Instance.GetInterface().lua_getvar( strTable, iIdx1, ref iRet);
		
		return iRet;
    }

	public static int GetInt( string strTable, int iIdx1, int iIdx2 )
	{
		int iRet = 0;
		Instance.GetInterface().lua_getvar( strTable, iIdx1, iIdx2, ref iRet);
		return iRet;
	}

    /// <summary>
    /// Reads into a short and widens it to float on return, so the value is limited to the short
    /// range of -32768 to 32767.
    /// </summary>
    public static float GetShort( string strTable, int iIdx1, int iIdx2 )
    {
		short iRet = 0;
		
		Instance.GetInterface().lua_getvar( strTable, iIdx1, iIdx2, ref iRet);
		
		return iRet;
    }
	
    public static float GetFloat( string strTable, int iIdx1, int iIdx2 )
    {
		float fRet = 0.0f;
		
		Instance.GetInterface().lua_getvar( strTable, iIdx1, iIdx2, ref fRet);
		
		return fRet;
    }
	
    public static double GetDouble( string strTable, int iIdx1, int iIdx2 )
    {
		// The float literal 0.0f is widened to the double 0.
		double fRet = 0.0f;
		
		Instance.GetInterface().lua_getvar( strTable, iIdx1, iIdx2, ref fRet);
		
		return fRet;
    }
	
    public static byte[] GetByteArray( string strTable, int iIdx1 )
    {
		// Stays null unless lua_getvar assigns it; the string readers below decode whatever this
		// returns.
		byte[] abyData = null;
		
		Instance.GetInterface().lua_getvar( strTable, iIdx1, ref abyData);
		
		return abyData;
    }
	
    public static byte[] GetByteArray( string strTable, int iIdx1, int iIdx2 )
    {
		byte[] abyData = null;
		
		Instance.GetInterface().lua_getvar( strTable, iIdx1, iIdx2, ref abyData);
		
		return abyData;
    }
	
	/// <summary>
	/// Treats the global as a numeric text ID: it decodes the value with code page 949, parses it
	/// with Convert.ToInt32 and looks it up in Locale's dictionary. For example, the value "1024"
	/// with locale type 2 returns entry 1024's sEnglish.
	/// </summary>
	public static string GetString( string strTable )
    {
		byte[] abyData = null;
		
		Instance.GetInterface().lua_getvar( strTable ,ref abyData);
       
		// There is no try block here, so a non-numeric value throws FormatException and a null
		// buffer throws ArgumentNullException to the caller, unlike the indexed overloads.
		int ID = Convert.ToInt32(Encoding.GetEncoding(949).GetString(abyData));
		// This text is returned when the ID is not in the dictionary or the locale type is not 1,
		// 2 or 3.
		string strData = "NULL STRING EXCEPTION";
		
		if( Locale.Instance()._dicData.ContainsKey(ID) )
		{
			if( Locale.Instance().getLocaleType() == 1 )
				strData = Locale.Instance()._dicData[ID].sKorean;
			else if( Locale.Instance().getLocaleType() == 2 )
				strData = Locale.Instance()._dicData[ID].sEnglish;
			else if( Locale.Instance().getLocaleType() == 3 )
				strData = Locale.Instance()._dicData[ID].sJapanese;
		}
		
		return strData;
    }
	
	public static string GetString( string strTableName, string strVarName, int iIdx1, int iIdx2 )
    {
		byte[] abyData = null;
		
		// Reads by the two indices from strTableName and decodes with code page 949, with no
		// locale lookup.
		Instance.GetInterface().lua_getvar( strTableName, iIdx1, iIdx2 , ref abyData);
		
		return Encoding.GetEncoding(949).GetString(abyData);
    }
	
	public static string GetString( string strTable, int iIdx1 )
    {
		try
		{
			// Wrapped in try, so a missing value or an unparsable ID logs the table, index and
			// exception and yields an empty string instead of throwing.
			byte[] abyData = GetByteArray( strTable, iIdx1 );
			string sIDData = Encoding.GetEncoding(949).GetString(abyData); 

			// These three tables hold text used as-is, so it is returned decoded, without the ID
			// parse and Locale lookup.
			if (strTable == "STRATEGY_TEAM2PRI_ATK" || strTable == "STRATEGY_TEAM2PRI_DEF" || strTable == "EMBLEM_RES")
				return sIDData;
			
	        int ID = Convert.ToInt32(sIDData);
			string strData = "NULL STRING EXCEPTION";

			if( Locale.Instance()._dicData.ContainsKey(ID) )
			{
				if( Locale.Instance().getLocaleType() == 1 )
					strData = Locale.Instance()._dicData[ID].sKorean;
				else if( Locale.Instance().getLocaleType() == 2 )
					strData = Locale.Instance()._dicData[ID].sEnglish;
				else if( Locale.Instance().getLocaleType() == 3 )
					strData = Locale.Instance()._dicData[ID].sJapanese;
			}
			
			return strData;
		}
		catch(Exception e)
		{
			Debug.Log( strTable + " -- " + iIdx1 + " -- " + e.ToString() );
			return string.Empty; 
		}
    }
	
	public static string GetString( string strTable, int iIdx1, int iIdx2 )
	{
		try
		{
			byte[] abyData = GetByteArray( strTable, iIdx1, iIdx2 );

			// Unlike the other readers, this decodes with code page 65001 and returns the text
			// directly, with no ID lookup.
			string strData = Encoding.GetEncoding(65001).GetString(abyData);

			return strData;
		}
		catch(Exception e)
		{
			Debug.Log( strTable + " -- " + iIdx1 + " -- " + e.ToString() );
			return string.Empty; 
		}
    }
    /// <summary>
    /// Does the same ID lookup as GetString(strTable, iIdx1) but has no exempt tables, so every
    /// value must parse as an integer. For example, "abc" makes Convert.ToInt32 throw, the catch
    /// logs it and the call returns an empty string.
    /// </summary>
    public static string GetStringFromCode( string strTable, int iIdx1 )
    {
		try
		{
			byte[] abyData = GetByteArray( strTable, iIdx1 );
			
	        int ID = Convert.ToInt32(Encoding.GetEncoding(949).GetString(abyData));
			string strData = "NULL STRING EXCEPTION";

			if( Locale.Instance()._dicData.ContainsKey(ID) )
			{
				if( Locale.Instance().getLocaleType() == 1 )
					strData = Locale.Instance()._dicData[ID].sKorean;
				else if( Locale.Instance().getLocaleType() == 2 )
					strData = Locale.Instance()._dicData[ID].sEnglish;
				else if( Locale.Instance().getLocaleType() == 3 )
					strData = Locale.Instance()._dicData[ID].sJapanese;
			}
			
			return strData;
		}
		catch(Exception e)
		{
			Debug.Log( strTable + " -- " + iIdx1 + " -- " + e.ToString() );
			return string.Empty; 
		}
    }
   
	/// <summary>
	/// The two-index form of the same lookup; its log line shows only iIdx1.
	/// </summary>
	public static string GetStringFromCode( string strTable, int iIdx1, int iIdx2 )
	{
		try
		{
			byte[] abyData = GetByteArray( strTable, iIdx1, iIdx2 );

	        int ID = Convert.ToInt32(Encoding.GetEncoding(949).GetString(abyData));
			string strData = "NULL STRING EXCEPTION";
			
			if( Locale.Instance()._dicData.ContainsKey(ID) )
			{
				if( Locale.Instance().getLocaleType() == 1 )
					strData = Locale.Instance()._dicData[ID].sKorean;
				else if( Locale.Instance().getLocaleType() == 2 )
					strData = Locale.Instance()._dicData[ID].sEnglish;
				else if( Locale.Instance().getLocaleType() == 3 )
					strData = Locale.Instance()._dicData[ID].sJapanese;
			}
			
			return strData;
		}
		catch(Exception e)
		{
			Debug.Log( strTable + " -- " + iIdx1 + " -- " + e.ToString() );
			return string.Empty; 
		}
    }
}

/// <summary>
/// A string list held in a non-generic ArrayList; Lua creates one through T3Array.Alloc, which
/// TelneDor registers.
/// </summary>
public class TelneDorStringArray
{
	/// <summary>
	/// Public field, so code outside the class can modify the list directly; Get relies on every
	/// element being a string.
	/// </summary>
	public ArrayList _array = new ArrayList();
	public static TelneDorStringArray Alloc()
	{
		return new TelneDorStringArray();
	}
	public void Add(string strData)
	{
		_array.Add( strData );
	}
	/// <summary>
	/// iIdx may range from 0 up to the current count, and any other value throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	public void Insert(int iIdx, string strData)
	{
		_array.Insert( iIdx, strData );
	}
	
	/// <summary>
	/// Returns a new string[] copy, so changes to the result do not alter the list.
	/// </summary>
	public string[] Get()
	{
		return (string[])_array.ToArray( typeof(string) );
	}
	
	/// <summary>
	/// Removes only the first equal string; a string that is not present is ignored.
	/// </summary>
	public void Remove( string strData )
	{
		_array.Remove( strData );
	}

	/// <summary>
	/// Throws ArgumentOutOfRangeException for an index below 0 or not less than the count.
	/// </summary>
	public void RemoveAt( int iIdx )
	{
		_array.RemoveAt( iIdx );
	}
	
	public void Clear()
	{
		_array.Clear();
	}
	
	public void Clone()
	{
		_array.Clone();
	}
}
