/*
 * Holds field-only record classes for teams, players, matches, competitions, federations and
 * mentoring, nested in PacketStruct and grouped into mentoring, competition, federation and common
 * regions. None of the classes has methods. Numeric fields start at zero and strings start null
 * unless given an initializer, and many SYSTEMTIME and emblem fields are created at construction.
 * Several classes build on one another: stMentoringTeamInfo extends stMentoringTeamBase,
 * stCompetitionTeamPlayerList holds stPlayerAbil and stPlayerPos, stTeamInfo_Basic holds lists of
 * stTotalGameRecords and stTotalRankRecords, and four classes derive from CommonBase.
 */
using System;
using System.Collections.Generic;
using FCM_NetWork;



public class PacketStruct
{
    #region [mentoringteam] members

    /// <summary>
    /// stMentoringTeamInfo inherits these fields, so one of its instances can go wherever this base
    /// type is expected. Games type is an enum here, while games level is a plain int.
    /// </summary>
    public class stMentoringTeamBase
    {
        public int iTeamId;
        public string strTeamname;
        public FCMGameCommon.E_GAMES_TYPE_T eGamesType;
        public int iGamesLevel;
    }

    public class stMentoringTeamInfo : stMentoringTeamBase
    {
        public string strFederationName;
        public int iNationID;
        public int iCityID;

        public byte byRankInLeague;
        public byte byPlayerCountsReal;
        public byte byPlayerCountsVirtual;
        public int iSeasonsAfterCreated;
        public byte byUpLeagueCounts;
        public byte byJoinableCounts;
        /// <summary>
        /// Created with each instance, so emblem members can be written right away.
        /// strFederationName and the inherited strTeamname start null.
        /// </summary>
        public FCMGameCommon.S_TeamEmblem stEmblem = new FCMGameCommon.S_TeamEmblem();
    }

    public class stMentoringStatus
    {
        public int iMentoTeamId;
        public int iMenteeTeamId;
        public string strMentoTeamname;
        public string strMenteeTeamname;
        /// <summary>
        /// A byte flag rather than a bool, like the other by-prefixed flags in these classes, so it
        /// can hold any value from 0 to 255.
        /// </summary>
        public byte byIsReserveCancel;
    }

    public class stMentoringPlayerRent
    {
        public int iManteeTeamId;
        public int iPlayerId;
        public FCMGameCommon.E_Player_RentType  ePlayerRentType;
        public string strPlayerName;
        public FCMGameCommon.E_PlayerLicenseType_V2 eLicenseType;
        public int iCostLevel;
        public int iMaxCostLevel;
        public FCMGameCommon.E_PlayerPosAbType eBestPosAbType;
        public int iResImgId;
        public int iCondition;
        /// <summary>
        /// Initialized at construction like the other SYSTEMTIME fields. The rent type, license
        /// type and position type are FCMGameCommon enums that nothing here restricts.
        /// </summary>
        public SYSTEMTIME stRentEndDate = new SYSTEMTIME();
    }

    /// <summary>
    /// Eight int limits, split into max and min bounds. Games types are held as int here but as
    /// FCMGameCommon.E_GAMES_TYPE_T elsewhere, so comparing them needs an explicit cast.
    /// </summary>
    public class stMentoringValues
    {
        public int iMentoring_maxSeasonCreated;
        public int iMentoring_maxMenteeGamesType;
        public int iMentoring_maxMenteeGamesLevel;
        public int iMentoring_maxMenteeCounts;
        public int iMentoring_minMentoGamesType;
        public int iMentoring_minMentoGamesLevel;
        public int iMentoring_minContractDays;
        public int iMentoring_maxRentSeason;
    }
    #endregion

    #region [competition] members

