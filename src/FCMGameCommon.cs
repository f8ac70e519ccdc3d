/*
 * Shared definitions for the FCM game client: enums for server services, player attributes and
 * positions, items, money, guild and federation games, match state and error codes, plus plain
 * data classes for teams, emblems, items, guilds, quests, tutorials and match schedules.
 * Everything is nested in one MonoBehaviour, and only S_TeamEmblem.Set carries logic; it maps a
 * flat index onto twenty emblem layer fields. Many enums end in END, COUNT or MAX members worked
 * out from the others, so arrays can be sized or loops bounded by them. Some members share a
 * number as aliases. Array fields get fixed lengths when their class is constructed, but arrays of
 * class-typed elements start out holding nulls.
 */
using UnityEngine;

/// <summary>
/// Most members are nested types or static or const values, reachable as FCMGameCommon.X without an
/// instance. CP_ID is an instance field, so reading it needs a component object. As a
/// MonoBehaviour, that object comes from AddComponent rather than new.
/// </summary>
public class FCMGameCommon : MonoBehaviour {
    /// <summary>
    /// The members before END number from 0 because NONE is pinned at -1, so OBSANOR is 0, DALTANIA
    /// is 1 and END is 2. NONE is never a valid array index, and casting it to int gives -1.
    /// </summary>
    public enum E_CP_ID_IDX_T {
		CP_ID_IDX_NONE		= -1,
        CP_ID_IDX_OBSANOR,
		CP_ID_IDX_DALTANIA,
        CP_ID_IDX_END,
        /// <summary>
        /// COUNT shares END's value (2) and is the member CP_ID uses for its length. A new id
        /// inserted before END raises both together.
        /// </summary>
        CP_ID_IDX_COUNT     = CP_ID_IDX_END,
    }
    /// <summary>
    /// Sized by CP_ID_IDX_COUNT, so each entry lines up with an E_CP_ID_IDX_T index: 0 is
    /// CP_ID_IDX_OBSANOR, 1 is CP_ID_IDX_DALTANIA. Adding an enum member before CP_ID_IDX_END grows
    /// the array length, and the initializer must then gain a matching entry or it will not
    /// compile.
    /// </summary>
    public string[] CP_ID = new string[(int)E_CP_ID_IDX_T.CP_ID_IDX_COUNT] { string.Empty, "daltania", };

    /// <summary>
    /// Both sizes are const, so their values are copied into every expression that uses them when
    /// that code is compiled.
    /// </summary>
    public const int MAX_TEAM_NAME_SIZE             = 50;
    public const int TEAM_FMT3D_TEXT_ENCODED_SIZE   = 1024;

    /// <summary>
    /// Every member has an explicit number, so the order of declaration does not matter. Casting an
    /// int that no member carries, such as 105, yields an unnamed value and no exception.
    /// </summary>
    public enum E_ServerServiceTypes {
        SERVER_SERVICETYPE_FCM_NONE         = 0,
        SERVER_SERVICETYPE_FCM_LOGIN        = 100,
        SERVER_SERVICETYPE_FCM_GAME         = 120,
        SERVER_SERVICETYPE_FCM_LEAGUE       = 110,  //리그서버는 110
		SERVER_SERVICETYPE_FCM_MATCH        = 111,	//경기를 중계하는 서버
		SERVER_SERVICETYPE_FCM_CHATTING     = 130,	//채팅서버는 130
		SERVER_SERVICETYPE_FCM_SHOP         = 121,	//상점서버는 121
	}    
    /// <summary>
    /// default(E_Sex) is 0, which is SEX_FEMALE, so a field of this type that is never assigned
    /// reads as female rather than as "unset".
    /// </summary>
    public enum E_Sex {
        SEX_FEMALE = 0,
        SEX_MALE = 1,
    }
	/// <summary>
	/// The numbering starts at 1, so a zero-initialized E_DropReason matches no named reason. A
	/// check against any member treats it as none of them.
	/// </summary>
	public enum E_DropReason
	{
		DROP_REASON_DUP_USER_LOGIN				= 1,
		DROP_REASON_NEW_SEASON					= 2,
		DROP_REASON_USER_BLOCK_BY_GMTOOL		    = 3,
		DROP_REASON_SHUTDOWN_RULE				= 4,
	};

    /// <summary>
    /// Zero is TEAM_ABNORMAL_STATE_NORMAL, so a fresh field of this type starts in the normal
    /// state.
    /// </summary>
    public enum E_TeamAbnormalState {
        TEAM_ABNORMAL_STATE_NORMAL          = 0,        // 정상상태. 게임가능함
        TEAM_ABNORMAL_STATE_NOT_PRESENT     = 1,        // 실종상태. 7일이 되면 10라운드로 강제이동됨.
        TEAM_ABNORMAL_STATE_NOT_MANAGED     = 2,        // 미관리상태. 리그코드 식으로 그냥 패배함.
        TEAM_ABNORMAL_STATE_CAPSULED        = 3,        // 캡슐상태. 
    };


    /// <summary>
    /// The levels run 1 to 3 with no zero member. An unassigned field holds 0 and equals none of
    /// the three.
    /// </summary>
    public enum E_TeamManagerAggressiveLevel  {
        TM_AGGRESSIVE_LEVEL_DEFENSIVE    = 1,		//수비적 전방압박
        TM_AGGRESSIVE_LEVEL_BALANCED     = 2,		//밸런스 전방압박
        TM_AGGRESSIVE_LEVEL_OFFENSIVE    = 3,		//공격적 전방압박
    };
	
	



	/// <summary>
	/// The members have no explicit values, so they are 0, 1 and 2 in declaration order. Reordering
	/// them changes their numbers. STATE_CREATE_TEAM is 0 and therefore the default.
	/// </summary>
	public enum E_ClientState
	{
		STATE_CREATE_TEAM,
		STATE_MAIN,
		STATE_LOGIN,
	};
	
	/// <summary>
	/// All three uint fields start at 0, and enState starts at STATE_CREATE_TEAM until assigned.
	/// </summary>
	public class S_ClientInfo 
	{
		public uint uiBindX;
		public uint uiIdentity;
		public uint uiUserSN;

		public E_ClientState enState;
	}	

	// 캐쉬 구조체
	public class S_ObsanorCash
	{
		public uint uiTotal;
		public uint uiReal;
		public uint uiBonus;
		public uint uiGame;
	};

	// 재정 수입/지출 구분
	public class E_FinanceType
	{
		/// <summary>
		/// Stored as int rather than bool, so values other than 0 and 1 can be held.
		/// </summary>
		public int isExpenditure;
		public E_FinanceIncomType enIncome;
		public E_FinanceExpenditureType enExpend;
	};

	/// <summary>
	/// FINANCE_INCOME_MAX (10) is one past the last real category (9). An array of that length
	/// holds one slot for each category, indexed 0 to 9.
	/// </summary>
	public enum E_FinanceIncomType
	{
		FINANCE_INCOME_TEAMPRIZE		= 0,
		FINANCE_INCOME_GAMECHARGE		= 1,
		FINANCE_INCOME_FIGHTMONEY		= 2,
		FINANCE_INCOME_PLAYERTRADE		= 3,
		FINANCE_INCOME_PLAYERLOAN		= 4,
		FINANCE_INCOME_COACHTRADE		= 5,
		FINANCE_INCOME_PLAYERTRADEBACK	= 6,
		FINANCE_INCOME_COACHTRADEBACK	= 7,
		FINANCE_INCOME_CANCELGAMEFEE	= 8,
		FINANCE_INCOME_INSTITUTEBACK	= 9,
		FINANCE_INCOME_MAX				= 10,
	};

	/// <summary>
	/// FINANCE_EXPENDITURE_MAX (8) is likewise one past INSTITUTE (7). It serves as a length or
	/// loop bound, not as a category.
	/// </summary>
	public enum E_FinanceExpenditureType
	{
		FINANCE_EXPENDITURE_SALARY				= 0,
		FINANCE_EXPENDITURE_GAMEFEE				= 1,
		FINANCE_EXPENDITURE_PLAYERTRADE			= 2,
		FINANCE_EXPENDITURE_COACHTRADE			= 3,
		FINANCE_EXPENDITURE_ITEMBUY				= 4,
		FINANCE_EXPENDITURE_TRAINING			= 5,
		FINANCE_EXPENDITURE_STADIUMMAINTENANCE	= 6,
		FINANCE_EXPENDITURE_INSTITUTE			= 7,
		FINANCE_EXPENDITURE_MAX					= 8,
	};

	/// <summary>
	/// DISPATCH_TYPE_COUNT is END minus NONE, 2 - 0 = 2, so it counts the NONE slot as well as
	/// NEWS.
	/// </summary>
	public enum E_DISPATCH_TYPE
	{
		DISPATCH_TYPE_NONE		= 0,
		DISPATCH_TYPE_NEWS		= 1,
		DISPATCH_TYPE_END		= 2,
		DISPATCH_TYPE_COUNT		= DISPATCH_TYPE_END - DISPATCH_TYPE_NONE,
	};

