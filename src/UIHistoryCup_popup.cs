/*
 * Fills one cup-history row: the nation name, the round text derived from the team rank, the
 * league name, and the season as year-week followed by game text 101.
 */
using UnityEngine;

public class UIHistoryCup_popup : MonoBehaviour {

    public UILabel lbNation;
    public UILabel lbSeason;
    public UILabel lbPoint;
    public UILabel lbRank;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void setHistory(CommonUITeamanagement.S_TeamMagement_TeamInfo_History_V2 data)
    {
        lbNation.text = CommonTextData.I.getNationText( data.iNationId, false);
        lbPoint.text = CommonTextData.I.getRoundNum(data.iTeamRank);
        lbRank.text = CommonTextData.I.getLeagueNameText((int)data.eGamesType, data.iGamesLevel, data.iGamesNode, data.iNationId,string.Empty);
        lbSeason.text = data.iSeasonYear+"-"+data.iSeasonWeek+CommonTextData.I.getGameText(101);
    }
}