    public class stEventGamesList
    {
          /// <summary>
          /// Three separate ids are kept per entry: iChampsGamesId, iEventGamesId and iGamesId.
          /// </summary>
          public int iChampsGamesId;
          public int iEventGamesId;
          public FCMGameCommon.E_GamesState  eGamesState;
          public byte  byIsJoin;
          public String strGamesTitle;
          /// <summary>
          /// All three times are created with new SYSTEMTIME() at construction.
          /// </summary>
          public SYSTEMTIME timeJoinStart = new SYSTEMTIME();
          public SYSTEMTIME timeJoinEnd = new SYSTEMTIME();
          public SYSTEMTIME timeGameStart = new SYSTEMTIME();
          /// <summary>
          /// Free capacity is the difference of these two counts; for example, 32 and 27 leave 5.
          /// </summary>
          public int             iMaxTeamCount;
          public int             iCurrentTeamCount;
          /// <summary>
          /// Min and max bounds are each a pair of an enum type and an int level, held in separate
          /// fields.
          /// </summary>
          public FCMGameCommon.E_GAMES_TYPE_T eMinTeamGamesType;
          public int             iMinTeamGamesLevel;
          public FCMGameCommon.E_GAMES_TYPE_T eMaxTeamGamesType;
          public int             iMaxTeamGamesLevel;
          public int             iGamesId;
    }

    /// <summary>
    /// Shares iLgToSpecIndex, iGroupCount and iTeamCountPerGroup with stEventGamesListOfMatch,
    /// though in a different field order.
    /// </summary>
    public class stEventGamesListOfMatchInfo
    {
          public int             iLgToSpecIndex;
        public int             iTeamCountPerGroup;
        public int             iGroupCount;
        public int             iMatchCountPerRound;
    }

    public class stEventGamesListOfMatch
    {
        public int iLgToSpecIndex;
        /// <summary>
        /// The product of these two gives the team count across groups; for example, 8 groups of 4
        /// is 32.
        /// </summary>
        public int iGroupCount;
        public int iTeamCountPerGroup;
        public int iMatchNum;
        public FCMGameCommon.E_MatchResultType eMatchResultType;
        public int iMatchResultAwayGoalNeed;
        public int iMatchResultExtraGoalNeed;

        /// <summary>
        /// The left and right sides carry the same nine kinds of field in mirrored order, so code
        /// that swaps sides must move each Left field to its Right twin.
        /// </summary>
        public int iLeftWorldId;
        public int iLeftTeamId;
        public String strLeftTeamName;
        public int iLeftTeamNationId;
        public int iLeftTeamCityId;
        public FCMGameCommon.E_MatchResult eLeftTeamMatchResult;
        public int iLeftTeamGoal;
        public int iLeftTeamAwayGoal;
        public int iLeftTeamExtraGoal;

        public int iRightWorldId;
        public int iRightTeamId;
        public String strRightTeamName;
        public int iRightTeamNationId;
        public int iRightTeamCityId;
        public FCMGameCommon.E_MatchResult eRightTeamMatchResult;
        public int iRightTeamGoal;
        public int iRightTeamAwayGoal;
        public int iRightTeamExtraGoal;

        public int iGamesId;
        public int iScheduleId;
          /// <summary>
          /// E_MatchState comes from CommonLeagueServer, not FCMGameCommon, as it does in
          /// stCompetitionMatchSchedule and stFederationUGInfo_ListOfMatch.
          /// </summary>
          public CommonLeagueServer.E_MatchState eMatchState;
          public int         iMatchServerId;
          public SYSTEMTIME stMatchTime = new SYSTEMTIME();
    }

    /// <summary>
    /// One row per joined team. Games type is the enum and games level a plain int, as in
    /// stMentoringTeamBase.
    /// </summary>
    public class stEventGamesJoinTeamList
    {
          public int             iEventGamesId;
          public int             iTeamId;
          public String          strTeamName;

        public int iNationId;
        public int iCityId;
        public int iWorldId;

        public FCMGameCommon.E_GAMES_TYPE_T eGamesType;
          public int             iGamesLevel;
    }

