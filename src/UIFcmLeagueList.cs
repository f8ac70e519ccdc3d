/*
 * Fills one row of a league standings table and picks its markers. setLeagueList copies the team
 * record and derives losses and goal difference. It then uses the current games schedule to choose
 * between a promotion arrow, a relegation arrow and the plain divider line. For pro league level 1
 * or world competition it also picks cup icons and a glow effect.
 */
using UnityEngine;
using static FCMGameCommon;

public class UIFcmLeagueList : MonoBehaviour {
	public UILabel _lbRank;
	public UILabel _lbTeamName;
	public UILabel _lbWin;
	public UILabel _lbDraw;
	public UILabel _lbLose;
	public UILabel _lbPoint;
	public UILabel _lbGoalDiff;
	
	public UISprite _spriteListLine;
	public UISprite sprRaise;
	public UISprite sprDemote;
	public UISprite sprCWCup;
	public UISprite sprVCup;
	public UISprite sprV2Cup;
	
	public GameObject goEffect;
	public UIImageButton btnTeamInfo;
	
	private CommonUILeagueCenter.S_lgTeam_V2 mTeamInfo = null;
	
	public void setLeagueList(CommonUILeagueCenter.S_lgTeam_V2 leagueTeam, int nLineIndex) {
		bool bCup = true;
		mTeamInfo = leagueTeam;
		_lbRank.text = leagueTeam.iTeamRank.ToString();
		_lbTeamName.text = new string(leagueTeam.strTeamName);
		if(leagueTeam.iTeamId == GameInfo.Instance.stInitMyTeam.iTeamId)
		{
			_lbTeamName.color = AMisc.SetColor(255, 195, 66);
		}
		_lbWin.text = leagueTeam.iWin.ToString();
		_lbDraw.text = leagueTeam.iDraw.ToString();
		// Derived values: 12 games with 7 wins and 2 draws give 3 losses, and 20 scored against 9
		// conceded gives 11.
		_lbLose.text = (leagueTeam.iGames - (leagueTeam.iWin + leagueTeam.iDraw)).ToString();
		_lbPoint.text = leagueTeam.iPoint.ToString();
		_lbGoalDiff.text = (leagueTeam.iGoal - leagueTeam.iConc).ToString();
		// Every cup, arrow and line marker is hidden first, so only the ones picked below end up
		// visible.
		sprCWCup.gameObject.SetActive(false);
		sprVCup.gameObject.SetActive(false);
		sprV2Cup.gameObject.SetActive(false);
		// Even rows get an opaque line and odd rows a transparent one; the line then stays hidden
		// unless a branch below turns it back on.
		_spriteListLine.alpha = getLineAlpha(nLineIndex);
		_spriteListLine.gameObject.SetActive(false);
		
		sprRaise.gameObject.SetActive(false);
		sprDemote.gameObject.SetActive(false);

		// A rank of 0 shows only the line and no effect, and returns before the team-info button
		// gets this object as its target.
		if (leagueTeam.iTeamRank == 0) 
		{	
			_spriteListLine.gameObject.SetActive(true);
			goEffect.gameObject.SetActive(false);
			return;
		}
		else
		{
			GameInfo gameInfo = GameInfo.Instance;
			// In this game type every non-computer team gets the promotion arrow, whatever its
			// rank.
			if (gameInfo.currentGamesSchedule.iGamesType == (int)E_GAMES_TYPE_T.GAMES_TYPE_ILLEGALMATCH &&
				leagueTeam.iIsComputerTeam == 0)
			{
				sprRaise.gameObject.SetActive(true);
			}
			else if (GetUpQualify((E_GAMES_TYPE_T)gameInfo.currentGamesSchedule.iGamesType,
				gameInfo.currentGamesSchedule.iGamesLevel, 
				leagueTeam.iTeamRank))
			{
				sprRaise.gameObject.SetActive(true);
			}
			else if(GetDownQualify((E_GAMES_TYPE_T)gameInfo.currentGamesSchedule.iGamesType,
				gameInfo.currentGamesSchedule.iGamesLevel,
				leagueTeam.iTeamRank))
			{
				sprDemote.gameObject.SetActive(true);
			}
			else
			{
				_spriteListLine.gameObject.SetActive(true);
			}
		
			bool bEffect = false;
			if ((int)E_GAMES_TYPE_T.GAMES_TYPE_PROLEAGUE == gameInfo.currentGamesSchedule.iGamesType &&
				1 == gameInfo.currentGamesSchedule.iGamesLevel)
			{
				// Codes 0 and 1 use the V cup and codes 2 and 3 the V2 cup; even codes are opaque
				// and odd ones half transparent, so rank 4 gives a half-transparent V cup.
				int iCommand = GetVChamsQualify(leagueTeam.iTeamRank);
				if (-1 < iCommand)
				{
					if (2 > iCommand)
					{
						sprVCup.gameObject.SetActive(true);
						
						if (0 == iCommand)
						{
							sprVCup.alpha = 1.0f;	
						}
						else 
						{
							sprVCup.alpha = 0.5f;
						}
					}
					else 
					{
						sprV2Cup.gameObject.SetActive(true);
						
						if (2 == iCommand)
						{
							sprV2Cup.alpha = 1.0f;
						}
						else 
						{
							sprV2Cup.alpha = 0.5f;
						}
					}
				}
			}
			else if ((int)E_GAMES_TYPE_T.GAMES_TYPE_COMPETITIONWORLD == gameInfo.currentGamesSchedule.iGamesType &&
				0 < leagueTeam.iTeamRank)
			{
				// Only when there are 4 national leagues do ranks 1 to 8 get the world cup icon
				// and ranks 9 to 12 the V cup.
				if (8 >= leagueTeam.iTeamRank && 4 == gameInfo.stWorldGamesInfo.nationalLeagueCount)
				{
					sprCWCup.gameObject.SetActive(true);
				}
				else if (8 < leagueTeam.iTeamRank && 12 >= leagueTeam.iTeamRank && 4 == gameInfo.stWorldGamesInfo.nationalLeagueCount)
				{
					sprVCup.gameObject.SetActive(true);
				}
			}
			
			bEffect = sprVCup.gameObject.activeSelf || sprV2Cup.gameObject.activeSelf || sprCWCup.gameObject.activeSelf == bCup;

            goEffect.gameObject.SetActive(bEffect);
		}

		btnTeamInfo.GetComponent<UIButtonMessage>().target = this.gameObject;
	}

