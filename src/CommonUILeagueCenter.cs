/// <summary>
/// Plain data shapes for a league center screen: league and tournament table rows, the current
/// schedule with its league/tournament spec, best-eleven and ranking rows, match histories,
/// detailed match results, and user-created competitions. Callers fill and read them by direct
/// field assignment. The one behavior is a shallow copy on the goal record. Several arrays take
/// their size from the constants at the top, so changing a constant resizes every array built from
/// it. Older shapes keep names in fixed 50-slot char buffers, while the user-competition and
/// history shapes use strings that may be null.
/// </summary>
public class CommonUILeagueCenter
{
    public const int MAX_FRIENDLY_RANKING_GAMES_PERDAY = 10;
    public const int MAX_UG_PASSWORD                   = 10;   // 유저 경기 비밀번호 길이 
	/// <summary>
	/// Sets the length of S_OpenedGamesType_V2.eGamesTypeList, so every instance of that class
	/// allocates this many enum slots up front.
	/// </summary>
	public const int MAX_OPENED_SYSTEM_GAMES_TYPE_COUNT = 100;

	/// <summary>
	/// Sets the length of S_GamesSchedule_TeamFormtNum_Update.sched, so raising it grows that array
	/// in every instance.
	/// </summary>
	public const int MAX_GAMES_SCHEDULE_TEAM_FORMT_NUM_UPDATE_COUNT = 10;	// 팀폼 차단 체크 프로토콜에 이용되는 배열 size

// OLD STRUCTURE
//============================================================================
// 유저에게 보여질 리스트
//============================================================================
	public class S_lgTeam_V2 : CommonBase
	{

		public int iTeamId;							
		public int iTeamRank;						
		public int iGroupNum;	

		/// <summary>
		/// Each instance allocates 50 chars whether or not a name is written, and unused trailing
		/// slots keep the default '\0' character.
		/// </summary>
		public char[]	strTeamName			= new char[50];		
		public int iNationId;						

		public int iCityId;							

        /// <summary>
        /// These counters sit side by side with no loss field, and nothing in the class keeps them
        /// consistent with one another.
        /// </summary>
        public int          iGames;                 
        public int          iWin;                   
        public int          iDraw;                  
        public int          iGoal;                  
        public int          iConc;                  
        public int          iPoint;                 
        
        /// <summary>
        /// Kept as an int, like the other iIs fields in this document, not as a bool.
        /// </summary>
        public int                              iIsComputerTeam;    
        /// <summary>
        /// Created with the row, so a new instance never holds a null emblem.
        /// </summary>
        public FCMGameCommon.S_TeamEmblem       stEmblem            = new FCMGameCommon.S_TeamEmblem();
	}

	// 토너먼트 UI에 사용하는 구조체 및 함수
	public class S_toTeam_V2 : CommonBase
	{
	// 매치 플레이스 ID
		public int iMatchPlaceId;

	// 매치 결과 타입정보 ('일반적인 선발 경기'? '추가시간 판정승'? '승부차기'? '하프승'? '기권'?)
		public FCMGameCommon. E_MatchResultType					eMatchResultType;
		public int		iMatchResultAwayGoalNeed;
		public int		iMatchResultExtraGoalNeed;

		/// <summary>
		/// The left and right halves mirror each other field for field, so a layout change on one
		/// side needs the same change on the other.
		/// </summary>
		public int		iLeftTeamId;						
		public	char[]										strLeftTeamName	= new char[50];
		public FCMGameCommon.S_TeamEmblem				stLeftTeamEmblem 	= new FCMGameCommon.S_TeamEmblem();
		public int		iLeftTeamNationId;						
		public	int		iLeftTeamCityId;						
			
		/// <summary>
		/// The outcome for each side is stored separately, so the two results are not tied together
		/// by anything in this class.
		/// </summary>
		public FCMGameCommon. E_MatchResult				enLeftTeamMatchResult;
		public int		iLeftTeamGoal;						
		
public int		iLeftTeamAwayGoal;						
public int		iLeftTeamExtraGoal;						

		public int		iRightTeamId;						
		public	char[]									strRightTeamName	= new char[50];
		public FCMGameCommon.S_TeamEmblem				stRightTeamEmblem	= new FCMGameCommon.S_TeamEmblem();
		public int		iRightTeamNationId;						
		public int		iRightTeamCityId;						