	public enum E_MissionItemProvideType
	{
		MISSION_ITEM_NORMAL		= 1,
		MISSION_ITEM_SELECT		= 2,
		MISSION_ITEM_ALL		= 3,
	};

	/// <summary>
	/// These run 0 to 5, so the default, 0, is TRADE_APPLY_OPTION_MONEY.
	/// </summary>
	public enum E_Trade_ApplyOption
	{
		TRADE_APPLY_OPTION_MONEY		= 0,
		TRADE_APPLY_OPTION_PLAYER		= 1,
		TRADE_APPLY_OPTION_COACH		= 2,
		TRADE_APPLY_OPTION_ITEM			= 3,
		TRADE_APPLY_OPTION_ITEM_PLAYER	= 4,
		TRADE_APPLY_OPTION_ITEM_COACH	= 5,
	};


	// 재정의 CommonDefine.h에 정의된걸 가져와서 사용
	public enum E_PlayerAbType
	{
		PLAYER_AB_TYPE_NONE				= 0,
		PLAYER_AB_TYPE_TECHNIC			= 1,
		PLAYER_AB_TYPE_SHOOTING			= 2,
		PLAYER_AB_TYPE_PASS				= 3,
		PLAYER_AB_TYPE_TACKLE			= 4,
		PLAYER_AB_TYPE_SPEED			= 5,
		PLAYER_AB_TYPE_AGILITY			= 6,
		PLAYER_AB_TYPE_REFLEXES			= 7,
		PLAYER_AB_TYPE_STAMINA			= 8,
		PLAYER_AB_TYPE_POTENTIAL		= 9,
		PLAYER_AB_TYPE_DECISION			= 10,
		PLAYER_AB_TYPE_DETERMINATION	= 11,
		PLAYER_AB_TYPE_PLAYINGSENSE		= 12,
		PLAYER_AB_TYPE_CONDITION		= 13,
		PLAYER_AB_TYPE_FAME				= 14,

		PLAYER_AB_TYPE_END				= 15,
		PLAYER_AB_TYPE_COUNT			= PLAYER_AB_TYPE_END - PLAYER_AB_TYPE_NONE
	}

	// V2 선수특성
	public enum E_PlayerAbType_V2
	{
		/// <summary>
		/// PLAYER_AB_TYPE_START and PLAYER_AB_ATT_SHOOT are both 0. Enum.ToString on 0 may return
		/// either name, so code should compare values rather than names.
		/// </summary>
		PLAYER_AB_TYPE_START			= 0,
		// 공격력
		PLAYER_AB_ATT_SHOOT				= 0,
		PLAYER_AB_ATT_PASS				= 1,
		PLAYER_AB_ATT_OFFTHEBALL		= 2,
		PLAYER_AB_ATT_FINISH			= 3,

		// 수비력
		PLAYER_AB_DEF_TACKLE			= 4,
		PLAYER_AB_DEF_POSITIONING		= 5,
		PLAYER_AB_DEF_MARKING			= 6,
		PLAYER_AB_DEF_CONCENTRATION		= 7,

		// 신체
		PLAYER_AB_PHY_VELOCITY			= 8,
		PLAYER_AB_PHY_AGILITY			= 9,
		PLAYER_AB_PHY_STAMINA			= 10,
		PLAYER_AB_PHY_STRENGTH			= 11,

		// 기본기
		PLAYER_AB_TEC_DRIBBLE			= 12,
		PLAYER_AB_TEC_HEADING			= 13,
		PLAYER_AB_TEC_TECHNIQUE			= 14,
		PLAYER_AB_TEC_CROSS				= 15,

		// 멘탈
		PLAYER_AB_MEN_DECISION			= 16,
		PLAYER_AB_MEN_ANTICIPATION		= 17,
		PLAYER_AB_MEN_DETERMINATION		= 18,
		PLAYER_AB_MEN_LEADERSHIP		= 19,

		// GK
		PLAYER_AB_GK_HANDLING			= 20,
		PLAYER_AB_GK_COMMUNICATION		= 21,
		PLAYER_AB_GK_REFLEX				= 22,
		PLAYER_AB_GK_GOALKICK			= 23,

		/// <summary>
		/// 24 is one past the last attribute (PLAYER_AB_GK_GOALKICK, 23), making it the slot count
		/// for a per-attribute array.
		/// </summary>
		PLAYER_AB_TYPE_END_V2			= 24,
	};

	// 선수 카테고리
	public enum E_PlayerAb_Category_V2
	{
		PLAYER_AB_CATEGORY_ATT			= 1,	// 공격력
		PLAYER_AB_CATEGORY_DEF			= 2,	// 수비력
		PLAYER_AB_CATEGORY_PHY			= 3,	// 피지컬
		PLAYER_AB_CATEGORY_TEC			= 4,	// 기본기
		PLAYER_AB_CATEGORY_MEN			= 5,	// 멘탈
		PLAYER_AB_CATEGORY_GK			= 6		// 골키퍼
	};

	/// <summary>
	/// PLAYER_FOOT_TYPE_BOTH (3) equals LEFT | RIGHT (1 | 2) numerically. The enum has no Flags
	/// attribute, so other combinations have no names.
	/// </summary>
	public enum E_Player_FootType_V2
	{
		PLAYER_FOOT_TYPE_LEFT	= 1,
		PLAYER_FOOT_TYPE_RIGHT	= 2,
		PLAYER_FOOT_TYPE_BOTH	= 3,
	};

	// 선수 재계약 결과
	public enum E_RenewPlayerContract
	{
		OK = 0,
		ERROR_TRADE_FA,
		ERROR_TRADE_TRADING,
		ERROR_NOT_ENOUGH_MONEY,
		ERROR_TRADING_PLAYER,
		ERROR_TRADING_PLAYER_LOCKER,
	};

	// 선수상태
	public enum E_PlayerState_V2
	{
		PLAYER_STATE_NORMAL					= 0,
		PLAYER_STATE_TRAINING_STARTED		= 1,
		PLAYER_STATE_TRAINING_WAITING		= 2,
		PLAYER_STATE_TRADE_DRAFT			= 3,
		PLAYER_STATE_AUCTION_REGISTER		= 4,
		PLAYER_STATE_AUCTION_OFFER			= 5,
		PLAYER_STATE_CONTRACT_EXPIRED		= 6,		// 계약만료
		PLAYER_STATE_TRADE_FA				= 7,		// FA 선수 임대 가능
		PLAYER_STATE_BORROWED_PLAYER		= 8,		// 용병선수
		PLAYER_STATE_PLAYER_I_RENT			= 9,		// 지금 임대하고 있는 선수는 임대를 줄수 없다
		PLAYER_STATE_CAPTAIN_COMMING		= 10,		// 캡틴 합류 중이다
	};

	// 선수의 현재 포지션 갱신 타입
	public enum E_PlayerPosAbType
	{
		PLAYER_POS_AB_TYPE_START	= 0,

		PLAYER_POS_AB_TYPE_ST		= 0,
		PLAYER_POS_AB_TYPE_LWF		= 1,
		PLAYER_POS_AB_TYPE_RWF		= 2,
		PLAYER_POS_AB_TYPE_CAM		= 3,

		PLAYER_POS_AB_TYPE_LWM		= 4,
		PLAYER_POS_AB_TYPE_RWM		= 5,
		PLAYER_POS_AB_TYPE_CM		= 6,
		PLAYER_POS_AB_TYPE_LM		= 7,
		PLAYER_POS_AB_TYPE_RM		= 8,
		PLAYER_POS_AB_TYPE_CDM		= 9,

		PLAYER_POS_AB_TYPE_LWB		= 10,
		PLAYER_POS_AB_TYPE_RWB		= 11,
		PLAYER_POS_AB_TYPE_CB		= 12,
		PLAYER_POS_AB_TYPE_LB		= 13,
		PLAYER_POS_AB_TYPE_RB		= 14,

		PLAYER_POS_AB_TYPE_GK		= 15,

		// Group bounds under the older position names: forwards up to CF, midfielders AMC to MC,
		// defenders CD to SWP.
		PLAYER_POS_AB_TYPE_CF		= PLAYER_POS_AB_TYPE_RWF,
		PLAYER_POS_AB_TYPE_AMC		= PLAYER_POS_AB_TYPE_CAM,
		PLAYER_POS_AB_TYPE_MC		= PLAYER_POS_AB_TYPE_CDM,
		PLAYER_POS_AB_TYPE_CD		= PLAYER_POS_AB_TYPE_LWB,
		PLAYER_POS_AB_TYPE_SWP		= PLAYER_POS_AB_TYPE_RB,

