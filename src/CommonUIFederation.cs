/*
 * Holds the federation buff and member records that CommonBase fills from a stream; the SYSTEMTIME
 * fields are created up front so the reader has an existing object to fill.
 */
using UnityEngine;

public class CommonUIFederation
{
	public class S_FederationBuffInfo : CommonBase
	{
		public int idBuff;
		public SYSTEMTIME dateCreated = new SYSTEMTIME();
		public SYSTEMTIME dateEnd = new SYSTEMTIME();
	}

	public class S_FederationMemberInfo : CommonBase
	{
		
		public int idTeam ;
		public int nAuthLevel ;
		public int idNation ;
		public int idCity ;
		public int nGamesType;
		public int gamesLevel ;
		public byte byOnline;
		public int pointFederation ;
		public int monthPointFederation ;
		public int isJoinUG ;
		public int isJoinSG ;
		public int isPossibleJoinFederationGame ;
		public int minuteNonConnected;
		public int nConnectType ;
		/// <summary>
		/// The 50-element length fixes how many characters are read for the team name.
		/// </summary>
		public char[] szTeamName = new char[50];
		public SYSTEMTIME dateJoin = new SYSTEMTIME();
		
	}
}