    /// <summary>
    /// A player summary plus the owning team's name and world. Condition is named iAb_Condition
    /// here but iCondition in stCompetitionTeamPlayerList and stMentoringPlayerRent.
    /// </summary>
    public class stEventGamesBest11Players
    {
          public int             iTeamId;
          public int             iBest11Id;
        public int             iPlayerId;
          public String          strPlayerName;
          public int             iResImgId;
        public int             iCostLevel;
        public FCMGameCommon.E_PlayerPosAbType eBestPosAbType;
        public FCMGameCommon.E_PlayerLicenseType_V2 eLicenseType;
        public int             iAb_Condition;

        public String strTeamName;
        public int iWorldId;
    }

    /// <summary>
    /// Has the same player fields as stEventGamesBest11Players without iBest11Id and iWorldId, and
    /// adds iRankingValue and iGames.
    /// </summary>
    public class stEventGamesPlayerRanking {
        public int             iTeamId;
        public int             iPlayerId;
          public String          strPlayerName;
          public int             iResImgId;
        public int             iCostLevel;
        public FCMGameCommon.E_PlayerPosAbType eBestPosAbType;
        public FCMGameCommon.E_PlayerLicenseType_V2 eLicenseType;
        public int             iAb_Condition;
        public String          strTeamName;

        public int             iRankingValue;
        public int             iGames;

    }

    /// <summary>
    /// A full player record. stAbValues and stPosAbValues have no initializer, so they are null
    /// until assigned, and setting one of their members before that throws NullReferenceException.
    /// </summary>
    public class stCompetitionTeamPlayerList {

        public int            iPlayerId;
        public FCMGameCommon.E_PlayerState_V2 ePlayerState;
          public String         strPlayerName;
          public int            iAge;
        public FCMGameCommon.E_PlayerLicenseType_V2 eLicenseType;  // default is 0   license 1,2,3
        public int            iLicenseYear;
        public int            iCostLevel;
      public int            iMaxCostLevel;
        public FCMGameCommon.E_PlayerPosAbType  eBestPosAbType;
        public int             iResImgId;
        public int             iCondition;
        public int             iLicenseNumber;

        public PacketStruct.stPlayerAbil      stAbValues;
        public PacketStruct.stPlayerPos       stPosAbValues;


        /// <summary>
        /// Six experience counters whose prefixes match the six ability groups of stPlayerAbil.
        /// </summary>
        public int att_Exp;
        public int tec_Exp;
        public int men_Exp;
        public int phy_Exp;
        public int def_Exp;
        public int gk_Exp;

        public int iHeight;
        public int iWeight;

        public int iDaily_Condition;

        public int iPlayingNationId;     //플레이중인 National Id
        public int iPlayingClubId;       //플레이중인 National Club Id
        /// <summary>
        /// A two-element array created per instance; index 2 or higher throws
        /// IndexOutOfRangeException.
        /// </summary>
        public int[]iTeamFormetIndex = new int[2];     //번호는 1~11까지...
        public int   iExpiryDay;          //멘토링선수 만료일
        public FCMGameCommon.E_PlayerGrade   ePlayerGrade;        //선수의 등급
        public int iTeamId;
    }

    public class stCompetitionTeamColor
    {
        /// <summary>
        /// Both lists have no access modifier, so they are private to this class, and with no
        /// initializer they start null.
        /// </summary>
        List<int> vecTeamColorId_A;
        List<int> vecTeamColorId_B;
    }