		/// <summary>
		/// COUNT is 16 - 0 = 16, one per position 0 to 15. PLAYER_POS_AB_TYPE_ALL (9999) lies
		/// outside that range, so it must be handled before any value is used as an index into a
		/// COUNT-sized array.
		/// </summary>
		PLAYER_POS_AB_TYPE_END		= 16,
		PLAYER_POS_AB_TYPE_COUNT	= PLAYER_POS_AB_TYPE_END - PLAYER_POS_AB_TYPE_START,
		PLAYER_POS_AB_TYPE_ALL		= 9999
	};
	
	/// <summary>
	/// The groups start at 1 and ALL is 9999, so the values are not contiguous and cannot index a
	/// small array directly.
	/// </summary>
	public enum E_PlayerPosGroupType
	{
		PLAYER_POS0_FW		= 1,
		PLAYER_POS0_MF		= 2,
		PLAYER_POS0_DF		= 3,
		PLAYER_POS0_GK		= 4,
		PLAYER_POS0_FMD		= 5,
		PLAYER_POS0_ALL		= 9999
	};
	// 선수 사용기간
	public enum E_PlayerLicenseType_V2
	{
		PLAYER_LICENSE_TYPE_NONE_V2			= 0,
		PLAYER_LICENSE_TYPE_IMAGINARY_V2	= 1,		//  가상선수
		PLAYER_LICENSE_TYPE_REAL_V2			= 2,		//  실존선수
		PLAYER_LICENSE_TYPE_ALLSTAR_V2		= 3,		//  올스타선수
		PLAYER_LICENSE_TYPE_CAPTAIN_V2		= 4,		//  전설의 캡틴
		PLAYER_LICENSE_TYPE_WORLDSTAR_V2	= 5,		//  월드스타

		PLAYER_LICENSE_TYPE_ROOKIE_V2		= 99,		//  신인선수
	};

	public enum E_PlayerLicenseType_Sub_V2
	{
		PLAYER_LICENSE_TYPE_SUB_NORMAL_V2	= 0,		// 일반
		PLAYER_LICENSE_TYPE_SUB_CLASSIC_V2	= 1,		// 클래식
	};

	// 선수타입
	public enum E_PlayerGrade
	{
		PLAYER_GRADE_NONE		= 0,
		PLAYER_GRADE_NORMAL		= 1,
		PLAYER_GRADE_NATIONAL_TEAM	= 2	//대표팀
	};

	// 멘토-멘티 구분
	public enum E_Mentoring_Type
	{
		MENTORING_NONE				= 0,
		MENTORING_MENTO				= 1,
		MENTORING_MENTEE			= 2
	}

	public enum E_PlayerEntryLevel
	{
		PLAYER_ENTRY_LEVEL_FIRST	= 0,
		PLAYER_ENTRY_LEVEL_SECOND	= 1,
	};

	// 팀별 설정
	public enum E_NationIDs
	{
		ID_NATION_EMPTY				= 0, // 비국가 선수... 
		ID_NATION_START				= 1,
		ID_NATION_KOREA				= 1,
		ID_NATION_ENGLAND			= 2,
		ID_NATION_ITALY				= 3,
		ID_NATION_SPAIN				= 4,
		ID_NATION_GERMANY			= 5,
		ID_NATION_FRANCE			= 6,
		ID_NATION_BRAZIL			= 7,
		ID_NATION_SOUTHAFRICA		= 8,
		ID_NATION_END				= 9
	};

	/// <summary>
	/// These four are public static int without readonly or const, so any code can reassign them at
	/// runtime, and every reader sees the change.
	/// </summary>
	public static int PLAYER_TEAM_KIND_FIRST		= 100;
	public static int PLAYER_TEAM_KIND_SECOND		= 200;
	public static int PLAYER_TEAM_KIND_THIRD		= 300;
	public static int PLAYER_TEAM_KIND_ETC			= 999;


	/// <summary>
	/// Being static readonly, these are read when S_TeamPreferPlayers is constructed. That sets its
	/// two arrays to lengths 6 and 4.
	/// </summary>
	public readonly static int MAX_PREFER_8PO		= 6;		// 6개
	public readonly static int MAX_PREFER_9PO		= 4;		// 4개

	public enum E_Player_RentType
	{
		PLAYER_RENT_SUGGEST			= 0,
		PLAYER_RENT_RENT			= 1,
		PLAYER_RENT_REJECT			= 2
	};

    /// <summary>
    /// Four layers of five ints each, in the order imgId, rotate, reverse, x, y. Set addresses them
    /// with one flat index: layer = idx / 5 and field = idx % 5.
    /// </summary>
    public class S_TeamEmblem	// 팀 엠블럼 정보
    {
        public int l1_imgId;
        public int l1_rotate;
        public int l1_reverse;
        public int l1_x;
        public int l1_y;
        public int l2_imgId;
        public int l2_rotate;
        public int l2_reverse;
        public int l2_x;
        public int l2_y;
        public int l3_imgId;
        public int l3_rotate;
        public int l3_reverse;
        public int l3_x;
        public int l3_y;
        public int l4_imgId;
        public int l4_rotate;
        public int l4_reverse;
        public int l4_x;
        public int l4_y;

        /// <summary>
        /// Worked example: idx 13 gives layer 13 / 5 = 2 (l3) and field 13 % 5 = 3 (x), so the
        /// value lands in l3_x. An idx below 0 or above 19 matches no case, and because the switch
        /// has no default the call changes nothing and reports nothing.
        /// </summary>
        public void	Set(int idx, int iValue)
        {
            switch (idx)
            {
                case 0: // l1_imgId
                    {
                        l1_imgId = iValue;
                        break;
                    };
                case 1: // l1_rotate
                    {
                        l1_rotate = iValue;
                        break;
                    };
                case 2: // l1_reverse
                    {
                        l1_reverse = iValue;
                        break;
                    };
                case 3: // l1_x
                    {
                        l1_x = iValue;
                        break;
                    };
                case 4: // l1_y
                    {
                        l1_y = iValue;
                        break;
                    };
                case 5: // l2_imgId
                    {
                        l2_imgId = iValue;
                        break;
                    };
                case 6: // l2_rotate
                    {
                        l2_rotate = iValue;
                        break;
                    };
                case 7: // l2_reverse
                    {
                        l2_reverse = iValue;
                        break;
                    };
                case 8: // l2_x
                    {
                        l2_x = iValue;
                        break;
                    };
                case 9: // l2_y
                    {
                        l2_y = iValue;
                        break;
                    };
                case 10: // l3_imgId
                    {
                        l3_imgId = iValue;
                        break;
                    };
                case 11: // l3_rotate
                    {
                        l3_rotate = iValue;
                        break;
                    };
                case 12: // l3_reverse
                    {
                        l3_reverse = iValue;
                        break;
                    };
                case 13: // l3_x
                    {
                        l3_x = iValue;
                        break;
                    };
                case 14: // l3_y
                    {
                        l3_y = iValue;
                        break;
                    };
                case 15: // l4_imgId
                    {
                        l4_imgId = iValue;
                        break;
                    };
                case 16: // l4_rotate
                    {
                        l4_rotate = iValue;
                        break;
                    };
                case 17: // l4_reverse
                    {
                        l4_reverse = iValue;
                        break;
                    };
                case 18: // l4_x
                    {
                        l4_x = iValue;
                        break;
                    };
                case 19: // l4_y
                    {
                        l4_y = iValue;
                        break;
                    };
            };
        }
    }

	/// <summary>
	/// Home and away kits have upper, lower and shoes ids. The goalkeeper kit adds a fourth id,
	/// gloves. All start at 0.
	/// </summary>
	public class S_TeamUniform
	{
		public int iHomeUpperId;
		public int iHomeLowerId;
		public int iHomeShoesId;
		public int iAwayUpperId;
		public int iAwayLowerId;
		public int iAwayShoesId;
		public int iGKUpperId;
		public int iGKLowerId;
		public int iGKShoesId;
		public int iGKGlovesId;
	};

	public class S_TeamPreferPlayers
	{
		/// <summary>
		/// Both arrays are fixed at construction, lengths 6 and 4 from MAX_PREFER_8PO and
		/// MAX_PREFER_9PO. Their entries start at 0, so a zero entry cannot be told apart from one
		/// set to 0.
		/// </summary>
		public int[] prefer8po = new int[FCMGameCommon.MAX_PREFER_8PO];		// 차감된 선호 포지션 
		public int[] prefer9po = new int[FCMGameCommon.MAX_PREFER_9PO];		// 차감된 선호 포지션
	};

	public class S_TeamPlayerAgeLock
	{
		/// <summary>
		/// Two int arrays of length 2 each, zero-filled when the object is created.
		/// </summary>
		public int[] aiSlot_count				= new int[2];
		public int[] aiSlot_playerId			= new int[2];
	};

	// 트레이닝 스킬 정보
	public class S_TrainingSkill
	{
		public int		iTrainingID;
		public string	strTrainingName;
		public string	strTrainingDesc;
		public byte		byCondition;
		public byte		byTime;
		public byte		byMinLevel;
		public byte		byMaxLevel;
		public int		iAggressiveLevel;
		/// <summary>
		/// aiAttr and afWeight both have length 4, so each index i has one attribute entry and one
		/// weight.
		/// </summary>
		public int[]	aiAttr = new int[4];
		public float[]	afWeight = new float[4];
	};

