/*
 * Lets the player choose the new team's home city, grouped by nation. Start creates an empty list
 * per nation in a static dictionary and requests the cities from the server. The static
 * recvCreateTeamNationCityList sorts the reply by nation and opens the Spanish list through the
 * instance stored in Awake. Nation buttons rebuild the grid of city items, and a city's callback
 * stores the choice in Create_Team and shows the next button. Because the dictionary and instance
 * are static, only the most recently awoken instance receives the reply.
 */
using UnityEngine;
using System.Collections.Generic;

public class Create_Team_Step5 : MonoBehaviour 
{
	public GameObject	_goResSelectCity;									/// 도시 선택 UI 리소스
	public UIGrid		_gridCityList;										/// 도시 리스트

	public GameObject	_goBrisaVioFlag;									/// 도시 국기
	public GameObject	_goKorFlag;											/// 도시 한국 국기
	public GameObject	_goJpnFlag;											/// 도시 일본 국기
	public UIObjectLabelBtn	_objectPrevLabelBtn;							/// 이전 라벨 버튼
	public UIObjectLabelBtn	_objectNextLabelBtn;							/// 다음 라벨 버튼

	private Create_Team_Step1.CreateTeamNationState m_eCreateTeamSelectNation;		/// 생성 팀 선택 도시
	/// <summary>
	/// Filled only by recvCreateTeamNationCityList; its keys are the five nations added in
	/// initCreateTeamNationCityList.
	/// </summary>
	private static Dictionary<Create_Team_Step1.CreateTeamNationState, List<CommonUIMain.S_TeamCreation_City_V2>>	m_dicNationCity;			/// 국가별 도시 리스트
	
	/// <summary>
	/// Set in Awake so the static network handlers can reach the scene instance.
	/// </summary>
	private static Create_Team_Step5		m_Ins = null;

	private void Awake()
	{
		m_Ins = this;
	}

	private void Start()
	{
		initCreateTeamNationCityList();
	}
	
	void OnEnable()
	{
		_goBrisaVioFlag.active = true;
		_goKorFlag.active = false;
		_goJpnFlag.active = false;

		_objectPrevLabelBtn.gameObject.SetActive(true);
		// Next is enabled on re-entry if a city was picked earlier.
		if (Create_Team._dataCreateTeamCity != null)
		{
			_objectNextLabelBtn.gameObject.SetActive(true);
		}
		else
		{
			_objectNextLabelBtn.gameObject.SetActive(false);
		}
		
		_objectPrevLabelBtn._lbBtnLabel.StringID = 36036;
		_objectNextLabelBtn._lbBtnLabel.StringID = 36037;
	}

	private void initCreateTeamNationCityList()
	{
		m_dicNationCity = new Dictionary<Create_Team_Step1.CreateTeamNationState, List<CommonUIMain.S_TeamCreation_City_V2>>();
		m_dicNationCity.Add(Create_Team_Step1.CreateTeamNationState._KOREA, new List<CommonUIMain.S_TeamCreation_City_V2>());
		m_dicNationCity.Add(Create_Team_Step1.CreateTeamNationState._ENGLAND, new List<CommonUIMain.S_TeamCreation_City_V2>());
		m_dicNationCity.Add(Create_Team_Step1.CreateTeamNationState._ITALY, new List<CommonUIMain.S_TeamCreation_City_V2>());
		m_dicNationCity.Add(Create_Team_Step1.CreateTeamNationState._FRANCE, new List<CommonUIMain.S_TeamCreation_City_V2>());
		m_dicNationCity.Add(Create_Team_Step1.CreateTeamNationState._SPAIN, new List<CommonUIMain.S_TeamCreation_City_V2>());
		// The request goes out only after the lists exist, so the reply has a list for each of the
		// five nations to add into.
		reqCreateTeamNationCityList();
	}

	/// <summary>
	/// 스페인 도시 선택 Event
	/// </summary>
	public void eventClickSpanishCity()
	{
		createCityList(Create_Team_Step1.CreateTeamNationState._SPAIN);
	}

	/// <summary>
	/// 한국 도시 선택 Event
	/// </summary>
	public void eventClickKoreaCity()
	{
		createCityList(Create_Team_Step1.CreateTeamNationState._KOREA);
	}
	
	/// <summary>
	/// 프랑스 도시 선택 Event
	/// </summary>
	public void eventClickFranceCity()
	{
		createCityList(Create_Team_Step1.CreateTeamNationState._FRANCE);
	}

