/*
 * Forwards Naver and Daltania login and logout requests to the connector components assigned to
 * its public fields. Each method delegates directly to one connector call.
 */
using UnityEngine;

public class AndroidLoginHandler : MonoBehaviour {
	
	public DaltaniaAppsPluginManager mDaltaniaAppManager;
	
	public DaltaniaAppsConnector mDaltaniaAccount;
	public NaverAppsConnector mNaverAccount;

	AndroidJavaObject CurActivity ;
	
	/// <summary>
	/// Only the Naver connector receives the activity, so mNaverAccount must already be assigned
	/// when this is called.
	/// </summary>
	public void setActivity(ref AndroidJavaObject _CurActivity)
	{
		CurActivity = _CurActivity;
		mNaverAccount.setActivity(ref _CurActivity);
	}

	
    public virtual void NaverLogin()
    {
		mNaverAccount.init();
    }

    public virtual void NaverLogout()
    {
		mNaverAccount.REQ_Logout();
    }
	
	
    public virtual void DaltaniaLogin()
    {
		mDaltaniaAccount.Auth();
    }

    public virtual void DaltaniaLogout()
    {
		mDaltaniaAccount.LogOut();
    }
    public virtual void RES_UserInfo(string stReturn)
    {
		mNaverAccount.RES_UserInfo(stReturn);
    }
	
	
}
