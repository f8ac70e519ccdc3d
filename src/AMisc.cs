using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Runtime.Serialization.Formatters.Binary;
using System.Reflection;



public class AMisc
{
    public static void GTTEXCPT(FCMGameCommon.E_GAMES_TYPE_T et )
    {
        switch (et)
        {
            case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_NONE:
            case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_USER:
            case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_PROLEAGUE:
            case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_AMALEAGUE:
            case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_VCHAMP:
            case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_V2CUP:
            case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_VSMSUPERCUP:
            case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_FACUP:
            case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_ROOKIELEAGUE:
            case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_USER_FRIENDLY:
            case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_CLUBWORLDCUP:
            case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_PROLGCUP:
            case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_AMABRONZELGCUP:
            case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_AMASILVERLGCUP:
            case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_AMAGOLDLGCUP:
            case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_RANKINGLEAGUE:
            case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_EventGame:
            case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_FEDERATION_USER:
            case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_FEDERATION_SYSTEM:
            case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_SINGLE:
            case FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_NATIONALLEAGUE:
                break;
            default:
                UnityEngine.Debug.LogError("error League Notifi number is " + (int)et);
                break;
        }
    }

	public static string FixString(char[] acText)
	{
		for (int nChar = 0; nChar < acText.Length; nChar++)
		{
			if(acText[nChar] == '\\' && 1+nChar < acText.Length && acText[1+nChar] == 'n')
			{
				acText[nChar] = ' ';
				acText[1+nChar] = '\n';
			}
		}
			
		return new string(acText);
	}

	public static void LoginOn()
	{
		BaseScene._eLoginState = BaseScene.LoginState._LOG_IN;
	}
	public static void LoginDisConnect()
	{
		ClientSocketManager.Disconnect("login");
	}
	public static void Progress(bool bRun)
	{
	}

	public static void createWebView(string strUrl)
	{
		removeWebView();
		
		GameObject goWebView = new GameObject("WebViewObject");		
		var webViewObject = goWebView.AddComponent<WebViewObject>();
		goWebView.name = "webViewObject";
		webViewObject.Init();
		webViewObject.LoadURL(strUrl);
		webViewObject.transform.parent = Webview.Ins.transform;
		Webview.scWebViewObject = webViewObject;

		PopupManager.ReqLoadingForce(true);
	}
	public static void removeWebView()
	{
		if(null != Webview.scWebViewObject)
		{
			GameObject.Destroy(Webview.scWebViewObject.gameObject);
			Webview.scWebViewObject = null;

			PopupManager.ReqLoadingForce(false);
		}
	}
	
	public static void setWebViewMargins(int left, int top, int right, int bottom)
	{
		Webview.setWebViewMargins(left, top, right, bottom);
	}

	public static void ShowPatchProgress(int nCurCount, int nTotalCount)
	{
		PatchProgress.setPatchProgress(nCurCount, nTotalCount);
	}
	
	public static void PopupReqLoading(bool bActive)
	{
		PopupManager.ReqLoading( bActive, 1f, string.Empty );
	}
	
	public static void ToastMSG_FOR_DALTANIA_ERRORID_ONLY_()
	{
		Toast.ToastMsg("올바르지 않은 계정 입니다. PC에서 확인 하세요!", 10.0f);
	}
	
	public static void ToastMsg(int nStringID, float fRetainTime)
	{
		Toast.ToastMsg(nStringID, fRetainTime);
	}
	
	public static bool IsEditor{
		get {
			#if UNITY_EDITOR
			return true;
			#else
			return false;
			#endif
		}
	}
	public static bool IsIPhone{
		get {
			#if UNITY_IPHONE && !UNITY_EDITOR
			return true;
			#else
			return false;
			#endif
		}	
	}
	public static bool IsAndroid{
		get {
			#if UNITY_ANDROID && !UNITY_EDITOR
			return true;
			#else
			return false;
			#endif
		}
	}

	public static string getPlatformName()
	{
		if (IsIPhone)
		{
			return "ios";
		}
		return "android";
	}

	public static void LoadLuaFromExternal()
	{
		TelneDor.Instance.LoadLuaFromExternal();
	}

	public static void SetTeamColorByWeb(string strFileName, GameObject go)
	{
	}

	public static Color SetColor(int r, int g, int b)
	{
		Color c = new Color((float)r/255f, (float)g/255f, (float)b/255f);
		return c;
	}

	public static string getLoadDirPath(string strSubPath)
	{
		string strDirPath = string.Empty;

		strDirPath = Application.persistentDataPath;

		strDirPath = strDirPath + strSubPath;

		return strDirPath;
	}

