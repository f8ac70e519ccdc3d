using UnityEngine;


public class UIRankingListItem : MonoBehaviour {
    
    public UILabel lbRank; //순위
    public UILabel lbTeamName; //팀이름.
    public UILabel lbLose; //패
    public UILabel lbDraw; //무
    public UILabel lbWin; //승
    public UILabel lbPoint; //피리어드 포인트.

    CommonUILeagueCenter.S_FriendlyRankingList_V2 RankData;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void ReqTeamInfo()
    {
        //상대팀 정보 보여주기.
        PopupManager.popupTeamInfo(RankData.iTeamId); 
    }

    public void setData(CommonUILeagueCenter.S_FriendlyRankingList_V2 data)
    {
        RankData = data;
        
        //순위
        lbRank.text = data.iRank.ToString();
        lbTeamName.text = new string(data.strTeamName);
        if (data.iTeamId == GameInfo.Instance.stInitMyTeam.iTeamId)
        {
            // Highlight is set but never reset, so a reused row for another team would keep this
            // colour.
            lbTeamName.color = AMisc.SetColor(255,195,66);  //우리팀이면 색 다르게 해주기
        }


        //순위 포인트
        lbPoint.text = data.iRankingPoint.ToString();
        lbWin.text = data.iWin.ToString();
        lbDraw.text = data.iDraw.ToString();

        // Losses are not sent; they are derived as games minus wins minus draws. Example: 10
        // games, 5 wins, 2 draws gives 3 losses.
        int nLose = data.iGames - (data.iWin + data.iDraw);
        lbLose.text = nLose.ToString();

    }
}