    public class stCompetitionTeamMain
    {
          public int             iSeasonYear;
          public int             iSeasonWeek;
          public int             iTeamId;
          public String          strTeamName;
          public int             iNationId;
          public int             iCityId;
          public FCMGameCommon.E_GAMES_TYPE_T  eGamesType;
          public int             iGamesLevel;
          public int             iGamesNode;
          /// <summary>
          /// The server time is created at construction. isPlayers is a bool, while many flags in
          /// other classes are bytes.
          /// </summary>
          public SYSTEMTIME stServerTime = new SYSTEMTIME();
          public bool isPlayers;
    }
    public class stCompetitionScheduleMain
    {
        public int iChampsGamesId;
        public int iGamesId;
        public int iScheduleId;
        public FCMGameCommon.E_GAMES_TYPE_T eGamesType;
        public int iGamesLevel;
        public int iGamesNode;
        public bool isLeague;
        public int iMatchCountPerRound;
        public int iRoundNum;
        public int iMatchNum;
        public int iOppTeamId;
        public FCMGameCommon.E_GAMES_TYPE_T eOppGamesType;
        public int iOppGamesLevel;
        public String strOppTeamName;
        public FCMGameCommon.E_MatchResultType eMatchResultType;
        public FCMGameCommon.E_MatchResult eMatchResult;
        /// <summary>
        /// Goal difference comes from these two, for example iGoal 3 and iConc 1 give +2. In
        /// stCompetitionMatchSchedule the comment on iConc marks it as goals conceded.
        /// </summary>
        public int iGoal;
        public int iConc;
        public SYSTEMTIME stMatchTime = new SYSTEMTIME();
    }

    public class stCompetitionTeamRanking
    {
          /// <summary>
          /// One ranking row for an iYear and iMonthQuarter period.
          /// </summary>
          public int             iYear;
          public int             iMonthQuarter;
          public int             iRank;
          public int             iTeamId;
          public String          strTeamName;
          public int             iWorldId;
          public int             iNationId;
          public int             iCityId;
          /// <summary>
          /// Losses are not stored, but subtraction gives them; for example, 10 games, 6 wins and 2
          /// draws leave 2.
          /// </summary>
          public int             iGames;
          public int             iWin;
          public int             iDraw;
          public int             iRankingPoint;
          public int             iChampionCount;
    }

    /// <summary>
    /// Carries the same leading fields as stCompetitionTeamRanking, but has an emblem created at
    /// construction in place of iChampionCount.
    /// </summary>
    public class stCompetitionHallOfGame
    {
        public int iYear;
          public int             iMonthQuarter;
          public int             iRank;
          public int             iTeamId;
        public String          strTeamName;
          public int             iWorldId;
          public int             iNationId;
          public int             iCityId;
          public int             iGames;
          public int             iWin;
          public int             iDraw;
          public int             iRankingPoint;
          public FCMGameCommon.S_TeamEmblem stTeamEmblem = new FCMGameCommon.S_TeamEmblem();
    }

    public class stCompetitionTeamInfoBasic
    {
          public int              iWorldId;
          public int              iTeamNationId;
          public int              iTeamCityId;
          public String           strTeamName;
          public int              iFame;
          public int              iPreferredClubId;
        public FCMGameCommon.E_GAMES_TYPE_T eGamesType;
        /// <summary>
        /// These two are int fields despite their e prefix, so no enum cast applies to them.
        /// </summary>
        public int              eGamesLevel;
        public int              eGamesNode;
        /// <summary>
        /// Unlike most emblem fields in these classes, this one has no initializer and holds its
        /// type's default until assigned.
        /// </summary>
        public FCMGameCommon.S_TeamEmblem stTeamEmblem;
        public bool             isUserConnected;
        public bool             isPlayers;
        public SYSTEMTIME stCreationDate = new SYSTEMTIME();
        public SYSTEMTIME stUserLastConnectTime = new SYSTEMTIME();

          //cup information
          public int             iRank1Count_proama;
          private int            iRank2Count_proama;
          public int             iRank1Count_vchamps;
          private int            iRank2Count_vchamps;
          public int             iRank1Count_v2cup;
          private int            iRank2Count_v2cup;
          public int             iRank1Count_facup;
          private int            iRank2Count_facup;
          public int             iRank1Count_supercup;
          private int            iRank2Count_supercup;
          public int             iRank1Count_prolgcup;
          private int            iRank2Count_prolgcup;
          public int             iRank1Count_amagoldlgcup;
          private int            iRank2Count_amagoldlgcup;
          public int             iRank1Count_amasilverlgcup;
          private int            iRank2Count_amasilverlgcup;
          public int             iRank1Count_amabronzelgcup;
          private int            iRank2Count_amabronzelgcup;

