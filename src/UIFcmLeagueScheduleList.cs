/*
 * Fills one schedule row from a competition match record: the league name, the opponent, a round
 * label such as 3R-2 for round 3 match 2, and a time formatted with a pattern from the game text
 * table. setMatchState then picks the state sprite, the score and the bonus-card button.
 */
using UnityEngine;
using static FCMGameCommon;

public class UIFcmLeagueScheduleList : MonoBehaviour {
	public UILabel _lbOppTeamName;
	public UILabel _lbLeagueName;
	public UILabel _lbRound;
	public UILabel _lbTime;
	public UILabel _lbScore;
	public UISprite _spriteState;
	public UIImageButton _btnBonusCard;
	
	public void setLeagueScheduleList(PacketStruct.stCompetitionMatchSchedule matchSchedule) {
		_lbLeagueName.text = CommonTextData.I.getNextMatchText((int)matchSchedule.eGamesType);
		_lbOppTeamName.text = matchSchedule.strOppTeamName;
		_lbRound.text = string.Format("{0}R-{1}", matchSchedule.iRoundNum, matchSchedule.iMatchNum);
		_lbTime.text = matchSchedule.timeMatch.ToString(CommonTextData.I.getGameText(65043));
		setMatchState(matchSchedule);
	}
	
	/// <summary>
	/// Place id 0 gives H for the left-side team and A otherwise; any other id gives N.
	/// </summary>
	private string getMatchPlace(int nMatchPlaceId, int nIsLeftSideTeam) {
		if (nMatchPlaceId == 0) {
			return (nIsLeftSideTeam == 0) ? "A" : "H";
		}
		return "N";
	} 
	
	/// <summary>
	/// A finished match shows its result sprite and a goals:conceded score such as 2:1, a live one
	/// shows the live sprite, and an unplayed one hides the sprite and offers the bonus card
	/// button. Other states leave the row unchanged.
	/// </summary>
	private void setMatchState(PacketStruct.stCompetitionMatchSchedule matchSchedule) {
		switch (matchSchedule.eMatchState)
		{
		case CommonLeagueServer.E_MatchState.MATCH_STATE_FINISHED:
			_spriteState.enabled = true;
			_spriteState.spriteName = getSpriteResult(matchSchedule.eMatchResult);
			_lbScore.text = matchSchedule.iGoal.ToString() + ":" + matchSchedule.iConc.ToString();
			_btnBonusCard.gameObject.SetActive(false);
			break;
		case CommonLeagueServer.E_MatchState.MATCH_STATE_PLAYING:
			_spriteState.enabled = true;
			_spriteState.spriteName = "panel_live";
			_lbScore.text = string.Empty;
			_btnBonusCard.gameObject.SetActive(false);
			break;
		case CommonLeagueServer.E_MatchState.MATCH_STATE_NON:
			_spriteState.enabled = false;
			_lbScore.text = string.Empty;
			_btnBonusCard.gameObject.SetActive(true);
			break;
		}
	}
	
	/// <summary>
	/// An unmatched result returns just the prefix.
	/// </summary>
	private string getSpriteResult(E_MatchResult matchResult) {
		string strResult = "panel_";
		switch (matchResult) {
			case E_MatchResult.MATCH_RESULT_WIN:
				strResult += "win";
			break;
			case E_MatchResult.MATCH_RESULT_DRAW:
				strResult += "draw";
			break;
			case E_MatchResult.MATCH_RESULT_LOSE:
				strResult += "lose";
			break;
		}
		return strResult;
	}
}