	public class S_PowerCardTable
	{
		/// <summary>
		/// Nine doubles, all 0.0 on construction.
		/// </summary>
		public double[] adValue = new double[9];
	};

	// 팀별 숙소 정보 가져옴
	public class S_ItemStadSeatTypeInfo
	{
		public int	iSeatType;
		public string	strSeatName;
		public string	strSeatDesc;
		public int	iPriceCount;
		public int	effCount;

        /// <summary>
        /// The array elements are null until filled, so each slot needs a new CPRICE or CEFF before
        /// its fields are written.
        /// </summary>
        public CPRICE[] stPrice = new CPRICE[1];
        public CEFF[] astEff = new CEFF[10];
        /// <summary>
        /// This CPRICE is a different type from S_Item.CPRICE, even though both share the name.
        /// Values cannot be assigned from one to the other.
        /// </summary>
        public class	CPRICE
        {
            public E_MoneyType	enMoneyType;
            public int			iSeatPrice;
        }

        public class CEFF
        {
            public int iEffType;
            public int iEffValue;
        }
    }

    //유니폼, 감독의 아이템, 선수 아이템 등 정의
    public class S_Item
    {
        public int						iItemId;
        public E_ItemType1				iItemType1;
        public E_ItemType2				iItemType2;
        public string					strItemToolTip;
        public string					strItemName;
        public string					strItemDesc;
        public string					strResPath1;
        public string					strResPath2;
        public int						iIsDefault;
        public int						iIsNew;
        public int						iIsBest;
        public E_DupItemInvenType		enDupItemInvenType;
        public E_ItemDealScope			enDealScope;
        public E_MoneyType				enMoneyType;
        public E_ItemOwnerType          enOwnerType;
        public int						iPriceCount;
        public int						iEffCount;
        /// <summary>
        /// Both arrays have length 10 and start filled with nulls. A CPRICE or CEFF must be created
        /// in a slot before its fields are set, and indexing past 9 throws
        /// IndexOutOfRangeException.
        /// </summary>
        public CPRICE[]					stPrice = new CPRICE[10];
        public CEFF[]					stEff = new CEFF[10];

        //감독의 아이템 일시 해당 감독의 HB의 직종(예 : 남자감독 아이템일 경우 남자선수나 남자코치를 구매할 수 없다. )
        public E_ItemHBJob				enHB_job;
        // 경기장 아이템 일시 아래의 2개의 필드만 유효하다.
        public int						iSTAD_defaultSeatType;
        public int						iSTAD_deafultSeatCount;
        //경기장 아이템일 경우 입장료
        public int						iSTAD_entranceFee;
        //경기장 아이템일 경우 유지비
        public int						iSTAD_maintenanceCost;
        // 경기장이 가질 수 있는 최대 좌석수
        public int						iSTAD_maxSeatCount;
        // 경기장 아이템일 경우 경기장이 가질 수 있는 편의 시설의 최대 갯수
        public int						iSTAD_maxConvenItemCount;
        //경기장 아이템일 경우 이 경기장에 입장할 수 있는 최소한의 팀명성도 상황
        public int                      iSTAD_minTeamFameLimit;

        // 엠블럼 피스아이템유일 경우 편집가능 혹은 불가능
        public int						iAMBLEM_PIECE_isEditable;
        // 폭 
        public int						iAMBLEM_PIECE_width;
        //높이
        public int						iAMBLEM_PIECE_height;

        /// <summary>
        /// One price option per entry. The three fields are plain ints, so the on-sale flag is 0 or
        /// non-zero rather than a bool.
        /// </summary>
        public class	CPRICE
        {
            public int	iOwnershipDays;
            public int	iItemPrice;
            public int	iIsOnSale;
        }

        public class CEFF
        {
            public int	iEffType;
            public int	iEffValue;
        }
    }

    // 세트 아이템 구성 정보
    public class S_SetItemInfo
    {
        public int		iParentItemId;
        public int		iChildItemCount;
        /// <summary>
        /// The list holds at most ten child ids, zero-filled at first. iChildItemCount is a
        /// separate field and should stay within 0 to 10.
        /// </summary>
        public int[]	aiChildItemIdList = new int[10];
    }

    // 엠블럼 텍스트 레이어
    public class S_AmblemTextLayer
    {
        public string	strTextLabel;
        public int		iTextColor;
        public int		iFontType;
        public int		iFontSize;
        public int		iX;
        public int		iY;
        public int		iHReverse;
        public int		iVReverse;
        public int		iRotation;
    }

    // 엠블럼 조각 아이템 레이어
    public class S_AmblemPieceItemLayer
    {
        public int		iItemId;
        public int		iWidth;
        public int		iHeight;
        public int		iX;
        public int		iY;
        public int		iHReverse;
        public int		iVReverse;
        public int		iRotation;
    }

    /// <summary>
    /// Both layer objects are created up front, so stText and stItem are never null on a new
    /// instance, whatever isAmblemPieceItemLayer holds. The flag defaults to false.
    /// </summary>
    public class S_AmblemLayer
    {
        public bool						isAmblemPieceItemLayer;
        public S_AmblemTextLayer		stText = new S_AmblemTextLayer();
        public S_AmblemPieceItemLayer	stItem = new S_AmblemPieceItemLayer();
    }

    public class S_Amblem
    {
        public int				iAmblemId;
        public int				iLayerCount;
        /// <summary>
        /// Five slots that start as null references, and S_AmblemLayer instances must be created in
        /// them before use. iLayerCount is separate and should stay within 0 to 5.
        /// </summary>
        public S_AmblemLayer[]	aiLayerList = new S_AmblemLayer[5];
    }

    // 아이템 구매/선물 정보
    public class S_ItemBuyGiftInfo
    {
        /// <summary>
        /// enBuyOp defaults to ITEM_BUY_OP_NONE and both team-type fields to TEAM_TYPE_NONE. A
        /// record that is never filled in matches no real operation or owner.
        /// </summary>
        public E_ItemBuyOp		enBuyOp;
        public int				iItemId;
        public int				iBuyerId;
        public E_TeamType		enBuyerType;
        public int				iOwnerId;
        public E_TeamType		enOwnerType;
        public int				iOwnershipDays;
        public E_MoneyType		enMoneyType;
        public int				iItemPrice;
    }

    // FCM 매치로부터 받을 수 있는 데이터
    public class S_MatchResultPlayer
    {
        public int		iPlayerID;
        public string	strPlayerName;		// CHAR
        public int		iGoal;
        public int		iConc;
        public int		iAssist;
        public int		iIntercept;
        public int		iTackle;
        public int		iPassTry;
        public int		iPass;
        public int		iShoot;
        public int		iShootot;
        public int		iMatchPoint;
        public int		iIntime;
        public int		iOutTime;
    }

    // 골정보
    public class S_MatchResultGoal
    {
        public int		iTimeMin;
        public int		iTimeSec;
        public int		iTeamID;
        public string	strGoalPlayerName;
        public string	strAssistPlayerName;
    };

    /// <summary>
    /// Each side of the match has a mirrored set of fields, Left and Right. The enum fields default
    /// to their 0 members: GAMES_TYPE_NONE, GAMES_STATE_NONE, MATCH_RESULT_NONE and
    /// MATCH_RESULT_TYPE_NONE.
    /// </summary>
    public class S_GamesSchedule
    {
        // 리그종류, index

        public E_GAMES_TYPE_T enGamesType;

        public int          iGameID;                    // ID

        public int          iLgToSpecIndex;              // 리그타입에 Special ID.
        public int          iRoundNum;                  // 라운드

        public int          iMatchNum;                  // nGame의 값을 가짐
        public int          iGroupNum;                  // 어떤 조의 대결인지?

		public int			iMatchNode;                 // 어떤 노드인지? 	

        public int			iMatchPlaceID;

        public E_GamesState enGamesState;

        public int          iLeftTeamID;                // 왼쪽 = 주최팀   
        public E_MatchResult enLeftTeamMatchResult;
		public E_MatchResultType enLeftTeamMatchResultType;
        public int          iLeftTeamGoal;              // 득
        public int          iLeftTeamConc;              // 실
        public int          iLeftTeamPoss;				// 볼 점유율
        public int          iLeftTeamShoot;				// 슛 시도 횟수
        public int          iLeftTeamIncome;            // 수익 ?
        public int          iLeftTeamNationID;          // 국가ID
        public int          iLeftTeamCityID;            // 도시ID
        public string       strLeftTeamName;            // 팀이름
        public int          iLeftTeamAmblemID;          // 엠블럼ID

