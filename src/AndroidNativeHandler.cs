/*
 * Android implementation of NativeHandler, and setNativeType must run before anything else. That
 * call fetches the current Unity activity and builds the local-notification helper. In WITHLOGIN
 * mode it also attaches the login components to this GameObject. Login, logout and user-info calls
 * are then routed to that login handler, and push registration and cancellation go to the
 * notification helper. The activity reference is static, so every instance shares it, and Destroy
 * releases it for all of them.
 */
using UnityEngine;

public class AndroidNativeHandler : NativeHandler {

	static AndroidJavaObject CurActivity;
	AndroidLoginHandler mAndroidLoginHandler;
	LocalNotification mLocalNotification;
	
	void Start()
	{
	}
	
	
	
	
	public override void setNativeType(NATIVEHANDLERTYPE option)
	{
		base.setNativeType(option);

		// The player's current activity is read from the Unity player class's static field and
		// reused for both notifications and login.
		AndroidJavaClass UP = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
	    CurActivity = UP.GetStatic<AndroidJavaObject>("currentActivity");

		mLocalNotification = new LocalNotification();
		mLocalNotification.setActivity (ref CurActivity);
		
		if( NativeHandler.eNativeHandlerType == NATIVEHANDLERTYPE.WITHLOGIN)
		{
			mAndroidLoginHandler = gameObject.AddComponent<AndroidLoginHandler>();
			
			// 다음
			mAndroidLoginHandler.mDaltaniaAppManager = gameObject.AddComponent<DaltaniaAppsPluginManager>();
			mAndroidLoginHandler.mDaltaniaAccount = gameObject.AddComponent<DaltaniaAppsConnector>();
			
			// 네이버
			mAndroidLoginHandler.mNaverAccount = gameObject.AddComponent<NaverAppsConnector>();
			// Called only after all three connectors are assigned, because setActivity forwards
			// the activity to mNaverAccount.
			mAndroidLoginHandler.setActivity (ref CurActivity);
		}

		
	}
	
	// 로그인 네이버
	public override void	NaverLogin()
	{
		if( NativeHandler.eNativeHandlerType == NATIVEHANDLERTYPE.WITHLOGIN)
		{
			mAndroidLoginHandler.NaverLogin();
		}
	}
	
	// 로그아웃 네이버
	public override void	NaverLogout()
	{
		if( NativeHandler.eNativeHandlerType == NATIVEHANDLERTYPE.WITHLOGIN)
		{
			mAndroidLoginHandler.NaverLogout();
		}
	}

	
	public override void	Res_UserInfo (string strParam) 
	{
		
		// These calls rely on mAndroidLoginHandler, which setNativeType assigns only in WITHLOGIN
		// mode.
		mAndroidLoginHandler.RES_UserInfo(strParam);
	}
	
	public override void	DaltaniaLogin()
	{
		mAndroidLoginHandler.DaltaniaLogin();
	}
	
	public override void	DaltaniaLogout()
	{
		mAndroidLoginHandler.DaltaniaLogout();
	}
	

	//-----------------------
	//알람 등록(1초 이상 10초 이하 등록가능)
	public override int registrationLocalPush(int id, NativeHandler.E_NOTITYPE e_Noti, int delaySecond, string title, string text)
	{
		int rlt = mLocalNotification.registrationLocalPush(id, delaySecond, title, text) ;
		return rlt;
		
	}
	
	//-----------------------
	//알람 등록(1초 이상 10초 이하 등록가능)
	public override int registrationLocalPush(int delaySecond, string title, string text)
	{
		int rlt = mLocalNotification.registrationLocalPush(delaySecond, title, text) ;
		return rlt;
		
	}

	public override void cancelLocalPush(int id)
	{
		mLocalNotification.cancelLocalPush(id);
	}
	
	
	// android -----> unity
	public void UnitySendMessageReceiver(string sMsg)
	{		
		// The message arrives as decimal text, and int.Parse throws on non-numeric input before
		// the switch is reached.
		int recv = int.Parse( sMsg );
		switch (recv) {
		case 1:
			break;
		case 2:
			break;
		case 3:
			break;
		case 4:
			break;
		case 5:
			break;
		case 6:
			break;
		case 7:
			break;
		case 8:
			break;
		default:
			break;
		}
		
	}
	
	
	
	public void LogTag(string str1, string str2)
	{
		if( CurActivity != null )
			CurActivity.Call("AndroidLog", str1, str2);
	}
	
	public void Destroy()
	{
		if( CurActivity != null )
			CurActivity.Dispose();
	}
	
}
