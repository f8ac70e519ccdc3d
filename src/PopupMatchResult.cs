/*
 * Fills a four-tab match result popup from the GameInfo.MatchResult.I singleton, which keeps
 * per-team data at index 0 and 1 for results, goals, players and team colors. OnChangeTap picks a
 * tab handler, stores it in _ShowTab and runs it. OnChangeTeam flips miSelectTeam between 0 and 1
 * and runs the same handler again, so the player and lineup tabs redraw for the other team. The
 * game info and goal tabs are built once and then skipped through m_bSet flags; OnEnable clears
 * these flags so the popup rebuilds the tabs when it is shown again. SetData checks the first
 * subtab box and builds the game info tab.
 */
using UnityEngine;

public class PopupMatchResult : MonoBehaviour 
{
	public GameObject[] goGroupInfo;
	public GameObject[] goGroupTeamColor;
	public UILabel[] lbScore;
	public UILabel lbPoint;
	public UILabel[] lbPkScoreLabel;

	public UILabel[] lbClubNameTap2;

	public GameObject goGoalInfo;
	public UIGrid[] gridGoalInfo;

	public UILabel[] lbClubNameTap3;

	public UIGrid gridPlayerInfo;
	public GameObject goPlayerInfo;

	public UILabel[] lbClubNameTap4;

	public GameObject goPlayerCard;
	public Transform _trFormationGK;
	public Transform[] _arrtrFormationFW;
	public Transform[] _arrtrFormationAM;
	public Transform[] _arrtrFormationMF;
	public Transform[] _arrtrFormationDM;
	public Transform[] _arrtrFormationDF;

	public GameObject _goResEmblem;
	public Transform[] _trEmblem;

	public UITexture[] atexTeamColor;

	/// <summary>
	/// Holds the handler of the open tab, so OnChangeTeam can redraw it without knowing which tab
	/// it is.
	/// </summary>
	delegate void ShowTab();
	ShowTab _ShowTab;

	const int MAX_TAP = 4;
	/// <summary>
	/// Built flags indexed by EPopupMatchResultTap. Only the GameInfo and MemberInfo slots are used
	/// here, and the MemberInfo slot guards the goal tab, not the player tab.
	/// </summary>
	bool[] m_bSet = new bool[MAX_TAP];
	/// <summary>
	/// Possession percentages of team 0 and team 1. OnShowGameInfo fills them before its label loop
	/// reads them.
	/// </summary>
	int[] Possesion = new int[2];

	/// <summary>
	/// Team (0 or 1) shown by the player and lineup tabs; it indexes dicPlayer and dicResult.
	/// </summary>
	int miSelectTeam = 0;
	static bool bFirst = false;

