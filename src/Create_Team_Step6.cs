/*
 * Final team-creation step: names the team, previews the chosen emblem and sends the creation
 * request. A name check runs a local filter first and only then asks the server, whose answer
 * arrives in the static recvCreateTeamNameCheck and toggles the next button. reqCreateTeamEnd
 * filters the name again, packs the city, squad, formation, emblem, uniform and preferred players
 * gathered in Create_Team by earlier steps into byte arrays, and sends them. recvCreateTeamEnd
 * closes the table data and loads the home scene. The static handlers reach the scene through the
 * instance stored in Awake.
 */
using UnityEngine;
using static FCMGameCommon;

public class Create_Team_Step6 : MonoBehaviour 
{
	public UIFcmCreateEmblem	_scCreateEmblem;						/// 생성 엠블램
	public UIInput				_inputCreateTeamName;					/// 생성 팀명 입력
	public UIObjectLabelBtn	_objectPrevLabelBtn;						/// 이전 라벨 버튼
	public UIObjectLabelBtn	_objectNextLabelBtn;						/// 다음 라벨 버튼

	/// <summary>
	/// Set true only by a zero result from the server name check, and false on any other result.
	/// </summary>
	private bool				m_bIsTeamNameCheck;						/// 팀명 체크

	private static Create_Team_Step6	m_Ins = null;

	private void Awake()
	{
		m_Ins = this;
	}
	
	private void Update()
	{

	}

	private void OnEnable()
	{
		_objectPrevLabelBtn.gameObject.SetActive(true);
		if (m_bIsTeamNameCheck) 
		{
			_objectNextLabelBtn.gameObject.SetActive(false);
		}
		else
		{
			_objectNextLabelBtn.gameObject.SetActive(false);
		}
		
		_objectPrevLabelBtn._lbBtnLabel.StringID = 36036;
		_objectNextLabelBtn._lbBtnLabel.StringID = 18007;

		// Mirrors the emblem chosen in Create_Team_Step1 in this step's preview.
		_scCreateEmblem.setEmblem(
			Create_Team_Step1._scSelectCreateEmblem._spriteEmblem.atlas,
		 	Create_Team_Step1._scSelectCreateEmblem._spriteEmblem.spriteName,
		 	Create_Team_Step1._scSelectCreateEmblem._strEmblemName,
		 	Create_Team_Step1._scSelectCreateEmblem.createTeamUnion);
	}

	/// <summary>
	/// 팀명 중복 체크 버튼 클릭 Event
	/// </summary>
	public void eventClickCreateTeamNameCheck()
	{
		string strTeamName = _inputCreateTeamName.text;

		// Empty input never reaches the server; it shows toast 36024 instead.
		if (strTeamName.Length > 0) 
		{
			reqCreateTeamNameCheck(strTeamName);
		}
		else
		{
			Toast.ToastMsg(36024);
		}
	}

	/// <summary>
	/// 팀명 체크 요청
	/// </summary>
	/// <param name="strTeamName"></param>
	private static void reqCreateTeamNameCheck(string strTeamName)
	{
		// A match in the local filter data rejects the name without a server round trip.
		bool bFound = CommonTableData.I.getIDFilteringData(strTeamName);
		if(bFound)
		{
			Toast.ToastMsg(36026);
			m_Ins._objectNextLabelBtn.gameObject.SetActive(false);
		}
		else
		{
			GameNetST.N.REQUEST2_TeamCreation_TeamName_Check(strTeamName);
		}
	}

