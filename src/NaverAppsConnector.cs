/*
 * Relays Naver sign-in. RES_UserInfo stores the raw user data and raises a flag, and the next
 * Update parses it, clears the flag and passes the Naver id to TelneDor as LoginN.
 */
using UnityEngine;

public class NaverAppsConnector : MonoBehaviour {

	public NaverAppsPlugin naverApps;

	NaverAppsConnector(){}

	public void  setActivity( ref AndroidJavaObject actv)
	{
		// The plugin is created here rather than in Start, and Update dereferences it every frame,
		// so setActivity must be called before the first Update.
		if(naverApps == null)
			naverApps = new NaverAppsPlugin();
		
		naverApps.setActivity( ref actv);
	}	

	public void init()
	{
		naverApps.init();
	}
	
	// Update is called once per frame
	void Update () 
	{
		//-----------------------------------
		if( naverApps.bHaveLoginId ) // 네이버 로그인이 있으면.
		{
			naverApps.NaverLoginIdParsing();
			naverApps.bHaveLoginId = false;
			
			TelneDor.Instance.GetInterface().CallFunction<int, string>("LoginN", naverApps.sNaverId);
		}
		//-----------------------------------
	}

	/// 유니티 C#에서 불림 (UnityPlayerActivity.java 에서 호출되는 위치 : com.nhn.android.unity3d.NLibraryInterface.java)
	/// Login id를 받는 부분
	///----------------------------------------
	public void	RES_UserInfo(string strParam)
	{
		naverApps.bHaveLoginId = true;
		naverApps.sRes_UserId = strParam;
	}
	
	public int NaverLoginIdParsing() {	return naverApps.NaverLoginIdParsing(); }
	///----------------------------------------
	
	public void REQ_Logout()
	{
		naverApps.REQ_Logout();
	}
	
	private void Destroy()
	{
		naverApps.Destroy();
	}
}
