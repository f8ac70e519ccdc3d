/*
 * Base for platform handlers. Every virtual member is a no-op and both push registrations return
 * -1, so subclasses supply the real behavior. Ins caches the AndroidNativeHandler found on the
 * GameObject named NativeObject, and UnLoadInstance clears that cache so the next call searches
 * again. The handler type is static, shared by all instances, and starts as WITHOUTLOGIN.
 */
using UnityEngine;

public class NativeHandler : MonoBehaviour {

	private static AndroidNativeHandler instance = null;
	public static AndroidNativeHandler Ins()
	{	
		if( instance == null )
		{
			// Needs an active GameObject named NativeObject. Otherwise GameObject.Find returns
			// null and GetComponent then throws.
			instance = (AndroidNativeHandler)GameObject.Find("NativeObject").GetComponent<AndroidNativeHandler>();
		}
		
		return instance;
		
	}
	
	AndroidLoginHandler mAndroidLoginHandler = null;
	
	
	public enum NATIVEHANDLERTYPE
	{ 	WITHOUTLOGIN,
		WITHLOGIN
	}
	
	protected static NATIVEHANDLERTYPE eNativeHandlerType = NATIVEHANDLERTYPE.WITHOUTLOGIN;
	
	public virtual NATIVEHANDLERTYPE getnativeType()
	{
		return eNativeHandlerType;
	}
	
	
	public virtual void setNativeType(NATIVEHANDLERTYPE option)
	{
		eNativeHandlerType = option;
	}

	void Start()
	{
	}

	public enum E_NOTITYPE
	{
		 ERROR = 0,
		 TRAIN = 1,
		 BEGINGAME = 2,
		 ENDGAME = 3,
		 TEST
	}
	
	public virtual void Res_UserInfo (string strParam) {}

	public virtual int registrationLocalPush(int delaySecond, string title, string text){return -1;}

	public virtual int registrationLocalPush(int id, E_NOTITYPE e_Noti, int delaySecond, string title, string text){return -1; }

	public static void UnLoadInstance()
	{
		instance = null;
	}
	public virtual void cancelLocalPush(int id){}
	
	// 로그인
	public virtual void	NaverLogin(){}
	public virtual void	NaverLogout(){}
	public virtual void	DaltaniaLogin(){}
	public virtual void	DaltaniaLogout(){}
	
	public virtual void LogTag(string str1, string str2){}
	
	public virtual void	UnitySendMessageReceiver(string sMsg){}
	
	public virtual void Destroy(){}
}
