/*
 * Declares item inventory, item use, present and bonus card records, together with their size
 * limits and parameter codes. Classes that derive from CommonBase are filled from the stream field
 * by field. The item use parameter and return containers do not derive from it, so CommonBase.Read
 * does not fill them as a whole, though their CommonBase members can each be read on their own.
 */
using static FCMGameCommon;


public class CommonUIInventory
{
            
	public const int	TEAM_ITEM_INVEN_MAX_SLOT_COUNT	= 60;
	public const int	TEAM_ITEM_INVEN_MAX_DUP_ITEM_COUNT	= 99;
	public const int	ITEM_PRESENT_MAX_COMMENTS_LEN	= 50;

	public const int	TEAM_ITEM_PREMIUM_INVEN_MAX_SLOT_COUNT	= 60;
	
	public class S_TeamItemInvenSlot : CommonBase
	{
		public int	iISlotNum ;
		public int	iItemId;
		public int	iItemCount;
		public int iIsBeingUsed;
		public int iUseTime;
	}
	
	public class S_TeamItemPremiumInvenSlot : CommonBase
	{
		public int iItemId ;
		public int iItemCount;
		public SYSTEMTIME timeBuyReq = new SYSTEMTIME();
		public SYSTEMTIME timeBuy = new SYSTEMTIME();
	}

#region USE_ITEM
	
	public class S_ItemUseParam_PlayerName
	{
		public int		iPlayerId;
		public int		iResImgId;
		public string	strNewPlayerName;

	}
	
	public class S_ItemUseParam_HomeChange
	{
		public int		iNationId;
		public int		iCityId;
		
	}	
	
	public class S_ItemUseParam
	{
		public string				strNewTeamName;
		public int					iPlayerId;
		public S_TeamEmblem			stNewTeamEmblem = new S_TeamEmblem();
		public S_TeamUniform		stNewTeamUniform = new S_TeamUniform();

		public S_ItemUseParam_PlayerName stNewPlayerName = new S_ItemUseParam_PlayerName();

		public S_ItemUseParam_HomeChange stNewHome = new S_ItemUseParam_HomeChange();
	}

	public class S_ItemUseReturn_NewPlayer: CommonBase
	{
		public int				iPlayerId;
		public int				iCostLevel;
		public int				iMaxCostLevel;
		/// <summary>
		/// Enum-typed fields such as this one and eLicenseType are read by CommonBase as a plain
		/// int, because their base type is Enum.
		/// </summary>
		public E_PlayerPosAbType eBestPosAbType;
		public int				iCondition;
		public int				iResImgId;
		public int				iAge;
		public E_PlayerLicenseType_V2	eLicenseType;
		public int				iPlayingNationId;
		public int				iPlayingClubId ;
		public int				licenseNumber ;
		/// <summary>
		/// Preallocated at 50 so the reader consumes exactly 50 characters.
		/// </summary>
		public char[]			strPlayerName = new char[50];
	}

	public class S_ItemUseReturn_RandomBoxItem: CommonBase
	{
		public int	iSubItemId1 ;
		public int	iSubItemCount1 ;
	}

	public class S_ItemUseReturn_CashCoupon: CommonBase
	{
		public S_ObsanorCash stHc;

		public int  iMaxCashLimit ;

	}

	public class S_ItemUseReturn_PlayerAgeLock: CommonBase
	{
		public int		iPlayerAgeLockSlotNum;
		public int		iLockCount;
	}

	public class S_ItemUseReturn_PlayerProtectAbilDecline: CommonBase
	{
		public int			iProtectSlotNum;
		public int			iProtectCount;
	}

	public class S_ItemUseReturn_GrowExperience
	{
		public int nParamType;
		public int nParamValue;
	}

	/// <summary>
	/// Every nested member is created by an initializer, so each one exists before any code fills
	/// it.
	/// </summary>
	public class S_ItemUseReturn
	{
		public int			iRewardGP;
		public int			iBonusCardId;