	/// <summary>
	/// 팀명 체크 응답
	/// </summary>
	/// <param name="iResult"></param>
	public static void recvCreateTeamNameCheck(int iResult)
	{
		// 0 accepts the name; any other code hides next, and only codes 1 and 2 also show a toast.
		if (iResult != 0) 
		{
			m_Ins.m_bIsTeamNameCheck = false;
			if (m_Ins._objectNextLabelBtn.gameObject.activeSelf) 
			{
				m_Ins._objectNextLabelBtn.gameObject.SetActive(false);
			}

			switch (iResult) 
			{
			case 1:	// 금지어 포함
				Toast.ToastMsg(36026);
				break;
			case 2:	// 중복
				Toast.ToastMsg(36026);
				break;
			}
		} 
		else 
		{
			m_Ins.m_bIsTeamNameCheck = true;
			if (!m_Ins._objectNextLabelBtn.gameObject.activeSelf) 
			{
				m_Ins._objectNextLabelBtn.gameObject.SetActive(true);
			}
			Toast.ToastMsg(36001);
		}
	}

	/// <summary>
	/// 팀 생성 완료 요청
	/// </summary>
	public static void reqCreateTeamEnd()
	{
		// The name is filtered again because the input may have changed after the check.
		bool bFound = CommonTableData.I.getIDFilteringData(m_Ins._inputCreateTeamName.text);
		if(bFound)
		{
			Toast.ToastMsg(36026);
			m_Ins._objectNextLabelBtn.gameObject.SetActive(false);
		}
		else
		{
			string strTeamName = m_Ins._inputCreateTeamName.text;
			
			// Requires a city chosen in the city step, so _dataCreateTeamCity must be non-null
			// here.
			int l_nCountry = Create_Team._dataCreateTeamCity.iNationId;	
			int l_nCity	= Create_Team._dataCreateTeamCity.iCityId;		
			
			// 라이센스 스쿼드
			byte[]		l_data_license 	= AMisc.getS_TeamCreation_PlayerList_V2LicenseNumToByteArray(
				Create_Team._ltnSquadPlayerList);	// 선수 리스트
			
			// 라인업 포메이션
			vsmMatchFormation.FmtFormation l_default_format = vsmMatchFormationSamples.FMT_BASE_442;
			
			// Fills indices 0 to 22, so iKeyPlayerUniqueIndex must hold at least 23 entries.
			for(int i = 0 ; i < 23 ; i++)
			{
				l_default_format.iKeyPlayerUniqueIndex[i] = 9999;	// 팀에 모든 선수 키 플레이어로 설정
			}
			
			// The encoded length is sent alongside the bytes, as it is for the license data.
			byte[]  l_data_formation = AMisc.FmtEncodeFormation(l_default_format, false);
			int 	l_data_formation_size = l_data_formation.Length;
			
			// Emblem
			S_TeamEmblem emblem = new S_TeamEmblem();
			emblem.l1_imgId = Create_Team._UseCreateTeamUnion._sResEmblem._nResID;
			byte[]		l_data_emblem = AMisc.getS_TeamEmblemToByteArray(emblem);
			
			// Uniform
			S_TeamUniform unif = Create_Team._UseCreateTeamUnion._sTeamUniform;
			byte[] 		l_data_outfit = AMisc.getS_TeamUniformToByteArray(unif);
			
			// PreferPlayer
			byte[]		l_data_PreferPlayers = AMisc.getS_TeamPreferPlayersToByteArray(Create_Team._dataTeamPreferPlayers);
			
			GameNetST.N.REQUEST2_TeamCreation_End_V2(l_nCountry, l_nCity, strTeamName, l_data_license.Length, l_data_license, l_data_formation_size, l_data_formation, 
				l_data_emblem, l_data_outfit, l_data_PreferPlayers);
		}
	}

	/// <summary>
	/// 팀 생성 완료 응답
	/// </summary>
	public static void recvCreateTeamEnd()
	{
		// Close all Table Data
		CommonTableData.I.closeLicensePlayersData();
		CommonTableData.I.closeTeamCreatePreferPlayerData();
		CommonTableData.I.closeTeamCreateTeamData();
		CommonTableData.I.CloseIdFilteringData();
		
		// Move To Home
		Application.LoadLevelAsync("Home_Home");
	}
}