		public FCMGameCommon. E_MatchResult				enRightTeamMatchResult;
		public int		iRightTeamGoal;						
	
public int		iRightTeamAwayGoal;						
public int		iRightTeamExtraGoal;						
	};

// 리그 스펙
	public class S_LgSpec_V2
	{
		public int iGroupCount;
	};

// 토너먼트 스펙
	public class S_ToSpec_V2
	{
		public int iMatchCountPerRound;
		public int iRoundNum;
		public int iSelectedMatchNum;
		public int iLastMatchNum;
	};





// 현재 경기 구조체.                                              //
	public class S_CurrentGamesSchedule_V2
	{							
// 일정 정보.													 //
		public int iGamesNationId; 
		public int iGamesCityId;	
		/// <summary>
		/// Held as a plain int, while other shapes use FCMGameCommon.E_GAMES_TYPE_T, so moving a
		/// value between them needs an explicit cast.
		/// </summary>
		public int iGamesType;
		public int iGamesLevel;    
		public int iGamesNode;      			

		/// <summary>
		/// The selected, last and start fields are positions counted against this total, yet the
		/// class holds just one lgToSpec rather than a list of specs.
		/// </summary>
		public int iGamesLgToSpecCount;							
		public int iSelectedLgToSpecIndex;
		public int iLastLgToSpecIndex;
		public int iStartLgToSpecIndex;

		/// <summary>
		/// An int flag; its value does not change which spec object exists, because both are
		/// allocated.
		/// </summary>
		public int iIsLg;						

		public int nationalLeagueDemotionCount;					

// 일정 리스트.													// 
		public class LGTOSPEC
		{
		// 리그 스펙
			public S_LgSpec_V2 stLg = new S_LgSpec_V2();									
		// 토너먼트 스펙
			public S_ToSpec_V2 stTo = new S_ToSpec_V2();					
		}
		/// <summary>
		/// Built eagerly with both stLg and stTo inside, so either can be read without a null check
		/// whatever iIsLg holds.
		/// </summary>
		public LGTOSPEC lgToSpec = new LGTOSPEC();
	}

// 베스트11 구조체
	public class S_Best11Player_V2 : CommonBase
	{
		public int iTeamId;								
		public char[]		strTeamName	= new char[50];		
		public int			iFormationNum;						
		public int			iPlayerID;						
		public char[]		strPlayerName	= new char[50];		
		public int			iResImgId;						
		public int iTeamNationId;
		public int iTeamCityId;
		public int			iCostLevel;
		public FCMGameCommon.E_PlayerPosAbType				eBestPosAbType;	
		public FCMGameCommon.E_PlayerLicenseType_V2			eLicenseType;
		public int							iCondition;
		/// <summary>
		/// Sits beside iCondition as a second, separate condition value; neither is derived from
		/// the other here.
		/// </summary>
		public int			iDaily_Condition;
        public int          licenseNumber;
	}


// 선수 랭킹 구조체
	public class S_PlayerRanking_V2 : CommonBase
	{
		public int iTeamId;								
		public int iPlayerId;		
		public int			iResImgId;						
		public char[]		strPlayerName		= new char[50];		
		public char[]		strTeamName			= new char[50];		
		public int			iCostLevel;
		public FCMGameCommon.E_PlayerPosAbType				eBestPosAbType;
		public FCMGameCommon.E_PlayerLicenseType_V2			enLicenseType;
		public int							iCondition;
		public int iTeamNationId;						
		public int iTeamCityId;							
		/// <summary>
		/// Stored alongside iGames with no derived ratio, so any per-game figure has to be computed
		/// by the reader.
		/// </summary>
		public int			iRankingValue;
		public int			iGames;
		public int iDaily_Condition;
        public int          licenseNumber;
	}

// 직전 경기 결과 구조체
	public class S_GamesHistory_V2 
	{							
		public int iSeasonYear;							
		public int iSeasonWeek;						

		public int		r1_teamId;						
		/// <summary>
		/// Starts null, unlike the char[] names in older shapes, so a history row whose name was
		/// never set yields null rather than an empty buffer.
		/// </summary>
		public string	r1_teamName					= null;
		public int		r1_teamNationId;				
		public int		r1_teamCityId;				
		public FCMGameCommon.S_TeamEmblem		r1_teamEmblem 		= new FCMGameCommon.S_TeamEmblem();

