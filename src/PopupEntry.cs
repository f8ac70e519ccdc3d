
/// <summary>
/// Entry (squad) selection popup types, as values of PopupLineUpPlayer.LineupType.
/// </summary>
public class PopupEntry
{
	public enum EntryType
	{
		SINGLE_SELECT = (int)PopupLineUpPlayer.LINEUP_TYPE.ItemUse,
	}
}
