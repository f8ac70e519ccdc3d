/// <summary>
/// Text ids by meaning; the number in the name is the id.
/// </summary>
public class GameTextStringIndex
{
	public const int _1046_ONE_CNT_TEAM = 1046;
	public const int _1047_TWO_CNT_TEAM = 1047;
	public const int _1048_ETC_TEAM = 1048;
	public const int _3013_READY = 3013;
	public const int _3014_READY = 3014;
	public const int _4109_SELL_PLAYER_INFO = 4109;
	public const int _27267_3RD_TEAM = 27267;
	public const int _41282_CONDITION_USE = 41282;
	public const int _65455_374_CONDITION_USE = 65455;
}