	/// <summary>
	/// Opens the team popup for the stored team; it does nothing before setLeagueList has stored
	/// one.
	/// </summary>
	public void OnShowTeamInfo()
	{
		if(mTeamInfo != null)
		{
			PopupManager.popupTeamInfo(mTeamInfo.iTeamId);
		}
	}
	
	private float getLineAlpha(int nLineIndex) {
		int nWichLine = nLineIndex % 2;
		switch (nWichLine) {
			case 0:
				return 1.0f;
		}
		return 0.0f;
	}

	//승급 대상 찾기
	private bool GetUpQualify(E_GAMES_TYPE_T eType, int iLevel, int iRank)
	{
		// A rank qualifies when it is at or above the cutoff, and a cutoff of 0 lets no positive
		// rank through. Pro level 2 uses 4 minus half the demotion count, so a count of 4 promotes
		// ranks 1 and 2. Amateur level 1 caps its computed cutoff at 16.
		int iCheckRank = 0;

		if (eType == E_GAMES_TYPE_T.GAMES_TYPE_NATIONALLEAGUE)
		{
			iCheckRank = 0;
		}
		else if (eType == E_GAMES_TYPE_T.GAMES_TYPE_PROLEAGUE)
		{
			switch (iLevel)
			{
				case 1:
					iCheckRank = 0;
					if (GameInfo.Instance.mbOpenedNationLeague)
					{
						iCheckRank = 1;
					}
				break;
                case 2:
					iCheckRank = 4 - GameInfo.Instance.currentGamesSchedule.nationalLeagueDemotionCount / 2;
					break;
				
				case 3:
				case 4:
					iCheckRank = 4;
					break;
			}
		}
		else if (eType == E_GAMES_TYPE_T.GAMES_TYPE_AMALEAGUE)
		{
			switch (iLevel)
			{
			case 1:
				{
					int tUpQualifyRank = AmaGold_UpCalc();
					if (tUpQualifyRank > 16)
					{
						tUpQualifyRank = 16;
					}
					
					iCheckRank = tUpQualifyRank;
				}
				break;
			case 2:
			case 3:
				iCheckRank = 8;
				break;
			}
		}
		
		return (iRank <= iCheckRank);
	}
	/// <summary>
	/// Ranks below the cutoff qualify: national and pro leagues relegate below 12th, amateur levels
	/// 1 and 2 below 16th, and level 3 below 20th. Any other type or level keeps 0, so every
	/// positive rank returns true.
	/// </summary>
	private bool GetDownQualify(E_GAMES_TYPE_T eType, int iLevel, int iRank)
	{
		int iCheckRank = 0;
		
		if (eType == E_GAMES_TYPE_T.GAMES_TYPE_NATIONALLEAGUE ||
		    	eType == E_GAMES_TYPE_T.GAMES_TYPE_PROLEAGUE)
		{
			iCheckRank = 12;
		}        
		else if (eType == E_GAMES_TYPE_T.GAMES_TYPE_AMALEAGUE)
		{
			switch (iLevel)
			{
			case 1:
			case 2:
				iCheckRank = 16;
				break;
			case 3:
				iCheckRank = 20;
				break;
			}
		}
		
		return (iRank > iCheckRank);
	}
	
