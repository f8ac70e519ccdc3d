/*
 * Shows a ranking-league match notice. It fills the opponent's name, ranking points, rank and
 * local match time from a ranking game record. The match is also inserted into
 * GameInfo.Instance.listGameSchedule in time order. OnReqTeamInfo later opens the team-info popup
 * for the opponent remembered here.
 */
using UnityEngine;

public class Popup_Alram_Common : MonoBehaviour {
	public UILabel lbMSG;
    public UILabel lbTeamName;
    public UILabel lbSchedule;
    public UILabel lbRankingScore;
    /// <summary>
    /// Opponent team ID set by SetRankingData. Zero means no ranking data has been set yet.
    /// </summary>
    int m_nTeamID = 0;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void SetMessge(string sMsg) {
		lbMSG.text = sMsg;
	}

    public void SetMessge(int StringID)
    {
       // Sets a text ID on the label, not literal text.
       lbMSG.StringID = StringID;
    }

    public void SetRankingData(UIUFG.S_UFG_Ranking_GameInfo stGameInfo)
    {
        // Whichever side is not the player's own team is the opponent. If teamId[0] is the
        // player's team, index 1 is read, otherwise index 0.
        int nOpTeam = (stGameInfo.teamId[0] == GameInfo.Instance.stInitMyTeam.iTeamId ? 1 : 0);
        int iPoint = stGameInfo.rankingPoint[nOpTeam];
        int iRank = stGameInfo.rank[nOpTeam];
        string sTeamName = (nOpTeam == 0 ? new string(stGameInfo.teamName1) : new string(stGameInfo.teamName2));

        m_nTeamID = stGameInfo.teamId[nOpTeam];

        System.DateTime sdayNext = stGameInfo.matchTime.GetDateTime();
        // The match time is shifted by CommonBase.TimeOffset hours before it is shown.
        sdayNext = sdayNext.AddHours(CommonBase.TimeOffset);
        lbSchedule.text = string.Format(CommonTextData.I.getGameText(65073), sdayNext.Month, sdayNext.Day, sdayNext.Hour, sdayNext.Minute);
        lbTeamName.text = sTeamName;
        lbRankingScore.text = string.Format(CommonTextData.I.getGameText(65072), iPoint, iRank);

        lbMSG.text = CommonTextData.I.getGameText(65161);
        
        CommonUIMain.S_Main_GamesSchedule_V2 sNewGames = new CommonUIMain.S_Main_GamesSchedule_V2();
        sNewGames.eGamesType = FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_RANKINGLEAGUE;
        sNewGames.enMatchResult = FCMGameCommon.E_MatchResult.MATCH_RESULT_NONE;
        sNewGames.enMatchResultType = FCMGameCommon.E_MatchResultType.MATCH_RESULT_TYPE_NONE;
        sNewGames.enOppTeamGamesType = FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_RANKINGLEAGUE;

        sNewGames.timeMatch = stGameInfo.matchTime;
        System.DateTime sdayMatch = sNewGames.timeMatch.GetDateTime();

        // The entry goes in front of the first later match so the schedule stays in time order; if
        // no later match exists, or the list is empty, it is added at the end.
        bool bInserted = false;
        for (int i = 0; i < GameInfo.Instance.listGameSchedule.Count; ++i)
        {
            CommonUIMain.S_Main_GamesSchedule_V2 stGameSchedule = GameInfo.Instance.listGameSchedule[i];
            // The comparison is strict, so a new match at the same time as an existing one is
            // placed after it.
            if (sdayMatch.Ticks < stGameSchedule.timeMatch.GetDateTime().Ticks)
            {
                GameInfo.Instance.listGameSchedule.Insert(i, sNewGames);
                bInserted = true;
                break;
            }
        }
        if (!bInserted)
        {
            GameInfo.Instance.listGameSchedule.Add(sNewGames);
        }
    }


    void OnReqTeamInfo(GameObject go)
    {
        // Before any ranking data is set there is no opponent, so the request is ignored.
        if (m_nTeamID == 0)
        {
            return;
        }

        PopupManager.popupTeamInfo(m_nTeamID);
    }
}