          //자유대회 최고기록.
          public int             iEventGamesRank_Monthly;
          public int             iEventGamesRankPoint_Monthly;
          public int             iEventGamesRank_Quarterly;
          public int             iEventGamesRankPoint_Quarterly;
          /// <summary>
          /// These six counters pair first and second places for pro, ama and free, and unlike the
          /// cup counters above, every one of them is public.
          /// </summary>
          public int             iCnt_pro1st;
          public int             iCnt_pro2st;
          public int             iCnt_ama1st;
          public int             iCnt_ama2st;
          public int             iCnt_free1st;
          public int             iCnt_free2st;
    }

    /// <summary>
    /// Inherits CommonBase members. eGroupCount is an int despite its prefix.
    /// </summary>
    public class stCompetitionMatchSchedule : CommonBase
    {
          public int             iGamesId;
          public int             iScheduleId;
          public String          strGamesTitle;
          public FCMGameCommon.E_GAMES_TYPE_T eGamesType;
          public int             iGamesLevel;
          public int             eGroupCount;
          public bool            bLg;             //플레이오프에서 승자조의 LG일경우는 true;
          public int             iRoundNum;
          public int             iGroupNum;
          public int             iMatchNum;
        public int             iMatchPlaceId;
        /// <summary>
        /// This and isExtraGoalWin are ints that act as flags, not bools, so tests compare them
        /// against numbers.
        /// </summary>
        public int             isLeftSideTeam;    //승자조와 패자조에서 상대팀 기준이 왼쪽이면 true 오른쪽이면 false;
        public FCMGameCommon.E_MatchResultType eMatchResultType;
        public FCMGameCommon.E_MatchResult     eMatchResult;
          public int             iMatchResultExtraGoalNeed;
          public int             isExtraGoalWin;  //연장전승 = 1;
          public int             iGoal;           //Goal
          public int             iConc;           //실점
        public int             iOppTeamId;
        public String          strOppTeamName;

          //출전카드 count
          public int             iBonusCardId;    //출전할때 보유한 카드
        public int             iTeamFormtNum;           //팀 출전 폼 넘버 (팀이 가지고 있는 폼 구분)
        public int             iTeamFormtCount;         //팀 출전 폼 수(팀별로 등록할수있는 모든폼을 의미)

        public CommonLeagueServer.E_MatchState eMatchState;
          public int             iMatchServerId;
        public SYSTEMTIME timeMatch = new SYSTEMTIME();
    }
    #endregion

    #region [federation] members
    /// <summary>
    /// Two federations, numbered 1 and 2, each with an id, a name and an emblem. The emblems here
    /// have no initializer, unlike those in stFederationUGInfo_Basic.
    /// </summary>
    public class stFederationUGList
    {
        public FCMGameCommon.E_FederationGame_State eGamesState;
        public int iFederationGamesId;
        public int iMatchSlotCount;
        public int iFederationId1;
        public String strFederationName1;
        public FCMGameCommon.S_TeamEmblem stFederationEmblem1;
        public int iFederationId2;
        public String strFederationName2;
        public FCMGameCommon.S_TeamEmblem stFederationEmblem2;
        public bool isJoin;
        public FCMGameCommon.E_FederationGame_UserGame_MatchType eMatchMode;
    }

    public class stFederationUGInfo_Basic
    {
        public int iFederationGamesId;

        public int iFederationId1;
        public String strFederationName1;
        public FCMGameCommon.S_TeamEmblem stFederationEmblem1 = new FCMGameCommon.S_TeamEmblem();
        public int iFederationId2;
        public String strFederationName2;
        public FCMGameCommon.S_TeamEmblem stFederationEmblem2 = new FCMGameCommon.S_TeamEmblem();

