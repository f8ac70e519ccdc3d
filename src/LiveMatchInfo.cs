/*
 * Fills the match stats panel from a scoreboard reply. setInfoData writes nine stats per side into
 * the left and right label arrays. It then rebuilds both goal grids with one row per scorer and an
 * extra row per assist. OnShowGoalInfoList configures each row, and assist rows swap the time and
 * ball icon for a shoe icon.
 */
using UnityEngine;
using static vsmDetailTactics;
public class LiveMatchInfo : MonoBehaviour
{
	public UILabel[] lbLeftInfo;
	public UILabel[] lbRightInfo;
	public UIGrid gridLeft;
	public UIGrid gridRight;
	public GameObject refGoalList;
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	public void setInfoData(vsmDetailTactics.GSIM_MOBILE_REPLAY_SCORE_BOARD_T Info)
	{
		for (int i = 0; i < 2; i++)
		{
			// i 0 is the left team and 1 the right; label slots 0 to 8 follow the order of the
			// lines below.
			UILabel[] lbInfo = i == 0 ? lbLeftInfo : lbRightInfo;
			lbInfo[0].text = Info.iShoot[i].ToString();
			lbInfo[1].text = Info.iShootOnTarget[i].ToString();
			// Possession is shown as this side's share of both values, computed by CalTeamShare.
			lbInfo[2].text = PopupMatchResult.CalTeamShare(Info.iPossession[i], Info.iPossession[0], Info.iPossession[1]).ToString();
			lbInfo[3].text = Info.iCorner[i].ToString();
			lbInfo[4].text = Info.iFreekick[i].ToString();
			lbInfo[5].text = Info.iFoul[i].ToString();
			lbInfo[6].text = Info.iPassTry[i].ToString();
			lbInfo[7].text = Info.iPassSucc[i].ToString();
			lbInfo[8].text = Info.iYellowCard[i].ToString();
		}


		// Both grids are emptied so a repeated reply replaces the goals rather than appending to
		// them.
		AMisc.ClearTransform(gridLeft.transform);
		AMisc.ClearTransform(gridRight.transform);

		for (int i=0;(i<Info.sScoreInfo.Length); i++)
		{
			// Entries with scorer 0 are skipped; teamID 0 goes to the left grid and any other to
			// the right.
			if (Info.sScoreInfo[i].iScorer != 0)
			{
				UIGrid goGrid = Info.sScoreInfo[i].teamID == 0 ? gridLeft : gridRight;
				GameObject goList = Instantiate(refGoalList) as GameObject;
				AMisc.SetAttach(goGrid.transform, goList.transform, 0.0f, 1.0f);
				CFCMPlayerInfo player = LiveMatchProcess.I.getPlayer(Info.sScoreInfo[i].iScorer);
				OnShowGoalInfoList(goList, Info.sScoreInfo[i], player);
				// The assist row is added right after its goal row, in the same grid.
				if (Info.sScoreInfo[i].iAssist != 0)
				{
					GameObject goList2 = Instantiate(refGoalList) as GameObject;
					AMisc.SetAttach(goGrid.transform, goList2.transform, 0.0f, 1.0f);
					CFCMPlayerInfo player2 = LiveMatchProcess.I.getPlayer(Info.sScoreInfo[i].iAssist);
					OnShowGoalInfoList(goList2, Info.sScoreInfo[i], player2, true);
				}
				goGrid.Reposition();
			}
		}
	}

	private void OnShowGoalInfoList(GameObject goList, GSIM_MOBILE_REPLAY_SCORE_INFO_T GoalInfo, CFCMPlayerInfo Player, bool bAssist = false)
	{
		Transform trPlayerName = goList.transform.FindChild("lb_playerName");
		if (trPlayerName != null && Player != null)
		{
			// Player comes from getPlayer, which can return null as in SetBroadCast; here it is
			// checked before use.
			trPlayerName.GetComponent<UILabel>().text = new string(Player.name);
		}

		trPlayerName = goList.transform.FindChild("lb_goalTime");
		if (trPlayerName != null)
		{
			// Assist rows hide the time label, and the icons below show a ball for goals and a
			// shoe for assists.
			trPlayerName.gameObject.SetActive(!bAssist);
			// Time prints as minute, apostrophe, second: 45 and 3 give 45'3.
			trPlayerName.GetComponent<UILabel>().text = string.Format("{0}'{1}", GoalInfo.iMin, GoalInfo.iSec);
		}
		trPlayerName = goList.transform.FindChild("sprPosition");
		if (trPlayerName != null && Player != null)
		{
			trPlayerName.GetComponent<UISprite>().spriteName = UIFcmSmallCard.getSpritePosition((FCMGameCommon.E_PlayerPosAbType)(Player.posBest));
		}

		trPlayerName = goList.transform.FindChild("sprite_line_white");
		if (trPlayerName != null)
		{
			trPlayerName.gameObject.SetActive(false);
		}

		trPlayerName = goList.transform.FindChild("sprite_icon_ball");
		if (trPlayerName != null)
		{
			trPlayerName.gameObject.SetActive(!bAssist);
		}

		trPlayerName = goList.transform.FindChild("sprite_icon_shoe");
		if (trPlayerName != null)
		{
			trPlayerName.gameObject.SetActive(bAssist);
		}
	}
}
