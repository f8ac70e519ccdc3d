/*
 * Singleton holding live-match data. setMatchData decodes a byte buffer into resultData and lists
 * each team's players under key 0 or 1 in m_dicPlayer, which the lineup view reads. getPlayer
 * finds a player by id across those lists, and setSwapPlayer exchanges two players' sqnum values.
 * makeFile writes a buffer as text for inspection.
 */
using System.Collections.Generic;
using System.IO;
using static CommonMatchServer;
using UnityEngine;
using static vsmDetailTactics;
using vsmMatchFormation;

public class LiveMatchProcess {

	public class MatchObj
	{
		public GameObject		m_goRes;
		public Vector3		m_vPos = new Vector3();
	}

	public class MatchBall : MatchObj
	{

	}

	public class MatchPlayer: MatchObj
	{
		public int m_iObjID;
		public CFCMPlayerInfo m_PlayerInfo;

	}

	public S_MatchLiveBroadcast_ExtraData	m_extData;			// 엑스트라 Data
	public int								m_MatchServerID;

	// 공(Ball) 오브젝트
	public MatchBall m_Ball = new MatchBall();

	// 선수 (MatchPlayer) 오브젝트
	public Dictionary<int, List<CFCMPlayerInfo>> m_dicPlayer = new Dictionary<int, List<CFCMPlayerInfo>>();

	public int							mShowTeamID;
	public FmtFormation[]				m_fmt = new FmtFormation[2];
	public GSIM_VSM_RESULT_T			resultData = new GSIM_VSM_RESULT_T();

	private static LiveMatchProcess	instance;
	public LiveMatch mLiveMatch;

	private LiveMatchProcess()
	{
	}

	public static LiveMatchProcess I
	{
		get 
		{
			if (instance == null)
			{
				instance = new LiveMatchProcess();
				instance.Init();
			}

			return instance;
		}
	}

	public void Init()
	{
	}

	public void Update()
	{
	}

	public void setMatchData(byte [] byData)
	{
		// Cleared first so repeated calls do not append the players again.
		m_dicPlayer.Clear();

		BitStream bs; 
		bs = new BitStream(byData, byData.Length, true);
		bs.Seek = 0;
		resultData.Read(bs);

		for (int t = 0; t < 2; t++)
		{
			for(int i=0; i<resultData.teamResult[t].m_TeamInfo.player.Length; i++) 
			{
				if (!m_dicPlayer.ContainsKey(t))
				{
					m_dicPlayer[t] = new List<CFCMPlayerInfo>();
				}

				CFCMPlayerInfo playerInfo = new CFCMPlayerInfo();
				// The list keeps the same player objects as resultData's arrays, so sqnum swaps
				// are seen through both.
				playerInfo = resultData.teamResult[t].m_TeamInfo.player[i];

				m_dicPlayer[t].Add(playerInfo);
			}
		}
	}

	public CFCMPlayerInfo getPlayer(int playerID)
	{
		// Walks keys 0 to Count-1, matching the keys setMatchData creates; the first player with
		// the id wins.
		for (int j = 0; j < m_dicPlayer.Count; j++)
		{
			foreach (CFCMPlayerInfo senderPlayer in m_dicPlayer[j])
			{
				if (senderPlayer.playerId == playerID) return senderPlayer;
			}
		}

		return null;
	}

	public bool setSwapPlayer(int playerID1, int playerID2)
	{
		CFCMPlayerInfo player1 = getPlayer(playerID1);
		CFCMPlayerInfo player2 = getPlayer(playerID2);

		// If either id is unknown, nothing changes and false is returned.
		if (player1 == null || player2 == null) return false;

		byte temp = player1.sqnum;
		player1.sqnum = player2.sqnum;
		player2.sqnum = temp;

		return true;
	}

	public bool OnStartMatch(byte [] byData)
	{
		return true;
	}

	public void OnStartMatch()
	{
	}

	public void OnExitMatch()
	{

	}

	/// <summary>
	/// Writes each byte in decimal followed by a comma, ending a line with "/// " and the running
	/// count after every fourth byte. For example, 6 bytes give "a,b,c,d,/// 4" and then "e,f,".
	/// Each call overwrites the file.
	/// </summary>
	public void makeFile(byte[] buff)
	{
		int len = buff.Length;
		int i = 0;
		string tempString = null;  

		StreamWriter writer = new StreamWriter (Application.persistentDataPath + "/MatchInfoData.txt");

		while(i < len)
		{
			tempString += buff[i++].ToString() + ',';
			if(i%4==0){
				writer.WriteLine(tempString + "/// " + i);
				tempString = null;
			}
		}
		writer.WriteLine(tempString);
		writer.Close();
	}
}
