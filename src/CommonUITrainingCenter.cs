/*
 * Data holders for a training center: timed schedule entries per team slot, a grid of finished
 * training matches, and report records of the gains a player got from one slot. Each report is
 * keyed by team id, slot number and player id, matching the same three fields in a schedule entry.
 * Only the schedule entry can be copied, through Clone or CloneData.
 */
using System;

public class CommonUITrainingCenter
{
	public const int TRAINING_MATCH_MAX_STAR_LEVEL	= 5;
	public const int TRAINING_MATCH_MAX_NUM			= 8;
	public const int TRAINING_MAX_PLAYERS			= 10;

	public class S_TrainingScheduleList : CommonBase, System.ICloneable
	{
		public int iTeamId = 0;					// 팀id
		public int iTrainingSlotNum = 0;			// 슬롯번호
		public SYSTEMTIME timeStart = new SYSTEMTIME();				// 훈련 시작 일시
		public SYSTEMTIME timeOpenSlot = new SYSTEMTIME();			// 슬롯 오픈 일시
		public int iTrainingId = 0;				// 장소
		public int iPlayerId = 0;					// 선수id
		public int iItemId = 0;					// 아이템
		public int iUseDays = 0;					// 한시간 짜리 사용 안했을 경우. 1일 사용. 2일사용. 6시간사용등이 올수 있다.
		public int iIsPCRoom = 0;					// PC 방 여부 0(false) or 1(true)
		public float fFederationBuff_Time;			// 연맹 연구실 보너스(훈련 시간)
		public float fFederationBuff_Eff;			// 연맹 연구실 보너스(훈련 효과)

		/// <summary>
		/// MemberwiseClone makes a shallow copy: value fields are copied, while any reference-type
		/// field ends up shared by the original and the copy.
		/// </summary>
		public object Clone()
		{
			return base.MemberwiseClone();
		}

		/// <summary>
		/// Typed wrapper over Clone, so callers need no cast from object.
		/// </summary>
		public CommonUITrainingCenter.S_TrainingScheduleList CloneData()
		{
			return (CommonUITrainingCenter.S_TrainingScheduleList)Clone();
		}
	}
	
	public class S_TrainingMatchDone
	{
		/// <summary>
		/// Indexed as [star level, match number], 5 by 8 = 40 entries, so valid indices are 0-4 and
		/// 0-7.
		/// </summary>
		public int[,] aiMatchDone = new int[CommonUITrainingCenter.TRAINING_MATCH_MAX_STAR_LEVEL, CommonUITrainingCenter.TRAINING_MATCH_MAX_NUM];
	}
	
	public class S_TrainingReportAbilPos : CommonBase
	{
		public int iTeamId = 0;
		public int iTrainingSlotNum = 0;
		public int iPlayerId = 0;
		public int iType1 = 0;
		public int iValue1 = 0;
		public int iType2 = 0;
		public int iValue2 = 0;
		public int iType3 = 0;
		public int iValue3 = 0;
		public int iType4 = 0;
		public int iValue4 = 0;
		public int iType5 = 0;
		public int iValue5 = 0;
		public int iCostLevel = 0;
	}

	public class S_TrainingReportConExp : CommonBase
	{
		public int iTeamId = 0;
		public int iTrainingSlotNum = 0;
		public int iPlayerId = 0;
		public int iUpValue = 0;
	}
	
	public class S_TrainingReportAbilExp : CommonBase
	{
		public int iTeamId = 0;
		public int iTrainingSlotNum = 0;
		public int iPlayerId = 0;
		public int iType1 = 0;
		public int iValue1 = 0;
		public int iType2 = 0;
		public int iValue2 = 0;
		public int iType3 = 0;
		public int iValue3 = 0;
		public int iType4 = 0;
		public int iValue4 = 0;
		public int iUpExp = 0;
		public int iCostLevel = 0;
	}

	/// <summary>
	/// The two EXP groups keep the same last-digit order (ATT 1, DEF 2, MEN 3, TEC 4, PHY 5, GK 6),
	/// so each value differs from its counterpart in the other group by 10, e.g. 12 and 22.
	/// </summary>
	public enum E_TrainingApplyType
	{
		TRAINING_APPLY_ABIL     = 1,
		TRAINING_APPLY_CON      = 2,
		TRAINING_APPLY_POS      = 3,
		
		TRAINING_APPLY_EXP_ATT  = 11,
		TRAINING_APPLY_EXP_DEF  = 12,
		TRAINING_APPLY_EXP_MEN  = 13,
		TRAINING_APPLY_EXP_TEC  = 14,
		TRAINING_APPLY_EXP_PHY  = 15,
		TRAINING_APPLY_EXP_GK   = 16,
		
		TRAINING_APPLY_EXP_ABIL_ATT  = 21,
		TRAINING_APPLY_EXP_ABIL_DEF  = 22,
		TRAINING_APPLY_EXP_ABIL_MEN  = 23,
		TRAINING_APPLY_EXP_ABIL_TEC  = 24,
		TRAINING_APPLY_EXP_ABIL_PHY  = 25,
		TRAINING_APPLY_EXP_ABIL_GK   = 26,
		
		TRAINING_APPLY_ALL           = 9999,
	}
}
