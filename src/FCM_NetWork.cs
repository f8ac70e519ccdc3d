namespace FCM_NetWork
{
	/// <summary>
	/// Service (class) byte after the 3-byte length: game 120, league 110, match 111, chat 130,
	/// login 100.
	/// </summary>
	public enum FCM_ServerPacket : byte
	{
		FCM_CL_TYPE_LOGIN = 100,
	}

	public class FCM_ClientCLPacket
	{
		/// <summary>
		/// Login-server commands (Int16 on the wire); the numbers are ProtocolLogin's.
		/// </summary>
		public enum FCM_CL_CLASS_LOGIN : short
		{
			FCM_CL_CHARACTER_LOGIN				= ProtocolLogin.REQUEST_LOGIN,
			FCM_CL_HBO_LOGIN					= ProtocolLogin.REQUEST_HBO_LOGIN,
			FCM_CL_CHARACTER_WORLD_ENTER		= ProtocolLogin.REQUEST_WORLD_ENTER,
			FCM_CL_CHARACTER_WORLD_REFRESH		= ProtocolLogin.REQUEST_WORLDLIST_REFRESH,
			FCM_CL_CHARACTER_KEEP_ALIVE			= ProtocolLogin.REQUEST_KEEP_ALIVE,
			FCM_CL_SECONDPW_AUTH				= ProtocolLogin.REQUEST_SECOND_PWAUTH,
			FCM_CL_TEAM_WORLD_CHANGE_ABNORMAL	= ProtocolLogin.REQUEST_ABNORMAL_TEAM_WORLD_CHANGE,
			FCM_CL_CREATETEAM_CHECK_TEAMNAME	= ProtocolLogin.REQUEST_WORLD_TEAM_NAME_CHECK,
			FCM_CL_REGIONCITY_LIST				= ProtocolLogin.REQUEST_WORLD_NATION_CITY_LIST,
		}
	}
}
