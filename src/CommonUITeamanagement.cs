public class CommonUITeamanagement
{
	/// <summary>
	/// Number of entries in the age-lock slot array on the team info record. Changing it resizes
	/// that array, so both ends of the exchange must agree on it.
	/// </summary>
	public const int MAX_PLAYER_AGE_LOCK_SLOT_COUNT = 2;
	/// <summary>
	/// Number of entries in the ability-decline protection slot array on the team info record.
	/// Changing it resizes that array the same way.
	/// </summary>
	public const int MAX_PLAYER_PROTECT_ABIL_DECLINE_SLOT_COUNT = 2;

	/// <summary>
	/// Formation record with a fixed-size encoded text buffer and a fixed list of starting player
	/// ids.
	/// </summary>
	public class S_TeamManagement_TeamFormt
	{
		public byte[] abyFormationTextEncoded = new byte[1024];
		/// <summary>
		/// Holds 18 ids. The same number 18 is the cutoff in isSqudPlayer, so change the two
		/// together.
		/// </summary>
		public int[] aiStartingPlayerId = new int[18];
	}

	/// <summary>
	/// One age-lock slot, which pairs a player with a count.
	/// </summary>
	public class S_TeamManagement_PlayerAgeLockSlot
	{
		public int playerId;
		public int lockCount;
	}

	/// <summary>
	/// One ability-decline protection slot, which pairs a player with a count.
	/// </summary>
	public class S_TeamManagement_PlayerProtectAbilDeclineSlot
	{
		public int playerId;
		public int protectCount;
	}

	/// <summary>
	/// Priority weights for automatic starting lineup selection. The team info record keeps one of
	/// these per squad type.
	/// </summary>
	public class S_TeamManagement_AutoStartingLineupConfig
	{
		public int iSelectInTheWhoe1stLineup;
		public int iAbilPrio;
		public int iPosPrio;
		public int iPhyPrio;
		public int iCondPrio;
	}

	// 팀 정보
	public class S_TeamManagement_TeamInfo_V2 : CommonBase
	{
		/// <summary>
		/// The first dimension is a literal 3, which equals E_SQUAD_TYPE._MAX, so there is one
		/// 1024-byte row per squad. This literal does not follow the enum and must be updated by
		/// hand if the squad count changes.
		/// </summary>
		public byte[,] formationTextEncoded = new byte[3, 1024];			// formation
		/// <summary>
		/// The name is a fixed 50-char buffer, not a string. Shorter names leave trailing default
		/// chars.
		/// </summary>
		public char[] strTeamName = new char[50];							// 팀 이름
		public int iFame;													// 명성도
		public long i64Fund;												// 재정
		public FCMGameCommon.S_TeamEmblem stEmblem = new FCMGameCommon.S_TeamEmblem();	// 팀 엠블럼
		public FCMGameCommon.S_TeamUniform stUniform = new FCMGameCommon.S_TeamUniform();// 유니폼	
		/// <summary>
		/// The array is sized by the constant, but its elements start as null. Each slot must be
		/// created before its fields are written.
		/// </summary>
		public CommonUITeamanagement.S_TeamManagement_PlayerAgeLockSlot[] pals	= new CommonUITeamanagement.S_TeamManagement_PlayerAgeLockSlot[MAX_PLAYER_AGE_LOCK_SLOT_COUNT];
		/// <summary>
		/// The elements start as null, as with pals above.
		/// </summary>
		public CommonUITeamanagement.S_TeamManagement_PlayerProtectAbilDeclineSlot[] ppads	= new CommonUITeamanagement.S_TeamManagement_PlayerProtectAbilDeclineSlot[MAX_PLAYER_PROTECT_ABIL_DECLINE_SLOT_COUNT];
		/// <summary>
		/// There is one entry per squad type, and every element starts as null until assigned.
		/// </summary>
		public CommonUITeamanagement.S_TeamManagement_AutoStartingLineupConfig[] aslc	= new CommonUITeamanagement.S_TeamManagement_AutoStartingLineupConfig[(int)CommonUITeamanagement.E_SQUAD_TYPE._MAX];
		/// <summary>
		/// There is one on/off flag per squad type, indexed by E_SQUAD_TYPE.
		/// </summary>
		public int[] isFormtOn = new int[(int)CommonUITeamanagement.E_SQUAD_TYPE._MAX];
	}
	
	/// <summary>
	/// The number of squads. _MAX is used as an array length in several records, so adding a squad
	/// resizes all of them. The literal 3 dimensions elsewhere in this file do not follow it
	/// automatically.
	/// </summary>
	public enum E_SQUAD_TYPE
	{
		_1 = 0,
		_2,
		_3,
		_MAX
	}
	
	/// <summary>
	/// The values run 0 to 3, so S_BC_ON equals S_B_ON | S_C_ON numerically. This lets the value be
	/// read as two flag bits for the second and third squads.
	/// </summary>
	public enum E_SQUAD_ON_SCOPE
	{
		S_ALL_OFF = 0,
		S_B_ON,
		S_C_ON,
		S_BC_ON,
		S_MAX
	};

	/// <summary>
	/// Team summary with strings instead of fixed char buffers. iChecksum travels with it.
	/// </summary>
	public class S_TeamManagement_TeamInfo_GM
	{
		public int iTeamId;													// 팀번호
		public int iFame;													// 명성도
		public long i64Fund;
		public int iNationId;
		public int iCityId;
		public int iMaxPlayers;												// 3팀별 총선수수		
		public FCMGameCommon.E_GAMES_TYPE_T enGamesType;					// 대슈 슈 종류
		public int iGamesLevel;												// 대슈 슈 레벨
		public int iGamesNode;												// 대슈 슈 소속
		public int iGamesRanking;											// 대슈 슈 순위
		public int iGamesRecordGames;										// 대회 성적
		public int iGamesRecordWin;											// 대회 성적
		public int iGamesRecordDraw;										// 대회 성적
		public SYSTEMTIME timeTuneLastConnect = new SYSTEMTIME();			// 튜닝최종접속일
		public bool bAccountOn;												// 계정에 접속이 되었나[for server]
		public string strUserId;											// 접속한 계정의 아이디
		public string strTeamName;											// 팀이름
		public string strFormationTextEncoded;								// 전술 텍스트
		public int iChecksum;												// 체크섬
	}

	public class S_TeamManagement_TeamSearch_GM
	{
		public string strUserId;											// 팀을 찾을 유저id
		public string strTeamName;											// 팀을 찾는 유저 팀 이름
		public int iTeamId;													// 팀을 찾는 유저 팀 id
	}

	public class S_TeamManagement_PlayerSearch_GM
	{
		public int iPlayerId;												// 선수를 찾을 선수 playerid
		public int iTeamId;													// 선수를 찾을 선수 팀 id
		public string strPlayerName;										// 선수를 찾을 선수 이름
		public string strTeamName;											// 선수를 찾을 선수 팀 이름
	}

	public class S_TeamManagement_PlayerHistory_GM
	{
		public int iSeasonYear;												// 연도
		public int iSeasonWeek;												// 주
		public string strGamesTitle;										// 대회 이름
		public int iGames;													// 경기
		public int iGoal;													// 득점
		public int iConc;													// 실점
		public int iAssist;													// 어시스트
		/// <summary>
		/// This field has no access modifier, so it is private. Code outside the class cannot set
		/// or read it.
		/// </summary>
		float fPoint;														// 평점
	}

	public class S_TeamManagement_TeamHistory_GM
	{
		public int iSeasonYear;												// 연도
		public int iSeasonWeek;												// 주
		public string strGamesTitle;										// 대회 이름
		public int iTeamRank;												// 대회 순위
		public int iGames;													// 경기
		public int iWin;													// 승
		public int iDraw;													// 무
		public int iPoint;													// 승점
		public int iGoal;													// 득점
		public int iConc;													// 실점
		public int iGoalDiff;												// 득실차
	}

	/// <summary>
	/// Marked Serializable and cloneable, so copies can be taken before local edits.
	/// </summary>
	[System.Serializable()]
	public class S_TeamManagement_TeamInfo_PlayerList_V2 : CommonBase, System.ICloneable
	{
		public int iPlayerID;												// 플레이어 아이디
		public char[] strPlayerName = new char[50];							// 선수이름
		/// <summary>
		/// There is one formation slot per squad type. isSqudPlayer reads these values against the
		/// 18-slot starting list.
		/// </summary>
		public int[] aiTeamFormtIndex = new int[(int)CommonUITeamanagement.E_SQUAD_TYPE._MAX];// 선수가 속한 포메이션 index(0:예비선수)
		public FCMGameCommon.E_PlayerState_V2 ePlayerState;					// 관리 상태
		public int iAge;													// 선수 나이
		public int iLeftContractDays;										// 남은계약일
		public FCMGameCommon.E_PlayerLicenseType_V2 eLicenseType;			// 선수 종류
		public int iLicenseYear;											// 라이센스발행연도
		public int iCostLevel;												// 현재 선수 코스트 레벨
		public int iMaxCostLevel;											// 최대 코스트 레벨
		/// <summary>
		/// Has 24 entries, indexed by E_PlayerAbType_V2. aiAbValuesEnchant uses the same length and
		/// indexing.
		/// </summary>
		public int[] aiAbValues = new int[24];								// 선수 능력치. aiAbValues[FCMGameCommon.E_PlayerAbType_V2]
		public float[] afPosAbValues = new float[16];						// 포시션별 적성값
		public FCMGameCommon.E_PlayerPosAbType eBestPosAbType;				// 가장높은 적성 포지션
		public int iResImgId;												// 선수 이미지 아이디
		public int iCondition;												// 체력
		public int iLicenseNumber;											// 선수일련번호
		public int iPlayingSense;											// 플레이 센스 레벨
		public int iAtt_Exp;												// 공격수련도 경험치
		public int iTec_Exp;												// 기본기수련도 경험치
		public int iMen_Exp;												// 정신력수련도 경험치
		public int iPhy_Exp;												// 체력수련도 경험치
		public int iDef_Exp;												// 수비수련도 경험치
		public int iGk_Exp;													// 골키퍼수련도 경험치
		public int iChangeNameCount;										// 이름변경회수
		public int iHeight;													// 신장
		public int iWeight;													// 몸무게
		/// <summary>
		/// The literal 3 equals E_SQUAD_TYPE._MAX, giving one fixed flag per squad. This literal
		/// does not follow the enum.
		/// </summary>
		public int[] iIsAutoStartingLineupFixed = new int[3];				// 자동스등록고정여부
		public int iDaily_Condition;										// 일간 컨디션 변화(+,-)
		public int iPlayingNationId;										// 소속국가
		public int iPlayingClubId;											// 소속클럽번호
		public int iExpiryDay;												// 임대시 만료 기간 추가
		public FCMGameCommon.E_PlayerGrade ePlayerGrade;	// 선수 등위도
		public int iEnchantLevel;											// 강화도
		public int iPlayerPrice;											// 이적료
		/// <summary>
		/// Must stay the same length as aiAbValues (24) so the same ability index addresses both
		/// arrays.
		/// </summary>
		public int[] aiAbValuesEnchant = new int[24];						// 강화 추가치. aiAbValues[FCMGameCommon.E_PlayerAbType_V2]

		/// <summary>
		/// MemberwiseClone is shallow. The copy shares the name, index, ability and enchant arrays
		/// with the source, so writing into an array element changes both objects. Only reassigning
		/// a whole array or a scalar field is independent.
		/// </summary>
		public object Clone()
		{
			return base.MemberwiseClone();
		}

		/// <summary>
		/// Typed wrapper over Clone, with the same shallow copy behaviour.
		/// </summary>
		public CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 CloneData()
		{
			return (CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2)Clone();
		}

		/// <summary>
		/// Returns true as soon as any squad's index is below 18. For example, indexes {25, 3, 30}
		/// return true and {18, 20, 40} return false. Negative values also count as below 18. An
		/// empty array cannot occur, because the length is fixed at _MAX.
		/// </summary>
		public bool isSqudPlayer()
		{
			foreach(int i in aiTeamFormtIndex)
			{
				if(18 > i)	return true;
			}
			
			return false;
		}
	}

	[System.Serializable()]
	public class S_TeamManagement_TeamColor : CommonBase
	{
		/// <summary>
		/// Stores two color ids per squad type, indexed [squad, 0 or 1].
		/// </summary>
		public int[,] nTeamColorID = new int[(int)CommonUITeamanagement.E_SQUAD_TYPE._MAX, 2];	// 사용중인 원정 원색 id
	}

	/// <summary>
	/// Pairs a player record with a checksum. The data object is created up front, so it is never
	/// null on construction.
	/// </summary>
	public class S_TeamManagement_PlayerList_GM
	{
		public int iChecksum;
		public CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 data = new CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2();
	}

	public class S_TeamManagement_TeamInfo_PlayerList_Best11_V2
	{
		public int iPlayerID;						// 선수의 id
		public string strPlayerName;				// 선수의 이름
		public FCMGameCommon.E_PlayerLicenseType_V2 enLiscenceType;// 선수 타입
		public int iCostLevel;						// 선수 코스트 레벨
		public int iTeamFormetIndex;				// 선수의 포메이션 포지션 번호
		public FCMGameCommon.E_PlayerPosAbType enBestPosAbType;	// 선수의 최적 포지션 타입
		public int iResImgId;							// 선수 이미지	
		public int iCondition;						// 체력
		public int iAtt_Exp;						// 공격수련도 경험치
		public int iTec_Exp;						// 기본기수련도 경험치
		public int iMen_Exp;						// 정신력수련도 경험치
		public int iPhy_Exp;						// 체력수련도 경험치
		public int iDef_Exp;						// 수비수련도 경험치
		public int iGk_Exp;							// 골키퍼수련도 경험치
		public int iDaily_condition;				// 일간 컨디션 변화(+,-)
	}

	/// <summary>
	/// Top-list variant that adds iTopValue and fTopValueF, used for the ranking value in int or
	/// float form.
	/// </summary>
	public class S_TeamManagement_TeamInfo_PlayerList_Best11_Top_V2 : CommonBase
	{
		public int iPlayerID;						// 선수의 id
		public char[] strPlayerName = new char[50]; // 선수의 이름
		public FCMGameCommon.E_PlayerLicenseType_V2 eLiscenceType;// 선수 타입
		public int iCostLevel;						// 선수 코스트 레벨
		public int iTeamFormtIndex;				// 선수의 포메이션 포지션 번호
		public FCMGameCommon.E_PlayerPosAbType eBestPosAbType;	// 선수의 최적 포지션 타입
		public int iResImgId;							// 선수 이미지	
		public int iCondition;						// 체력
		public int iTopValue;						// Top 선수에 줄때 값
		public float fTopValueF;					// float값
		public int iAtt_Exp;						// 공격수련도 경험치
		public int iTec_Exp;						// 기본기수련도 경험치
		public int iMen_Exp;						// 정신력수련도 경험치
		public int iPhy_Exp;						// 체력수련도 경험치
		public int iDef_Exp;						// 수비수련도 경험치
		public int iGk_Exp;							// 골키퍼수련도 경험치	
		public int iDaily_condition;				// 일간 컨디션 변화(+,-)
		public int iPlayingNationId;				// 소속 국가 img
		public int iPlayingClubId;					// 소속 클럽 img

	}

	public class S_TeamManagement_PlayerInfo_V2 : CommonBase
	{
		public int iPlayerID;												// 선수id		
		public int iTeamID;													// 선수가 소속된 TeamId
		public char[] strPlayerName = new char[50];							// 선수이름
		public char[] strTeamName = new char[50];							// 선수가 소속된 팀
		public int[] aiTeamFormtIndex = new int[(int)CommonUITeamanagement.E_SQUAD_TYPE._MAX];// 팀의 포메이션 중에 선수가 속한 포메이션	
		public int iAge;													// 선수 나이
		public int iWeight;													// 몸무게
		public int iHeigth;													// 선수 키		
		public int iLeftContractDays;										// 남은계약일
		public FCMGameCommon.E_PlayerLicenseType_V2 eLicenseType;			// 선수 타입
		public int iLicenseYear;											// 라이센스발행연도
		/// <summary>
		/// Dimensions are fixed: aiAbValues and aiAbValuesEnchant have 24 entries each, and
		/// afPosAbValues has 16.
		/// </summary>
		public int iCostLevel;												// 현재 선수 코스트 레벨
		public int iMaxCostLevel;											// 최대 코스트 레벨
		public FCMGameCommon.E_PlayerPosAbType eBestPosAbType;				// 가장 높은 적성포지션 타입
		public int iResImgId;												// 선수 이미지
		public int iCondition;												// 체력
		public FCMGameCommon.S_TeamEmblem stTeamEmblem = new FCMGameCommon.S_TeamEmblem();// 선수가 속한 팀의 엠블
		public int iPlayingSense;											// 선수 플레이 센스
		public int[] aiAbValues = new int[24];								// 선수 능력치	
		public float[] afPosAbValues = new float[16];						// 선수 적성지
		public int iAtt_Exp;												// 공격수련도 경험치
		public int iTec_Exp;												// 기본기수련도 경험치
		public int iMen_Exp;												// 정신력수련도 경험치
		public int iPhy_Exp;												// 체력수련도 경험치
		public int iDef_Exp;												// 수비수련도 경험치
		public int iGk_Exp;													// 골키퍼수련도 경험치
		public int iChangeNameCount;										// 이름변경 횟수
		/// <summary>
		/// Whole percent, not a fraction. 200 means 200%, which is twice the base.
		/// </summary>
		public int iCostPercentage;											// Cost % (200%면 200을 넣습니다.)
		public FCMGameCommon.E_Player_FootType_V2 eFootType;				// 잘 차는 발 ( 양발, 왼발, 오른발 )
		public int iPlayingNationId;										// 소속국가
		public int iPlayingClubId;											// 소속클럽 Id
		public int licenseNumber;											// 일련번호
		public int iPlayerGrade;											// 등위도
		public int iDaily_Condition;										// 일간 컨디션 변화(+,-)
		public FCMGameCommon.E_PlayerState_V2 ePlayerState;					// 관리 상태
		public int iEnchantLevel;											// 강화도
		public int[] aiAbValuesEnchant = new int[24];						// 강화 추가치. aiAbValues[FCMGameCommon.E_PlayerAbType_V2]
	}

	public class S_TeamManagement_Player_Record_V2
	{
		public int iSeasonYear;												// 진행 중인 년도
		public int iSeasonWeek;												// 진행 중인 주차
		public int iGames;													// 시즌 경기 수
		public int iGoal;													// 시즌 득점
		public int iConc;													// 시즌 실점
		public int iAssist;													// 시즌 도움
		public float fAveragePoint;											// 시즌 평점
	}

	public class S_TeamManagement_PlayerAbilHistory_V2
	{
		public int iSeasonYear;												// 연도
		public int iSeasonWeek;												// 주
		/// <summary>
		/// This array holds enum values, not ability amounts. There are 24 entries, one per ability
		/// type slot.
		/// </summary>
		public FCMGameCommon.E_PlayerAbType_V2[] aeAbilHistory = new FCMGameCommon.E_PlayerAbType_V2[24];
	}

	/// <summary>
	/// Basic team record that groups team identity, the current competition, overall totals per
	/// competition family, and first and second place counts.
	/// </summary>
	public class S_TeamManagement_TeamInfo_Basic_V2
	{
		// 팀 정보
		public int iTeamNationId;											// 국가
		public int iTeamCityId;												// 도시
		public string strTeamName;											// 팀 이름
		public int iFame;													// 명성도
		public int iPreferredClubId;										// 응원하는 프로팀
		public FCMGameCommon.S_TeamEmblem enEmblem;							// 팀 엠블럼
		/// <summary>
		/// Created on construction, so the date fields can be written without a null check.
		/// </summary>
		public SYSTEMTIME iTimeCreationDate = new SYSTEMTIME();				// 팀 창단일
		public int iPlayerCount;											// 선수숫자
		public int iCardPlayerCount;										// 카드 선수 숫자
		public int iImaginaryPlayerCount;									// 상상 선수 숫자
		public SYSTEMTIME iTimeUserLastConnectTime = new SYSTEMTIME();		// 로그인 시간
		public int iSeasonYear;												// 시즌 년
		public int iSeasonWeek;												// 시즌 주
		// 대회 low 성적
		public int iGamesNationId;											// 국가
		public int iGamesCityId;											// 도시
		public FCMGameCommon.E_GAMES_TYPE_T enGamesType;					// 대회 미류
		public int iGamesLevel;												// 대회 레벨 갑
		public int iGamesNode;												// 대회 노드
		public int iTeamRank;												// 대회내 팀 순위
		public int iWin;													// 승
		public int iDraw;													// 무
		public int iLoss;													// 패
		public int iPoint;													// 승점
		public int iIdFederation;											// 연맹 ID
		public string strNameFederation;									// 연맹 이름
		/// <summary>
		/// An int flag rather than a bool. Other records in this file use 0 and 1 for flags of this
		/// kind.
		/// </summary>
		public int iIsUserConnected;

		//토탈
		public int iTotalGames;												// 토탈 경기수
		public int iTotalWin;												// 토탈 승
		public int iTotalDraw;												// 토탈 무
		//토탈 프로아마
		public int iTotalGames_proama;										// 토탈 경기수
		public int iTotalWin_proama;										// 토탈 승
		public int iTotalDraw_proama;										// 토탈 무
		//토탈 슈퍼 컵
		public int iTotalGames_cup;											// 토탈 경기수
		public int iTotalWin_cup;											// 토탈 승
		public int iTotalDraw_cup;											// 토탈 무

		//토탈 U리그 (U리그 패키지)
		public int iTotalGames_uf;											// 토탈 경기수
		public int iTotalWin_uf;											// 토탈 승
		public int iTotalDraw_uf;											// 토탈 무

		//명예의 전당 항목
		public int iRank1Count_proama;										//프로아마 1위 수
		public int iRank2Count_proama;										//프로아마 2위 수
		public int iRank1Count_vchamps;										//V챔피언쉽 1위 수
		public int iRank2Count_vchamps;										//V챔피언쉽 2위 수
		public int iRank1Count_v2cup;										//V2컵 1위 수
		public int iRank2Count_v2cup;										//V2컵 2위 수
		public int iRank1Count_facup;										//페코컵 1위 수
		public int iRank2Count_facup;										//페코컵 2위 수
		public int iRank1Count_supercup;									//슈퍼컵 1위 수
		public int iRank2Count_supercup;									//슈퍼컵 2위 수
		public int iRank1Count_prolgcup;									//프로U리그 1위 수
		public int iRank2Count_prolgcup;									//프로U리그 2위 수
		public int iRank1Count_amagoldlgcup;								//아마골드U리그 1위 수
		public int iRank2Count_amagoldlgcup;								//아마골드U리그 2위 수
		public int iRank1Count_amasilverlgcup;								//아마실버U리그 1위 수
		public int iRank2Count_amasilverlgcup;								//아마실버U리그 2위 수
		public int iRank1Count_amabronzelgcup;								//아마브론즈U리그 1위 수
		public int iRank2Count_amabronzelgcup;								//아마브론즈U리그 2위 수
	}

	// 친선 랭크[Team Basic Info의 하위리스트]
	public class S_TeamManagement_TeamInfo_Basic_FriendlyRanking_V2
	{
		public int iRankingPoint;											// 랭킹포인트
		public int iGames;													// 경기수
		public int iWin;													// 승
		public int iDraw;													// 무
		public int iRank;													// 순위
	}

	// 팀 과거 이력[Team Basic Info의 하위리스트]
	public class S_TeamMagement_TeamInfo_History_V2 : CommonBase
	{
		public int iSeasonYear;												// 연도
		public int iSeasonWeek;												// 주
		// 대회
		public FCMGameCommon.E_GAMES_TYPE_T eGamesType;						// 대회 종류
		public int iNationId;												// 국가
		public int iCityId;													// 도시
		public int iGamesLevel;												// 레벨
		public int iGamesNode;												// 노드
		public int iTeamRank;												// 대회 리그 최종 순위
		public int iWin;													// 승
		public int iDraw;													// 무
		public int iLoss;													// 패
		public int iPoint;													// 승점
		public int iGoal;													// 득점
		public int iConc;													// 실점
	}

	// 선수 재능 발굴(선수정보 하위 리스트)
	public class S_TeamMagement_PlayerContractInfo_V2
	{
		public int iPlayerId;												// 접속한 유저의 팀에서 이적 리스트에 있는 선수리스트
		public string strPlayerName;										// 선수이름
		public int iAge;													// 선수나이
		public int iMaxCostLevel;											// 선수 최대코스트 레벨
		public int iCostLevel;												// 선수 코스트 레벨
		public int iLeftContractDays;										// 선수 남은 계약일
		public int iDeposit;												// 선수 주급
		public int iResImgId;
		public int iHeight;													// 선수 키
		public int iWeight;													// 선수 몸무게
		public string strTeamName;
	}

	public class S_PlayerInfo_AbilUp_Result : CommonBase
	{
		public int iPlayerId;				// 선수ID
		public FCMGameCommon.E_PlayerAbType_V2 enAbilType;			// 상승시킬 능력치[E_PlayerAbType_V2]
		public int iOldAbilValue;			// 변경전 능력치 값
		public int iCurrentAbilValue;		// 변경 후 능력치 값
	}

	public class S_PlayerCombine_Item
	{
		public int iCardId;				// 서번지
		public int iTeamId;				// 팀ID
		public int iItemLevel;			// 강화 아이템 레벨
		public int iItemCount;			// 강화 아이템 수
		/// <summary>
		/// The field is typed as E_PlayerAb_Category_V2 despite the i prefix and the comment.
		/// </summary>
		public FCMGameCommon.E_PlayerAb_Category_V2 iAbCategory;	// 강화될 종목 [E_PlayerAbType_V2]
		public int iAbValue;			// 강화 추가치
	}

	public class S_PlayerCombine_Result
	{
		// 일반 강화
		public int iPlayerId;			// 서번지
		public string strPlayerName;	// 선수명
		public int iCostLevel;			// 코스트 레벨
		public int iMaxCostLevel;		// 최대 코스트 레벨
		public FCMGameCommon.E_PlayerPosAbType enBestPosAbType;		// 최적 포지션
		public int iCondition;			// 체력
		public int iResImgId;			// 선수 이미지ID
		public int iAge;				// 선수 나이
		public FCMGameCommon.E_PlayerLicenseType_V2 enLicenseType;
		public int iPlayingNationId;	// 소속 국가 ID
		public int iPlayingClubId;		// 소속 팀 ID[Top3]
		public int iEnchantLevel;		// 강화 레벨
	}

	/// <summary>
	/// Fixed-player list for automatic lineup. Only the first iFixPlayerCount of the 11 ids are
	/// meant to be read.
	/// </summary>
	public class S_AutoStartingLineupPlayerFix
	{
		public int iFixPlayerCount;
		public int[] aiPplayerId = new int[11];
	}
}