		/// <summary>
		/// The r2 fields repeat the r1 layout for the second team, including an emblem allocated at
		/// construction.
		/// </summary>
		public int		r2_teamId;						
		public string	r2_teamName		= null;
		public int		r2_teamNationId;				
		public int		r2_teamCityId;		
		public FCMGameCommon.S_TeamEmblem		r2_teamEmblem 		= new FCMGameCommon.S_TeamEmblem();		
	};	

    // 아마추어 혹은 세계 월드에 열려있는 경기 리스트 요청에 대한 응답
    public class S_WorldGamesLevel_V2
    {
        public int nationalLeagueCount;
    }

    // 유소년, 대학 클럽 등의 도시에 열려있는 경기 리스트 요청에 대한 응답
    public class S_CityGamesLevel_V2
    {
        public int iCityId;
        public FCMGameCommon.E_GAMES_TYPE_T eGamesType;							
        public int iGamesLevel;						
        /// <summary>
        /// One node per amateur level, kept as three named fields rather than an array, so adding a
        /// level means adding a field.
        /// </summary>
        public int iAmaGamesLevel1Node;						
        public int iAmaGamesLevel2Node;
        public int iAmaGamesLevel3Node;
    };

// 열려있는 리그 타입
public class S_OpenedGamesType_V2
{						
    /// <summary>
    /// Nothing in this class ties the count to the array, whose length stays fixed; the count must
    /// stay between 0 and MAX_OPENED_SYSTEM_GAMES_TYPE_COUNT to index it.
    /// </summary>
    public int iGamesTypeCount;
    /// <summary>
    /// Unfilled slots hold the zero value of E_GAMES_TYPE_T.
    /// </summary>
    public FCMGameCommon.E_GAMES_TYPE_T[]	eGamesTypeList = new FCMGameCommon.E_GAMES_TYPE_T[MAX_OPENED_SYSTEM_GAMES_TYPE_COUNT];						
};

//============================================================================

// 경기 일정 리스트
	public class S_GamesSchedule_V2
	{							
		public int iGamesId;						
		public int iScheduleId;						
		public FCMGameCommon.E_GAMES_TYPE_T 	enGamesType;						
		public int		iGroupCount;					
		public int iIsLg;						
		public int iGroupNum;						
		public int iRoundNum;						
		public int iMatchNum;					

		/// <summary>
		/// The match time is split into four shorts with no year or seconds, so ordering two
		/// schedules requires comparing month, day, hour and minute in turn.
		/// </summary>
		public short	shMatchTime_month;						
		public short	shMatchTime_day;						
		public short	shMatchTime_hour;						
		public short	shMatchTime_minute;					
		public int iMatchPlaceId;    // 리벤져는 로컬, 원정 구별할 수 없으므로, 쓸 수 없다.					
		/// <summary>
		/// An int flag giving which side this team took in the match, which decides how iGoal and
		/// iConc pair with the opponent.
		/// </summary>
		public int iIsLeftSideTeam;	
	
		public FCMGameCommon.E_MatchResultType 	enMatchResultType;						
		public FCMGameCommon.E_MatchResult 		enMatchResult;		
		public int		iMatchResultExtraGoalNeed;
		public int iIsExtraGoalWin;
		public int iGoal;						
		public int iConc;						
		public int iOppTeamId;						
		public string strOppTeamName;						
		public int iBonusCardId;
		/// <summary>
		/// Both team-form values ride on each schedule row; S_GamesSchedule_TeamFormtNum_Update
		/// carries the number alone together with the ids needed to find the row.
		/// </summary>
		public int iTeamFormtNum;
		public int iTeamFormtCount;	
	};	

	public class S_GamesSchedule_TeamFormtNum_Update
	{
		public class SCHED					
		{											
            public int  iGamesId;
            public int  iScheduleId;
            public int  iTeamFormtNum;
		}

		/// <summary>
		/// The array is allocated but each SCHED element starts null, so every slot must be
		/// assigned before its fields are read or written.
		/// </summary>
		public SCHED[]		sched = new SCHED[MAX_GAMES_SCHEDULE_TEAM_FORMT_NUM_UPDATE_COUNT];
	}

// 매치 전적 결과
	public class S_MatchResult_V2 : CommonBase
	{