	public static void popupDropUserLogin(GameObject goLogin)
	{
		Intro_Login script_Login = goLogin.GetComponent<Intro_Login>();
		
		bool bDevMode = false;
		TelneDor.GetData<bool>("_bDevMode", ref bDevMode);

		EventProcess.EventProcessFunction dropAction = null;
		
		if (bDevMode)
		{
			dropAction = script_Login.OnDropUserConnectedLoginDev;
		}
		else{
			dropAction = script_Login.OnDropUserConnectedLogin;
		}

		if (BaseScene._eLoginState == BaseScene.LoginState._RE_LOG_IN)
		{
			PopupManager.ReqLoadingForce(true);
			if (bDevMode)
			{
				script_Login.Invoke("OnDropUserConnectedLoginDev", 1f);
			}
			else{
				script_Login.Invoke("OnDropUserConnectedLogin", 1f);
				
			}
		}
		else{
			Popup_Alram_Common pop_com = PopupManager.popupBasic<Popup_Alram_Common>
				(PopupManager.PopupType._COMMON_ALRAM_BTN_02, 
				 CommonTextData.I.getGameText(41282), 3119, 
				 dropAction, 1068,
				 LoginDisConnect);
			
			pop_com.SetMessge(CommonTextData.I.getGameText(65374));
		}

	}

	public static void popupServerDisConnect()
	{
        if (BaseScene._eLoginState != BaseScene.LoginState._LOG_IN)
        {
            return;
        }
        
        PopupManager.ReqLoading(false, 0f, string.Empty);
		
		PopupManager.popupAlert(
			CommonTextData.I.getGameText(41282), 
			CommonTextData.I.getGameText(21273), 
			BaseScene.appQuit);
	}

	public static void SetAppVer(GameObject goLogin, string strAppVer)
	{
		Intro_Login script_Login = goLogin.GetComponent<Intro_Login>();
		if (script_Login != null)
		{
			script_Login._lbAppVer.text = strAppVer;
		}
	}
	

	public static void SetPopupServerList(GameObject goLogin)
	{
		PopupManager.ReqLoading(false, 0f, string.Empty);
		PopupManager.SceneLoading(false);
		Intro_Login script_Login = goLogin.GetComponent<Intro_Login>();

		bool bQaMode = false;
		TelneDor.GetData<bool>("_bQAServer", ref bQaMode);

		string[] arrstrServerName = null;
		string[] arrstrEventName = null;
		if (!bQaMode)
		{
			arrstrServerName = new string[]{CommonTextData.I.getGameText(65086), CommonTextData.I.getGameText(65087)};
			arrstrEventName = new string[]{"eventServer1", "eventServer2"};
		}
		else
		{
			arrstrServerName = new string[]{"QA"};
			arrstrEventName = new string[]{"eventServer1"};
		}

		PopupManager.popupLoginServerList(
			CommonTextData.I.getGameText(37015), 
			LoginInfo.worldList,
			goLogin,
			arrstrServerName,
			arrstrEventName,
			script_Login.eventClickServerList,
			script_Login.eventClickLoginDisConnect
		);

	}

	public static void popupInspection()
	{
		PopupManager.popupAlert(
			CommonTextData.I.getGameText(41282), 
			CommonTextData.I.getGameText(65195),
			BaseScene.appQuit);
	}


	public static void ConnectForLua(string name, string ip, int port, 
		LuaInterface.LuaCallback c, LuaInterface.LuaCallback d, LuaInterface.LuaCallback r)
	{
		GameObject goObj = GameObject.Find("Intro_Login");
		if(goObj == null)
			return;

		Intro_Login il = goObj.GetComponent<Intro_Login>();

		il.ConnectForLua(name, ip, port, c, d, r);
	}


	public static void SendMessage(string strScene, string strFunction, int iDontRequireReceiver)
	{
		SendMessageOptions opt = SendMessageOptions.RequireReceiver;
		if (iDontRequireReceiver == 1)
			opt = SendMessageOptions.DontRequireReceiver;
		
		GameObject.Find(strScene).SendMessage(strFunction, opt);
	}


	public static void SetAttach(Transform trParent, Transform trTarget, float fDepth = 0f, float fScale = 1f)
	{
		trTarget.parent = trParent;
		trTarget.localPosition = Vector3.forward * fDepth;
		trTarget.localScale = Vector3.one * fScale;
	}


	public static string getTrainingFileName(int nResImgId, string strExtension = "")
	{
		string strFilename = string.Format("training_b_{0}", nResImgId);
		
		strFilename += strExtension;
		
		return strFilename;
	}