        public int          iRightTeamID;               // 오른쪽 = 손님팀
        public E_MatchResult enRightTeamMatchResult;
        public E_MatchResultType enRightTeamMatchResultType;
        public int          iRightTeamGoal;             // 득
        public int          iRightTeamConc;             // 실
        public int          iRightTeamPoss;				// 볼 점유율
        public int          iRightTeamShoot;			// 슛 시도 횟수
        public int          iRightTeamIncome;           // 수익 ?
        public int          iRightTeamNationID;         // 국가ID
        public int          iRightTeamCityID;           // 도시ID
        public string       strRightTeamName;           // 팀이름
        public int          iRightTeamAmblemID;         // 엠블럼ID

        /// <summary>
        /// Each schedule gets its own SYSTEMTIME instances from these initializers, so the fields
        /// are not null after construction.
        /// </summary>
        public SYSTEMTIME   timeMatchTime = new SYSTEMTIME();				// 예정 일시
        public SYSTEMTIME   timeMatchFinishTime = new SYSTEMTIME();
	};

	// 길드공지사항 내용
	public class S_GuildNotice
	{
		public int		iNoticeWriterTeamId;			// 공지사항 작성팀ID
		public string	strNoticeWriterTeamName;		// 공지사항 작성팀명
	    public string	strNoticeText;					// 공지사항 내용
		public SYSTEMTIME	timeNoticeTime = new SYSTEMTIME();				// 공지사항 등록 시간
	} 

    // 특정 길드 정보 	
    public class S_Guild
    {
        public int              iGuildId;				// 길드ID
        public string           strGuildName;			// 길드명
        public int              iGuildTeamId;			// 길드단 ID
        public string           strGuildTeamName;		// 길드단 명

        public int              iCreatorTeamId;			// 길드창설 팀ID
        public string           strCreatorTeamName;		// 길드창설 팀명
        public int              iMasterTeamId;			// 길드장 팀ID
        public string           strMasterTeamName;		// 길드장 팀명

        /// <summary>
        /// The notice object is created with the guild, so stNoticeInfo and its timeNoticeTime are
        /// ready to fill.
        /// </summary>
        public S_GuildNotice	stNoticeInfo = new S_GuildNotice();			// 길드 공지사항 정보
    };

    // 길드 멤버 정보 	
    public class S_GuildMember
    {
        /// <summary>
        /// An empty public constructor, so construction only runs the field initializers, here
        /// creating timeJoinTime.
        /// </summary>
        public S_GuildMember(){}
        
        public int		        iGuildId;						// 길드ID
        public int		        iTeamId;						// 길드원 팀ID
        public string	        strTeamName;					// 길드원 팀명
        public int		        iGradeId;						// 계급ID
        public string	        strGradeName;					// 계급명
        public int		        iNationId;						// 국적ID
        public string	        strNationName;					// 국적명
        public int		        iFame;							// 팀 명성
        public SYSTEMTIME		timeJoinTime = new SYSTEMTIME();					// 가입일자
    };
    
    // 길드 멤버 가입/탈퇴 기록 	
    public class S_GuildMemberInOutHistory
    {
        public int		        iNationId;						// 국적ID
        public int		        iTeamId;						// 길드원 팀ID
        public string	        strTeamName;					// 길드원 팀명
        public SYSTEMTIME		timeApplyTime = new SYSTEMTIME();					// 가입신청일
    };
    
    // 계급 정보 	
    public class S_GuildMemberGrade
    {
        public S_GuildMemberGrade() {}
        
        public int		        iGuildId;						// 길드ID
        public int		        iGradeId;						// 계급ID
        public string	        strGradeName;					// 계급명
        public int		        iGuildMaster;					// 길드장ID
        public int		        iDefaultGrade;					// 기본계급
        /// <summary>
        /// The rights are ints rather than bools, one per area, so a value other than 0 or 1 can be
        /// stored.
        /// </summary>
        public int				iRightForMemberGrade;			// 계급 설정 권한
        public int	    		iRightForPlayer;				// 선수 관련 권한
        public int			    iRightForFormation;				// 포메이션 관리 권한
        public int		    	iRightForGames;					// 경기관리 관리 권한
        public int		    	iRightForFinance;				// 재정관리 관리 권한
        public int			    iRightForGuildInfo;				// 길드정보 설정 권한
    };
    
    // 팀 길드 가입 신청 	
    public class S_GuildTeamJoinApply
    {
        public int		        iTeamId;        				// 팀ID
        public int             iGuildId;                       // 길드ID
        public SYSTEMTIME		timeApplyTime = new SYSTEMTIME();					// 가입신청 일자
        public string			strApplyMessage;				// 가입신청 메시지
        public int				iIsDenied;						// 신청 거부 여부
        public string			strDenialMessage;				// 신청 거부 메시지
    };
    
    // 길드 멤버(보유팀)의 선수 정보 	
    public class S_GuildMemberPlayer
    {
        public int     iGuildId;                                        // 길드ID
        public int     iTeamId;                                        // 팀ID
        public string  strTeamName;                                    // 팀명
        public int     iPlayerId;                                            // 선수ID
        public string  strPlayerName;                                     // 선수명
        /// <summary>
        /// This int holds E_PlayerEntryLevel numbers, and turning it into that enum takes an
        /// explicit cast.
        /// </summary>
        public int     entryLevel;                                     // 입단 등급 { PLAYER_ENTRY_LEVEL_FIRST = 0 / PLAYER_ENTRY_LEVEL_SECOND = 1 }

        public int      iFormtIndex;                                // 포메이션 인덱스
        public int      iRoll0;                                     // pos0 롤
        public int      iRoll1;                                     // pos1 롤
        public int      iRoll2;                                     // pos2 롤
        public int      iRoll3;                                     // pos3 롤
        public int      iRoll4;                                     // pos4 롤
        public int      iRoll5;                                     // pos5 롤    
        public SYSTEMTIME timeSelectedTime = new SYSTEMTIME();                         // 스쿼드 선정 시간
    }

    // 길드 재정
    public class S_GuildFinanceRecord
    {
        /// <summary>
        /// Deposit and withdrawal are separate ints, so one record can carry both. No net amount is
        /// kept here.
        /// </summary>
        public int iDepositMoney;               // 입금 금액      
        public int iWithdrawMoney;              // 출금 금액
        public SYSTEMTIME timeApplyTime = new SYSTEMTIME();        // 입금, 출금 신청 시간
        public string strNote;                  // 비고
    };

    public class S_QuestInfo
    {
		public int iQuestID;
		public string   strQuestTitle;
        public string strQuestIntroduction;
        public string strQuestContents;
        public string strQuestExplanation;
        /// <summary>
        /// iPrevQuestID is an id stored like the others. A 0 from default initialization cannot be
        /// told apart from an explicit 0.
        /// </summary>
        public int iPrevQuestID;
        public int iRewardFund;
        public int iRewardFame;
        public int iEventId;
    };


    //팀별 퀘스트 클리어 여부
    public class S_TeamQuest
    {
        public int iQuestId;
        public int iIsFInished;
    };

    // 튜토리얼 정보 관련

    public class S_Tutorial
    {
		public int iEventId;
		public int iWindowType;
        public int iJunctionType;
        public int iJunctionId;
        public string strText;
        public int iNextEventId;
        public int iQuestId;
    };

	//튜토리얼 분기 정보
    public class S_TutorialJunction
    {
        public int iEventId;
        public int iButtonValueId;
        public int iNextEventId;
    };

	//분기 버튼 종류
    public class S_TutorialJunctionType
    {
        public int iJunctionType;
        /// <summary>
        /// Ten button labels, all null until set.
        /// </summary>
        public string[] astrButtonValue = new string[10];
    };

	//창 종류
    public enum E_TUTORIAL_WINDOW_TYPE
    {
        TUTORIAL_DIALOG = 0,     // 다이얼로그( 확인 창 )
        TUTORIAL_DIALOG_BUTTON, // 다이얼로그 버튼
        TUTORIAL_DIALOG_POPUP   // 팝업창 다이얼로그
    }

    public class S_TutorialWindowType
    {
        /// <summary>
        /// Stored as int, so it needs a cast to E_TUTORIAL_WINDOW_TYPE, and an out-of-range number
        /// stays an unnamed value.
        /// </summary>
        public int iWindowType;  // E_TUTORIAL_WINDOW_TYPE 값 참조
        public string strDesc;
    }

    // 팀 칭호 정보
    public class S_TeamTitle_Info : CommonBase
    {
        public int nTeamId;
        public int nTeamTitleId;
    }

    // 시간 조정을 위한 schedule type
    public enum E_CUSTOM_MATCH_SCHEDULE_TYPE
    {
        SCHEDULE_EVERYDAY_ID = 1,
        SCHEDULE_MON_TO_FRI_ID,
        SCHEDULE_MON_TO_SAT_ID
    };
    public enum E_CUSTOM_RANK_PRIZE_TYPE
    {
        CUSTOM_PRIZE_RANK1_ID = 1, //1위
        CUSTOM_PRIZE_RANK2_ID = 2, // 2위
        CUSTOM_PRIZE_GOAL1_ID = 3,  // 득점왕
        CUSTOM_PRIZE_ASSIST1_ID = 4,   // 도우미왕
        CUSTOM_PRIZE_MATCH_DEFAULT_ID = 5,   // None : 일반팀 기본보상
        CUSTOM_PRIZE_MATCH_WINNER_ID = 6,    // 승리시 보상
        CUSTOM_PRIZE_MATCH_LOSER_ID = 7,    // 패배시 보상
    };

