using System.Collections.Generic;

/// <summary>
/// The client's session state: what the server's packets fill and the screens read. LogOut starts
/// a fresh instance, so nothing of the last team is left for the next login.
/// </summary>
public class GameInfo
{
	private static GameInfo instance = null;
	public static GameInfo Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GameInfo();
			}

			return instance;
		}
	}

	// Same values as FCMGameCommon.E_PlayerState_V2 NORMAL, TRAINING_STARTED and TRAINING_WAITING.
	public enum ePlayerState
	{
		_NORMAL = 0,
		_TRAINING,
		_UI,
	}

	public enum ePlayerChangeType
	{
		_STATE,
		_RENEW,
	}

	public int m_isDevLogin = 0;
	public int m_iGoldenball = 0;
	public int iCityMaxTeamCount = 0;
	public int iSlotNum = 0;
	public int iMisssionComplete = 0;
	public bool mbOpenedNationLeague = false;
	// Schedule filter: slot 0 is "all", slots 1-5 the types; everything shows until the user picks.
	public bool[] mabScheduleViewFilter = new bool[6] { true, true, true, true, true, true };
	public FCMGameCommon.E_PlayerLicenseType_V2 enLicenseType;

	public CommonUIMain.S_InitMyTeam_V2 stInitMyTeam = new CommonUIMain.S_InitMyTeam_V2();
	public CommonUIMain.S_Main_TeamInfo_V2 stTeamInfo = new CommonUIMain.S_Main_TeamInfo_V2();
	public CommonUIMain.S_Main_TeamRanking_V2 stTeamRanking = new CommonUIMain.S_Main_TeamRanking_V2();
	public CommonUIMain.S_USERBUILDING stUserBuilding = new CommonUIMain.S_USERBUILDING();
	public List<CommonUIMain.S_Main_GamesSchedule_V2> listGameSchedule = new List<CommonUIMain.S_Main_GamesSchedule_V2>();
	public List<CommonUIMain.S_Main_TrainingInfo_V2> listTraningInfo = new List<CommonUIMain.S_Main_TrainingInfo_V2>();
	public List<CommonUIMain.S_TeamCreation_Nation_V2> listTeamCreationNation = new List<CommonUIMain.S_TeamCreation_Nation_V2>();

	public CommonUITeamanagement.S_TeamManagement_TeamInfo_V2 stManagementTeamInfo = new CommonUITeamanagement.S_TeamManagement_TeamInfo_V2();
	public CommonUITeamanagement.S_PlayerCombine_Result stPlayerCombineResult = new CommonUITeamanagement.S_PlayerCombine_Result();
	public CommonUITeamanagement.S_TeamManagement_TeamColor stTeamColor = new CommonUITeamanagement.S_TeamManagement_TeamColor();
	public CommonUITeamanagement.S_TeamManagement_Player_Record_V2 stTeamManagementPlayerRecord1 = new CommonUITeamanagement.S_TeamManagement_Player_Record_V2();
	public CommonUITeamanagement.S_TeamManagement_Player_Record_V2 stTeamManagementPlayerRecord2 = new CommonUITeamanagement.S_TeamManagement_Player_Record_V2();
	public List<CommonUITeamanagement.S_TeamManagement_Player_Record_V2> listTeamManagementPlayerRecord = new List<CommonUITeamanagement.S_TeamManagement_Player_Record_V2>();
	// The list and the dictionary hold the same player objects.
	public List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2> listTeamInfoPlayers = new List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2>();
	public Dictionary<int, CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2> dicTeamInfoPlayers = new Dictionary<int, CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2>();

	public CommonUILeagueCenter.S_CurrentGamesSchedule_V2 currentGamesSchedule = new CommonUILeagueCenter.S_CurrentGamesSchedule_V2();
	public CommonUILeagueCenter.S_WorldGamesLevel_V2 stWorldGamesInfo = new CommonUILeagueCenter.S_WorldGamesLevel_V2();
	public List<CommonUILeagueCenter.S_lgTeam_V2> listLgTeam = new List<CommonUILeagueCenter.S_lgTeam_V2>();
	public List<CommonUILeagueCenter.S_toTeam_V2> listToTeam = new List<CommonUILeagueCenter.S_toTeam_V2>();
	public List<CommonUILeagueCenter.S_Best11Player_V2> listBest11Player = new List<CommonUILeagueCenter.S_Best11Player_V2>();
	public List<CommonUILeagueCenter.S_PlayerRanking_V2> listGoalPlayerRanking = new List<CommonUILeagueCenter.S_PlayerRanking_V2>();
	public List<CommonUILeagueCenter.S_PlayerRanking_V2> listAssistPlayerRanking = new List<CommonUILeagueCenter.S_PlayerRanking_V2>();
	public List<CommonUILeagueCenter.S_GamesHistory_V2> listGameHistory = new List<CommonUILeagueCenter.S_GamesHistory_V2>();
	public List<CommonUILeagueCenter.S_CityGamesLevel_V2> listCityGamesLevel = new List<CommonUILeagueCenter.S_CityGamesLevel_V2>();

	public FCMGameCommon.S_ObsanorCash stCash = new FCMGameCommon.S_ObsanorCash();
	public Dictionary<int, FCMGameCommon.S_TeamTitle_Info> dicTeamTitleInfo = new Dictionary<int, FCMGameCommon.S_TeamTitle_Info>();
	public PacketStruct.stTeamOption stTeamOption = new PacketStruct.stTeamOption();
	public List<PacketStruct.stCompetitionMatchSchedule> listSchedule = new List<PacketStruct.stCompetitionMatchSchedule>();

	public void LogOut()
	{
		instance = new GameInfo();
		MatchResult.I.Clear();
	}

	public CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 getPlayer(int iPlayerID)
	{
		CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 player = null;
		dicTeamInfoPlayers.TryGetValue(iPlayerID, out player);
		return player;
	}

	public void addPlayer(CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 player)
	{
		if (dicTeamInfoPlayers.ContainsKey(player.iPlayerID))
		{
			setPlayer(player);
			return;
		}

		listTeamInfoPlayers.Add(player);
		dicTeamInfoPlayers.Add(player.iPlayerID, player);
	}

	/// <summary>
	/// Puts the given record in place of the team's player with the same id; an unknown id is
	/// ignored.
	/// </summary>
	public void setPlayer(CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 player)
	{
		int iIndex = listTeamInfoPlayers.FindIndex(p => p.iPlayerID == player.iPlayerID);
		if (iIndex < 0)
		{
			return;
		}

		listTeamInfoPlayers[iIndex] = player;
		dicTeamInfoPlayers[player.iPlayerID] = player;
	}

	/// <summary>
	/// _STATE takes { ePlayerState }; _RENEW takes { contract days, condition } to add.
	/// </summary>
	public void setPlayerState(int iPlayerID, ePlayerChangeType eType, int[] aiValue)
	{
		CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 player = getPlayer(iPlayerID);
		if (player == null || aiValue == null)
		{
			return;
		}

		switch (eType)
		{
		case ePlayerChangeType._STATE:
			player.ePlayerState = (FCMGameCommon.E_PlayerState_V2)aiValue[0];
			break;
		case ePlayerChangeType._RENEW:
			player.iLeftContractDays += aiValue[0];
			player.iDaily_Condition += aiValue[1];
			break;
		}
	}

	/// <summary>
	/// Players placed in the squad, in slot order: the starting eleven (slots 0-10), or with
	/// bStarting false the 18 of the match squad.
	/// </summary>
	public List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2> getLineup(CommonUITeamanagement.E_SQUAD_TYPE eSquad, bool bStarting = true)
	{
		int iMax = bStarting ? 11 : 18;
		List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2> list = listTeamInfoPlayers.FindAll(p => p.aiTeamFormtIndex[(int)eSquad] >= 0 && p.aiTeamFormtIndex[(int)eSquad] < iMax);
		list.Sort((a, b) => a.aiTeamFormtIndex[(int)eSquad].CompareTo(b.aiTeamFormtIndex[(int)eSquad]));
		return list;
	}

	// Own players an item can be used on: not ghost captains (id <= 0) and not borrowed ones.
	public List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2> getUseInvenItemPlayers()
	{
		return listTeamInfoPlayers.FindAll(p => p.iPlayerID > 0 && p.ePlayerState != FCMGameCommon.E_PlayerState_V2.PLAYER_STATE_BORROWED_PLAYER);
	}

	public List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2> getLicenseCorrectPlayers(int iLicenseNumber)
	{
		return listTeamInfoPlayers.FindAll(p => p.iLicenseNumber == iLicenseNumber);
	}

	/// <summary>
	/// The detail of one played match, two teams at keys 0 and 1 (0 is my team when I played).
	/// OnShowMatchResult asks the server; its answer fills these and opens the result popup.
	/// </summary>
	public class MatchResult
	{
		private static MatchResult instance = null;
		public static MatchResult I
		{
			get
			{
				if (instance == null)
				{
					instance = new MatchResult();
				}

				return instance;
			}
		}

		public Dictionary<int, CommonUILeagueCenter.S_MatchResult_VM> dicResult = new Dictionary<int, CommonUILeagueCenter.S_MatchResult_VM>();
		public Dictionary<int, List<CommonUILeagueCenter.S_MatchResultPlayer_V2>> dicPlayer = new Dictionary<int, List<CommonUILeagueCenter.S_MatchResultPlayer_V2>>();
		public Dictionary<int, List<CommonUILeagueCenter.S_MatchResultGoal_V2>> dicGoal = new Dictionary<int, List<CommonUILeagueCenter.S_MatchResultGoal_V2>>();
		public Dictionary<int, List<CommonUILeagueCenter.S_MatchResultExtraGoal_V2>> dicExtGoal = new Dictionary<int, List<CommonUILeagueCenter.S_MatchResultExtraGoal_V2>>();
		public Dictionary<int, List<CommonUILeagueCenter.S_MatchResultTeamColor_V2>> dicTeamColor = new Dictionary<int, List<CommonUILeagueCenter.S_MatchResultTeamColor_V2>>();

		public void Clear()
		{
			dicResult.Clear();
			dicPlayer.Clear();
			dicGoal.Clear();
			dicExtGoal.Clear();
			dicTeamColor.Clear();
		}

		// The reply handler adds to the dictionaries, so the last match's entries go first.
		public void OnShowMatchResult(int iGamesId, int iScheduleId, int iPreSeason)
		{
			Clear();
			GameNetST.N.REQUEST2_LeagueCenter_GamesSchedule_DetailView(iGamesId, iScheduleId, iPreSeason);
		}
	}
}