		public S_ItemUseReturn_NewPlayer				stNewPlayer = new S_ItemUseReturn_NewPlayer();
		public S_ItemUseReturn_RandomBoxItem			stRandomBoxSubItems = new S_ItemUseReturn_RandomBoxItem();
		public S_ItemUseReturn_CashCoupon				stCc = new S_ItemUseReturn_CashCoupon();
		public S_ItemUseReturn_PlayerAgeLock			stPlayerAgeLock = new S_ItemUseReturn_PlayerAgeLock();
		public S_ItemUseReturn_PlayerProtectAbilDecline stPpad = new S_ItemUseReturn_PlayerProtectAbilDecline();
		
		public S_ItemUseReturn_GrowExperience			stGrowExp = new S_ItemUseReturn_GrowExperience();
        
	} // END -- public class S_ItemUseReturn

	public class S_ItemUse_TeamUniformChangeCard_0
	{
		public int iItemCount;    // 1이상 3이하의 숫자만 가능(class내부 검사 없음)
		public S_TeamUniform stUniform = new S_TeamUniform();
	}

#endregion USE_ITEM

	public class S_ItemPresent_List : CommonBase
	{
		public int			iPresentId ;
		public int			iToTeamId ;
		public int			iFromTeamId ;
		public int			iItemId ;
		public int			iItemCount ;

		/// <summary>
		/// These use a literal 50 that equals ITEM_PRESENT_MAX_COMMENTS_LEN; changing the constant
		/// does not resize the arrays or change how many characters are read.
		/// </summary>
		public char[]		strToTeamName= new char[50] ;
		public char[]		strFromTeamName= new char[50] ;
		public char[]		strComments= new char[50] ;
		public SYSTEMTIME	timeRegdate= new SYSTEMTIME() ;
	}
	
	public class S_Item_UsingPeriod
	{
		public int						iTeamId ;
		public int						iTtemId ;
		public E_ItemType_V2			enItemType;
		public E_ItemParamType			enParamType1 ;
		public E_ItemParamType			enParamType2 ;
		
		public bool						bOn ;
		public SYSTEMTIME				timeEndTime ;
	}

	public class S_BonusCard_List
	{
		public int			iTeamId ;
		public int			iBonusCardId ;
		public int			iBonusCardCount ;
		
	}

	public enum E_BonusCardType 
	{
		BONUS_CARD_TYPE_REWARD					= 1,
		BONUS_CARD_TYPE_TACTICS					= 2,
	}
	

	/// <summary>
	/// Codes are grouped by hundreds: 1 to 3 pick a position group, position or nation, 101 to 110
	/// cover training effects, and 301 raises the player cap.
	/// </summary>
	public enum E_ItemParamType 
	{
		ITEM_PARAM_TYPE_POS_GROUP				= 1,
		ITEM_PARAM_TYPE_POS						= 2,
		ITEM_PARAM_TYPE_NATION					= 3,
	
		ITEM_PARAM_TYPE_TRAINING_APPLY			= 101,
		ITEM_PARAM_TYPE_TRAINING_PERCENT_UP		= 102,
		ITEM_PARAM_TYPE_TRAINING_TIME_DOWN		= 103,
		ITEM_PARAM_TYPE_TRAINING_TIME_UP		= 104,
		ITEM_PARAM_TYPE_TRAINING_MULTUPLE_UP	= 105,
		ITEM_PARAM_TYPE_TRAINING_PLAYERS_UP		= 106,
		ITEM_PARAM_TYPE_TRAINING_SLOT_UP		= 107,
		ITEM_PARAM_TYPE_TRAINING_USE_DAYS		= 108,
		ITEM_PARAM_TYPE_TRAINING_FREE			= 109,
		ITEM_PARAM_TYPE_TRAINING_AWAKE_UP		= 110,

		ITEM_PARAM_TYPE_ETC_MAXPLAYER_UP		= 301,
	}
}
