/// <summary>
/// Result codes: the Int32 after the command in every server reply. 0 is success.
/// </summary>
public enum NETWORK_RESULT
{
	SUCCESS											= 0,
	FAIL											= 1,
	NOT_ILLEGAL_ID									= 2,
	TEAMMANAGEMENT_SETPLAYINGNATION_USING_NATION	= 3,
}

/// <summary>
/// Why the match server refused a live broadcast (texts 21008-21011, 21501).
/// </summary>
public enum CLIENT_TO_MATCH_SERVER_RESULT
{
	EMPTY_MATCH				= 1,
	NOT_FOUND_TEAM			= 2,
	ONLY_MY_TEAM			= 3,
	ALREADY_MATCH_STARTED	= 4,
	NOT_MATCH_START			= 5,
}

public class FCMDATA_ENUM
{
	public enum NET_RESULT
	{
		NET_SUCCESS = 0,
	}
}