        public FCMGameCommon.E_FederationGame_UserGame_MatchType eMatchMode;
        /// <summary>
        /// isPW is a plain bool beside the enum game state and stage schedule.
        /// </summary>
        public bool isPW;
        public FCMGameCommon.E_FederationGame_State eGamesState;
        public FCMGameCommon.E_FederationGame_State_Stage_Schedule eStateStageSchedule;
        /// <summary>
        /// Points and group ranks are also split by side 1 and side 2.
        /// </summary>
        public int iFederationPoint1;
        public int iFederationPoint2;
        public int iRankInGroup1;      //1~8위
        public int iRankInGroup2;
        public int iMatchSlotCount;

        public SYSTEMTIME stJoinEndTime = new SYSTEMTIME();
        public SYSTEMTIME stMatchTime = new SYSTEMTIME();
    }

    /// <summary>
    /// One slot of a federation game. Sides 1 and 2 each hold a federation id, team id, team name,
    /// goals, extra goals and a point value.
    /// </summary>
    public class stFederationUGInfo_ListOfMatch
    {
          public int             iFederationGamesId;
        public int             iSlotNum;
        public int             iPrevSeasonRecord;

        public int             iFederationId1;
        public int             iTeamId1;
        /// <summary>
        /// Holds a string despite its n prefix, as does nTeamName2.
        /// </summary>
        public String          nTeamName1;
        public int             iGoal1;
        public int             iExtraGoal1;
        public int             iFPoint1;

        public int             iFederationId2;
        public int             iTeamId2;
        public String          nTeamName2;
        public int             iGoal2;
        public int             iExtraGoal2;
        public int             iFPoint2;
        public int             iGamesId;
        public int             iScheduleId;
        public CommonLeagueServer.E_MatchState eMatchState;
        public int             iMatchServerId;
        public bool            isCanceled;
        /// <summary>
        /// Despite its str prefix, this is a SYSTEMTIME created at construction.
        /// </summary>
        public SYSTEMTIME strMatchTime = new SYSTEMTIME();
    }

    /// <summary>
    /// Remaining room is the difference of the two counts; for example, iMaxFederationCount 16 and
    /// iCurrentFederationCount 12 leave 4.
    /// </summary>
    public class stFederationSGList
    {
          public FCMGameCommon.E_FederationGame_State eGamesState;
          public int             iFederationGamesId;
        public String          strGamesTitle;
        public int             iMaxFederationCount;
        public int             iCurrentFederationCount;
        public int             iMatchSlotCount;
        public int             iProtoCup;
          public bool            isJoin;
    }

    /// <summary>
    /// A pairing of two federations within a stage, with a win tally for each side. Match time and
    /// both emblems are created at construction.
    /// </summary>
    public class stFederationSGListOfMatch
    {
          public int             iFederationGamesId;
          public int             iStageIdx;
        public int             iGroupNum;
        public FCMGameCommon.E_MatchResultType eMatchResultType;
        public FCMGameCommon.E_FederationGame_State_Stage_Schedule stateStageSchedule;
        public String          strFederationName1;
        public String          strFederationName2;   //4강부터 없을수있지만 난입니다.
        public int             iFederationId1;
        public int             iFederationId2;       //4강부터 없을수있지만 난입니다.
        public int             iFederationSeed1;     //연합리그서버세팅위해필요
        public int             iFederationSeed2;     //연합리그서버세팅위해필요
        public int             iFederation1_wins;    //연합간 승리수
        public int             iFederation2_wins;    //연합간 승리수
        public int             iRankInGroup1;        //하부 예선 32경기(1,2,3,4위)
        public int             iRankInGroup2;        //하부 예선 32경기(1,2,3,4위)
        public SYSTEMTIME stMatchTime = new SYSTEMTIME();
        public FCMGameCommon.S_TeamEmblem stFederationEmblem1 = new FCMGameCommon.S_TeamEmblem();
        public FCMGameCommon.S_TeamEmblem stFederationEmblem2 = new FCMGameCommon.S_TeamEmblem();
    }