	public static string GetPlayerFileName(int iResImgId, bool isVirtual, string strExtension = "") //"b_random_y_001"
	{
		string strFilename = string.Empty;

		if (isVirtual)
		{
			if (iResImgId == 100001 || iResImgId == 100002)
			{
				strFilename = string.Format("someone_b");
			}
			else if (iResImgId < 100)
			{
				strFilename = string.Format("b_random_y_{0:000}", iResImgId);
			}
			else if (100 <= iResImgId && iResImgId < 200)
			{
				strFilename = string.Format("b_random_w_{0:000}", iResImgId % 100);  
			}
			else if (200 <= iResImgId && iResImgId < 300) 
			{
				strFilename = string.Format("b_random_b_{0:000}", iResImgId % 100);  
			}
			else if (300 <= iResImgId) 
			{
				strFilename = string.Format("b_random_y_{0:000}", iResImgId % 100);  
			}
			else   
			{
				strFilename = string.Format("someone_b");
			}
		}
		else
		{

			if (  0 <= iResImgId &&  iResImgId <= 5000)
			{
				strFilename = string.Format("r_kor_b_{0:00000}", iResImgId);
			}
			else if (5001 <= iResImgId && iResImgId <= 10000)
			{
				strFilename = string.Format("r_eng_b_{0}", iResImgId);
			}
			else if (10001 <= iResImgId && iResImgId <= 15000)
			{
				strFilename = string.Format("r_ita_b_{0}", iResImgId);
			}
			else if (15001 <= iResImgId && iResImgId <= 20000)
			{
				strFilename = string.Format("r_esp_b_{0}", iResImgId);
			}
			else if (20001 <= iResImgId && iResImgId <= 25000)
			{
				strFilename = string.Format("r_hol_b_{0}", iResImgId);
			}
			else if (25001 <= iResImgId && iResImgId <= 30000)
			{
				strFilename = string.Format("r_fra_b_{0}", iResImgId);
			}
			else if (200001 <= iResImgId && iResImgId <= 210000)
			{
				strFilename = string.Format("r_uef_b_{0}", iResImgId);
			}
			else if (210001 <= iResImgId && iResImgId <= 215000)
			{
				strFilename = string.Format("r_csf_b_{0}", iResImgId);
			}
			else if (215001 <= iResImgId && iResImgId <= 260000)
			{
				strFilename = string.Format("r_aff_b_{0}", iResImgId);
			}
			else
			{
				strFilename = string.Format("someone_b");
			}
		}
		strFilename += strExtension;
		
		return strFilename;
	}	

	public static string GetPlayerFileName_s(int iResImgId, bool isVirtual, string strExtension = "") //"b_random_y_001"
	{
		string strFilename = string.Empty;
		
		if (isVirtual)
		{
			if (iResImgId == 100001 || iResImgId == 100002)
			{
				strFilename = string.Format("someone_s");
			}
			else if (iResImgId < 100)
			{
				strFilename = string.Format("s_random_y_{0:000}", iResImgId);
			}
			else if (100 <= iResImgId && iResImgId < 200)
			{
				strFilename = string.Format("s_random_w_{0:000}", iResImgId % 100);  
			}
			else if (200 <= iResImgId && iResImgId < 300) 
			{
				strFilename = string.Format("s_random_b_{0:000}", iResImgId % 100);  
			}
			else if (300 <= iResImgId) 
			{
				strFilename = string.Format("s_random_y_{0:000}", iResImgId % 100);  
			}
			else   
			{
				strFilename = string.Format("someone_s");
			}
		}
		else
		{
			
			if (  0 <= iResImgId &&  iResImgId <= 5000)
			{
				strFilename = string.Format("r_kor_s_{0:00000}", iResImgId);
			}
			else if (5001 <= iResImgId && iResImgId <= 10000)
			{
				strFilename = string.Format("r_eng_s_{0}", iResImgId);
			}
			else if (10001 <= iResImgId && iResImgId <= 15000)
			{
				strFilename = string.Format("r_ita_s_{0}", iResImgId);
			}
			else if (15001 <= iResImgId && iResImgId <= 20000)
			{
				strFilename = string.Format("r_esp_s_{0}", iResImgId);
			}
			else if (20001 <= iResImgId && iResImgId <= 25000)
			{
				strFilename = string.Format("r_hol_s_{0}", iResImgId);
			}
			else if (25001 <= iResImgId && iResImgId <= 30000)
			{
				strFilename = string.Format("r_fra_s_{0}", iResImgId);
			}
			else if (200001 <= iResImgId && iResImgId <= 210000)
			{
				strFilename = string.Format("r_uef_s_{0}", iResImgId);
			}
			else if (210001 <= iResImgId && iResImgId <= 215000)
			{
				strFilename = string.Format("r_csf_s_{0}", iResImgId);
			}
			else if (215001 <= iResImgId && iResImgId <= 260000)
			{
				strFilename = string.Format("r_aff_s_{0}", iResImgId);
			}
			else
			{
				strFilename = string.Format("someone_s");
			}
		}
		strFilename += strExtension;
		
		return strFilename;
	}

	public static string getTrainingPlayerPosType(int nPlayerPosType)
	{
		string strRetPosType = string.Empty;
		FCMGameCommon.E_PlayerPosGroupType eConvertPosType = (FCMGameCommon.E_PlayerPosGroupType)nPlayerPosType;
		switch(eConvertPosType)
		{
			case FCMGameCommon.E_PlayerPosGroupType.PLAYER_POS0_FW:
			     strRetPosType = "RWF/LWF/ST";
			break;
			case FCMGameCommon.E_PlayerPosGroupType.PLAYER_POS0_MF:
			     strRetPosType = "CDM/CM/LM/CAM/RWM/LWM";
			break;
			case FCMGameCommon.E_PlayerPosGroupType.PLAYER_POS0_DF:
			     strRetPosType = "RB/LB/CB/RWB/LWB";
			break;
			case FCMGameCommon.E_PlayerPosGroupType.PLAYER_POS0_GK:
			     strRetPosType = "GK";
			break;
		case FCMGameCommon.E_PlayerPosGroupType.PLAYER_POS0_FMD:
			     strRetPosType = "FW/MF/DF";
			break;
		case FCMGameCommon.E_PlayerPosGroupType.PLAYER_POS0_ALL:
			     strRetPosType = "ALL";
			break;
		}
		return strRetPosType;
	}

