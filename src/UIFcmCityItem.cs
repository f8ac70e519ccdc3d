/*
 * Shows one city row in the team-creation city list: its name comes from the nation's city table,
 * and its load label and sprite come from the city's team count measured against the game-wide
 * maximum. setCityItem must run first, because it stores both the city data and the callback that
 * OnClick later hands that same data to.
 */
using UnityEngine;

public class UIFcmCityItem : MonoBehaviour {

	public UILabel _lbCityName;
	public UILabel _lbCityState;
	public UISprite _spriteCityState;

	private CommonUIMain.S_TeamCreation_City_V2 m_dataCreateTeamCity;
	private delegateDataCreateTeamCity m_linkDataCreateTeamCity;
	public delegate void delegateDataCreateTeamCity(CommonUIMain.S_TeamCreation_City_V2 dataCreateTeamCity);

	public void setCityItem(CommonUIMain.S_TeamCreation_City_V2 dataCreateTeamCity, delegateDataCreateTeamCity linkDataCreateTeamCity) {
		// City ids are 1-based, so iCityId 1 reads entry 0 of the nation's city list.
		_lbCityName.StringID = CommonTableData.I.getCityData(dataCreateTeamCity.iNationId)[dataCreateTeamCity.iCityId-1].nNameID;
		m_dataCreateTeamCity = dataCreateTeamCity;

		int nState = getCityState(m_dataCreateTeamCity.iTeamCount, GameInfo.Instance.iCityMaxTeamCount);
		_lbCityState.text = getNameServerState(nState);
		_spriteCityState.spriteName = getSpriteServerState(nState);

		m_linkDataCreateTeamCity = linkDataCreateTeamCity;
	}
	/// <summary>
	/// The count is scaled by 100 first so integer division gives a whole percentage: 30 teams of
	/// 50 gives 3000 / 50 = 60, which falls in the under-80 band and returns 3.
	/// </summary>
	protected int getCityState(int nUserCount, int nUserCountMax) {
		int nResult = 1;
		nUserCount *= 100;
		if ((nUserCount/nUserCountMax) < 40) { // 여유
			nResult = 2; 
		}
		else if ((nUserCount/nUserCountMax) < 80) { // 보통
			nResult = 3; 
		}
		else if ((nUserCount/nUserCountMax) < 100) { // 혼잡
			nResult = 5; 
		}
		else { // 꽉참
			nResult = 0; 
		}
		return nResult;
	}
	/// <summary>
	/// States 1 and 2 share one text id, as do states 4 and 5; an unmatched state keeps id 0.
	/// </summary>
	protected string getNameServerState(int nState) {
		int nResultID = 0;
		switch (nState) {
		case 0: // 꽉참
			 nResultID = 37023;
			break;
		case 1: // 추천
			 nResultID = 37020;
			break;
		case 2: // 여유
			 nResultID = 37020;
			 break;
		case 3: // 보통
			 nResultID = 37021;
			 break;
		case 4: // 다른 서버에서 플레이중
			 nResultID = 37022;
			 break;
		case 5: // 혼잡
			 nResultID = 37022;
			 break;
		}
		return CommonTextData.I.getGameText(nResultID);
	}
	protected string getSpriteServerState(int nState) {
		string strResult = string.Empty;
		switch (nState) {
		case 0: // 꽉참
			strResult = "sever_05";
			break;
		case 1: // 추천
			strResult = "sever_01";
			break;
		case 2: // 여유
			strResult = "sever_02";
			break;
		case 3: // 보통
			strResult = "sever_03";
			break;
		case 4: // 다른 서버에서 플레이중
			strResult = "sever_04";
			break;
		case 5: // 혼잡
			strResult = "sever_04";
			break;
		}
		return strResult;
	}
	
	protected virtual void OnClick(){
		if (m_linkDataCreateTeamCity != null) {
			m_linkDataCreateTeamCity(m_dataCreateTeamCity);
		}	
	}
}