    /// <summary>
    /// One row per federation joined to a cup, carrying both an overall and a monthly ranking.
    /// </summary>
    public class stFederationSGJoinTeamList
    {
          public int             iFederationGamesId;
        public String          strFederationName;
          public int             iFederationId;
        public int             iFederationRanking;
        public int             iFederationMonthRanking;
        public FCMGameCommon.S_TeamEmblem stFederationEmblem = new FCMGameCommon.S_TeamEmblem();
    }

    /// <summary>
    /// Links iProtoCup and a federation to its final rank and reuseCounts. Those two fields drop
    /// the type prefix the others use.
    /// </summary>
    public class stFederationCupHistory
    {
          public int             iProtoCup;
          public int             iFederationId;
        public String          strFederationName;
          public int             rankFinal;        //최종 ranking
          public int             reuseCounts;      //리유즈일 경우의 부여점수? 1  반환점수 2 기본 3
    }
    #endregion
    #region [common] members
    /// <summary>
    /// Twenty-four int ability values in six groups of four: att, def, phy, tec, men and gk. The
    /// first field of each group uses an i prefix and the rest use n, but every one is an int.
    /// </summary>
    public class stPlayerAbil
    {
          public int             iAb_att_shoot;
          public int             nAb_att_pass;
          public int             nAb_att_offtheball;
          public int             nAb_att_finish;

        public int             iAb_def_tackle;
          public int             nAb_def_positioning;
          public int             nAb_def_marking;
          public int             nAb_def_concentration;

        public int             iAb_phy_velocity;
          public int             nAb_phy_agility;
          public int             nAb_phy_stamina;
          public int             nAb_phy_strength;

        public int             iAb_tec_dribble;
          public int             nAb_tec_heading;
          public int             nAb_tec_technique;
          public int             nAb_tec_cross;

        public int             iAb_men_decision;
          public int             nAb_men_anticipation;
          public int             nAb_men_determination;
          public int             nAb_men_leadership;

        public int             iAb_gk_handling;
          public int             nAb_gk_communication;
          public int             nAb_gk_reflex;
          public int             nAb_gk_goalkick;
    }

    /// <summary>
    /// Sixteen float position values in blank-line groups of four, six, five and one. Nothing here
    /// bounds their range.
    /// </summary>
    public class stPlayerPos
    {
          public float             fPos_st;
          public float             fPos_lwf;
          public float             fPos_rwf;
          public float             fPos_cam;

        public float             fPos_lwm;
          public float             fPos_rwm;
          public float             fPos_cm;
          public float             fPos_lm;
          public float             fPos_rm;
          public float             fPos_cdm;

        public float             fPos_lwb;
          public float             fPos_rwb;
        public float             fPos_cb;
          public float             fPos_lb;
          public float             fPos_rb;

        public float             fPos_gk;
    }

    //all members(성질)
    public class stTotalGameRecords
    {
        public FCMGameCommon.E_GAMES_TYPE_T eGamesType;
        /// <summary>
        /// The class holds no loss count; for example, 20 games with 12 wins and 3 draws leave 5
        /// other results.
        /// </summary>
        public int          iCountGames;
        public int          iCountWins;
        public int          iCountDraws;
        public byte         byIsOld;               //1이면 old
    }

    public class stTotalRankRecords
    {
        public FCMGameCommon.E_GAMES_TYPE_T eGamesType;
        /// <summary>
        /// One entry per games type, counting first and second finishes.
        /// </summary>
        public int          iCountRank1;
        public int          iCountRank2;
    }