	public static byte[] getS_TeamCreation_PlayerList_V2LicenseNumToByteArray(
		System.Collections.Generic.List<int> ltnSquadPlayerList)
	{
		BitStream target = new BitStream(false);
		foreach (int iLicenseNum in ltnSquadPlayerList)
		{
			target.AddInt(iLicenseNum);
		}
		
		return target.GetBytes();
	}


	public static byte[] getS_TeamEmblemToByteArray(FCMGameCommon.S_TeamEmblem sTeamEmblem)
	{
		BitStream target = new BitStream(false);
		target.AddInt(sTeamEmblem.l1_imgId);
		target.AddInt(sTeamEmblem.l1_rotate);
		target.AddInt(sTeamEmblem.l1_reverse);;
		target.AddInt(sTeamEmblem.l1_x);
		target.AddInt(sTeamEmblem.l1_y);
		target.AddInt(sTeamEmblem.l2_imgId);
		target.AddInt(sTeamEmblem.l2_rotate);
		target.AddInt(sTeamEmblem.l2_reverse);;
		target.AddInt(sTeamEmblem.l2_x);
		target.AddInt(sTeamEmblem.l2_y);
		target.AddInt(sTeamEmblem.l3_imgId);
		target.AddInt(sTeamEmblem.l3_rotate);
		target.AddInt(sTeamEmblem.l3_reverse);;
		target.AddInt(sTeamEmblem.l3_x);
		target.AddInt(sTeamEmblem.l3_y);
		target.AddInt(sTeamEmblem.l4_imgId);
		target.AddInt(sTeamEmblem.l4_rotate);
		target.AddInt(sTeamEmblem.l4_reverse);;
		target.AddInt(sTeamEmblem.l4_x);
		target.AddInt(sTeamEmblem.l4_y);
		
		return target.GetBytes();
	}
	
	public static byte[] getS_TeamUniformToByteArray(FCMGameCommon.S_TeamUniform sTeamUniform)
	{
		BitStream target = new BitStream(false);
		target.AddInt(sTeamUniform.iHomeUpperId);
		target.AddInt(sTeamUniform.iHomeLowerId);
		target.AddInt(sTeamUniform.iHomeShoesId);
		target.AddInt(sTeamUniform.iAwayUpperId);
		target.AddInt(sTeamUniform.iAwayLowerId);
		target.AddInt(sTeamUniform.iAwayShoesId);
		target.AddInt(sTeamUniform.iGKUpperId);
		target.AddInt(sTeamUniform.iGKLowerId);
		target.AddInt(sTeamUniform.iGKShoesId);
		target.AddInt(sTeamUniform.iGKGlovesId);
		
		return target.GetBytes();
	}

	public static byte[] getS_TeamPreferPlayersToByteArray(FCMGameCommon.S_TeamPreferPlayers sTeamPreferPlayers)
	{
		BitStream target = new BitStream(false);
		for (int nCounter=0; nCounter<FCMGameCommon.MAX_PREFER_8PO; nCounter++)
		{
			target.Add(sTeamPreferPlayers.prefer8po[nCounter]);
		}
		for (int nCounter=0; nCounter<FCMGameCommon.MAX_PREFER_9PO; nCounter++)
		{
			target.Add(sTeamPreferPlayers.prefer9po[nCounter]);
		}
		
		return target.GetBytes();
	}

