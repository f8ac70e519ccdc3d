/*
 * Fills a player ranking popup with either the goal ranking or the assist ranking from
 * GameInfo.Instance. OnShowGoal and OnShowAssist both call SetPlayerRank. It checks the matching
 * checkbox and sets the header label's string id. It then writes one row per ranked player, up to
 * the number of row objects, and places small cards for the top three in the card slots.
 */
using UnityEngine;
using System.Collections.Generic;


public class PopupPlayerRank : MonoBehaviour 
{
	public GameObject[] goListPlayerInfo;
	public GameObject goSmallCard;
	public Transform[] trSmallCard;
	public UILabel lbGoal;

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Rows past the end of the ranking keep whatever they showed before, but every card slot is
	/// cleared before new cards are placed.
	/// </summary>
	public void SetPlayerRank(bool isGoal)
	{
		Transform check_contents = this.gameObject.transform.FindChild("check_contents");
		UICheckbox[] checklist = check_contents.GetComponentsInChildren<UICheckbox>(true);

		List<CommonUILeagueCenter.S_PlayerRanking_V2> listRank;
		if (isGoal)
		{
			listRank = GameInfo.Instance.listGoalPlayerRanking;
			checklist[0].Set(true);
			lbGoal.StringID = 65298;
		}
		else
		{
			listRank = GameInfo.Instance.listAssistPlayerRanking;
			checklist[1].Set(true);
			lbGoal.StringID = 65299;
		}

		int nIndex = 0;
		foreach (CommonUILeagueCenter.S_PlayerRanking_V2 rank in listRank)
		{
			// Players beyond the last row object are skipped. continue lets the loop finish
			// without writing anything more.
			if (nIndex >= goListPlayerInfo.Length)
				continue;

			// 순위
			Transform tr = goListPlayerInfo[nIndex].transform.FindChild("lb_rank");
			if (tr != null)
			{
				// Rank is list position plus one, so the list is taken to be already ordered.
				tr.GetComponent<UILabel>().text = (1 + nIndex).ToString();
			}
			
			// 선수 이름
			tr = goListPlayerInfo[nIndex].transform.FindChild("lb_playerName");
			if (tr != null)
			{
				tr.GetComponent<UILabel>().text = new string(rank.strPlayerName);
			}
			
			// 코스트
			tr = goListPlayerInfo[nIndex].transform.FindChild("lb_level");
			if (tr != null)
			{
				tr.GetComponent<UILabel>().text = rank.iCostLevel.ToString();
			}
			
			// 팀명
			tr = goListPlayerInfo[nIndex].transform.FindChild("lb_clubIni");
			if (tr != null)
			{
				tr.GetComponent<UILabel>().text = new string(rank.strTeamName);
			}
			
			// 포지션
			tr = goListPlayerInfo[nIndex].transform.FindChild("sprPosition");
			if (tr != null)
			{
				tr.GetComponent<UISprite>().spriteName = UIFcmSmallCard.getSpritePosition(rank.eBestPosAbType);
			}

			// 포인트
			tr = goListPlayerInfo[nIndex].transform.FindChild("lb_point");
			if (tr != null)
			{
				tr.GetComponent<UILabel>().text = rank.iRankingValue.ToString();
			}

			nIndex++;
		}

		for (int i = 0; i < trSmallCard.Length; ++i)
		{
			AMisc.ClearTransform(trSmallCard[i]);
		}

		// The top three get cards (fewer when the list is shorter), so trSmallCard must hold at
		// least three slots.
		for (int i = 0; i < 3 && i < listRank.Count; i++ )
		{
			GameObject goCardTemp = Instantiate(goSmallCard) as GameObject;
			Transform paTemp = trSmallCard[i];
			goCardTemp.transform.parent = paTemp;
			goCardTemp.transform.localPosition = Vector3.zero;
			goCardTemp.transform.localScale = Vector3.one;
			
			UIFcmTeamSmallCard script = goCardTemp.GetComponent<UIFcmTeamSmallCard>();
			
			// Here setIconPlayerInfo receives a ranking entry, while PopupMatchResult passes it a
			// match player entry.
			script.setIconPlayerInfo(listRank[i]);
		}


	}
	
	public void OnShowGoal()
	{
		SetPlayerRank(true);	
	}
	
	public void OnShowAssist()
	{
		SetPlayerRank(false);
	}
}