    //0824 federation
    public class S_FederationGames_Join_Msg
    {
        public int iTeamId;
        public string strFederationName;
    };

    //fg reward type
    public enum E_FederationGame_RewardType
    {
        FG_REWARD_ITEM = 1,
        FG_REWARD_POINT = 2,
        FG_REWARD_POINT_BET = 3,
        FG_REWARD_BUFF = 4,
        FG_REWARD_EVENT_POINT = 5
    };

    /// <summary>
    /// FEDERATIONBUFF_MAX (6) is one past the last buff (5). It is a bound, not a buff.
    /// </summary>
    public enum E_FederationBuffType
    {
        FEDERATIONBUFF_PRACTICE_MATCH = 1,	//연습경기
        FEDERATIONBUFF_TRANING_TIME = 2,	//트레이닝 시간
        FEDERATIONBUFF_TRANING_EXP = 3,		//트레이닝 경험치
        FEDERATIONBUFF_TRANING_POS = 4,		//트레이닝 포지션
        FEDERATIONBUFF_TRANING_TRAINING = 5,	//트레이닝
        FEDERATIONBUFF_MAX = 6
    };

    /// <summary>
    /// The values are distinct powers of two, so they can be OR-ed together: LOGIN_NORMAL |
    /// MATCH_RANKING is 5. Without a Flags attribute, ToString on such a sum returns just the
    /// number.
    /// </summary>
    public enum E_FederationPointType
    {
        FEDERATIONPOINT_LOGIN_NORMAL = 1,	//일반 로그인
        FEDERATIONPOINT_LOGIN_PCROOM = 2,	//PC방 로그인
        FEDERATIONPOINT_MATCH_RANKING = 4,	//랭킹전
        FEDERATIONPOINT_MATCH_FRIENDLY = 8	//친선전
    };

    public enum E_FederationGame_SuperCup_Gathering
    {
        FG_SUPERCUP_GATHERING_CUPRANK = 1, //컵 Rank 순
        FG_SUPERCUP_GATHERING_FPOINT = 2,   //연합경기 포인트 순
        FG_SUPERCUP_GATHERING_EPOINT = 3,   //이벤트 포인트 순
    };

    public enum E_FederationGame_UserGame_MatchType
    {
        FG_UG_MATCH_TYPE_NONE = 0,
        FG_UG_MATCH_TYPE_FRIENDLY = 1,
        FG_UG_MATCH_TYPE_FEDERATION_POINT_BET = 2,
        FG_UG_MATCH_TYPE_FEDERATION_POINT_BET_SUNDAY = 3
    }

    public enum E_FederationGame_TimeScheduleType
    {
        FG_TIMESCHEDULE_CRATE = 0,
        FG_TIMESCHEDULE_GATHERING = 1,
        FG_TIMESCHEDULE_MATCH = 2,
        FG_TIMESCHEDULE_RESET = 3,
        FG_TIMESCHEDULE_GATHERING_SUPERCUP = 4
    }
    /// <summary>
    /// Zero is FG_INVITE_NEW_TEAM, not FG_NONE (-1). A field of this type left at its default
    /// therefore reads as "recruiting" rather than "none".
    /// </summary>
    public enum E_FederationGame_State
    {
        FG_INVITE_FAILED = -2,
        FG_NONE = -1,
        FG_INVITE_NEW_TEAM = 0, //주인/참여팀 모집 상태 
        FG_CLOSING = 1, //마감 상태 : 초청 및 참여팀 모집을 마감함
        FG_STARTED = 11,    // FG_STAGE_STARTED = FG_STARTED
        FG_END = 99
    }
    /// <summary>
    /// Stage and stage-schedule states use the same steps, 0, 11, 21 and 99, so comparing their int
    /// values across the two enums lines up.
    /// </summary>
    public enum E_FederationGame_State_Stage
    {
        FG_STAGE_NONE = 0,
        FG_STAGE_STARTED = 11,  // FG_STARTED 와 동일
        FG_STAGE_PROCESS = 21,
        FG_STAGE_END = 99
    }
    public enum E_FederationGame_State_Stage_Schedule
    {
        FG_STAGE_SCHEDULE_NONE = 0,
        FG_STAGE_SCHEDULE_START = 11,
        FG_STAGE_SCHEDULE_PROCESS = 21,
        FG_STAGE_SCHEDULE_END = 99
    }
    /// <summary>
    /// ITEM_TYPE1_COUNT is 6 - 0 = 6 and counts the NONE slot. An array of COUNT entries is indexed
    /// 0 to 5 by member value.
    /// </summary>
    public enum E_ItemType1
    {
        ITEM_TYPE1_NONE = 0,//HB : 원정대 아이템, UNIFORM : 유니폼 아이템, STADIUM : 경기장 아이템, AMBLEM : 엠블럼 아이템, ETC : 그 외의 아이템
        ITEM_TYPE1_HB,
        ITEM_TYPE1_UNIFORM,
        ITEM_TYPE1_STADIUM,
        ITEM_TYPE1_AMBLEM,
        ITEM_TYPE1_ETC,
        ITEM_TYPE1_END,
        ITEM_TYPE1_COUNT = ITEM_TYPE1_END - ITEM_TYPE1_NONE
    }
    /// <summary>
    /// Every block restarts at 0, so numbers repeat across blocks. HB_HAIR, UNIFORM_UPPER_PART,
    /// STADIUM_STADIUM, AMBLEM_AMBLEM_PIECE and ETC_SKILL_BOOK are all 1. A value only picks a
    /// subtype alongside the E_ItemType1 stored with it, as in S_Item, and ToString on a shared
    /// value may return any of its names.
    /// </summary>
    public enum E_ItemType2
    {
        ITEM_TYPE2_HB_NONE = 0,
        ITEM_TYPE2_HB_HAIR,
        ITEM_TYPE2_HB_FACE,
        ITEM_TYPE2_HB_SHIRTS,
        ITEM_TYPE2_HB_PANTS,
        ITEM_TYPE2_HB_SHOES,
        ITEM_TYPE2_HB_HAND,
        ITEM_TYPE2_HB_ACCESSORY_EYE,
        ITEM_TYPE2_HB_ACCESSORY_EAR,
        ITEM_TYPE2_HB_ACCESSORY_NECK,
        ITEM_TYPE2_HB_ACCESSORY_WRIST,
        ITEM_TYPE2_HB_ACCESSORY_UPPER,
        ITEM_TYPE2_HB_ACCESSORY_SOCKS,
        ITEM_TYPE2_HB_SET,
        ITEM_TYPE2_HB_END,
        ITEM_TYPE2_HB_COUNT = ITEM_TYPE2_HB_END - ITEM_TYPE2_HB_NONE,

        ITEM_TYPE2_UNIFORM_NONE = 0,
        ITEM_TYPE2_UNIFORM_UPPER_PART, //상의
        ITEM_TYPE2_UNIFORM_LOWER_PART, //하의
        ITEM_TYPE2_UNIFORM_SOCKS, //양말
        ITEM_TYPE2_UNIFORM_SET, //세트
        ITEM_TYPE2_UNIFORM_END,
        ITEM_TYPE2_UNIFORM_COUNT = ITEM_TYPE2_UNIFORM_END - ITEM_TYPE2_UNIFORM_NONE,

        ITEM_TYPE2_STADIUM_NONE = 0,
        ITEM_TYPE2_STADIUM_STADIUM, //경기장
        ITEM_TYPE2_STADIUM_CONVEN, //편의시설
        ITEM_TYPE2_STADIUM_END,
        ITEM_TYPE2_STADIUM_COUNT = ITEM_TYPE2_STADIUM_END - ITEM_TYPE2_STADIUM_NONE,

        ITEM_TYPE2_AMBLEM_NONE = 0,
        ITEM_TYPE2_AMBLEM_AMBLEM_PIECE, //엠블램 조각 아이템
        ITEM_TYPE2_AMBLEM_END,
        ITEM_TYPE2_AMBLEM_COUNT = ITEM_TYPE2_AMBLEM_END - ITEM_TYPE2_AMBLEM_NONE,

