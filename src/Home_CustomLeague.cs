/*
 * Builds the friendly-league ranking screen and drives its ranked search display. ReqList asks the
 * server for the current month's ranking, using the server clock. The response handler parses the
 * stream into listRanking and the player's own record, sorts by rank, and feeds showInfo and the
 * reusable scroll control. The search state lives in the shared CommonTimerProcess: Start links
 * this screen to it and picks the live or cumulative label by whether RankingSearchTimer is
 * invoking. CheckTime then sends a new REQ3_UFG_Ranking argument whenever its time value hits a
 * key of dicRangeToTime.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class Home_CustomLeague : BaseScene
{
	/// <summary>
	/// Smallest key in dicRangeToTime, and the first argument OnNormalSearch sends when no search
	/// timer is running.
	/// </summary>
	private const int miFirstRange = 30;

	public GameObject goResItem;
	public UIReuseScrollControl _scRankScrollControl;

	public GameObject myInfo;
	public UILabel lbSearchSec;
	public UILabel lbRanking;
	public UILabel lbNotRankData;

	public GameObject goRankSubscribeBtn;

	private CommonUILeagueCenter.S_FriendlyRankingList_V2 stOldMyInfo = new CommonUILeagueCenter.S_FriendlyRankingList_V2();
	private CommonUILeagueCenter.S_FriendlyRankingList_V2 stMyInfo = new CommonUILeagueCenter.S_FriendlyRankingList_V2();

	private SYSTEMTIME timeLastUpdateTime = new SYSTEMTIME();
	private System.DateTime _dateDefault = new System.DateTime();

	private List<CommonUILeagueCenter.S_FriendlyRankingList_V2> listRanking = new List<CommonUILeagueCenter.S_FriendlyRankingList_V2>();

	/// <summary>
	/// Keys are matched against the value passed to CheckTime, and each value is sent as
	/// REQ3_UFG_Ranking's first argument; for example CheckTime(60) sends 150, which is 2*60 + 30.
	/// </summary>
	public Dictionary<int, int> dicRangeToTime = new Dictionary<int, int>();
	private int miSeachRange;

	private int nRemainGameCount;

	private Home_CustomLeague()
	{
		// Filled in the constructor so the table exists before Awake, Start or any CheckTime call.
		this.dicRangeToTime[miFirstRange] = 70;
		this.dicRangeToTime[60] = 2*60 + 30;
		this.dicRangeToTime[120] = 5 * 60;
		this.dicRangeToTime[180] = -1;						// max range
		
		this.miSeachRange = miFirstRange;
	}
	
	protected override void Awake () 
	{
		base.Awake ();
		this.initTeamInfo ();
		this.initGameNetLink ();
	}

	protected override void Start () 
    {
		base.Start ();
		this.ReqList ();

		lbRanking.StringID = 65271; // 그동안의 랭킹

		// 뷰 틱 갱신용
        GameNetST.N._delegateRET2_UFG_Ranking = new GameNet.ResponseDelegate(CommonTimerProcess.I.RET2_UFG_Ranking);
        // CommonTimerProcess keeps this screen as CustomLGMenu, and its invoke state decides which
        // label mode Start sets next.
        CommonTimerProcess.I.CustomLGMenu = this;

		if(CommonTimerProcess.I.IsInvoking("RankingSearchTimer") == true) {
			this.SearchStart();
		} else {
			this.SearchEnd();
		}
	}

	protected override void Update()
	{
		base.Update ();
	}

    public override void eventClickTutorial()
    {
        base.eventClickTutorial();
        TutorialManager.showTutorial(TutorialManager.TutorialType._CUSTOM_LEAGUE, null, 0.3f);
        _scRankScrollControl.ResetPosition();
	}

	private void ReqList() 
		{
		// Request LeagueCenter_Friendly_RankingList..
		DateTime currentTime = GameInfo.Instance.stTeamInfo.timeServerCurrent.GetDateTime();
		// Only year and month go to the server, so the request covers the whole current month.
		GameNetST.N.REQUEST2_LeagueCenter_FriendlyRankingList(currentTime.Year, currentTime.Month);
		return;
	}

	public override void RESPONSE2_LeagueCenter_FriendlyRankingList (int iResult, BitStream val)
	{
		// Any nonzero result leaves the list, own record and UI untouched.
		if( iResult != 0 )
		{
			return;
		}
		
		// Fields must be read strictly in stream order: a size value, 16 date bytes, the remaining
		// game count, then the entry count that drives the loop.
		int rankDataSize = val.ReadInt();
		this.timeLastUpdateTime.abyDate = val.ReadBytes(16);
		this.nRemainGameCount = val.ReadInt();

		// The loop reads one less than the sent count, because the last entry is read separately
		// below. The player's own team is kept from this loop only when its rank is nonzero.
		for(int i = 0, nSize = val.ReadInt() - 1; i < nSize; i++) {
			CommonUILeagueCenter.S_FriendlyRankingList_V2 info = new CommonUILeagueCenter.S_FriendlyRankingList_V2();
			info.Read(val);

			if(info.iTeamId != GameInfo.Instance.stInitMyTeam.iTeamId) {
				this.listRanking.Add(info);
			}else{
				if(info.iRank != 0) {
					this.listRanking.Add(info);
				}
			}
		}
		
		CommonUILeagueCenter.S_FriendlyRankingList_V2 info2 = new CommonUILeagueCenter.S_FriendlyRankingList_V2();
		info2.Read(val);
		
		// If the trailing entry belongs to another team, it joins the list and the player's own
		// record follows it in the stream. The baseline record is then given a ranking point of
		// 1000.
		if(info2.iTeamId != GameInfo.Instance.stInitMyTeam.iTeamId){
			this.listRanking.Add(info2);
			this.stMyInfo.Read(val);
			this.stOldMyInfo = this.stMyInfo;
			this.stOldMyInfo.iRankingPoint = 1000;
		}else {
			// Otherwise the trailing entry is the player's own. A further record is read only if
			// unread bytes remain, and the displayed record always takes the trailing entry's
			// rank.
			this.stOldMyInfo = info2;
			if(val.DataSize > val.SeekPoint) {
				this.stMyInfo.Read(val);
			}else{
				this.stMyInfo = this.stOldMyInfo;
			}
			this.stMyInfo.iRank = this.stOldMyInfo.iRank;
		}
		
		this.listRanking.Sort(new sortRanking().Compare);
		this.showInfo();
		
		this.showList();
	}

	private void showInfo() {
		UIFcmCustomLeague uifcl = this.myInfo.GetComponent<UIFcmCustomLeague>();
		if(uifcl != null)
		{
			uifcl.setMyInfo(this.nRemainGameCount, this.stMyInfo);
		}
	}
	
	public class sortRanking : IComparer<CommonUILeagueCenter.S_FriendlyRankingList_V2>
	{
		/// <summary>
		/// Sorts by ascending iRank, so rank 1 precedes rank 2 and rank-0 entries come first. Equal
		/// ranks compare as 0, and List.Sort may leave them in any order.
		/// </summary>
		public int Compare (CommonUILeagueCenter.S_FriendlyRankingList_V2 a, CommonUILeagueCenter.S_FriendlyRankingList_V2 b)
		{
			if( a.iRank > b.iRank)
				return 1;
			else if (a.iRank < b.iRank)
				return -1;
			
			return 0;
		}
	}

	private void showList() {
		// An empty list shows the no-data label instead of building rows. The initial tutorial
		// check runs in both cases.
		if(listRanking.Count > 0) {
			_scRankScrollControl.Clear();
			this._scRankScrollControl.Init(this.goResItem, this.listRanking.Count, new UIReuseScrollControl.delegateSetItemInfo(linkSetRankItemInfo));
		}else {
			this.lbNotRankData.enabled = true;
		}

		TutorialManager.showInitialTutorial(TutorialManager.TutorialType._CUSTOM_LEAGUE, null, 0.3f);
	}
	
	private void linkSetRankItemInfo(ref GameObject goItem, int nItemIndex)
	{
		// The scroll control calls this for each row it fills, and nItemIndex indexes the sorted
		// listRanking.
		CommonUILeagueCenter.S_FriendlyRankingList_V2 si = listRanking[nItemIndex];

		UIRankingListItem uiRankingListItem = goItem.GetComponent<UIRankingListItem>();
		uiRankingListItem.setData(si);
	}

	private int m_iCurrentSendTime = 0;
	public void CheckTime(int nTime)
    {
        // m_iCurrentSendTime stops the same key from sending twice in a row. Values that are not
        // keys send nothing but still refresh the label.
        if(m_iCurrentSendTime != nTime && this.dicRangeToTime.ContainsKey(nTime))
        {
            m_iCurrentSendTime = nTime;
            GameNetST.N.REQ3_UFG_Ranking(this.dicRangeToTime[nTime], 0);
            
            PopupManager.ReqLoadingForce(false);
		}

		// m_iSearchSec is shown as minutes:seconds, so 135 becomes 02:15.
		lbSearchSec.text = (CommonTimerProcess.I.m_iSearchSec / 60).ToString("00") + ":" + (CommonTimerProcess.I.m_iSearchSec % 60).ToString("00");

	}

	public void OnNormalSearch() {
		// With no games scheduled, an alert is shown and no request is sent.
		if (GameInfo.Instance.listGameSchedule.Count == 0) {
			PopupManager.popupAlert(CommonTextData.I.getGameText(3119), CommonTextData.I.getGameText(65376), null);
			return ;
		}
		
		// A new search starts at miFirstRange. While RankingSearchTimer is already running, 0 is
		// sent instead.
		if(CommonTimerProcess.I.IsInvoking("RankingSearchTimer") == false) {
			GameNetST.N.REQ3_UFG_Ranking(miFirstRange, 0);
		}else {
			GameNetST.N.REQ3_UFG_Ranking(0, 0);
		}
	}
    
    public void SearchStart()
    {
        // Both SearchStart and SearchEnd do nothing while this object is inactive.
        if(this.gameObject.activeSelf == false)
            return;

		this.lbSearchSec.gameObject.SetActive(true);

		lbSearchSec.text = (CommonTimerProcess.I.m_iSearchSec / 60).ToString("00") + ":" + (CommonTimerProcess.I.m_iSearchSec % 60).ToString("00");

		lbRanking.StringID = 65160;	// 실시간 랭킹
    }
    
    public void SearchEnd()
    {
        if(this.gameObject.activeSelf == false)
            return;

        this.lbSearchSec.gameObject.SetActive(false);
		lbRanking.StringID = 65271;	// 그동안의 랭킹
    }


	public void OnBetSearch()
	{
	}

	public void OnTop(){
		_scRankScrollControl.ResetPosition();
	}
	
}
