/// <summary>
/// Keeps login session state in static fields shared program-wide, plus one S_WorldList holding
/// per-world user limits and counts in parallel arrays indexed by world slot.
/// </summary>
public class LoginInfo
{
	public static int iBrisavioSelNation;

	public static string strID = string.Empty;

	public static string strPWD = string.Empty;

	public static string strMyIP = string.Empty;

	public static string strToken = string.Empty;

	public static string strBirth = string.Empty;

	public static string strID2 = string.Empty;

	public static string strLoginID = string.Empty;

	public static string strCPID = string.Empty;

	/// <summary>
	/// One shared instance, created when LoginInfo is first used.
	/// </summary>
	public static S_WorldList worldList = new S_WorldList();

	public static uint existTeamworldId;

	public static int cpididx;

	public static int secondPWCheck;

	public static int secondPWRetryCount;

	public static int iTeamId;

	public static int abnormalStateChanged;

	public static int iAge;

	public static int isAdult;

	public static int iNextRetryCount;

	public static uint uiLoginServerBindX;

	public static uint uiLoginServerIdentity;
}
public class S_WorldList
{
	/// <summary>
	/// The arrays below are sized with a literal 100 that matches this constant rather than
	/// referencing it.
	/// </summary>
	public const int MAX_WORLD_COUNT = 100;

	/// <summary>
	/// Nothing here bounds this against the array length; valid slot indices are 0 to 99.
	/// </summary>
	public int WORLD_COUNT;

	public int[] WORLD_MAX_USER_COUNT = new int[100];

	public int[] WORLD_MAX_LOGIN_USER_COUNT = new int[100];

	public int[] worldUserCount = new int[100];

	public int[] worldLoginUserCount = new int[100];
}