		public int iTeamId1;							
		public char[]	strTeamName1		= new char[50];				
		public FCMGameCommon.S_TeamEmblem		stTeamEmblem1		= new FCMGameCommon.S_TeamEmblem();	
		/// <summary>
		/// A fixed 1024-byte buffer per team, allocated with every instance whether or not a
		/// formation is written.
		/// </summary>
		public byte[] abyStartingFormationTextEncoded1 = new byte[1024];
		public int iGoal1;							
		public int iPoss1;							
		public int iPass1;							
		public int iPasstry1;						
		public int iTackle1;						
		public int iIntercept1;						
		public int iShoot1;							
		public int iShootot1;						
		public int iCornerkick1;					
		public int iFreekick1;						
		public int iPenaltykick1;					
		public int iFoul1;							
		public int iIncome1;						
		public int iExtraGoal1;						
		/// <summary>
		/// Three possession values per team, one for each sector.
		/// </summary>
		public int[] iPossSector1 = new int[3];
		public int iRankingPoint1;
		public int iRankingPointMove1;

		/// <summary>
		/// The fields ending in 2 repeat the fields ending in 1 for the second team, with the same
		/// buffers allocated.
		/// </summary>
		public int iTeamId2;							
		public char[]	strTeamName2		= new char[50];				
		public FCMGameCommon.S_TeamEmblem		stTeamEmblem2		= new FCMGameCommon.S_TeamEmblem();
		public byte[] abyStartingFormationTextEncoded2 = new byte[1024];				
		public int iGoal2;							
		public int iPoss2;							
		public int iPass2;							
		public int iPasstry2;						
		public int iTackle2;						
		public int iIntercept2;						
		public int iShoot2;							
		public int iShootot2;						
		public int iCornerkick2;					
		public int iFreekick2;						
		public int iPenaltykick2;					
		public int iFoul2;							
		public int iIncome2;						
		public int iExtraGoal2;						
		public int[] iPossSector2 = new int[3];
		public int iRankingPoint2;
		public int iRankingPointMove2;
	
	}	

    // 매치 전적 결과 - IsViewMode용 TeamRecord
    public class S_MatchResult_VM : CommonBase
    {
        /// <summary>
        /// Holds a single team's record with the same field set as either numbered half of
        /// S_MatchResult_V2, minus the suffix.
        /// </summary>
        public int          iTeamId;

        public char[]       strTeamName         = new char[50];
        public FCMGameCommon.S_TeamEmblem        stTeamEmblem        = new FCMGameCommon.S_TeamEmblem();

        public byte[]       abyStartingFormationTextEncoded = new byte[1024];

        public int          iGoal;
        public int          iPoss;
        public int          iPass;
        public int          iPasstry;
        public int          iTackle;
        public int          iIntercept;
        public int          iShoot;
        public int          iShootot;
        public int          iCornerkick;
        public int          iFreekick;
        public int          iPenaltykick;
        public int          iFoul;
        public int          iIncome;
        public int          iExtraGoal;
        public int[]        iPossSector         = new int[3];
        public int          iRankingPoint;
        public int          iRankingPointMove;
    }	

// 매치 전적 세부 사항 - 선수 
	public class S_MatchResultPlayer_V2 : CommonBase
	{
		public int iPlayerID;		
		public char[]	strPlayerName		= new char[50];			
		public int			iResImgId;					
		public FCMGameCommon.E_PlayerLicenseType_V2			eLicenseType;
		public int							iStartingTeamFormtIndex;
		public FCMGameCommon.E_PlayerPosAbType				eStartingBestPosAbType;
		public int			iStartingCostLevel;
		public int			iGoal;						
		public int			iConc;						
		public int			iAssist;						
		public int			iIntercept;					
		public int			iTackle;						
		public int			iPassTry;						
		public int			iPass;						
		public int			iShoot;						
		public int			iShootot;						
		/// <summary>
		/// The only float among the per-player stats, so aggregating it with the int counters needs
		/// a conversion.
		/// </summary>
		public float			fPoint;					
		public int			iSubinMin;					
		public int			iSuboutMin;					
		public int			iPlayingNationId;			
		public int			iPlayingClubId;			
		public int			iEnchantLevel;		
        /// <summary>
        /// Spelled differently from licenseNumber in the ranking and best-eleven shapes, so code
        /// that maps fields by name must use this spelling as written.
        /// </summary>
        public int          lincenseNumber;
	}	

// 매치 전적 세부 사항 - 골
	public class S_MatchResultGoal_V2 : CommonBase
	{
		/// <summary>
		/// Goal time is split into minutes and seconds; sorting goals needs iTimeMin first, then
		/// iTimeSec.
		/// </summary>
		public int iTimeMin;						
		public int iTimeSec;	