	//브이챔스 출전 자격 획득
	private int GetVChamsQualify(int nRank)
	{
		//					KEY		 	//INDEX
		if (1 <= nRank && 3 >= nRank)
			return 0;				  	//0
		else if (4 == nRank)
			return 1;				  	//1
		else if (5 <= nRank && 11 >= nRank)
			return 2;				  	//2
		else if (12 == nRank)
			return 3;				  	//3
		
		return -1;
	}
	
	//아마추어 승급 계산식(1부)
	private int AmaGold_UpCalc() 
	{
		// This gives the share of teams coming up from the level below. At amateur level 1 the
		// depth is 1, so tLowerCnt is 2^0 = 1; with a demotion count of 2 and 2 nodes, the result
		// is (8 - 2) / 2 = 3.
		int tUpperLv = 1;
		
		int tConfAddTeam = 0;
		int tLowerCnt = 0;			//하위리그 팀 수
		int tRtnUp = 0;
		
		// A node count of 0 is read as 1 so the division below never divides by zero.
		tUpperLv = (GameInfo.Instance.listCityGamesLevel[0].iAmaGamesLevel1Node == 0) ? 1 : GameInfo.Instance.listCityGamesLevel[0].iAmaGamesLevel1Node;
		
		tLowerCnt = Pow(2, GetDepthLevel((E_GAMES_TYPE_T)GameInfo.Instance.currentGamesSchedule.iGamesType, 
			GameInfo.Instance.currentGamesSchedule.iGamesLevel) -1);	//# 전 단계 갯수
		tConfAddTeam = (tLowerCnt * 8 - GameInfo.Instance.currentGamesSchedule.nationalLeagueDemotionCount) / tUpperLv;

		tRtnUp = tConfAddTeam;
		
		return tRtnUp;
	}
	
	//power
	private static int Pow(int x, int y) 
	{
		// Integer power by repeated multiplication, so Pow(2, 3) = 8; a negative exponent returns
		// -1.
		if (0 > y) 
			return -1;
		if (y == 0) 
			return 1;
		
		int temp = 1;
		for ( int i = 0; i < y; i++ ) 
		{
			temp *= x;
		}

		return temp;
	}
	
	//경기 레벨 Depth(단계)
	private int GetDepthLevel(E_GAMES_TYPE_T eType, int iLevel)
	{
		int iDepth = 0;
		
		switch (eType)
		{
		case E_GAMES_TYPE_T.GAMES_TYPE_ROOKIELEAGUE:
		case E_GAMES_TYPE_T.GAMES_TYPE_NATIONALLEAGUE:
			iDepth = 1;
			break;
		case E_GAMES_TYPE_T.GAMES_TYPE_PROLEAGUE:
			iDepth = iLevel;
			break;
		case E_GAMES_TYPE_T.GAMES_TYPE_AMALEAGUE:
			iDepth = iLevel;
			break;
		}
		
		return iDepth;
	}
	
	private void RotateFinish()
	{
		TweenScale _twScale= this.gameObject.GetComponent<TweenScale>();
		Destroy(_twScale);
	}
}