    //자신과 다른팀과의 전적
    public class stComparativeRecord
    {
          public int             nTotalGames_PS;      //상대플레이스 전적기준
          public int             nWins_PS;
          public int             nDraws_PS;
          /// <summary>
          /// The overall counts, beside the _PS set above. Losses in either set follow by
          /// subtraction.
          /// </summary>
          public int             nTotalGames;
          public int             nWins;
          public int             nDraws;
    }

    /// <summary>
    /// Derives from CommonBase. Both record lists start empty, so entries can be added without a
    /// null check, and the emblem and both dates are created at construction.
    /// </summary>
    public class stTeamInfo_Basic : CommonBase
    {
        public int iTeamNationId;
        public int iTeamCityId;
        public String strTeamName;
        public int iFame;
        public int iPreferredClubId;
        public int             iPlayerCounts;           //임시팀일 경우 0 default 리턴.
          public int             iCardPlayerCounts;       //임시팀은 1개 리턴 그래서 정합성 체트에서 제외
          public int             iImaginaryPlayerCounts;  //임시팀은 0개 리턴 그래서 정합성 체트에서 제외
          public int             iSeasonYear;
        public int             iSeasonWeek;
          public byte            byIsUserConnected;
          public int             iGamesNationId;
        public int             iGamesCityId;
        public FCMGameCommon.E_GAMES_TYPE_T eGamesType;
        public int             iGamesLevel;
        public int             iGamesNode;
        public int             iTeamRank;               //best 1rank *** GamesNode popup에서 사용한다고함
        public int             iCountWins;              //최근20시합 개념
          public int             iCountDraws;             //최근20시합 개념
          public int             iCountLoss;              //최근20시합 개념
          public int             iPoint;                  //최근20시합 개념
          public int             rankingPoint;         //ranking 점수
          public int             rank;                 //ranking  순위
          public int             idFederation;        //연합에 미가입상태면 0
          public String          strFederationName;   //연합명
          public int             iTeamTitleId;        //팀 타이틀

          public int             iAchievementPoint;   //기여도(달성도) = 팀 컨텐츠의 기록, 전적등을 반영해 갱신한다

          public FCMGameCommon.S_TeamEmblem stEmblem = new FCMGameCommon.S_TeamEmblem();
        public SYSTEMTIME dateCreated = new SYSTEMTIME();
        public SYSTEMTIME timeUserLastConnected = new SYSTEMTIME();

        public List<stTotalGameRecords> vecTotalGamesRecord = new List<stTotalGameRecords>();
        public List<stTotalRankRecords> vecTotalRankRecord = new List<stTotalRankRecords>();

    }

    public class stTeamOption : CommonBase
    {
        /// <summary>
        /// Derives from CommonBase and adds four byte flags.
        /// </summary>
        public byte         byIsDenyMentoring;
        public byte         byIsDenyFriendlyMatch;
        public byte         byIsUserHelp;
        public byte         byIsRelease;
    }

    public class stConfigValues
    {
        /// <summary>
        /// A named setting that carries both an int and a string value, so one class can hold a
        /// numeric or a text setting.
        /// </summary>
        public String strName;
        public int    iValues;
        public String strValues;
    }

    public class stGiftRecvTeamValues : CommonBase
    {
        /// <summary>
        /// Derives from CommonBase. The semicolon after the class body is allowed in C# and has no
        /// effect.
        /// </summary>
        public int      iTeamID;
        public int      iNationID;
        public int      iCityID;
        public FCMGameCommon.E_GAMES_TYPE_T eGameType;
        public int      iGamesLevel;       // 소속대표를 넣을 경우 -1
        public int      iGamesNode;        // EListLogin.List_Normal
        public int      isGiftRecvOK;     // 기프트 수신 가능 여부
        /// <summary>
        /// A fixed 50-element char array created per instance instead of a string. Unused trailing
        /// elements stay '\0', so turning it into a string should stop at the first '\0'.
        /// </summary>
        public char[] strTeamName = new char[50];
    };
    #endregion
}