		public int iGoalPlayerId;						
		public char[]	strGoalPlayerName		= new char[50];
		public int iAssistPlayerId;						
		public char[]	strAssistPlayerName	= new char[50];
		public int iIsOg;						

        /// <summary>
        /// MemberwiseClone makes a shallow copy: the int fields are duplicated, but both name
        /// arrays are shared with the original, so writing into a name buffer of the copy also
        /// changes the source.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// The cast cannot fail, because MemberwiseClone returns an object of the same runtime type
        /// as this instance. It carries the same shallow sharing of the name arrays.
        /// </summary>
        public S_MatchResultGoal_V2 CloneData()
        {
            return (S_MatchResultGoal_V2)Clone();
        }
	}	

// 매치 전적 세부 사항 - 승부차기
	public class S_MatchResultExtraGoal_V2 : CommonBase
	{
		/// <summary>
		/// Numbers the kicks in a shootout; each kick is its own record with a taker and an int
		/// goal flag.
		/// </summary>
		public int ikickNum;							
		public int ikickPlayerId;						
		public char[]	strKickPlayerName			= new char[50];	
		public int iIsGoal;						
		
	}	

// 매치 전적 세부 사항 - 유니폼 색상
	public class S_MatchResultTeamColor_V2 : CommonBase
	{
		public int iTeamId;							
		public int iIteamColorId;						
		/// <summary>
		/// An int flag stored beside the color id; nothing here checks the id when the flag is off.
		/// </summary>
		public int iIteamColorEnableFlag;						
	}	

    // 친선 매치 랭킹 구조체
    public class S_FriendlyRankingList_V2 : CommonBase
    {
        //------------------------------------------ 추가 사항
        /**
         * 랭킹.
         */
        public int iRank;
        //------------------------------------------

        public int iNationId;
        public int iCityId;
        public int iTeamId;
        public char[] strTeamName = new char[50];

        /**
         * 랭킹점수.
         */
        public int iRankingPoint;

        /**
         * 경기수.
         */
        public int iGames;
        /**
         * 승리.
         */
        public int iWin;
        /**
         * 무승부.
         */
        public int iDraw;
    }

	//============================================================================
	// 유저 대회
	public class S_LeagueCenter_UG_CreateNew_V2
	{
		/// <summary>
		/// Request shape for creating a user competition; it takes bools where the list and info
		/// shapes use int flags.
		/// </summary>
		public int iTeamId;					
		public string strGamesTitle;// 임시, max size 60
		public int iMaxTeamCount;					
		public FCMGameCommon.E_GAMES_TYPE_T enMinTeamGamesType;					
		public int iMinTeamGamesLevel;
		public FCMGameCommon.E_GAMES_TYPE_T enMaxTeamGamesType;					
		public int iMaxTeamGamesLevel;							
		/// <summary>
		/// Held next to the prize fields, but nothing in this class relates the fee to the prize
		/// totals or to iMaxTeamCount.
		/// </summary>
		public int iEntranceFee;						
		/// <summary>
		/// SYSTEMTIME is a value type here, so assigning it copies the whole time rather than
		/// sharing it.
		/// </summary>
		public SYSTEMTIME timeStartTime;
		public bool bCreatorTeamJoin;	
		/// <summary>
		/// When false, the iPrize fields below are still present and keep whatever values were set.
		/// </summary>
		public bool bPrizeSet;
		public int iPrizeRank1;						
		public int iPrizeRank2;						
		public int iPrizeRank3;						
		public int iPrizeRank4;						
		public int iPrizeTopGoal;						
		public int iPrizeTopAssist;
		public bool bPremiumUGOpenItemUse;
		/// <summary>
		/// Nothing in this class checks the length against MAX_UG_PASSWORD.
		/// </summary>
		public string strPw;
	}

