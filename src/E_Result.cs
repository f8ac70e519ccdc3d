/// <summary>
/// Result codes of the inventory and shop replies. The item-use errors sit beside 2603, which
/// Home_Inventory reads as a literal.
/// </summary>
public enum E_Result
{
	SUCCESS = 0,
	ERROR_PLAYERITEM_WARNING_USE_PACKAGE_ITEM = 2601,
	ERROR_TEAMITEM_WARNING_USE_ACHIEVE_DISABLE = 2602,
	ERROR_PURCHASE_NOT_ENOUGH_GP = 2604,
	ERROR_GACHA_ERROR_USE_COIN = 2605,
}