    public static byte[] FmtEncodeFormation(vsmMatchFormation.FmtFormation stFmt, bool bfileEncode = false)
    {
        byte[] abyPacketData = new byte[1024];
		int iPartialByteSize = 3363;
        
		FmtEncodePartialFormation(stFmt, iPartialByteSize, ref abyPacketData, bfileEncode);
        return abyPacketData;	
    }
    private static void FmtEncodePartialFormation(vsmMatchFormation.FmtFormation stFmt, int iPartialByteSize, ref byte[] abyData, bool bfileEncode = false)
    {
        int i;
        int j;

        BitStreamTextEncoding.BITSTREAM_T pBitStream;

        pBitStream = BitStreamTextEncoding.BitStream_Create(iPartialByteSize);

        for (i = 0; i < 11; i++)
        {
            BitStreamTextEncoding.BitStream_AddToStream(pBitStream, (int)stFmt.loc_normal[i].line, BitStreamTextEncoding.FMT_ENC_EFmtLocVertical);
            BitStreamTextEncoding.BitStream_AddToStream(pBitStream, (int)stFmt.loc_normal[i].seq, BitStreamTextEncoding.FMT_ENC_EFmtLocHorizontal);
        }

        for (i = 0; i < 11; i++)
        {
            BitStreamTextEncoding.BitStream_AddToStream(pBitStream, (int)stFmt.overlap[i].ovrLoc.line, BitStreamTextEncoding.FMT_ENC_EFmtLocVertical);
            BitStreamTextEncoding.BitStream_AddToStream(pBitStream, (int)stFmt.overlap[i].ovrLoc.seq, BitStreamTextEncoding.FMT_ENC_EFmtLocHorizontal);
            BitStreamTextEncoding.BitStream_AddToStream(pBitStream, (int)stFmt.overlap[i].ovrType, BitStreamTextEncoding.FMT_ENC_EFmtOverlapType);
        }

        BitStreamTextEncoding.BitStream_AddToStream(pBitStream, (int)stFmt.attLine, BitStreamTextEncoding.FMT_ENC_EFmtAttDefLine);
        BitStreamTextEncoding.BitStream_AddToStream(pBitStream, (int)stFmt.defLine, BitStreamTextEncoding.FMT_ENC_EFmtAttDefLine);
        BitStreamTextEncoding.BitStream_AddToStream(pBitStream, (int)stFmt.overlapLine, BitStreamTextEncoding.FMT_ENC_VirticalDist);
        BitStreamTextEncoding.BitStream_AddToStream(pBitStream, (int)(stFmt.defLineAttRate * 100), BitStreamTextEncoding.FMT_ENC_HundredFloat);
        BitStreamTextEncoding.BitStream_AddToStream(pBitStream, (int)(stFmt.widthRate * 100), BitStreamTextEncoding.FMT_ENC_HundredFloat);

        BitStreamTextEncoding.BitStream_AddToStream(pBitStream, (int)stFmt.iAtkSimpleStrategyOption, BitStreamTextEncoding.FMT_ENC_DetailTacticOption);
        BitStreamTextEncoding.BitStream_AddToStream(pBitStream, (int)stFmt.iDefSimpleStrategyOption, BitStreamTextEncoding.FMT_ENC_DetailTacticOption);

        for (i = 0; i < 40; i++)
        {
            BitStreamTextEncoding.BitStream_AddToStream(pBitStream, (int)stFmt.iDetailStrategyOption[i], BitStreamTextEncoding.FMT_ENC_DetailTacticOption);
        }

        for (i = 0; i < 11; i++)
        {
            for (j = 0; j < 40; j++)
            {
                BitStreamTextEncoding.BitStream_AddToStream(pBitStream, (int)stFmt.iDetailStrategyOptionPersonal[i, j], BitStreamTextEncoding.FMT_ENC_DetailTacticOption);
            }
        }

        for (i = 0; i < 6; i++)
        {
            BitStreamTextEncoding.BitStream_AddToStream(pBitStream, (int)stFmt.iDetailTeamSetPieceOption[i], BitStreamTextEncoding.FMT_ENC_DetailTacticOption);
        }

        for (i = 0; i < 11; i++)
        {
            for (j = 0; j < 6; j++)
            {
                BitStreamTextEncoding.BitStream_AddToStream(pBitStream, (int)stFmt.iDetailPersonalSetPieceOption[i, j], BitStreamTextEncoding.FMT_ENC_DetailTacticOption);
            }
        }

        for (i = 0; i < 23; i++)
        {
            BitStreamTextEncoding.BitStream_AddToStream(pBitStream, (int)stFmt.iKeyPlayerUniqueIndex[i], BitStreamTextEncoding.FMT_ENC_KeyPlayerIndex);
        }

		// 파일로 저장할 때는 오토체인지 등록이 없다
		if(! bfileEncode)
		{
	        BitStreamTextEncoding.BitStream_AddToStream(pBitStream, (int)stFmt.stAutoChange.iIsAllOptionEnable, BitStreamTextEncoding.FMT_ENC_AutoChangeEnabled);

			for (i = 0; i < 6; i++)
	        {
	            BitStreamTextEncoding.BitStream_AddToStream(pBitStream, (int)stFmt.stAutoChange.astAutoChangeSet[i].iChangeSetEnabled, BitStreamTextEncoding.FMT_ENC_AutoChangeEnabled);
	
	            for (j = 0; j < 6; j++)
	            {
	                BitStreamTextEncoding.BitStream_AddToStream(pBitStream, (int)stFmt.stAutoChange.astAutoChangeSet[i].iChangeOption[j], BitStreamTextEncoding.FMT_ENC_AutoChangeOption);
	            }
	        }
		}
		else
		{
			BitStreamTextEncoding.BitStream_AddToStream(pBitStream, (int)0, BitStreamTextEncoding.FMT_ENC_AutoChangeEnabled);
			
			for (i = 0; i < 6; i++)
			{
				BitStreamTextEncoding.BitStream_AddToStream(pBitStream, (int)0, BitStreamTextEncoding.FMT_ENC_AutoChangeEnabled);
				
				for (j = 0; j < 6; j++)
				{
					BitStreamTextEncoding.BitStream_AddToStream(pBitStream, (int)0, BitStreamTextEncoding.FMT_ENC_AutoChangeOption);
				}
			}
		}
		
        byte[] abyEncoded = BitStreamTextEncoding.BitStream_MakeEncodedStringFromBitStream(pBitStream);

        Buffer.BlockCopy(abyEncoded, 0, abyData, 0, (int)abyEncoded.Length);

        BitStreamTextEncoding.BitStream_Destroy(pBitStream);
    }