	/// <summary>
	/// 이탈리아 도시 선택 Event
	/// </summary>
	public void eventClickItalyCity()
	{
		createCityList(Create_Team_Step1.CreateTeamNationState._ITALY);
	}

	/// <summary>
	/// 잉글랜드 도시 선택 Event
	/// </summary>
	public void eventClickEnglandCity()
	{
		createCityList(Create_Team_Step1.CreateTeamNationState._ENGLAND);
	}
	
	public void linkDelegateCreateTeamCity(CommonUIMain.S_TeamCreation_City_V2 dataCreateTeamCity)
	{
		Create_Team._dataCreateTeamCity = dataCreateTeamCity;
		// Only reactivates next when it is hidden, so any selected city keeps next available.
		if (!_objectNextLabelBtn.gameObject.activeSelf) 
		{
			_objectNextLabelBtn.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// 리스트 클리어
	/// </summary>
	private void clearCityList()
	{
		UIFcmCityItem[] arrCityItem = _gridCityList.GetComponentsInChildren<UIFcmCityItem>();
		foreach(UIFcmCityItem nSelectCity in arrCityItem)
		{
			// Every city item under the grid is destroyed before another nation's list is built.
			DestroyObject(nSelectCity.gameObject);
		}
	}

	/// <summary>
	/// 도시 리스트 생성
	/// </summary>
	/// <param name="eCreateTeamSelectNation"></param>
	private void createCityList(Create_Team_Step1.CreateTeamNationState eCreateTeamSelectNation)
	{
		// Clicking the nation already shown keeps the current list and selection.
		if (m_eCreateTeamSelectNation == eCreateTeamSelectNation) 
		{
			return;
		}

		clearCityList();
		
		m_eCreateTeamSelectNation = eCreateTeamSelectNation;
		GameObject goCheckTarget = null;
		// The dictionary indexer throws if the key is absent; only the five seeded nations are
		// present.
		List<CommonUIMain.S_TeamCreation_City_V2> ltNationCityData = m_dicNationCity[m_eCreateTeamSelectNation];
		
		foreach (CommonUIMain.S_TeamCreation_City_V2 sCity in ltNationCityData)
		{
			GameObject goCity = (GameObject)Instantiate(_goResSelectCity);
			goCity.transform.parent = _gridCityList.transform;
			goCity.transform.localPosition = Vector3.zero;
			goCity.transform.localScale = Vector3.one;
			
			UIFcmCityItem scSelectCity = goCity.GetComponent<UIFcmCityItem>();
			if (scSelectCity != null) 
			{
				scSelectCity.setCityItem(sCity, linkDelegateCreateTeamCity);          
            }
			
			UICheckbox scCheckbox = goCity.GetComponent<UICheckbox>();
			if (scCheckbox != null) 
			{
				// Sharing the grid as radio root makes the city checkboxes a single-choice group.
				scCheckbox.radioButtonRoot = _gridCityList.transform;
			}
			
			if (goCheckTarget == null) 
			{
				goCheckTarget = goCity;
			}
		}
		
		_gridCityList.Reposition();
		// Sends OnClick to the first city after 0.3 seconds, so switching nation selects its first
		// city as if clicked.
		AMisc.invokeMsg(goCheckTarget, "OnClick", 0.3f);
		// A loading overlay covers the list until CityListReposition runs 0.5 seconds later, after
		// the delayed click.
		PopupManager.SceneLoading(true);
		Invoke("CityListReposition", 0.5f);
	}
	
	private void CityListReposition()
	{
		PopupManager.SceneLoading(false);
		// Resets the grid's scroll position once the delayed layout is done.
		AMisc.setGridResetPos(_gridCityList);
	}

	private static void reqCreateTeamNationCityList()
	{
		GameNetST.N.REQUEST2_TeamCreation_NationCityList();
	}
	
	public static void recvCreateTeamNationCityList(List<CommonUIMain.S_TeamCreation_City_V2> ltCreateTeamCityList)
	{
		foreach (CommonUIMain.S_TeamCreation_City_V2 stCreateTeamCity in ltCreateTeamCityList)
		{
			// The server's iNationId is cast straight to the nation enum, so it must match one of
			// the five dictionary keys or the lookup throws.
			Create_Team_Step1.CreateTeamNationState eNation = (Create_Team_Step1.CreateTeamNationState)stCreateTeamCity.iNationId;
			m_dicNationCity[eNation].Add(stCreateTeamCity);
		}

		// Opens Spain only once the data has arrived; before this point every list is empty.
		m_Ins.eventClickSpanishCity();
	}
}