        ITEM_TYPE2_ETC_NONE = 0,
        ITEM_TYPE2_ETC_SKILL_BOOK,
        ITEM_TYPE2_ETC_PACKAGE,
        ITEM_TYPE2_ETC_END,
        ITEM_TYPE2_ETC_COUNT = ITEM_TYPE2_ETC_END - ITEM_TYPE2_ETC_NONE,
        /// <summary>
        /// The per-block counts are HB 14, UNIFORM 5, STADIUM 3, AMBLEM 2 and ETC 3, which add up
        /// to 27. Each count includes its block's NONE slot, so 22 of the 27 are real subtypes.
        /// </summary>
        ITEM_TYPE2_COUNT = ITEM_TYPE2_HB_COUNT + ITEM_TYPE2_UNIFORM_COUNT + ITEM_TYPE2_STADIUM_COUNT + ITEM_TYPE2_AMBLEM_COUNT + ITEM_TYPE2_ETC_COUNT
    };
    /// <summary>
    /// MONEY_TYPE_END (3) is one past RM. Unlike the other enums here there is no COUNT member.
    /// </summary>
    public enum E_MoneyType
    {
        MONEY_TYPE_NONE = 0,
        MONEY_TYPE_GM,
        MONEY_TYPE_RM,
        MONEY_TYPE_END,
    };

    /// <summary>
    /// DEAL_SCOPE_COUNT is 5 - 0 = 5, NONE included.
    /// </summary>
    public enum E_ItemDealScope
    {
        DEAL_SCOPE_NONE = 0,
        DEAL_SCOPE_ALL,
        DEAL_SCOPE_ACCOUNT,
        DEAL_SCOPE_TEAM,
        DEAL_SCOPE_HB,
        DEAL_SCOPE_END,
        DEAL_SCOPE_COUNT = DEAL_SCOPE_END - DEAL_SCOPE_NONE,
    };

    public enum E_ItemHBJob
    {
        ITEM_HB_JOB_NONE = 0,
        ITEM_HB_JOB_MAN_PLAYER_EXCEPT_GK,
        ITEM_HB_JOB_MAN_PLAYER_GK,
        ITEM_HB_JOB_MAN_DIRECTOR,
        ITEM_HB_JOB_WOMAN_DIRECTOR,
        ITEM_HB_JOB_MAN_COACH,
        ITEM_HB_JOB_WOMAN_COACH,
        ITEM_HB_JOB_END,
        /// <summary>
        /// The COUNT is 7 - 0 = 7 and includes ITEM_HB_JOB_NONE.
        /// </summary>
        ITEM_HB_JOB_COUNT = ITEM_HB_JOB_END - ITEM_HB_JOB_NONE
    };

    public enum E_DupItemInvenType
    {
        DUP_ITEM_INVEN_TYPE_NONE = 0,
        DUP_ITEM_INVEN_TYPE_SINGLE_SLOT,
        DUP_ITEM_INVEN_TYPE_OWNERSHIP_DAYS_INCREASE,
        DUP_ITEM_INVEN_TYPE_ITEM_COUNTING,
        DUP_ITEM_INVEN_TYPE_END,
        /// <summary>
        /// The COUNT is 4 - 0 = 4 and includes the NONE slot.
        /// </summary>
        DUP_ITEM_INVEN_TYPE_COUNT = DUP_ITEM_INVEN_TYPE_END - DUP_ITEM_INVEN_TYPE_NONE,
    };

	// 팀의 타입 1 : 계정의 팀 , 2: 길드의 팀
	public enum E_TeamType{
		TEAM_TYPE_NONE 					= 0,
    	TEAM_TYPE_TEAM					= 1,
    	TEAM_TYPE_GUIILD				= 2,
    	TEAM_TYPE_COMPUTER				= 3,
    	TEAM_TYPE_END   					= 4
    }

    public enum E_ItemBuyOp
    {
        ITEM_BUY_OP_NONE = 0,
        ITEM_BUY_OP_BUY,
        ITEM_BUY_OP_GIFT,
        ITEM_BUY_OP_END
    };
    /// <summary>
    /// The numbers are explicit, and 29 has no member between TEAMBUILDING_STADIUM (28) and
    /// PLAYER_GROW_EXPEREANCE_RANDOM (30). A new member needs its own explicit number.
    /// </summary>
    public enum E_ItemType_V2
    {
        ITEM_TYPE_PLAYER_CARD                       = 1,    // 선수선물카드
        ITEM_TYPE_TRAINING_CARD                     = 2,    // 트레이닝카드
        ITEM_TYPE_TRAINING_ASSIST_CARD              = 3,    // 트레이닝어시스트카드
        ITEM_TYPE_TEAM_EMBLEM_CHANGE_CARD           = 4,    // 팀엠블럼 변경카드
        ITEM_TYPE_TEAM_UNIFORM_CHANGE_CARD          = 5,    // 팀유니폼 변경카드
        ITEM_TYPE_TEAM_NAME_CHANGE_CARD             = 6,    // 팀이름 변경카드
        ITEM_TYPE_TEAM_PLAYER_NAME_CHANGE_CARD      = 7,    // 선수명변경카드
        ITEM_TYPE_TRADE_CARD                        = 8,    // 이적교체카드
        ITEM_TYPE_INCREASE_PLAYER                   = 9,    // 팀선수셋증가
        ITEM_TYPE_RAND_MONEY                        = 10,   // 랜덤보상
        ITEM_TYPE_RAND_ITEM                         = 11,   // 랜덤보상(아이템)
        ITEM_TYPE_HOMETOWN_CHANGE                   = 12,   // 선수출신1회변경
        ITEM_TYPE_PLAYER_AUTO_SQUAD                 = 13,   // 선수스쿼드진입 자동화
        ITEM_TYPE_NORMAL_MONEY                      = 14,   // 예치금 보상
        ITEM_TYPE_PACKAGE_ITEM                      = 15,   // 패키지아이템
        ITEM_TYPE_DAILY_CONDITION_UP                = 16,   // 컨디션증강
        ITEM_TYPE_NORMAL_MONEY_PCROOM               = 17,   // PC방 보상
        ITEM_TYPE_CASH_COUPON                       = 18,   // 캐쉬쿠폰
        ITEM_TYPE_PREMIUM_UG_OPEN_CARD              = 19,   // 프리미엄UG부활카드
        ITEM_TYPE_PLAYER_COMBINE                    = 20,   // FM12선수조합카드
        ITEM_TYPE_BONUS_CARD                        = 21,   // 보너스포인트카드
        ITEM_TYPE_PLAYER_AGE_LOCK                   = 22,   // 선수연령고정카드
        ITEM_TYPE_PLAYER_PROTECT_ABIL_DECLINE       = 23,   // 선수능력치하락방지카드
        ITEM_TYPE_PLAYER_CARD_IMAGINARY             = 24,   // 가상선수선물카드
        ITEM_TYPE_PLAYER_ABIL_RESET                 = 25,   // 선수능력초기화카드
        ITEM_TYPE_NORMAL_MONEY_WEEKEND              = 26,   // 주말 예치금 보상
        ITEM_TYPE_PLAYER_POSITION_RESET             = 27,   // 포지션 초기화
        ITEM_TYPE_TEAMBUILDING_STADIUM              = 28,   // 팀 빌딩
        ITEM_TYPE_PLAYER_GROW_EXPEREANCE_RANDOM     = 30,   // 선수성장_RANDOM
        ITEM_TYPE_PLAYER_GROW_EXPEREANCE_NORMAL     = 31,   // 선수성장_NORMAL
        ITEM_TYPE_TRAINING_SLOT_ACTIVE_PLAYER       = 32,
    };

    /// <summary>
    /// A separate type from E_MoneyType. A cast between the two copies only the number, so 1 is
    /// MONEY_TYPE_GAME_MONEY here but MONEY_TYPE_GM there.
    /// </summary>
    public enum E_MoneyType_V2
    {
        MONEY_TYPE_GAME_MONEY = 1, // 인게임 재화(클럽캐시)
        MONEY_TYPE_CASH_MONEY = 2, // 실결재 재화(캐시)
        MONEY_TYPE_GOLDENBALL = 3,
    }

    public enum E_ItemOwnerType
    {
        ITEM_OWNER_TYPE_TEAM_ONLY = 1,
        ITEM_OWNER_TYPE_FEDERATION_ONLY = 2,
        ITEM_OWNER_TYPE_TEAM_GUILD_BOTH = 3,
    }

    public class S_TeamItem_Common
    {
        public int iTeamItemId;
        public int iItemId;

        public int iOwnershipDays;
        public int iInventoryItemCount;

        /// <summary>
        /// Both times are created with each instance, so they are not null after construction.
        /// </summary>
        public SYSTEMTIME timeOwnershipExpTime = new SYSTEMTIME();
        public SYSTEMTIME timeRegisterTime = new SYSTEMTIME();
    }

    public class S_TeamItem_Extra_Stadium
    {
        public string strItemName;
        public int iSeatType;
        public int iSeatCount;
        public int iInstalledConvenCount;
        public bool bHomeStadium;
        /// <summary>
        /// Ten installed-convenience slots that start null. iInstalledConvenCount is separate and
        /// should stay within 0 to 10.
        /// </summary>
        public S_TeamItem_Common[] stInstalledConven = new S_TeamItem_Common[10];
    }

