using UnityEngine;
using System.Reflection;

public class CommonTimerProcess : MonoBehaviour {

	private NetWorkDelay m_NetWorkDelay     = new NetWorkDelay();
	public NetWorkDelay netWorkDelay        { get { return m_NetWorkDelay; } }
	// 랭킹 게임 취소
	bool m_isGame = false;
	static CommonTimerProcess instance;
	/// <summary>
	/// The first access creates the GameObject, keeps it alive across scenes and calls Init, so
	/// ProcessState starts as _STAY. After Dispose, the next access builds a new instance.
	/// </summary>
	public static CommonTimerProcess I { 
		get { 
			if( instance == null)
			{
				GameObject go = new GameObject( "CommonTimerProcess" );
				instance = go.AddComponent( typeof(CommonTimerProcess) ) as CommonTimerProcess;
				DontDestroyOnLoad( go );
				instance.Init();
			}			
			return instance; 
		} 
	}
	
	public enum CommonTimerProcessState
	{
		_INIT,
		_STAY,
		_PROCESSING,
	};
	
	public CommonTimerProcessState ProcessState;
	
	CommonTimerProcess()
	{
		
	}
	
	public void Init()
	{
		ProcessState = CommonTimerProcessState._STAY;
	}
	
	Home_CustomLeague m_CustomLGMenu = null;
	public Home_CustomLeague CustomLGMenu { set { m_CustomLGMenu = value;} }
	void KeepAliveTimer()
	{
		GameNetST.N.REQUEST2_KeepAlive();
	}
	

	// 서치 시도 초;
	public int m_iSearchSec	= 0;
	/// <summary>
	/// CustomLGMenu must be set before the timer starts, as this calls it without a null check.
	/// After three ticks the menu receives 3.
	/// </summary>
	void RankingSearchTimer()
	{
		m_iSearchSec++;
		m_CustomLGMenu.CheckTime(m_iSearchSec);
	}
	
	GameObject goRankingSearch;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(m_NetWorkDelay!= null)
		{
			m_NetWorkDelay.updateNetWorkDelay(Time.deltaTime);
		}
		
	}
	void OnApplicationQuit() {
	}
	
	void OnDestroy()
	{
		// timer 종류
		CancelInvoke("KeepAliveTimer");
		CancelInvoke("RankingSearchTimer");
	}

	public void reqLogoutRankingSearch()
	{
		// The request is sent only while a search timer is running. Marking _PROCESSING makes the
		// code-3 reply skip its timeout toast.
		if( IsInvoking("RankingSearchTimer") )
		{
			GameNetST.N.REQ3_UFG_Ranking( 0, 0);
			ProcessState = CommonTimerProcessState._PROCESSING;
		}
	}
	
	public void Dispose()
	{		
		if(instance == null)
			return;
		
		DestroyObject( gameObject );
		instance = null;
	}
	//==================================================
	// 유저 로그아웃 방지. 웹 로그인 중.
	public void StartKeepAlive()
	{
		if( IsInvoking("KeepAliveTimer") == false ) 
		{
			InvokeRepeating("KeepAliveTimer", 1, 30);
		}
	}
	
	// 랭킹 게임 찾기
	public void StartRankingSearch()
	{
		// The counter is reset only when a new timer starts, so a repeated call during a search
		// keeps counting.
		if( IsInvoking("RankingSearchTimer") == false )
		{
			InvokeRepeating("RankingSearchTimer", 1, 1);
			m_iSearchSec	= 0;
		}
	}
	
	public void setRankingSearchObject( GameObject go )
	{
		goRankingSearch = go;
	}
	
	public void startSearch()
	{
		StartRankingSearch();//타이머 시작
		
		if( m_CustomLGMenu!= null)
			m_CustomLGMenu.SearchStart();
		
		if( goRankingSearch != null )
			goRankingSearch.SetActive( true );
	}
	
	// popup 활성화의 경우는. 유저 컨설 및 대전 시간 범위 넘어 갔을 경우.
	public void cancelRankingSearch( bool bPopup = false)
	{
		CancelInvoke("RankingSearchTimer");//타이머 끝
		
		if( m_CustomLGMenu!= null)
			m_CustomLGMenu.SearchEnd();
		
		if( goRankingSearch != null )
			goRankingSearch.SetActive( false );
		
		if(bPopup)
		{
			//시간 지정으로 인하여 채널 끝남 
			PopupManager.popupAlert(CommonTextData.I.getGameText( 41282 ), CommonTextData.I.getGameText( 6028 ));
		}
	}

	public void RET2_UFG_Ranking( int iResult, BitStream val)
	{
		Debug.Log( MethodBase.GetCurrentMethod().Name +" "+ iResult );
		
		switch(iResult)
		{
		
		case 0: // 성공
			UIUFG.S_UFG_Ranking_GameInfo match = new UIUFG.S_UFG_Ranking_GameInfo();//서버에서 왔다 main.lua
			int checkResult = 0;
			// The reply carries an int ahead of the match record. It must be read first so that
			// the BitStream position is aligned for match.Read.
			checkResult = val.ReadInt();
			match.Read( val );
			
			Popup_Alram_Common popRank = PopupManager.popupBasic<Popup_Alram_Common>( PopupManager.PopupType._COMMON_ALRAM_BTN_02_RANKING,  CommonTextData.I.getGameText( 41282 ));
			popRank.SetRankingData(match );
			
			cancelRankingSearch();
			
			GameNetST.N.REQUEST2_Main( LoginInfo.existTeamworldId, 0);
		break;
		case 1: // 랭킹 게임 동일 유저 연결
		
			// The search restarts here, and because StartRankingSearch does nothing while the
			// timer is active, the second count continues if the timer is still running.
			startSearch();
			ProcessState = CommonTimerProcessState._STAY;
		
			Toast.ToastMsg( CommonTextData.I.getGameText( 6026 ), 3f);
		break;
		case 3: // 랭킹 게임 메치 타임아웃?
		
		
			cancelRankingSearch();
		
			if(ProcessState == CommonTimerProcessState._STAY)
				Toast.ToastMsg( CommonTextData.I.getGameText( 6027 ), 3f);
			
			
			ProcessState = CommonTimerProcessState._STAY;
		break;
		case 4: // 컨설후 동일 유저의 경우? popup_alert
			cancelRankingSearch(true);
		break;
		case -2: // user_level 만족하지 않으면
			PopupManager.popupAlert(CommonTextData.I.getGameText( 41282 ), CommonTextData.I.getGameText( 6029 ));
		
		   cancelRankingSearch();
		break;
		
		case -3: // 단수 이상
			 cancelRankingSearch();
		break;
		
		case -4: // 랭킹전 우승팀이 감소
			 cancelRankingSearch();
		break;
		}
		
		// Runs after every result code, including codes with no case, so the loading indicator is
		// always cleared.
		PopupManager.ReqLoadingForce( false );
	}
	
}
