/// <summary>
/// Inventory constants: TEXTTABLE_* are text ids, PARAM_TYPE_* and EXP_* item parameter types,
/// SHOP_* item parameter values, CONDITION_MAX the full daily condition.
/// </summary>
public class Constant
{
	public const int TEXTTABLE_COMMON_ALRAM = 41282;
	public const int TEXTTABLE_ENTRY = 21560;
	public const int TEXTTABLE_BUTTON_S_USE = 21561;
	public const int TEXTTABLE_BUTTON_S_MOVE = 21562;
	public const int TEXTTABLE_BUTTON_S_RECIVE = 21563;
	public const int TEXTTABLE_DELETED_ITEM = 21564;
	public const int TEXTTABLE_ITEM_USE_CONDITION_CHECK = 21565;
	public const int TEXTTABLE_ITEM_USE_ERROR_WARNING = 21566;
	public const int TEXTTABLE_ITEM_USE_ERROR = 21567;
	public const int TEXTTABLE_ITEM_USE_PLAYER_MAX_INVEN = 21568;
	public const int TEXTTABLE_GACHA_RESULT_MISS_COIN = 21569;
	public const int TEXTTABLE_GAIN_RESTORATION_FAILURE_EXP_REACHED = 21570;
	public const int TEXTTABLE_ITEM_USE_POPUP_MSG = 21571;
	public const int TEXTTABLE_ITEM_USE_PLAYER_EXP = 21572;

	// The experience category texts 9050-9055 follow CommonUITrainingCenter.E_TrainingApplyType
	// TRAINING_APPLY_EXP_ABIL_ATT (21) to _GK (26); the parameter types carry the same numbers.
	public const int TEXTTABLE_EXP_ABIL_SPEED = 9050;
	public const int TEXTTABLE_EXP_ABIL_STAMINA = 9052;
	public const int TEXTTABLE_EXP_ABIL_SHOT = 9053;
	public const int TEXTTABLE_EXP_ABIL_PASS = 9054;

	public const int PARAM_TYPE_EXP_ABIL_SPEED = 21;
	public const int PARAM_TYPE_EXP_ABIL_DRIBBLE = 22;
	public const int PARAM_TYPE_EXP_ABIL_STAMINA = 23;
	public const int PARAM_TYPE_EXP_ABIL_SHOT = 24;
	public const int PARAM_TYPE_EXP_ABIL_PASS = 25;
	public const int PARAM_TYPE_EXP_ABIL_OPEN_DRIBBLE = 26;
	public const int PARAM_TYPE_EXP_ABIL_DEFENSE = 27;
	public const int PARAM_TYPE_EXP_ABIL_ALL_GROW = 9999;
	public const int EXP_REACTION_TRAINING = 30;

	public const int CONDITION_MAX = 100;
	public const int SHOP_COMPLETE_CHECK = 10;
	public const int SHOP_DAILY_CONDITION_UP_MIN = 5;
	public const int SHOP_DAILY_CONDITION_UP_NORMAL = 20;
}