    public class S_TeamItemInven
    {
        /// <summary>
        /// Unlike stStadium and the stCommon fields of the classes below, this has no initializer.
        /// It is null until assigned, and reading its fields first throws NullReferenceException.
        /// </summary>
        public S_TeamItem_Common stCommon;

        public S_TeamItem_Extra_Stadium stStadium = new S_TeamItem_Extra_Stadium();
    }

    public class S_TeamItemPlayer
    {
        public S_TeamItem_Common stCommon = new S_TeamItem_Common();
    }

    public class S_TeamItemCoach
    {
        public S_TeamItem_Common stCommon = new S_TeamItem_Common();
    }

    public class S_TeamItemUniform
    {
        public int iIsHomeUniform;
        public S_TeamItem_Common stCommon = new S_TeamItem_Common();
    }

    public enum E_LeagueEventType
    {
        EVENT_NO_MATCH = -1,
        /// <summary>
        /// NONE is an alias for EVENT_NO_MATCH (-1). A zero-initialized field is
        /// EVENT_FIVE_MINUTES_MATCH, not NONE.
        /// </summary>
        NONE = EVENT_NO_MATCH,
        EVENT_FIVE_MINUTES_MATCH = 0,                               // 5분전 경기
        EVENT_START_MATCH = 1,                                      // 경기시작
        EVENT_END_MATCH = 2,                                        // 경기종료
        EVENT_SCHEDULED_TIME_MATCH_PROCESS = 3,                     // 정기 스케줄 경기 진행
        EVENT_PAST_TIME_MATCH_PROCESS = 4,                          // 과거 시간 누락 스케줄 경기 진행
        EVENT_CRITICAL_MATCH = 5,                                   // 평점 실시간 변동
        EVENT_FIVE_MINUTES_BEFORE_MATCH = 6,                        // 5분전 경기
        EVENT_POST_MATCH = 7,                                       // 사후 경기
        EVENT_FRIENDLY_MATCH_EVERY_MINUTE = 8                       // 친선전 1분 경기
    };

    /// <summary>
    /// Implicit values run 0 to 6 in declaration order, so inserting a member renumbers every state
    /// after it.
    /// </summary>
    public enum E_GamesState
    {
        GAMES_STATE_NONE = 0,
        GAMES_STATE_NOT_OPENED,				// 경기 설정 가능
        GAMES_STATE_GATHERING,				// 경기 참가중
        GAMES_STATE_SCHEDULING,				// 경기 스케줄링
        GAMES_STATE_PLAYING,					// 경기 진행중
        GAMES_STATE_FINISHED,					// 경기 진행 완료
        GAMES_STATE_END,						// 경기 종료 : 실완료 과정.
    };

    /// <summary>
    /// All values are implicit, from GAMES_TYPE_NONE 0 up to GAMES_TYPE_ILLEGALMATCH 27; for
    /// example GAMES_TYPE_RANKINGLEAGUE is 15. Inserting or reordering members changes the number
    /// of every later type.
    /// </summary>
    public enum E_GAMES_TYPE_T    // 경기 진행 타입 : 각기 다른 Team 정보 아리고리즘을 사용한다.
    {
        GAMES_TYPE_NONE = 0,
        GAMES_TYPE_USER,                //유저 경기
        GAMES_TYPE_PROLEAGUE,           //페넌트 리그
        GAMES_TYPE_AMALEAGUE,           //페넌트 리그
        GAMES_TYPE_VCHAMP,              //V챔피언쉽
        GAMES_TYPE_V2CUP,               //팀 빌딩
        GAMES_TYPE_VSMSUPERCUP,
        GAMES_TYPE_FACUP,
        GAMES_TYPE_ROOKIELEAGUE,        //유망주 리그
        GAMES_TYPE_USER_FRIENDLY,       //원석경기
        GAMES_TYPE_CLUBWORLDCUP,         //클럽 월드컵
        GAMES_TYPE_PROLGCUP,
        GAMES_TYPE_AMABRONZELGCUP,
        GAMES_TYPE_AMASILVERLGCUP,
        GAMES_TYPE_AMAGOLDLGCUP,
        GAMES_TYPE_RANKINGLEAGUE,
        GAMES_TYPE_EventGame,
		GAMES_TYPE_FEDERATION_USER,     //0831 Federation User
        GAMES_TYPE_FEDERATION_SYSTEM,     //0831 Federation System
		GAMES_TYPE_SINGLE,   //0905 Federation Super Cup(챔피언 결정전 (주최측팀) vs (SUCCESS LIST 1팀))/
        GAMES_TYPE_NATIONALLEAGUE,
        GAMES_TYPE_FRIENDLY,
        GAMES_TYPE_PRACTICECUP,
        GAMES_TYPE_ACHIEVECUP,
        GAMES_TYPE_FREECHAMP,
        GAMES_TYPE_VIRTUALWORLD,
        GAMES_TYPE_COMPETITIONWORLD,
        GAMES_TYPE_ILLEGALMATCH,
    };

    public enum E_GM_ERROR
    {
        E_GM_ERROR_SUCCESS = 0,
        E_GM_ERROR_NO_AUTHORITY = 1,
        E_GM_ERROR_CHECKSUM = 2,
        E_GM_ERROR_PROTOCOL = 3,
        E_GM_ERROR_DB = 4,
    };

    /// <summary>
    /// Implicit values NONE 0, LOSE 1, DRAW 2, WIN 3. A fresh field reads MATCH_RESULT_NONE.
    /// </summary>
    public enum E_MatchResult
    {
        MATCH_RESULT_NONE = 0,
        MATCH_RESULT_LOSE,
        MATCH_RESULT_DRAW,
        MATCH_RESULT_WIN,
    };

    /// <summary>
    /// NORMAL is pinned at 1, and the rest follow it: UNEARNED 2, WITHDRAWN 3, DEVNOGAME 4, DRAW 5,
    /// AI 6.
    /// </summary>
    public enum E_MatchResultType
    {
        MATCH_RESULT_TYPE_NONE = 0,
        MATCH_RESULT_TYPE_NORMAL = 1,		// 정상경기
        MATCH_RESULT_TYPE_UNEARNED,			// 부전패
        MATCH_RESULT_TYPE_WITHDRAWN,		// 기권
        MATCH_RESULT_TYPE_DEVNOGAME,		// 미진행
        MATCH_RESULT_TYPE_DRAW,				// 무승부. history 작성 시 해당 type으로 입력.
        MATCH_RESULT_TYPE_AI,
    };

    public enum E_TeamPlayerJoinState_V2
    {
        TEAM_PLAYER_JOIN_STATE_NORMAL_V2 = 1, // 선수 정상
        TEAM_PLAYER_JOIN_STATE_FIRED_V2 = 2, // 선수 해고
        TEAM_PLAYER_JOIN_STATE_CONTRACT_EXPIRED_V2 = 3, // 선수 계약만료
    }
    public enum E_TrainingUpBy
    {
        TRAINING_UP_BY_TRAINING = 0,
        TRAINING_UP_BY_EXPERIENCE = 1,
        TRAINING_UP_BY_AGE = 2,
    }
    public enum E_TrainingInstituteLogType
    {
        TRAINING_COACH_INSTITUTE_POSSIBLE = 1, // 코치 기관사용 가능
        TRAINING_COACH_INSTITUTE_COMPLETE = 2, // 코치 기관사용 완료
    }
    /// <summary>
    /// The numbers fall in three groups with gaps, 1 to 2, 11 to 13 and 21 to 22, so range checks
    /// must follow those groups rather than run 1 to 22.
    /// </summary>
    public enum E_Trade_JoinResult
    {
        TRADE_JOIN_RESULT_TRADE = 1, // 교체
        TRADE_JOIN_RESULT_HIRED = 2, // 임대
        TRADE_JOIN_RESULT_CREATE = 11, // 신인선수
        TRADE_JOIN_RESULT_DRAFT = 12, // 드래프트
        TRADE_JOIN_RESULT_TRIAL = 13, // 테스트선수
        TRADE_JOIN_RESULT_RETIRE = 21, // 계약만료로 인한 은퇴
        TRADE_JOIN_RESULT_FIRE = 22, // 방출
    }

    /// <summary>
    /// Success is 0. The codes jump from 5 to 99 and then to 255, so only named members are
    /// meaningful, and other numbers stay unnamed.
    /// </summary>
    public enum E_QuestError
    {
        QUESTERROR_SUCCESS		= 0,
        QUESTERROR_NO_SUCH_QUEST	= 1,
        QUESTERROR_NOT_STARTED		= 2,
        QUESTERROR_ALREADY_FINISHED	= 3,
        QUESTERROR_ALREADY_STARTED	= 4,
        QUESTERROR_NEED_PREVIOUS_QUEST = 5,
        QUESTERROR_UNKNOWN_DB_ERROR = 99,
        QUESTERROR_SP_EXECUTION_FAILED	= 255,
    }
}
