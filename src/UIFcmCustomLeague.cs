/*
 * Fills the player's own friendly-league summary from a ranking record plus the remaining match
 * count; a rank of 0 or below shows "-".
 */
using UnityEngine;

public class UIFcmCustomLeague : MonoBehaviour {
	public UILabel lb_myRank;
	public UILabel lb_currentMatch;
	public UILabel lb_num_point;
	public UILabel lb_num_win;
	public UILabel lb_num_draw;
	public UILabel lb_num_lose;
	public UILabel lb_num_percent;

	public void setMyInfo(int mRemain, CommonUILeagueCenter.S_FriendlyRankingList_V2 _stRealTimeMyRank) {
		lb_myRank.text = (_stRealTimeMyRank.iRank > 0)? _stRealTimeMyRank.iRank.ToString() + CommonTextData.I.getGameText(128) : "-";
		lb_currentMatch.text = mRemain.ToString();
		lb_num_point.text = _stRealTimeMyRank.iRankingPoint.ToString();
		lb_num_win.text = _stRealTimeMyRank.iWin.ToString();
		lb_num_draw.text = _stRealTimeMyRank.iDraw.ToString();
		// Losses are not in the record and are derived: 10 games with 6 wins and 1 draw give 3.
		lb_num_lose.text = (_stRealTimeMyRank.iGames - (_stRealTimeMyRank.iWin + _stRealTimeMyRank.iDraw)).ToString();

		string _percentStr = "0";
		// The games check avoids dividing by zero; 6 wins in 10 games shows 60.00%.
		if(_stRealTimeMyRank.iGames > 0 )
			_percentStr = ((float)_stRealTimeMyRank.iWin/(float)_stRealTimeMyRank.iGames*100f).ToString("N2");
		lb_num_percent.text = _percentStr + "%";
	}
}