    public static vsmMatchFormation.FmtFormation FmtDecodeFormation(byte[] abyData, bool bfileDecode = false)
    {
        vsmMatchFormation.FmtFormation stFmt = new vsmMatchFormation.FmtFormation();
        BitStreamTextEncoding.BITSTREAM_T pBitStream = BitStreamTextEncoding.BitStream_CreateBitStreamFromText(abyData);

        for (int i = 0; i < 11; i++)
        {
            stFmt.loc_normal[i] = new vsmMatchFormation.FmtLocation(); 
            int iTmpVal = 0;
            BitStreamTextEncoding.BitStream_ExtractFromStream(pBitStream, ref iTmpVal, BitStreamTextEncoding.FMT_ENC_EFmtLocVertical);
            stFmt.loc_normal[i].line = (vsmMatchFormation.EFmtLocVertical)iTmpVal;
            BitStreamTextEncoding.BitStream_ExtractFromStream(pBitStream, ref iTmpVal, BitStreamTextEncoding.FMT_ENC_EFmtLocHorizontal);
            stFmt.loc_normal[i].seq = (vsmMatchFormation.EFmtLocHorizontal)iTmpVal;
        }

        for (int i = 0; i < 11; i++)
        {
            stFmt.overlap[i] = new vsmMatchFormation.FmtOverlapping();
            int iTmpVal = 0;
            BitStreamTextEncoding.BitStream_ExtractFromStream(pBitStream, ref iTmpVal, BitStreamTextEncoding.FMT_ENC_EFmtLocVertical);
            stFmt.overlap[i].ovrLoc.line = (vsmMatchFormation.EFmtLocVertical)iTmpVal;
            BitStreamTextEncoding.BitStream_ExtractFromStream(pBitStream, ref iTmpVal, BitStreamTextEncoding.FMT_ENC_EFmtLocHorizontal);
            stFmt.overlap[i].ovrLoc.seq = (vsmMatchFormation.EFmtLocHorizontal)iTmpVal;
            BitStreamTextEncoding.BitStream_ExtractFromStream(pBitStream, ref iTmpVal, BitStreamTextEncoding.FMT_ENC_EFmtOverlapType);
            stFmt.overlap[i].ovrType = (vsmMatchFormation.EFmtOverlapType)iTmpVal;
        }

        {
            int iTmpVal = 0;
            BitStreamTextEncoding.BitStream_ExtractFromStream(pBitStream, ref iTmpVal, BitStreamTextEncoding.FMT_ENC_EFmtAttDefLine);
            stFmt.attLine = (vsmMatchFormation.EFmtAttDefLine)iTmpVal;
            BitStreamTextEncoding.BitStream_ExtractFromStream(pBitStream, ref iTmpVal, BitStreamTextEncoding.FMT_ENC_EFmtAttDefLine);
            stFmt.defLine = (vsmMatchFormation.EFmtAttDefLine)iTmpVal;
            BitStreamTextEncoding.BitStream_ExtractFromStream(pBitStream, ref iTmpVal, BitStreamTextEncoding.FMT_ENC_VirticalDist);
            stFmt.overlapLine = iTmpVal;
            BitStreamTextEncoding.BitStream_ExtractFromStream(pBitStream, ref iTmpVal, BitStreamTextEncoding.FMT_ENC_HundredFloat);
            stFmt.defLineAttRate = (float)iTmpVal * 0.01f;
            BitStreamTextEncoding.BitStream_ExtractFromStream(pBitStream, ref iTmpVal, BitStreamTextEncoding.FMT_ENC_HundredFloat);
            stFmt.widthRate = (float)iTmpVal * 0.01f;

            BitStreamTextEncoding.BitStream_ExtractFromStream(pBitStream, ref iTmpVal, BitStreamTextEncoding.FMT_ENC_DetailTacticOption);
            stFmt.iAtkSimpleStrategyOption = (byte)iTmpVal;
            BitStreamTextEncoding.BitStream_ExtractFromStream(pBitStream, ref iTmpVal, BitStreamTextEncoding.FMT_ENC_DetailTacticOption);
            stFmt.iDefSimpleStrategyOption = (byte)iTmpVal;

            for (int i = 0; i < 40; i++)
            {
                BitStreamTextEncoding.BitStream_ExtractFromStream(pBitStream, ref iTmpVal, BitStreamTextEncoding.FMT_ENC_DetailTacticOption);
                stFmt.iDetailStrategyOption[i] = (byte)iTmpVal;
            }

            for (int n = 0; n < 11; n++)
            {
                for (int i = 0; i < 40; i++)
                {
                    BitStreamTextEncoding.BitStream_ExtractFromStream(pBitStream, ref iTmpVal, BitStreamTextEncoding.FMT_ENC_DetailTacticOption);
                    stFmt.iDetailStrategyOptionPersonal[n,i] = (byte)iTmpVal;
                }
            }

            for (int i = 0; i < 6; i++)
            {
                BitStreamTextEncoding.BitStream_ExtractFromStream(pBitStream, ref iTmpVal, BitStreamTextEncoding.FMT_ENC_DetailTacticOption);
                stFmt.iDetailTeamSetPieceOption[i] = (byte)iTmpVal;
            }

            for (int n = 0; n < 11; n++)
            {
                for (int i = 0; i < 6; i++)
                {
                    BitStreamTextEncoding.BitStream_ExtractFromStream(pBitStream, ref iTmpVal, BitStreamTextEncoding.FMT_ENC_DetailTacticOption);
                    stFmt.iDetailPersonalSetPieceOption[n,i] = (byte)iTmpVal;
                }
            }

            for (int i = 0; i < 23; i++)
            {
                int iKeyVal = 0;
                BitStreamTextEncoding.BitStream_ExtractFromStream(pBitStream, ref iKeyVal, BitStreamTextEncoding.FMT_ENC_KeyPlayerIndex);
                stFmt.iKeyPlayerUniqueIndex[i] = (uint)iKeyVal;
            }

			// 파일에서 읽을 때는 오토체인지 등록이 없다
			if(! bfileDecode)
			{
	            BitStreamTextEncoding.BitStream_ExtractFromStream(pBitStream, ref iTmpVal, BitStreamTextEncoding.FMT_ENC_AutoChangeEnabled);
	            stFmt.stAutoChange.iIsAllOptionEnable = iTmpVal;
	
	            for (int i = 0; i < 6; i++)
	            {
	                BitStreamTextEncoding.BitStream_ExtractFromStream(pBitStream, ref iTmpVal, BitStreamTextEncoding.FMT_ENC_AutoChangeEnabled);
	                stFmt.stAutoChange.astAutoChangeSet[i] = new vsmMatchFormation.PLAYER_AUTO_CHANGE_SET();
	                stFmt.stAutoChange.astAutoChangeSet[i].iChangeSetEnabled = iTmpVal;
	
	                for (int j = 0; j < 6; j++)
	                {
	                    BitStreamTextEncoding.BitStream_ExtractFromStream(pBitStream, ref iTmpVal, BitStreamTextEncoding.FMT_ENC_AutoChangeOption);
	                    stFmt.stAutoChange.astAutoChangeSet[i].iChangeOption[j] = iTmpVal;
	                }
	
	            }
			}
        }

        return stFmt;
    }


