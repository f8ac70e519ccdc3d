/*
 * Bridges the game to a push-notification service and to Android. init stores the game number and
 * test flag statically and creates the Java plugin object used by device-token registration. Each
 * query or change request opens a fresh SimpleClient, connects, sends one JSON string built by
 * ObsanorPluginPacket with the stored GameNo, disconnects and returns what Send gave back. Two
 * static helpers call Android directly through Unity's JNI wrappers.
 */
using UnityEngine;



public class ObsanorPlugin
{
	//인스턴스 객체 생성
	private static AndroidJavaObject jObj;
	
	//-------------------------------------------------------------------------------
	// 실행
	// @Param : void
	// @Return : void
	//-------------------------------------------------------------------------------
	public static void AppLunching(){}

	//-------------------------------------------------------------------------------
	// 초기화 - 사용할 게임관련 정보 등록
	// @Param :  int gameno, bool IsTestMode
	// @Return : void
	//-------------------------------------------------------------------------------
    public static int GameNo        = 0;
	public static string UserId			= string.Empty;
    /// <summary>
    /// Read by AsynchronousClient.Connect; init overwrites it, and GameNo beside it stays 0 until
    /// init runs.
    /// </summary>
    public static bool IsTestMode   = true;

	/// <summary>
	/// Must run before RegistNotificationDeviceTokenId, which calls into jObj.
	/// </summary>
	public void init(int gameno, bool isTestMode)
	{
		GameNo		= gameno;
		IsTestMode 	= isTestMode;
		
		jObj 		= new AndroidJavaObject("com.jalritix.ObsanorPlugin");

	}

	//-------------------------------------------------------------------------------
	// 디바이스 토큰 등록
	// @Param :  string userId
	// @Return : void
	//-------------------------------------------------------------------------------
	public void RegistNotificationDeviceTokenId(string userId)
	{
		UserId = userId;
		// Nothing is returned to the caller; the method only records the user id and triggers the
		// Java-side method.
		jObj.Call("GetGCMRegistrationId");
	}

	//-------------------------------------------------------------------------------
	// 푸시 사용 정보 조회
	// @Param :	string userId
	// @Return : string
	//-------------------------------------------------------------------------------
	public string GetNotificationUseList(string userId)
	{
		string returnJson = string.Empty;

		Debug.Log ("GetNotificationUseList:" + userId);

		// One connection per request: connect, one Send whose result is the reply, then
		// disconnect; the other three request methods repeat this shape.
		SimpleClient m_server = new SimpleClient();

		m_server.Connect();
		Debug.Log (" m_server.Connect:" );

		// The packet carries the stored GameNo, so a request made before init uses game number 0.
		returnJson = m_server.Send(ObsanorPluginPacket.MakeJson_NotificationServiceSettingList(userId, GameNo));
		Debug.Log (" m_server.Send:");

		m_server.Disconnect();

		return returnJson;
	}

	//-------------------------------------------------------------------------------
	// 푸시 사용 변경
	// @Param :	string userId, int pushType, NotificationUse use
	// @Return : string
	//-------------------------------------------------------------------------------
	public string ModifyNotificationUse(string userId, int pushType, ObsanorPluginPacket.NotificationUse use)
	{
		string returnJson = string.Empty;
		
		Debug.Log ("ModifyNotificationUse:" + userId + " " + pushType + " " + use.ToString() );
		
		SimpleClient m_server = new SimpleClient ();
		
		m_server.Connect();
		Debug.Log (" m_server.Connect:" );
		
		// use is sent as its integer value, so NotificationUse.True goes out as PUSH_USE 0.
		returnJson = m_server.Send (ObsanorPluginPacket.MakeJson_NotificationServiceSetting (userId, GameNo, pushType, use));
		Debug.Log (" m_server.Send:");
		
		m_server.Disconnect();

		return returnJson;
	}

	//-------------------------------------------------------------------------------
	// 디바이스 토큰 삭제
	// @Param :	string userId
	// @Return : string
	//-------------------------------------------------------------------------------	
	public string UnRegistNotificationDeviceTokenId(string userId)
	{
		string returnJson = string.Empty;
		
		Debug.Log ("UnRegistNotificationDeviceTokenId:" + userId);
		
		SimpleClient m_server = new SimpleClient ();
		
		m_server.Connect();
		Debug.Log (" m_server.Connect:" );
		
		returnJson = m_server.Send (ObsanorPluginPacket.MakeJson_NotificationServiceUnRegist (userId, GameNo));
		Debug.Log (" m_server.Send:");
		
		m_server.Disconnect();

		return returnJson;
	}

	//-------------------------------------------------------------------------------
	// 푸시 메시지 보내기
	// @Param :	string fromUserId, string toUserId, string msg
	// @Return : string
	//-------------------------------------------------------------------------------
	public string SendNotificationMessage(string fromUserId, string toUserId, string msg)
	{
		string returnJson = string.Empty;
		
		Debug.Log ("SendPushMessage:" + fromUserId + " " + toUserId + " " + msg);
		
		SimpleClient m_server = new SimpleClient ();
		
		m_server.Connect();
		Debug.Log (" m_server.Connect:" );
		
		// Sent with PUSH_DIVISION 1 and SEQUENCE 1 every time; msg becomes the escaped SEND_DATA
		// field.
		returnJson = m_server.Send (ObsanorPluginPacket.MakeJson_NotificationServiceSend (fromUserId, toUserId, msg, 1, GameNo, 1));
		Debug.Log (" m_server.Send:");
		
		m_server.Disconnect();
		
		return returnJson;
	}
	
	//-------------------------------------------------------------------------------
	// 리시버 연결 : 현재 리시버는 사용하지 않음 - 
	// @Param :	string eventType, ObsanorPluginEvent.Handler eventHandler
	// @Return : void
	//-------------------------------------------------------------------------------
	public void addEventListener(string eventType, ObsanorPluginEvent.Handler eventHandler)
	{
		ObsanorPluginEvent.addEventListener (eventType, eventHandler);

	}

	public static long getFreeDiskspace(string dir)
	{
		AndroidJavaObject statFsJCls = new AndroidJavaObject("android.os.StatFs", new object[]{ dir });
		
		// Block size and available block count come from the Android StatFs object for dir.
		int blockSize = (int)statFsJCls.Call<int>("getBlockSize");
		int availableBlocks = statFsJCls.Call<int> ("getAvailableBlocks");
		// availableBlocks is widened to long before multiplying so the product cannot overflow
		// int: 1,000,000 blocks of 4096 bytes gives 4,096,000,000, above int's 2,147,483,647.
		long freeSpace = (long)availableBlocks * blockSize;
		
		return freeSpace;
	}

	public static int goToURL(string url)
	{
		AndroidJavaObject utilJCls = new AndroidJavaObject("com.jalritix.tool.Utility");
		// Asks the Java utility class to open url; the returned 0 says nothing about the outcome.
		utilJCls.Call("goToUrl", url);
		
		return 0;
	}
}