	/// <summary>
	/// Returns Share as a percentage of nTeam1 + nTeam2, rounded half up to an int. Example: Share
	/// 2 of total 3 gives 66.67, which truncates to 66; since 66.67 &gt;= 66.5 the result becomes
	/// 67. A Share of zero or below returns 0 before any division. Two teams' values can total more
	/// than 100: 3 and 5 of 8 give 37.5 and 62.5, which round to 38 and 63.
	/// </summary>
	public static int CalTeamShare(int Share, int nTeam1, int nTeam2)
	{
		if (Share <= 0)
			return 0;

		int nTeamIncludeCalCount = 0;
		int iPercentage1 = 0;
		float fSitePercentage1 = 0;
		float fPercentage1 = 0;

		nTeamIncludeCalCount = nTeam1 + nTeam2;
		fPercentage1 = (float)Share / (float)nTeamIncludeCalCount;
		fPercentage1 *= 100f;

		iPercentage1 = (int)fPercentage1;
		// The exact value is compared with the truncated value plus 0.5 to decide whether to round
		// up.
		fSitePercentage1 = iPercentage1 + 0.5f;

		if (fPercentage1 >= fSitePercentage1)
		{
			iPercentage1++;
		}
		else
		{
			iPercentage1 += 0;
		}
		return iPercentage1;
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Runs each time the popup is enabled. Clearing both flags makes the next OnShowGameInfo and
	/// OnShowGoalInfo rebuild from the current match result instead of returning early.
	/// </summary>
	void OnEnable()
	{
		m_bSet[(int)EPopupMatchResultTap.GameInfo] = false;
		m_bSet[(int)EPopupMatchResultTap.MemberInfo] = false;
	}

	/// <summary>
	/// Checks the first checkbox under pl_subtap and builds the game info tab directly. It does not
	/// go through OnChangeTap, so _ShowTab is not set here.
	/// </summary>
	public void SetData()
	{
		Transform pl_subtap = this.gameObject.transform.FindChild("pl_subtap");
		UICheckbox[] checklist = pl_subtap.GetComponentsInChildren<UICheckbox>(true);
		checklist[0].Set(true);

		OnShowGameInfo();
	}

	/// <summary>
	/// Chooses the tab from the clicked object's ToString(), which for a Unity object contains its
	/// name, by looking for 01 to 04. The team selection resets to the first team on every tab
	/// change.
	/// </summary>
	void OnChangeTap(GameObject go)
	{
		miSelectTeam = 0;

		Transform pl_subtap = null;

		if (go.ToString().Contains("01"))
		{
			_ShowTab = OnShowGameInfo;
		}
		else if (go.ToString().Contains("02"))
		{
			_ShowTab = OnShowGoalInfo ;
		}
		else if (go.ToString().Contains("03"))
		{
			_ShowTab = OnShowPlayerInfo;
			// The player and lineup tabs have their own team subtabs. Checking the first one keeps
			// that box in step with miSelectTeam being reset to 0.
			pl_subtap = this.gameObject.transform.FindChild("pl_tab_03");
		}
		else if (go.ToString().Contains("04"))
		{
			_ShowTab = OnShowTeamInfo;
			pl_subtap = this.gameObject.transform.FindChild("pl_tab_04");
		}
		
		if(pl_subtap != null)
		{
			UICheckbox[] checklist = pl_subtap.GetComponentsInChildren<UICheckbox>(true);
			checklist[0].Set(true);
		}

		// If the name matches none of 01 to 04, _ShowTab keeps the handler it already held.
		_ShowTab.Invoke();
	}

	/// <summary>
	/// Toggles between team 0 and team 1 and reruns the open tab's handler. Only the player and
	/// lineup tabs read miSelectTeam; the game info and goal tabs return early once their flags are
	/// set.
	/// </summary>
	void OnChangeTeam()
	{
		if (miSelectTeam == 0)
			miSelectTeam = 1;
		else if (miSelectTeam == 1)
			miSelectTeam = 0;

		_ShowTab.Invoke();
	}

	/// <summary>
	/// Builds the stats tab for both teams in one pass. goGroupInfo[i] is filled from dicResult[i],
	/// so goGroupInfo, lbScore, lbPkScoreLabel and _trEmblem must follow the same team order 0, 1.
	/// </summary>
	void OnShowGameInfo()
	{
		if (m_bSet[(int)EPopupMatchResultTap.GameInfo] == true)
			return;

		int nIndex = 0;
		
		// Stays 0 unless the loop below finds the local team (stInitMyTeam) with a positive
		// income.
		lbPoint.text = "0";

		// Both teams use the combined possession as the total, so possession values of 60 and 40
		// give 60% and 40%.
		Possesion[0] = CalTeamShare(GameInfo.MatchResult.I.dicResult[0].iPoss,
									GameInfo.MatchResult.I.dicResult[0].iPoss,
									GameInfo.MatchResult.I.dicResult[1].iPoss);
		Possesion[1] = CalTeamShare(GameInfo.MatchResult.I.dicResult[1].iPoss,
									GameInfo.MatchResult.I.dicResult[0].iPoss,
									GameInfo.MatchResult.I.dicResult[1].iPoss);
		
		foreach (GameObject GroupInfo in goGroupInfo)
		{
			Transform tr;

			tr = GroupInfo.transform.FindChild("lb_clubName");
			if (tr != null)
			{
				tr.GetComponent<UILabel>().text = new string(GameInfo.MatchResult.I.dicResult[nIndex].strTeamName);
			}

			tr = GroupInfo.transform.FindChild("lb_num_01shooting");
			if (tr != null)
			{
				tr.GetComponent<UILabel>().text = GameInfo.MatchResult.I.dicResult[nIndex].iShoot.ToString();
			}

			tr = GroupInfo.transform.FindChild("lb_num_02sot");
			if (tr != null)
			{
				tr.GetComponent<UILabel>().text = GameInfo.MatchResult.I.dicResult[nIndex].iShootot.ToString();
			}
			
			tr = GroupInfo.transform.FindChild("lb_num_03bpr");
			if (tr != null)
			{
				tr.GetComponent<UILabel>().text = Possesion[nIndex].ToString() + "%";
			}

			tr = GroupInfo.transform.FindChild("lb_num_04conerKick");
			if (tr != null)
			{
				tr.GetComponent<UILabel>().text = GameInfo.MatchResult.I.dicResult[nIndex].iCornerkick.ToString();
			}
			
			tr = GroupInfo.transform.FindChild("lb_num_05freeKick");
			if (tr != null)
			{
                tr.GetComponent<UILabel>().text = GameInfo.MatchResult.I.dicResult[nIndex].iFreekick.ToString();
			}
			
			tr = GroupInfo.transform.FindChild("lb_num_06penalty");
			if (tr != null)
			{
                tr.GetComponent<UILabel>().text = GameInfo.MatchResult.I.dicResult[nIndex].iPenaltykick.ToString();
			}
			
			tr = GroupInfo.transform.FindChild("lb_num_07passAttempted");
			if (tr != null)
			{
                tr.GetComponent<UILabel>().text = GameInfo.MatchResult.I.dicResult[nIndex].iPasstry.ToString();
			}
			
			tr = GroupInfo.transform.FindChild("lb_num_08succeedPass");
			if (tr != null)
			{
                tr.GetComponent<UILabel>().text = GameInfo.MatchResult.I.dicResult[nIndex].iPass.ToString();
			}
			
			tr = GroupInfo.transform.FindChild("lb_num_09yellowCard");
			if (tr != null)
			{
				// Yellow cards always show 0; no field is read for them.
				tr.GetComponent<UILabel>().text = "0";
			}

			lbScore[nIndex].text = GameInfo.MatchResult.I.dicResult[nIndex].iGoal.ToString();
            
			if (GameInfo.Instance.stInitMyTeam.iTeamId == GameInfo.MatchResult.I.dicResult[nIndex].iTeamId)
				if (GameInfo.MatchResult.I.dicResult[nIndex].iIncome > 0)
                    lbPoint.text = GameInfo.MatchResult.I.dicResult[nIndex].iIncome.ToString("#,#");


			// Raw penalty shootout goals. Brackets are added after the loop, once it is known
			// whether either team scored in a shootout.
			lbPkScoreLabel[nIndex].text = GameInfo.MatchResult.I.dicResult[nIndex].iExtraGoal.ToString();
			// 엠블럼 처리

			AMisc.ClearTransform(_trEmblem[nIndex]);
			// A new emblem is made on each build. The slot is cleared first so repeated builds do
			// not stack emblems.
			GameObject goTemp = Instantiate(_goResEmblem) as GameObject;
			NGUITools.SetLayer(goTemp , gameObject.layer);
			AMisc.SetAttach(_trEmblem[nIndex] ,goTemp.transform);
            testEdit ed = goTemp.GetComponent<testEdit>();
            ed.setEmblemData(GameInfo.MatchResult.I.dicResult[nIndex].stTeamEmblem, 100, 100);

			int nCount = 0;
			// Colors go to atexTeamColor at 2 * nIndex + nCount: team 0 uses slots 0, 1, … and
			// team 1 starts at slot 2, so the slots stay apart only while each team has at most
			// two colors. A color id with no table entry hides its slot.
			foreach (CommonUILeagueCenter.S_MatchResultTeamColor_V2 teamcolor in GameInfo.MatchResult.I.dicTeamColor[nIndex])
			{
				CommonTableData.TeamColorData resTeamColorData = CommonTableData.I.getFindTeamColorData(teamcolor.iIteamColorId);
				if (null != resTeamColorData)
				{
					atexTeamColor[nIndex + nCount + nIndex].transform.gameObject.GetComponent<UIFcmTeamColorImg>().SetImg(resTeamColorData.iResID, teamcolor.iIteamColorEnableFlag == 0 ? false : true);
				}
				atexTeamColor[nIndex + nCount + nIndex].transform.gameObject.SetActive(resTeamColorData != null ? true : false);
				nCount++;
			}

			nIndex++;
		}
		
		// Either all three shootout labels show or all three hide. They show when either team has
		// a shootout goal.
		if (GameInfo.MatchResult.I.dicResult[0].iExtraGoal == 0 && GameInfo.MatchResult.I.dicResult[1].iExtraGoal == 0)
		{
			lbPkScoreLabel[0].gameObject.active = false;
			lbPkScoreLabel[1].gameObject.active = false;
			lbPkScoreLabel[2].gameObject.active = false;
		}
		else
		{
			lbPkScoreLabel[0].gameObject.active = true;
			lbPkScoreLabel[1].gameObject.active = true;
			lbPkScoreLabel[2].gameObject.active = true;
			// Wraps the two scores in brackets. This runs once per build, and the loop has just
			// rewritten both texts, so the brackets do not pile up.
			lbPkScoreLabel[0].text = "[ " + lbPkScoreLabel[0].text + " ";
			lbPkScoreLabel[1].text = " " + lbPkScoreLabel[1].text + " ]";
		}

		m_bSet[(int)EPopupMatchResultTap.GameInfo] = true;
	}
	
	/// <summary>
	/// Builds the goal list for both teams and is guarded by the MemberInfo flag. For each goal it
	/// looks up the scorer and the assistant in that team's dicPlayer list. It adds a scorer row,
	/// then an assist row directly below it when an assistant was found. A scorer missing from the
	/// list still gets a row, with an empty name.
	/// </summary>
	void OnShowGoalInfo()
	{
		if (m_bSet[(int)EPopupMatchResultTap.MemberInfo] == true)
			return;
		int nIndex = 0;
		
		foreach (UIGrid grid in gridGoalInfo)
		{
			// 골 정보
			AMisc.ClearTransform(grid.transform);
			
			int nListCount = 0;
			foreach (CommonUILeagueCenter.S_MatchResultGoal_V2 GoalInfo in GameInfo.MatchResult.I.dicGoal[nIndex])
			{
				GameObject goGoalInfoList = Instantiate(goGoalInfo) as GameObject;

				AMisc.SetAttach(grid.transform, goGoalInfoList.transform);
				CommonUILeagueCenter.S_MatchResultPlayer_V2 Player = null;
				CommonUILeagueCenter.S_MatchResultPlayer_V2 PlayerAssist = null;
				
				foreach (CommonUILeagueCenter.S_MatchResultPlayer_V2 player in GameInfo.MatchResult.I.dicPlayer[nIndex])
				{
					if (GoalInfo.iGoalPlayerId == player.iPlayerID)
					{
						Player = player;
					}
					// An assist id of 0 or below means no assist, so no player is matched.
					if (GoalInfo.iAssistPlayerId > 0)
					{
						if (GoalInfo.iAssistPlayerId == player.iPlayerID)
						{
							PlayerAssist = player;
						}
					}
				}
				
				OnShowGoalInfoList(goGoalInfoList, GoalInfo, Player, nListCount, nIndex);
				nListCount++;
				
				if (PlayerAssist != null)
				{
					GameObject goGoalInfoListAssist = Instantiate(goGoalInfo) as GameObject;
					AMisc.SetAttach(grid.transform, goGoalInfoListAssist.transform);

					// nListCount counts rows, not goals, so the alternating stripe continues
					// across assist rows.
					OnShowGoalInfoList(goGoalInfoListAssist, GoalInfo, PlayerAssist, nListCount, nIndex, true);
					nListCount++;
				}
			}
			
			lbClubNameTap2[nIndex].text = new string(GameInfo.MatchResult.I.dicResult[nIndex].strTeamName);
			grid.Reposition();
			
			nIndex++;
		}

		m_bSet[(int)EPopupMatchResultTap.MemberInfo] = true;
	}
	
	/// <summary>
	/// Fills one goal row. An assist row hides the time and the ball icon and shows the shoe icon.
	/// Stripes alternate on nList + nIndex: team 0's first row (0 + 0) shows the stripe, while team
	/// 1's first row (0 + 1) does not.
	/// </summary>
	void OnShowGoalInfoList(GameObject goList, CommonUILeagueCenter.S_MatchResultGoal_V2 GoalInfo, CommonUILeagueCenter.S_MatchResultPlayer_V2 Player, int nList, int nIndex, bool bAssist = false)
	{
		Transform tr;
		
		tr = goList.transform.FindChild("lb_playerName");
		if (tr != null)
		{
			tr.GetComponent<UILabel>().text = Player != null ? new string(Player.strPlayerName) : "";
		}
		
		tr = goList.transform.FindChild("lb_goalTime");
		if (tr != null)
		{
			tr.gameObject.SetActive(!bAssist);
			// Minutes and seconds are shown without zero padding, e.g. 45 and 7 give 45'7.
			tr.GetComponent<UILabel>().text = string.Format("{0}'{1}", GoalInfo.iTimeMin, GoalInfo.iTimeSec);
		}

		tr = goList.transform.FindChild("sprPosition");
		if (tr != null && Player != null)
		{
			tr.GetComponent<UISprite>().spriteName = UIFcmSmallCard.getSpritePosition(Player.eStartingBestPosAbType);
		}

		tr = goList.transform.FindChild("sprite_line_white");
		if (tr != null)
		{
			tr.gameObject.SetActive((nList + nIndex) % 2 == 0);
		}

		tr = goList.transform.FindChild("sprite_icon_ball");
		if (tr != null)
		{
			tr.gameObject.SetActive(!bAssist);
		}

		tr = goList.transform.FindChild("sprite_icon_shoe");
		if (tr != null)
		{
			tr.gameObject.SetActive(bAssist);
		}
	}
	
	/// <summary>
	/// Rebuilds the player stats list for miSelectTeam on every call, with no built flag, so a team
	/// toggle always redraws it. Each row is parented to the grid and reset to zero position and
	/// unit scale before Reposition lays the rows out.
	/// </summary>
	void OnShowPlayerInfo()
	{
		AMisc.ClearTransform(gridPlayerInfo.transform);
		
		int nIndex = 0;
		foreach (CommonUILeagueCenter.S_MatchResultPlayer_V2 Player in GameInfo.MatchResult.I.dicPlayer[miSelectTeam])
		{
			GameObject goPlayerInfoList = Instantiate(goPlayerInfo) as GameObject;
			
			goPlayerInfoList.transform.parent = gridPlayerInfo.transform;
			goPlayerInfoList.transform.localPosition = Vector3.zero;
			goPlayerInfoList.transform.localScale = Vector3.one;
			
			Transform tr;
			
			tr = goPlayerInfoList.transform.FindChild("lbplayerName");
			if (tr != null)
			{
				tr.GetComponent<UILabel>().text = new string(Player.strPlayerName);
			}
			
			tr = goPlayerInfoList.transform.FindChild("lbgoal");
			if (tr != null)
			{
				tr.GetComponent<UILabel>().text = Player.iGoal.ToString();
			}
			
			tr = goPlayerInfoList.transform.FindChild("lbassist");
			if (tr != null)
			{
				tr.GetComponent<UILabel>().text = Player.iAssist.ToString();
			}
			
			tr = goPlayerInfoList.transform.FindChild("lbshooting");
			if (tr != null)
			{
				// Shots on target over total shots, e.g. 2/5.
				tr.GetComponent<UILabel>().text = string.Format("{0}/{1}", Player.iShootot, Player.iShoot);
			}
			
			tr = goPlayerInfoList.transform.FindChild("lbpoint");
			if (tr != null)
			{
				// N1 formats the rating with one decimal place.
				tr.GetComponent<UILabel>().text = Player.fPoint.ToString("N1");
			}
			tr = goPlayerInfoList.transform.FindChild("lbinout");
			if (tr != null)
			{
				// Minutes the player was substituted in and substituted out.
				tr.GetComponent<UILabel>().text = string.Format("{0}/{1}", Player.iSubinMin, Player.iSuboutMin);
			}

			tr = goPlayerInfoList.transform.FindChild("sprposition");
			if (tr != null)
			{
				tr.GetComponent<UISprite>().spriteName = UIFcmSmallCard.getSpritePosition(Player.eStartingBestPosAbType);
			}

			tr = goPlayerInfoList.transform.FindChild("sprite_line_white");
			if (tr != null)
			{
				tr.gameObject.SetActive(nIndex % 2 == 0);
			}

			nIndex++;
		}

		gridPlayerInfo.Reposition();
		
		lbClubNameTap3[0].text = new string(GameInfo.MatchResult.I.dicResult[0].strTeamName);
		lbClubNameTap3[1].text = new string(GameInfo.MatchResult.I.dicResult[1].strTeamName);
	}

	/// <summary>
	/// Empties the keeper slot and the first five slots of each line, so each line array needs at
	/// least five transforms.
	/// </summary>
	void initLineupPosition()
	{
		AMisc.ClearTransform(_trFormationGK);
		for (int i = 0; i < 5; ++i)
		{
			AMisc.ClearTransform(_arrtrFormationFW[i]);
			AMisc.ClearTransform(_arrtrFormationAM[i]);
			AMisc.ClearTransform(_arrtrFormationMF[i]);
			AMisc.ClearTransform(_arrtrFormationDM[i]);
			AMisc.ClearTransform(_arrtrFormationDF[i]);
		}
	}

	/// <summary>
	/// Maps a formation line and horizontal position to a slot transform. The int value of eHori is
	/// used directly as the array index, and a line not listed in the switch returns null.
	/// </summary>
	Transform getLineUpPosition(vsmMatchFormation.EFmtLocVertical eVert, vsmMatchFormation.EFmtLocHorizontal eHori)
	{
		int hori = (int)eHori;

		Transform trPos = null;

		switch (eVert)
		{
			case vsmMatchFormation.EFmtLocVertical.eFmtLocVerticalMF:
				trPos = _arrtrFormationMF[hori].transform;
				break;
			case vsmMatchFormation.EFmtLocVertical.eFmtLocVerticalAM:
				trPos = _arrtrFormationAM[hori].transform;
				break;
			case vsmMatchFormation.EFmtLocVertical.eFmtLocVerticalDF:
				trPos = _arrtrFormationDF[hori].transform;
				break;
			case vsmMatchFormation.EFmtLocVertical.eFmtLocVerticalDM:
				trPos = _arrtrFormationDM[hori].transform;
				break;
			case vsmMatchFormation.EFmtLocVertical.eFmtLocVerticalFW:
				trPos = _arrtrFormationFW[hori].transform;
				break;
			case vsmMatchFormation.EFmtLocVertical.eFmtLocVerticalGK:
				trPos = _trFormationGK;
				break;
		}

		return trPos;
	}

	/// <summary>
	/// Draws the selected team's starting lineup. It clears every slot, decodes the team's starting
	/// formation, then places a small card for each player with a starting index below 11 at the
	/// slot named by that index's loc_normal entry. Clearing first means switching teams replaces
	/// the cards instead of adding to them.
	/// </summary>
	void OnShowTeamInfo()
	{
		initLineupPosition();

		vsmMatchFormation.FmtFormation fmtFormation = AMisc.FmtDecodeFormation(
				GameInfo.MatchResult.I.dicResult[miSelectTeam].abyStartingFormationTextEncoded, false);

		foreach (CommonUILeagueCenter.S_MatchResultPlayer_V2 player in GameInfo.MatchResult.I.dicPlayer[miSelectTeam])
		{
			// Only starting indexes 0 to 10 get a card; higher ones are skipped.
			if (player.iStartingTeamFormtIndex >= 11)
				continue;

			GameObject goTemp = Instantiate(goPlayerCard) as GameObject;
			vsmMatchFormation.FmtLocation loc = fmtFormation.loc_normal[player.iStartingTeamFormtIndex];
			Transform trPos = getLineUpPosition(loc.line, loc.seq);
			
			goTemp.transform.parent = trPos;
			goTemp.transform.localPosition = Vector3.zero;
			goTemp.transform.localScale = Vector3.one;
			
			UIFcmTeamSmallCard script = goTemp.GetComponent<UIFcmTeamSmallCard>();
			
			script.setIconPlayerInfo(player);
					   
		}

		lbClubNameTap4[0].text = new string(GameInfo.MatchResult.I.dicResult[0].strTeamName);
		lbClubNameTap4[1].text = new string(GameInfo.MatchResult.I.dicResult[1].strTeamName);
	}
}