	public static int GetDailyCondition(int iCondition)
	{
		if (iCondition > 80)
		{
			if (iCondition == 120)
			{
				return 6;
			}
			else if (iCondition > 120)
			{
				return 7;
			}
			else
			{
				return 1;
			}
		}
		else if (iCondition <= 80 && iCondition > 60)
		{
			return 2;
		}
		else if (iCondition <= 60 && iCondition > 40)
		{
			return 3;
		}
		else if (iCondition <= 40 && iCondition > 20)
		{
			return 4;
		}

		return 5;
	}

	public static int getBestDaily(int iCondition)
	{
		int retGrade = 0;

		if (iCondition >= 120)
		{
			retGrade = 1;
			retGrade += (int)((iCondition - 100) / 20);
		}

		return retGrade;
	}

	public static bool getIsPlayerLevelup(CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 teamPlayerInfo)
	{
		if (teamPlayerInfo.iCostLevel == teamPlayerInfo.iMaxCostLevel)
		{
			return false;
		}

		int nNowExp = 0;
		int nTargetExp = 0;

		for (int i = 0 ; i < 5 ; i++)
		{
			switch (i)
			{
				case 0:
					nNowExp = teamPlayerInfo.iAtt_Exp;
					nTargetExp = 0;
					break;
                case 1:
                    nNowExp = teamPlayerInfo.iTec_Exp;
                    nTargetExp = 12;
                    break;
                case 2:
                    nNowExp = teamPlayerInfo.iMen_Exp;
                    nTargetExp = 16;
                    break;
                case 3:
                    nNowExp = teamPlayerInfo.iPhy_Exp;
                    nTargetExp = 8;
                    break;
                case 4:

                    if (teamPlayerInfo.eBestPosAbType ==
                        FCMGameCommon.E_PlayerPosAbType.PLAYER_POS_AB_TYPE_GK)
                    {
                        nNowExp = teamPlayerInfo.iGk_Exp;
                        nTargetExp = 20;
                    }
                    else
                    {
                        nNowExp = teamPlayerInfo.iDef_Exp;
                        nTargetExp = 4;
                    }
                    break;
            }

            int nAbValue = 0;
			for (int j = 0; j < 4; j ++)
			{
				nAbValue += teamPlayerInfo.aiAbValues[nTargetExp + j];
			}
			if (nAbValue == 0) { return false; }

			int nNextExp = CommonTableData.I.getTransData(nAbValue).iTargetExp;

			if (nNowExp >= nNextExp)
			{
				return true;
			}
		}

		return false;
	}

	public static CommonUITeamanagement.
		S_TeamManagement_TeamInfo_PlayerList_V2
		getTeamInfoPlayer(int nPlayerID)
	{
		foreach (CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2
		         tempTeamPlayer in GameInfo.Instance.listTeamInfoPlayers)
		{
			if (tempTeamPlayer.iPlayerID == nPlayerID)
			{
				return tempTeamPlayer;
			}
		}

		return null;
	}

	public static bool getIsLineupLicensePlayer(int nLicenseNum, int nSquadIndex)
	{
		foreach (CommonUITeamanagement.
		         S_TeamManagement_TeamInfo_PlayerList_V2 
		         tempTeamPlayer in GameInfo.Instance.listTeamInfoPlayers)
		{
			if (tempTeamPlayer.aiTeamFormtIndex[nSquadIndex] < 18)
			{
				if (tempTeamPlayer.iLicenseNumber == nLicenseNum)
				{
					return true;
				}
			}
		}

		return false;
	}
	