	public class S_LeagueCenter_UG_List_V2
	{					
		public int iUgId;							
		/// <summary>
		/// Stored as the enum, whose integer values depend on declaration order in
		/// E_LeagueCenter_UG_State_V2.
		/// </summary>
		public E_LeagueCenter_UG_State_V2 enUgState;							
		public int iIsJoin;	
		public int iHostTeamId;							
		public string strGamesTitle;	// os 유저대회 제목 max size
		public int iMaxTeamCount;							
		public int iCurrentTeamCount;							
		public FCMGameCommon.E_GAMES_TYPE_T		enMinTeamGamesType;
		public int			iMinTeamGamesLevel;					
		public FCMGameCommon.E_GAMES_TYPE_T		enMaxTeamGamesType;
		public int			iMaxTeamGamesLevel;							
		public SYSTEMTIME timeStartTime;
		public int iGamesId;				
		public int iEntranceFee;					
		/// <summary>
		/// Exposes only whether a password exists, as an int flag, not the password itself.
		/// </summary>
		public int iIsPassword;
		public int iIsPremiumUG;
	}	

	public class S_LeagueCenter_UG_Info_V2
	{							
		public int iUgId;						
		public int iHostTeamId;	
		public string strTeamName;// os 방장 구단 이름 max size						
		public int iNationId;						
		public int iCityId;	
		public string strGamesTitle;// os 유저대회 제목 max size								
		public int iMaxTeamCount;						
		public int iCurrentTeamCount;						
		public FCMGameCommon.E_GAMES_TYPE_T		enMinTeamGamesType;
		public int 			iMinTeamGamesLevel;					
		public FCMGameCommon.E_GAMES_TYPE_T			enMaxTeamGamesType;
		public int			iMaxTeamGamesLevel;							
		public int iEntranceFee;						
		public SYSTEMTIME timeStartTime;
		/// <summary>
		/// Pairs with timeStartTime to bound the competition, and both are copied by value on
		/// assignment.
		/// </summary>
		public SYSTEMTIME timeLastMatchTime;
		public int iIsPrizeSet;						
		public int iPrizeRank1;						
		public int iPrizeRank2;						
		public int iPrizeRank3;						
		public int iPrizeRank4;						
		public int iPrizeTopGoal;						
		public int iPrizeTopAssist;
		public int iGamesId;
		public int iIsPassword;
		public int iIsPremiumUG;
	}	

	public class S_LeagueCenter_UG_JoinTeamList_V2
	{						
		public int iUgId;							
		public int iHostTeamId;						
		public int iJoinTeamId;
        public string strJoinTeamName;
		public int iJoinTeamNationId;						
		public int iJoinTeamCityId;						
		public FCMGameCommon.E_GAMES_TYPE_T		enJoinTeamGamesType;
		/// <summary>
		/// The joining team's level is given as a type plus a level, matching the min and max
		/// bounds in the list and info shapes.
		/// </summary>
		public int			iJoinTeamGamesLevel;						
	}	

	public class S_LeagueCenter_UG_TeamRanking_V2
	{						
		public int iLgToSpecIndex;						
		public int iGroupCount;						
		/// <summary>
		/// Paired with iGroupCount; the total team count is not stored and has to come from the
		/// two.
		/// </summary>
		public int iTeamCountPerGroup;						
		public FCMGameCommon.E_MatchResultType				enMatchResultType;
		public int				iMatchResultAwayGoalNeed;						
		public int				iMatchResultExtraGoalNeed;
		public int iLeftTeamId;
        public string strLeftTeamName;					
		public int iLeftTeamNationId;						
		public int iLeftTeamCityId;	
		public FCMGameCommon.E_MatchResult					enLeftTeamMatchResult;
		public int iLeftTeamGoal;						
		public int iLeftTeamAwayGoal;						
		public int iLeftTeamExtraGoal;						

		public int iRightTeamId;	
        public string strRightTeamName;
		public int iRightTeamNationId;						
		public int iRightTeamCityId;	
		public FCMGameCommon.E_MatchResult					enRightTeamMatchResult;
		public int iRightTeamGoal;						
		public int iRightTeamAwayGoal;						
		public int iRightTeamExtraGoal;						
	}	
	//============================================================================
	public enum E_LeagueCenter_UG_State_V2
	{
		// 클라이언트에서 이부분에 대해 코드를 가지고 있지 않지만
		// 정수 값이 바뀌지 않도록 enum 입력 순위 고정 해야해요.
		UG_INVITE_NEW_TEAM,
		/// <summary>
		/// With no explicit values, members count up from 0: UG_INVITE_NEW_TEAM is 0, this is 1,
		/// UG_STARTED 2, UG_END 3 and UG_END_GIVE_PRIZE 4. Inserting a member before any of them
		/// shifts every later number.
		/// </summary>
		UG_CLOSING,
		UG_STARTED,
		UG_END,
		UG_END_GIVE_PRIZE
	}

}
