/*
 * Fills one league-history row: the league name (with game text 68 passed as the last argument),
 * points, rank followed by game text 128, season as year-week plus game text 101, and the record
 * as win/draw/loss, e.g. "5/2/3".
 */
using UnityEngine;

public class UIHistoryLeague_popup : MonoBehaviour {

    public UILabel lbSeason;
    public UILabel lbLeague;
    public UILabel lbRank;
    public UILabel lbWDL;
    public UILabel lbPoint;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    public void setHistory(CommonUITeamanagement.S_TeamMagement_TeamInfo_History_V2 data)
    {
        lbLeague.text = CommonTextData.I.getLeagueNameText((int)data.eGamesType , data.iGamesLevel, data.iGamesNode, data.iNationId,CommonTextData.I.getGameText(68));
        lbPoint.text = data.iPoint.ToString();
        lbRank.text = data.iTeamRank + CommonTextData.I.getGameText(128); //위
        lbSeason.text = data.iSeasonYear + "-" + data.iSeasonWeek + CommonTextData.I.getGameText(101);
        lbWDL.text = data.iWin + "/" + data.iDraw + "/" + data.iLoss;
    }
}
