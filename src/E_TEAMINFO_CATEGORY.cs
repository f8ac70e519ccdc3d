// TeamInfoPopupMgr pages, in the order of their buttons 01 to 04.
public enum E_TEAMINFO_CATEGORY
{
	_BASIC,
	_PLAYER,
	_SCHEDULE,
	_HISTORY
}