	public static void ClearTransform(Transform SrcTf)
	{
		for (int i = 0; i < SrcTf.childCount; i++)
		{
			Transform SrcTf03 = SrcTf.GetChild(i);
			GameObject SrcGo03 = SrcTf03.gameObject; 
			UnityEngine.Object.DestroyObject(SrcGo03);
		}
		
		SrcTf.DetachChildren();
	}

    public static void ClearTransform<T>(Transform SrcTf)
        where T : MonoBehaviour
    {
        for (int i = 0; i < SrcTf.childCount; i++)
        {
            Transform SrcTf03 = SrcTf.GetChild(i);
            GameObject SrcGo03 = SrcTf03.gameObject;

            if (SrcGo03.GetComponent<T>() != null)
            {
                UnityEngine.Object.DestroyObject(SrcGo03);
            }
        }
    }


    public static void ImmediateClearTransform(Transform SrcTf)
    {
        for (int i = SrcTf.childCount - 1; i >= 0; i--)
        {
            Transform SrcTf03 = SrcTf.GetChild(i);
            GameObject SrcGo03 = SrcTf03.gameObject;
            UnityEngine.Object.DestroyImmediate(SrcGo03);
        }

        SrcTf.DetachChildren();
    }


    public static void clearMonoBehaviourList<T>(ref List<T> ltMonoList) 
        where T : MonoBehaviour
    {
        foreach (T monoTemp in ltMonoList)
        {
            UnityEngine.Object.DestroyObject(monoTemp.gameObject);
        }
        ltMonoList.Clear();
    }

    public static void sendMonoBehaviourList<T>(ref List<T> ltMonoList, string strMethodMsg)
        where T : MonoBehaviour
    {
        foreach(T monoTemp in ltMonoList)
        {
            monoTemp.SendMessage(strMethodMsg);
        }
        ltMonoList.Clear();
    }

    public static void activeGameObjectArray(                
        GameObject[] arrgoArray,
        bool bActive
        )
    {
        foreach (GameObject goTemp in arrgoArray)
        {
            goTemp.SetActive(bActive);
        }
    }

    public static void activeGameObjectArray<T>(
        T[] arrMonoArray,
        bool bActive
        )
        where T : MonoBehaviour
    {
        foreach (T monoTemp in arrMonoArray)
        {
            monoTemp.gameObject.SetActive(bActive);
        }
    }

    public static T CopyData < T > (object obj) where T : class
    {
        MemoryStream ms = new MemoryStream();
        BinaryFormatter formatter = new BinaryFormatter();
        Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");
        //Serialize the data
        formatter.Serialize(ms, obj);
        ms.Seek(0, SeekOrigin.Begin);
        //De-Serialize the stream and read the original data
        T newObj = (T)formatter.Deserialize(ms);
        ms.Close();
        return newObj;
    }


    public static void invokeMsg(GameObject goObject, string strMsg, float fDelayTime = 0.3f)
    {
        MonoBehaviour[] arrGoMonos = goObject.GetComponents<MonoBehaviour>();
        foreach(MonoBehaviour goMonoTemp in arrGoMonos)
        {
            goMonoTemp.Invoke(strMsg, fDelayTime);
        }
	}

    
    public static void setGridResetPos(UIGrid grid)
    {
        UIDraggablePanel panel = grid.transform.parent.GetComponent<UIDraggablePanel>();

        if (panel != null)
        {
            panel.ResetPosition();
        }
    }

	public static int[] sumArrayInt(int[] arrnSumOrigin, int[] arrnSumTarget)
	{
		int[] arrnSumRes = new int[arrnSumOrigin.Length];
		
		for (int i = 0; i < arrnSumOrigin.Length; i++)
		{
			arrnSumRes[i] = arrnSumOrigin[i] + arrnSumTarget[i];
		}
		
		return arrnSumRes;
	}

	public static int SizeOf(object obj)
	{
		int size = 0;
		Type o = obj.GetType();
		if (o == typeof(sbyte))
			size++;
		else if (o == typeof(byte))
			size++;
		else if (o == typeof(short))
			size += 2;
		else if (o == typeof(ushort))
			size += 2;
		else if (o == typeof(int))
			size += 4;
		else if (o == typeof(uint))
			size += 4;
		else if (o == typeof(long))
			size += 8;
		else if (o == typeof(ulong))
			size += 8;
		else if (o == typeof(char))
			size += 2;
		else if (o == typeof(float))
			size += 4;
		else if (o == typeof(double))
			size += 8;
		else if (o == typeof(decimal))
			size += 16;
		else if (o == typeof(bool))
			size++;
		else if (o.IsArray)
		{
			Array a = obj as Array;
			foreach (object o2 in a)
				size += SizeOf(o2);
		}
		else
		{
			FieldInfo[] m = o.GetFields(BindingFlags.Public | BindingFlags.Instance);
			foreach (FieldInfo f in m)
			{
				object fo = f.GetValue(obj);
				size += SizeOf(fo);
			}
		}
		return size;
	}

	public static int SizeOf(Type type)
	{
		object obj = Activator.CreateInstance(type);
		return SizeOf(obj);
	}

}
