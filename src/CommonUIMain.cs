using UnityEngine;

/// <summary>
/// Singleton container for the client's shared data records; the nested record types below hold no
/// state of their own and share only the size constants.
/// </summary>
public class CommonUIMain
{
    /// <summary>
    /// Building names are held in a fixed char array of this length, so longer names must be cut to
    /// 26 characters before they are stored.
    /// </summary>
    public const int MAX_BUILDING_NAME_LENGTH = 26;
    /// <summary>
    /// Every fixed team name buffer in this file is sized from this constant, so changing it
    /// resizes all of them at once.
    /// </summary>
    const int MAX_TEAM_NAME_SIZE = 50;
    const int MAX_FEDERATION_NAME_SIZE = 50;
    /// <summary>
    /// Size of the aTopList array in S_News2_Detail_1; the block comment there lists exactly three
    /// players, so the two must change together.
    /// </summary>
    public const int NEWS2_DETAIL_1_TOP_DRAFT_PLAYER_COUNT = 3;

    // 싱글톤
    private static CommonUIMain instance = null;
    /// <summary>
    /// The private constructor keeps Instance as the only way to get an object.
    /// </summary>
    private CommonUIMain() { }
    public void Init()
    {
        
    }
    /// <summary>
    /// Lazily creates the single object and runs Init once on first access; the null check has no
    /// locking, so two threads reading this at the same time could each create an object.
    /// </summary>
    public static CommonUIMain Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new CommonUIMain();
                instance.Init();
            }
            return instance;
        }
    }

    /// <summary>
    /// The array lengths here (50 chars of name, 9 bytes of end day, 15 dummy bytes) are fixed at
    /// construction, so code that copies into them has to stay within those lengths.
    /// </summary>
    public class S_InitMyTeam_V2 : CommonBase
    {
        public int iTeamId;              // 팀ID
        /// <summary>
        /// Allocated at 50 characters; a shorter name leaves the rest of the array as '\0'.
        /// </summary>
        public char[] strTeamName = new char[MAX_TEAM_NAME_SIZE];	// 팀명
        public int iNationId;            // 국가ID, 네이션ID
        public int iCityId;              // 본거지ID, 도시ID
        public FCMGameCommon.S_TeamEmblem stEmblem = new FCMGameCommon.S_TeamEmblem();   // 팀엠블럼
        public FCMGameCommon.E_GAMES_TYPE_T enGamesType;         // 소속리그
        public int iGamesLevel;          // 디비전(레벨)
        public int iGamesNode;           // 트리노드
        /// <summary>
        /// Nine bytes, so a text date of up to nine characters fits with no terminator, or eight
        /// with one.
        /// </summary>
        public byte[] strEndDay = new byte[9];            //문자형 게임 종료 날짜
        /// <summary>
        /// Zero marks an ordinary user; any other value is the PC room id.
        /// </summary>
        public int iPCRoomCode;			// PC방 유니크 아이디, 0이면  일반 유저
        /// <summary>
        /// Padding with no data; its length is part of the layout, so keep it.
        /// </summary>
        public byte[] strDummy = new byte[15];
    }

    public class S_Main_TeamInfo_V2 : CommonBase
    {
        public int iSeasonYear;						// 매치 년
        public int iSeasonWeek;						// 매치 주
        public SYSTEMTIME timeServerCurrent = new SYSTEMTIME();	// 게임 서버 현재 시각

        public char[] strTeamName = new char[MAX_TEAM_NAME_SIZE];			// 팀명
        public int iNationId;							// 네이션ID
        public int iCityId;							// 도시ID

        public FCMGameCommon.E_GAMES_TYPE_T eGamesType;		// 게임 타입
        public int iGamesLevel;						// 게임 디비전
        public int iGamesNode;						// 게임 트리

        public int iFame;							// 인기도
        public long i64Fund;							// 자금
        /// <summary>
        /// Already includes any bonus, so callers should not add the bonus again.
        /// </summary>
        public int iMaxPlayerCount;						// 현재 보너스까지 합쳐서 보유할 수 있는 최대 선수 수
        /// <summary>
        /// Only meaningful when a city move is pending, together with iChangeCityId.
        /// </summary>
        public int iChangeNationId;						// 도시 이전을 한다면 이전하게 될 네이션ID
        public int iChangeCityId;						// 도시 이전을 한다면 이전하게 될 도시ID
        public int iFederationId;						// 협회ID
        public char[] strFederationName = new char[MAX_FEDERATION_NAME_SIZE];		// 협회명
        public byte byIsWaiting;						// 결과배치
    }

    public class S_Main_TeamRanking_V2 : CommonBase
    {
        public int iTeamRank;							// 순위
        public int iTeamId;							// 팀ID
        public char[] strTeamName = new char[MAX_TEAM_NAME_SIZE];			// 팀명
        public int iWin;							// 승
        public int iDraw;							// 무
        public int iLoss;							// 패
        public int iPoint;							// 점수
        /// <summary>
        /// An int flag rather than a bool, so any nonzero value counts as a computer team.
        /// </summary>
        public int iIsComputerTeam;						// 컴퓨터 팀 여부

    }

    public class S_Main_LgCup_Report_V2 : CommonBase
    {
        public int iIsLeague;
        public FCMGameCommon.E_GAMES_TYPE_T eGamesType;	// 참가한 리그(게임)
        public int iTeamRank;						// 대회 순위
        public int iJoinState;						// 본선 진출여부
    }

    public class S_Main_GamesSchedule_V2 : CommonBase
    {
        public int iGamesId;						// 게임Id
        public int iScheduleId;					// 스케줄ID
        public FCMGameCommon.E_GAMES_TYPE_T eGamesType;		// 게임 타입
        public int iGameNationId;						// 게임 개최 네이션 ID
        public int iGameCityId;						// 게임 개최 도시 ID
        public int iGamesLevel;						// 게임 레벨
        public int iGamesNode;						// 게임 트리 위치 값
        public int iIsLeague;						// 리그여부
        public int iMatchCountPerRound;					// 라운드별 경기수
        public int iRoundNum;						// 라운드 번호
        public int iMatchNum;						// 매치 번호
        public SYSTEMTIME timeMatch = new SYSTEMTIME();			// 매치 시간
        public int iOppTeamId;						// 상대팀 ID
        public char[] strOppTeamName = new char[MAX_TEAM_NAME_SIZE];		// 상대팀 이름
        public int iOppTeamNationId;						// 상대팀 국가 ID
        public int iOppTeamCityId;						// 상대팀 도시 ID
        public FCMGameCommon.E_GAMES_TYPE_T enOppTeamGamesType;	// 상대팀 게임 타입
        public int iOppTeamGamesLevel;					// 상대팀 게임레벨
        public FCMGameCommon.S_TeamEmblem stOppTeamEmblem = new FCMGameCommon.S_TeamEmblem();   // 상대팀 엠블럼
        /// <summary>
        /// Tells whether and how the match finished; read it before trusting enMatchResult, iGoal
        /// or iConc for a match that has not been played.
        /// </summary>
        public FCMGameCommon.E_MatchResultType enMatchResultType;	// 게임 결과 타입 : 대기전 중 , 비기기, 이겼을 때, 졌을 때, 연기, 부전승, 승자진출
        public FCMGameCommon.E_MatchResult enMatchResult;		// 게임 결과
        public int iGoal;
        public int iConc;
    }

    /// <summary>
    /// Unlike most records here this one has no CommonBase and uses managed strings instead of
    /// fixed char arrays.
    /// </summary>
    public class S_Main_playerInfo_V2
    {
        public int iPlayerCount;		// 선수의 수
        public int iPlayerId;			// 선수ID
        public string strPlayerName;		// 선수명
        public int iCostLevel;			// 몸값 레벨
        public int iResImgId;			// 캐릭터 리소스 ID
        public FCMGameCommon.E_PlayerLicenseType_V2 enLicenseType;			//권리구분
        public int iBestPosAbType;		// 3rd Position : v2에서는 Type으로 변경되었습니다.
        /// <summary>
        /// Used to work out how many minutes remain until the player recovers.
        /// </summary>
        public int iCondition;			// 선수 컨디션 : 몇분뒤 회복인지 확인용
        public int iDaily_condition;	// 데일리 컨디션
    }

    public class S_Main_TrainingInfo_V2 : CommonBase
    {
        public int iTrainingSlotNum;			// 트레이닝 슬롯 번호
        public SYSTEMTIME timeStart = new SYSTEMTIME();		// 트레이닝 시작 시간	
        public int iTrainingId;				// 트레이닝 Id
        public int iItemId;					// 트레이닝 훈련 소모 아이템
        /// <summary>
        /// 1 means the PC room bonus applies.
        /// </summary>
        public int iIsPCRoom;					// 트레이닝에 PC방 보너스 여부(1이면 보너스)
        public float fFederationBuff_Time;		// 협회 버프에 의한 트레이닝 시간 보너스
        public float fFederationBuff_Eff;		// 협회 버프의에 의한 트레이닝 효율 보너스
    }

    public class S_Main_PlayerCount_V2
    {
        public int iContractExpiredCount;
        public int iOldCount;
        public int iDraftCount;
    }

    public class S_TeamCreation_PlayerList_V2
    {
        public int iLicenseNumber;	// 권리번호
        public string strPlayerName;	// 선수명
        public int iAge;			// 나이
        public FCMGameCommon.E_PlayerLicenseType_V2 iLicenseType;		// 선수권리
        public int iLicenseYear;	// 권리연도
        public int iCostLevel;		// 현재 몸값 레벨
        public int iMaxCostLevel;	// 몸값 레벨
        public FCMGameCommon.E_PlayerPosAbType iBestPosAbType;	// 선호포지션
        public int iResImgId;		// 캐릭터 리소스 id
        public int iCondition;		// 컨디션
        public int iPlaySense;		// 플레이센스
        public int iPlayingNationId;		// 소속 네이션
        public int iPlayingClubId;		// 소속 팀
        /// <summary>
        /// The 24 ability slots and 16 position slots are fixed lengths; indexes outside them
        /// throw.
        /// </summary>
        public FCMGameCommon.E_PlayerAbType_V2[] aenAbValues = new FCMGameCommon.E_PlayerAbType_V2[24];		// 선수능력치
        public FCMGameCommon.E_PlayerPosAbType[] aenPosAbValues = new FCMGameCommon.E_PlayerPosAbType[16];		// 선수 포지션 능력치
    }

    public class S_TeamCreation_Nation_V2
    {
        public int iNationId;            // 네이션 ID
    }

    public class S_TeamCreation_City_V2
    {
        public int iNationId;            // 국가ID, 네이션ID
        public int iCityId;              // 도시ID
        public int iTeamCount;           // 해당 도시에 등록된 팀 수
    }

    public class S_Mission_Team_V2
    {
        public int iIsDaily;                         //Daily일경우 TRUE
        public int iMissionId;                       //Mission Index
        public int iMissionLevel;                    //Mission Level
        public int iActionId;                        //MissionDesc Index
        public int iIsComplete;                      //Mission 완료 여부
        public int iParam1;                          //참고용 변수
        public int iParam2;                          //참고용 변수
        public int iIsReward;                        //Reward 여부
        /// <summary>
        /// Set by the client only, to track which reward button is selected; it is not filled from
        /// the response.
        /// </summary>
        public int iIsCheck;                         //클라이언트 전용, 보상 버튼 선택 상태
    }

    // TEAMREWARD 구조체
    public class S_TeamReward_List_V2 : CommonBase
    {
        public int iTeamId;              // 팀ID
        public int iConnectLevel;        // 접속 레벨
        public int iItemSlot1;           // 보상 아이템 Index
        public int iItemSlot2;           // 보상 아이템 Index
        public int iItemSlot3;           // 보상 아이템 Index
        public int iItemSlot4;           // 보상 아이템 Index
        public int iItemSlot5;           // 보상 아이템 Index
    }

    // TEAMREWARD 구조체
    public class S_TeamReward_Receive_V2 : CommonBase
    {
        public int iRewardGP;                  // 보상 GP
        public int iRewardItem;                // 보상 아이템
        public FCMGameCommon.E_ItemType_V2 enItemType;          // 보상 아이템 분류
    }

    // 데일리 연속 보상 구조체 + 코드
    public class S_DailyTeamReward_List : CommonBase
    {
        /// <summary>
        /// Eight daily reward entries; the array starts out holding null references, so each slot
        /// has to be filled before use.
        /// </summary>
        public const int MAX_REWORDINFO = 8;
        public int teamId;
        public int gamesType;
        public int gamesLevel;
        public S_RewardInfo[] arrDailyRewardInfo = new S_RewardInfo[MAX_REWORDINFO];    //8개

        public class S_RewardInfo
        {
            public int item;
            public RewardStatus status;

            public enum RewardStatus
            {
                /// <summary>
                /// The explicit zero makes a fresh default value read as a reward that cannot be
                /// received.
                /// </summary>
                DONT_RECEIVE_REWARD = 0,    //받을 수 없는 보상
                ALREADY_RECEIVE_REWARD,     //이미 받음
                TODAY_RECEIVE_REWARD,       //오늘 받은 보상
            };
        }
    }

    public class S_Event_Attendance_List_V2
    {
        public int iYear;	// 년
        public int iMonth;	// 월
        public int iDay;	// 일
    }

    public class S_Event_Collect_List_V2
    {
        public int iTeamId;		// 팀ID
        public int iITeamId;	// ITeamId
        public int iOpenCount;	// 오픈한 서랍
        /// <summary>
        /// Filled in only when the response comes in.
        /// </summary>
        public int iMaxOpenCount; // Response 시에 최대 오픈 가능량 전달
        public bool bReceive;		// 달력 완성 보상 받음 여부
        /// <summary>
        /// Each step adds one winning drawer and drops one blank, always 8 in total: step 0 gives 5
        /// prizes and 3 blanks, step 3 gives 8 prizes and none.
        /// </summary>
        public int iRwardStep;	// 랜덤 보상 단계
                                // 0 : 5개 3개꽝 >> Reward1
                                // 1 : 6개 2개꽝 >> Reward2
                                // 2 : 7개 1개꽝 >> Reward3
                                // 3 : 8개 0개꽝 >> Reward4

    }

    // XTrap에게서 오는 패킷 구조
    public class XTRAP_PACKET
    {
        public int iCmd;
        /// <summary>
        /// Fixed 128 byte payload buffer; iCmd decides how it is read.
        /// </summary>
        public byte[] abyData = new byte[128];
    };


    // 뉴스로 변경
    public class S_News2 : CommonBase
    {
        public int iNewsId;				// 뉴스 ID
        public SYSTEMTIME timeReportingTime = new SYSTEMTIME();		// 뉴스 작성 시간
        public int iMentId;				// 뉴스 내용(대사) Id
        public int iIsRead;				// 뉴스 읽음 유무    
    };

    public class S_NewsList : CommonBase
    {
        /// <summary>
        /// Created eagerly, so sNews is never null on a fresh object; sParam starts as null.
        /// </summary>
        public S_News2 sNews = new S_News2();
        public string sParam;
    }

    public class S_News2_Detail_15_ContractExpiredPlayer
    {
        public int iPlayerId;			// 선수 Id
        public string strPlayerName;		// 선수 이름.
        public int iResImgId;			// 선수 캐릭터 리소스 Id
        public int iLicenseType;		// 선수 권리구분
        public int iCostLevel;			// 가치레벨
        public int iBestPosAbType;		// 선호 포지션
    };
    public class S_News2_Detail_101
    {
        public string strTeamName;			// 팀명
        public FCMGameCommon.S_TeamEmblem stEmblem = new FCMGameCommon.S_TeamEmblem();        // 엠블렘
    };

    public class S_News2_Detail_109 : CommonBase
    {
        public SYSTEMTIME timeLastLogoutTime = new SYSTEMTIME();
    }


    public class S_News2_Detail_109_MatchResult : CommonBase
    {
        public int iGamesType;				// 참가한 게임의 타입
        public SYSTEMTIME timeMatchTime = new SYSTEMTIME();		// 매치 시간
        public int iOppTeamId;				// 상대 팀 Id
        public char[] strOppTeamName = new char[MAX_TEAM_NAME_SIZE];		// 상대팀명
        public int iOppGoal;				// 상대팀 득점
        public int iGoal;					// 내 팀 득점
        /// <summary>
        /// Codes: 0 loss, 1 draw, 2 win, 3 loss by forfeit.
        /// </summary>
        public int iMatchResult;			// 경기 결과 (0:패 1:무 2:승 3:포기패)
        public int iIncome;				// 경기 입장 수입
        public int iIsLeftSideTeam;		// 팀 서열
        /// <summary>
        /// The extra goal fields are only meaningful when this flag is set.
        /// </summary>
        public int iIsExtraGoal;			// 연장골 골여부
        public int iExtraGoal;			// 연장골
        public int iOppExtraGoal;			// 상대 연장골
    }

    public class S_News2_Detail_109_MatchResult_V3 : CommonBase
    {
        public int seasonYear;
        public int seasonWeek;
        public int gamesId;
        public int scheduleId;
        public int gamesType;
        public SYSTEMTIME matchTime = new SYSTEMTIME();
        public int oppTeamId;
        public char[] oppTeamName = new char[MAX_TEAM_NAME_SIZE];
        public int oppGoal;
        public int goal;
        /// <summary>
        /// No code table is declared for this field here; the older record uses 0 loss, 1 draw, 2
        /// win, 3 forfeit loss.
        /// </summary>
        public int matchResult;
        public int income;
        public int isLeftSideTeam;

        public int isExtraGoal;
        public int extraGoal;
        public int oppExtraGoal;

        public S_News2_Detail_109_MatchResult_V3()
        {

        }
    }


    public class S_News2_Detail_110
    {
        public SYSTEMTIME timeTodayDate = new SYSTEMTIME();    // 1일 주기
        public string strTeamGamesTitle;      // 팀이 뛰고있는 게임
        public string strTeamName;			// 팀명
        public int iMatchCount;			// 금일 치른 경기 횟수
        public int iWin;					// 승
        public int iDraw;					// 무
        public int iIncome;				// 금일 경기 수입
        public int iTeamGamesRanking;		// 해당 팀의 팀의 게임 순위		
        public int iTeamGamesTopRankTeamId;	// 그 게임의 1위 팀 ID
        public string strTeamGamesTopRankTeamName;	// 그 게임의 1위 팀 명
        public int iTeamGamesTopRankPointDiff;	// 팀가의 승점 차이
    };

    public class S_News2_Detail_110_Cup
    {
        public FCMGameCommon.E_GAMES_TYPE_T   enGamesType;			// 참가중인 게임 타입
        /// <summary>
        /// Says whether the team went through to the main stage.
        /// </summary>
        public int  iLgToSpecIndex;			// 본선 진출 팀인지의 여부
        public int  iRoundNum;				// 라운드 번호
        /// <summary>
        /// The comment lists joinState, spectator, dropout and main as the states this field
        /// carries.
        /// </summary>
        public int  iIsDropped;			    //joinState, spectator, dropout, main
        public int  iIsAutoRoundUp;			// 부전승
    }

    public class S_News2_Detail_110_PlayerExpire
    {
        public int   iPlayerId;			// 선수 Id
        public string strPlayerName;		// 선수 이름.
        /// <summary>
        /// Time until expiry, turned into whole days.
        /// </summary>
        public int   iLeftDays;			// 만료 남은 시간(날짜로 환산해서 몇일이나 남았는가?)
    }

    public class S_News2_Detail_204_SeasonStart
    {
        public string strTeamName;
        public int iUDState;
        public int iPrevTeamNationId;
        public int iPrevTeamCityId;
        public int iPrevTeamGamesType;
        public int iPrevTeamGamesLevel;
        public int iCurTeamNationId;
        public int iCurTeamCityId;
        public int iCurTeamGamesType;
        public int iCurTeamGamesLevel;
    }

    public class S_News2_Detail_204_AbilDeclinedPlayer
    {
        public int iPlayerId;          //선수 아이디
        public string strPlayerName;    //선수 이름
    }

    public class S_News2_Detail_205_218
    {
        public int iSeasonYear;             // 년도
        public int iSeasonWeek;             // 주차
        public string strGamesTitle;        // 대회이름
        /// <summary>
        /// Unlike the other emblem fields this one is not created at construction, so it is null
        /// until it is assigned.
        /// </summary>
        public FCMGameCommon.S_TeamEmblem r1_emblem;
        public int r1_teamId;                   // 팀 아이디
        public string r1_teamName;               // 팀이름
        public int r2_teamId;                   // 팀 아이디
        public string r2_teamName;               // 팀이름
        public int iGamesJoined;            // 참가여부
        public int iTeamRank;               // 순위
        public int iGamesPrize;       // 제공 자금
    }

    public class S_News2_Detail_206
    {
        public int iSeasonYear;             // 년도
        public int iSeasonWeek;             // 주차
        public string strGamesTitle;        // 대회이름
    }

    public class S_News2_Detail_206_TopGoalAssistPlayer
    {
        public int iIsTopGoalPlayer;    // 득점 선수 여부
        public int iPlayerId;    // 선수 ID
        public string strPlayerName;  // 선수 이름
        public int iPlayerResImgId;     // 이미지 ID
        public int iPlayerLicenseType;     // 선수 권리
        public int iPlayerCostLevel;     // 몸값수준
        public int iPlayerBestPosAbType;     // 선호포지션
        public int iPlayerTeamId;     // 팀 Id
        public string strPlayerTeamName; // 팀 Name
        public int iTopValue;     // 골 또는 어시스트 수
        public int iPrize;     // 제공 자금
    }

    public class S_News2_Detail_206_Best11Player
    {
        public int iBest11Id;               // 베스트일레븐 포지션
        public int iPlayerId;               // 선수 ID
        public string strPlayerName;             // 선수 이름
        public int iPlayerResImgId;         // 이미지 ID
        public int iPlayerLicenseType;      // 선수 권리
        public int iPlayerCostLevel;        // 몸값수준
        public int iPlayerBestPosAbType;    // 선호포지션
        public int iPlayerTeamId;           // 팀 Id
        public string strPlayerTeamName;         // 팀 Name
        public int iPrize;                  // 제공 자금
    }

    public class S_News2_Detail_1_TopDraftPlayer
    {
        public int iPlayerId;           // 선수 ID
        public string strPlayerName;         // 선수 이름
        public int iPlayerResImgId;     // 이미지 ID
        public int iPlayerLicenseType;  // 선수 권리
        public int iPlayerCostLevel;    // 몸값수준
        public int iPlayerBestPosAbType;// 선호포지션
        /// <summary>
        /// Unsigned 64-bit here, while the draft prices in S_News2_Detail_2 are signed long;
        /// converting between them needs care with sign.
        /// </summary>
        public ulong ui64PlayerPrice;   // 경매가
    }

    public class S_News2_Detail_1
    {
        public int iSeasonYear;             // 년도
        public int iSeasonWeek;             // 주차
        public int iSeasonDraftNum;         // 드래프트 차수
        public int iNationId;               // 진행중인 드래프트의 네이션 정보 --
        public int iCityId;                 // 진행중인 드래프트의 도시 정보 --
        /// <summary>
        /// The three slots start as null; the block comment below gives the per-player field order
        /// for each slot.
        /// </summary>
        public S_News2_Detail_1_TopDraftPlayer[] aTopList = new S_News2_Detail_1_TopDraftPlayer[NEWS2_DETAIL_1_TOP_DRAFT_PLAYER_COUNT];
        /*
         * 선수1_아이디,선수1_이름,선수1_리소스,선수1_권리,선수1_몸값레벨,선수1_선호포지션,선수1_낙찰가
         * 선수2_아이디,선수2_이름,선수2_리소스,선수2_권리,선수2_몸값레벨,선수2_선호포지션,선수2_낙찰가
         * 선수3_아이디,선수3_이름,선수3_리소스,선수3_권리,선수3_몸값레벨,선수3_선호포지션,선수3_낙찰가
         * */
    }

    public class S_News2_Detail_2
    {
        public int seasonYear;            // 년도
        public int seasonWeek;            // 주차
        public int seasonDraftNum;        // 드래프트 차수
        public int iDraftPlayerId;        // 선수 아이디
        public string strDraftPlayerName;      // 선수 이름
        public int iDraftPlayerResImgId;  // 이미지 ID
        public int iDraftPlayerLicenseType;     // 선수 권리
        public int iDraftPlayerCostLevel;       // 몸값수준
        public int iDraftPlayerBestPosAbType;   // 선호포지션
        public long i64DraftPlayerPrice;			// 선수 낙찰가
        public long i64TopDraftPriceInArea;		// 해당 셀의 감독의 최고 낙찰가 선수
    };

    public class S_News2_Detail_2_TopPriceDraftPlayer
    {
        public int iPlayerId;           // 선수 ID
        public string strPlayerName;         // 선수 이름
        public int iPlayerResImgId;     // 이미지 ID
        public int iPlayerLicenseType;  // 선수 권리
        public int iPlayerCostLevel;    // 몸값수준
        public int iPlayerBestPosAbType;// 선호포지션
        public int iPlayerTeamId;
        public string strPlayerTeamName;
    }

    public class S_News2_Detail_3
    {
        public int iDraftPlayerId;        // 선수 아이디
        public string strDraftPlayerName;      // 선수 이름
        public int iDraftPlayerResImgId;  // 이미지 ID
        public int iDraftPlayerLicenseType;     // 선수 권리
        public int iDraftPlayerCostLevel;       // 몸값수준
        public int iDraftPlayerBestPosAbType;   // 선호포지션
        public long i64ApplyPrice;			      // 지원금
        public int iOtherTeamId;
        public string strOotherTeamName;
        public long i64OtherTeamApplyPrice;
    }

    public class S_News2_Detail_217
    {
        public FCMGameCommon.S_TeamEmblem t1_emblem = new FCMGameCommon.S_TeamEmblem();       // 팀
        public FCMGameCommon.S_TeamEmblem t2_emblem = new FCMGameCommon.S_TeamEmblem();       // 팀
        public int iSeasonYear;             // 년도
        public int iSeasonWeek;             // 주차
        public int iNationId;               // 리그 개최 테이션 ID
        public int iCityId;                 // 리그 개최 도시 ID
        public string strGamesTitle;        // 개최된 대회이름

        public int t1_teamId;                   // 팀 아이디
        public int t1_nationId;                 // 팀 네이션Id
        public int t1_cityId;                   // 팀 도시Id
        public string t1_teamName;               // 팀이름

        public int t2_teamId;                   // 팀 아이디
        public int t2_nationId;                 // 팀 네이션Id
        public int t2_cityId;                   // 팀 도시Id
        public string t2_teamName;               // 팀이름
        public SYSTEMTIME timeMatchTime = new SYSTEMTIME();
    }

    public class S_News2_Detail_221
    {
        public int iSeasonYear;         // 년도
        public int iSeasonWeek;         // 주차
        public int iNationId;           // 리그 개최 테이션 ID
    };

    public class S_News2_Detail_221_nationCupGames
    {
        public int iGamesId;            // 대회타입 ID
        public string strGamesTitle;         // 대회이름
        public int iFirstRoundNum;      // 첫 라운드 Num
        /// <summary>
        /// Not created at construction, unlike the SYSTEMTIME fields in the other records.
        /// </summary>
        public SYSTEMTIME timeFirstMatchTime;   // 첫 라운드 경기 시간
    }

    public class S_News2_Detail_221_cupGamesJoined
    {
        public int iGamesId;            // 대회타입 ID
        public string strGamesTitle;         // 대회이름
    }

    public class S_News2_Detail_113
    {
        public FCMGameCommon.S_TeamEmblem r1_emblem = new FCMGameCommon.S_TeamEmblem();  // 리그 대회에서 1위, 2위 팀의 엠블럼
        public string strGamesTitle;        // 개최된 대회이름

        public int r1_teamId;                   // 팀 아이디
        public string r1_teamName;               // 팀이름

        public int r2_teamId;                   // 팀 아이디
        public string r2_teamName;               // 팀이름

        public int iTeamRank;               // 순위
        public int iGamesPrize;       //제공자금
    }

    public class S_News2_Detail_113_TopGoalAssistPlayer
    {
        public int iIsTopGoalPlayer;    // 득점 선수 여부
        public int iPlayerId;    // 선수 ID
        public string strPlayerName;  // 선수 이름
        public int iPlayerResImgId;     // 이미지 ID
        public int iPlayerLicenseType;     // 선수 권리
        public int iPlayerCostLevel;     // 몸값수준
        public int iPlayerBestPosAbType;     // 선호포지션
        public int iPlayerTeamId;     // 팀 Id
        public string strPlayerTeamName; // 팀 Name
        public int iTopValue;     // 골 또는 어시스트 수
        public int iPrize;     // 제공 자금
        /// <summary>
        /// Index of this entry in the player, goal and assist arrays.
        /// </summary>
        public int iPlayerCount;     // 선수,득점,어시스트 정보 Array Index.
    }

    public class S_BUILDINGSLOT
    {
        public int	dwEffect;	// 기간제 효과 
        public SYSTEMTIME sTime = new SYSTEMTIME();	// 빌딩 슬롯 갱신 시간 
    }

    public class S_BUILDING : CommonBase
    {
        public int dwBuildingID;		        // 빌딩 ID
        public byte  byLevel;			        // 빌딩 레벨 
        /// <summary>
        /// Three padding bytes after byLevel; keep them so the layout stays aligned.
        /// </summary>
        public byte[] byDummy = new byte[3];
        public char[] strBuildingName = new char[MAX_BUILDING_NAME_LENGTH];		// 빌딩 이름 
        /// <summary>
        /// Three slots, each null until it is assigned.
        /// </summary>
        public S_BUILDINGSLOT[] stSlot = new S_BUILDINGSLOT[3];
        public SYSTEMTIME sTime = new SYSTEMTIME();		// 빌딩 갱신 시간 
    }

    public class S_USERBUILDING
    {
        public int dwThema;				// 테마  
        /// <summary>
        /// Five buildings, each null until it is assigned.
        /// </summary>
        public S_BUILDING[] stBuilding = new S_BUILDING[5];	// 5개의 빌딩 
    }
}
