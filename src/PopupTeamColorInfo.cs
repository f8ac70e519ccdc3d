/*
 * Fills a popup describing one team color: its level, name, description and image, a grid of
 * matching players, and how many of them are active. For condition type 10, the players come from
 * a fixed list of player IDs, and IDs the team doesn't own appear as half-transparent preview
 * cards. For other types, every team player that passes TeamColorMgr's check is shown. Owned
 * players are sorted by their formation index in the chosen squad.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PopupTeamColorInfo : MonoBehaviour
{
	public UIFcmTeamColorImg	texTeamColor;
	public GameObject	goPlayer;
	public UIGrid grid;
	public UILabel lbName;
	public UILabel lbSubTitle;
	public UILabel lbMember;
	public UILabel lbDesc;

	/// <summary>
	/// Static so the nested comparer, which holds no reference to the popup, can read the squad
	/// chosen by setData.
	/// </summary>
	private static CommonUITeamanagement.E_SQUAD_TYPE m_eSquadType = 0;


	// Use this for initialization
	void Start ()
	{	
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	/// <summary>
	/// Resets the scroll panel half a second after enabling, through Invoke by method name.
	/// </summary>
	void OnEnable()
	{
		if( grid != null )
		{
			grid.transform.parent.GetComponent<UIDraggablePanel>().Invoke( "ResetPosition", 0.5f );
		}
	}

	public void setData( int iID, CommonUITeamanagement.E_SQUAD_TYPE eSquadType = CommonUITeamanagement.E_SQUAD_TYPE._1 )
	{
		CommonTableData.TeamColorData TeamColor = CommonTableData.I.getFindTeamColorData( iID );
		
		string strLv = "Lv." + TeamColor.iLevel.ToString() + " ";
		lbName.text = strLv + CommonTextData.I.getGameText( TeamColor.nNameID ).Replace("\n", string.Empty);
		lbDesc.StringID = TeamColor.iDescID;
		texTeamColor.gameObject.GetComponent<UIFcmTeamColorImg>().SetImg( TeamColor.iResID, true );

		// Only owned players are counted: a player counts as held when its formation index in the
		// squad is 18 or lower and it has contract days left. Example: two owned matches, one at
		// index 5 with 10 days left and one at index 25, give 1 / 2; preview players count in
		// neither number.
		int nHaveCount = 0;
		int nTotalConut = 0;

		List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2> ltPlayers = new List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2>();
		List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2> ltLicensePlayers = new List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2>();
		if( TeamColor.iConditionType == 10 )
		{
			CommonTableData.TeamColorSubData TeamColorSub = CommonTableData.I.getTeamColorSubData( TeamColor.iSubType );

			foreach( int nPlayerID in TeamColorSub.aiPlayerID )
			{
				// One ID may match several owned players, and all of them are added.
				List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2> ltHavePLayers = GameInfo.Instance.getLicenseCorrectPlayers( nPlayerID );
				if( 0 < ltHavePLayers.Count )
				{
					foreach( CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 Player in ltHavePLayers )
					{
						ltPlayers.Add( Player );

						if( Player.aiTeamFormtIndex[(int)eSquadType] <= 18 &&
							0 < Player.iLeftContractDays )
							nHaveCount++;
						nTotalConut++;
					}
				}
				else
				{
					// IDs with no owned match fall back to license data, converted into a player
					// record used only for display.
					CommonTableData.LicensePlayerData Data = CommonTableData.I.getLicensePlayerData( nPlayerID );
					if( Data != null )
					{
						CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 Player = PopupPlayerInfoCompare.SwitchPlayerData( Data.sInfo, Data.sInfo.licenseNumber );
						if( Player != null )
						{
							ltLicensePlayers.Add( Player );
						}
					}
				}
			}
		} else {
			foreach( CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 Player in GameInfo.Instance.listTeamInfoPlayers )
			{
				if( TeamColorMgr.I.SetUseTeamColorBuffer( TeamColor, Player ) == false ) continue;

				ltPlayers.Add( Player );
				
				if( Player.aiTeamFormtIndex[(int)eSquadType] <= 18 &&
				   	0 < Player.iLeftContractDays )
					nHaveCount++;
				nTotalConut++;
			}
		}

		// Must be set before Sort, since the comparer reads it.
		m_eSquadType = eSquadType;
		ltPlayers.Sort( new sortPositionPlayer().Compare );

		AMisc.ClearTransform( grid.transform );

		foreach( CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 Player in ltPlayers )
		{
			GameObject CardSmall = (GameObject)Instantiate(goPlayer);
			AMisc.SetAttach( grid.transform, CardSmall.transform );
			NGUITools.SetLayer(CardSmall, gameObject.layer);
			
			UIFcmTeamSmallCard scSmallCard = CardSmall.GetComponent<UIFcmTeamSmallCard>();
			scSmallCard.setIconPlayerInfo(Player);			
		}

		// Preview cards follow the sorted owned cards, in ID order, at half alpha.
		foreach( CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 Player in ltLicensePlayers )
		{
			GameObject CardSmall = (GameObject)Instantiate(goPlayer);
			AMisc.SetAttach( grid.transform, CardSmall.transform );
			NGUITools.SetLayer(CardSmall, gameObject.layer);
			
			UIFcmTeamSmallCard scSmallCard = CardSmall.GetComponent<UIFcmTeamSmallCard>();
			scSmallCard.setIconPlayerInfo(Player, true);
			scSmallCard.setAlpha(0.5f);
		}

		grid.Reposition();

		// The %d in each text is replaced by its count.
		string strHave = CommonTextData.I.getGameText( 65427 ).Replace("%d", nHaveCount.ToString() );
		string strTotal = CommonTextData.I.getGameText( 65426 ).Replace("%d", nTotalConut.ToString() );

		lbMember.text = strHave + " / " + strTotal;

		CommonTableData.I.closeLicensePlayersData();
	}

	/// <summary>
	/// Orders ascending by aiTeamFormtIndex at the static squad index; List.Sort is unstable, so
	/// players with equal indices have no fixed order.
	/// </summary>
	private class sortPositionPlayer : IComparer<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2>
	{
		public int Compare( CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 A, CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 B )
		{
			int nIndex = (int)m_eSquadType;
			
			if( A.aiTeamFormtIndex[nIndex] < B.aiTeamFormtIndex[nIndex] )
			{
				return -1;
			}
			else if( A.aiTeamFormtIndex[nIndex] > B.aiTeamFormtIndex[nIndex] )
			{
				return 1;
			}
			else
			{
				return 0;
			}
		}
	}
}
