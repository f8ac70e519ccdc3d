using UnityEngine;

public class UIABCTabsGroup : MonoBehaviour {
	
	private CommonUITeamanagement.E_SQUAD_TYPE	m_eABCTabsState;						// 선택된 Tab의 정보를 알기 위한 변수.
	/// <summary>
	/// Defaults to the third squad type, C.
	/// </summary>
	public	CommonUITeamanagement.E_SQUAD_TYPE 	_eABCTabsStateLimited = CommonUITeamanagement.E_SQUAD_TYPE._3;		// B,C Tab의 제한된 접근을 위해 필요한 변수.
	
	public	GameObject					_goDelTabBtnB;			// B Tabs의 삭제 버튼 GameObject
	public	GameObject					_goDelTabBtnC;			// C Tabs의 삭제 버튼 GameObject
	public	UIDataClassGroup.TabLink[]	_arrgoTacticsTabLink;	// 전술 탭 연결

	
	// 동적으로 팝업창을 만들기 위해서 필요한 EventProcessFunction 변수들
	public EventProcess.EventProcessFunction 	_eventPlusTabB = null;
	public EventProcess.EventProcessFunction 	_eventPlusTabC = null;
	
	// 기존 동적으로 생성된 팝업창의 데이터를 지우는 EventProcessFunction 변수들
	public EventProcess.EventProcessFunction	_eventTacticsTabA = null;
	public EventProcess.EventProcessFunction	_eventTacticsTabB = null;
	public EventProcess.EventProcessFunction	_eventTacticsTabC = null;
	public EventProcess.EventProcessFunction	_eventTacticsDelTabBtn = null;
	public EventProcess.EventProcessFunction	_eventTacticsDelTabBtnC = null;
	
	// FW, MF, DF는 B,C로 넘어가면 사용자의 실수를 막기 위해서 보이지 않도록 한다.
	public EventProcess.EventProcessFunction	_eventHideExpertPosition = null;
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	// 사용자의 전술 ON/OFF 여부를 초기화 해준다.
	public void initComposeTab( CommonUITeamanagement.E_SQUAD_ON_SCOPE eAbcTabsState ) {
		
		bool	bBsquadOn		= false;			// B Tabs
		bool 	bCsquadOn 		= false;			// C Tabs
				
		switch( eAbcTabsState ) {		
		case CommonUITeamanagement.E_SQUAD_ON_SCOPE.S_B_ON:
			bBsquadOn = true;
			break;
		case CommonUITeamanagement.E_SQUAD_ON_SCOPE.S_C_ON:
			bCsquadOn = true;
			break;
		case CommonUITeamanagement.E_SQUAD_ON_SCOPE.S_BC_ON:
			bBsquadOn = true;
			bCsquadOn = true;
			break;
		}
		
		// B, C의 On OFF를 지정해 준다.
		_arrgoTacticsTabLink[(int)CommonUITeamanagement.E_SQUAD_TYPE._2]._goTab.SetActive( bBsquadOn );
		_arrgoTacticsTabLink[(int)CommonUITeamanagement.E_SQUAD_TYPE._2]._goPlusBtn.SetActive( !bBsquadOn );
		
		_arrgoTacticsTabLink[(int)CommonUITeamanagement.E_SQUAD_TYPE._3]._goTab.SetActive( bCsquadOn );
		_arrgoTacticsTabLink[(int)CommonUITeamanagement.E_SQUAD_TYPE._3]._goPlusBtn.SetActive( !bCsquadOn );
		
	}
	
	// 팝업을 사용한 다른 곳에서 사용할 수 있도록 메소드를 통일 시킴.
	public void setTabActive( CommonUITeamanagement.E_SQUAD_TYPE eTabStateIndex ) {
		int 		iTabnum = (int)eTabStateIndex;
		
		GameObject	goObjTab;
		GameObject	goObjPlus;
		
		goObjTab = _arrgoTacticsTabLink[iTabnum]._goTab;
		goObjPlus = _arrgoTacticsTabLink[iTabnum]._goPlusBtn;
		
		// Check ---> Set Tab
		if( goObjTab != null ) {
			goObjTab.SetActive( true );

			UICheckbox checBox = goObjTab.GetComponent<UICheckbox>();
			if( checBox != null ) {
				checBox.isChecked = true;
			}
		}
		// > Set Tab
		
		// Plus Button
		if( goObjPlus != null ) {
			goObjPlus.SetActive( false );
		}
		
		// Tab B인 경우는 DeleteTabBtn을 ON, Tab C인 경우는 DeleteTabBtnC를 On
		if( iTabnum == (int)CommonUITeamanagement.E_SQUAD_TYPE._2 )
		{
			if( !_goDelTabBtnB.activeSelf )
				_goDelTabBtnB.SetActive( true );
			
			_goDelTabBtnC.SetActive( false );
		}
		
		if( iTabnum == (int)CommonUITeamanagement.E_SQUAD_TYPE._3 )
		{
			if( !_goDelTabBtnC.activeSelf )
				_goDelTabBtnC.SetActive( true );
			
			_goDelTabBtnB.SetActive( false );
		}
		
		m_eABCTabsState = eTabStateIndex;
	}
	
	public void setTabDeActive( CommonUITeamanagement.E_SQUAD_TYPE eTabStateIndex ) {
		int 		iTabnum = (int)eTabStateIndex;
		
		GameObject	goObjTab;
		GameObject	goObjPlus;
		
		goObjTab = _arrgoTacticsTabLink[iTabnum]._goTab;
		goObjPlus = _arrgoTacticsTabLink[iTabnum]._goPlusBtn;
		
		// Check ---> Set Tab
		if( goObjTab != null )
		{
			goObjTab.SetActive( false );

			int 	iCheckNum = 0;
			// Always checks tab A (index 0), whichever tab was removed, to match the switch to A
			// below.
			UICheckbox checBox = _arrgoTacticsTabLink[iCheckNum]._goTab.GetComponent<UICheckbox>();
			if( checBox != null ) 
				checBox.isChecked = true;
			
		}
		// > Set Tab
		
		// PlusButton
		if( goObjPlus != null )
		{
			goObjPlus.SetActive( true );
		}
	
		// 탭 A로 되돌린다.
		eventTacticsA();
	}
	
	// 팝업 처리함수 재통일 시킴.
	public void eventTacticsA(){
		
		// Returns early when A is already selected, so events and the squad type in
		// TeamManagementMGR are only pushed on a real change. The same holds for B and C.
		if( (int)m_eABCTabsState == (int)CommonUITeamanagement.E_SQUAD_TYPE._1 )
		{
			return;
		}
		
		// 버튼을 제거한다.
		if( _goDelTabBtnB.activeSelf )
			_goDelTabBtnB.SetActive( false );
		if( _goDelTabBtnC.activeSelf )
			_goDelTabBtnC.SetActive( false );			

		// 팝업에 대한 처리. 탭마다 팝업의 내용이 다르기때문.
		if( _eventTacticsTabA != null )
			_eventTacticsTabA();
		
		// FW, MF, DF는 B,C로 넘어가면 사용자의 실수를 막기 위해서 보이지 않도록 한다.
		if( _eventHideExpertPosition != null )
			_eventHideExpertPosition();
		
		// The manager squad type is set last, after the tab event and the position hiding have
		// run.
		m_eABCTabsState = CommonUITeamanagement.E_SQUAD_TYPE._1;
		TeamManagementMGR.I.SquadType = m_eABCTabsState;
	}
	
	public void eventTacticsB(){
		
		if( m_eABCTabsState == CommonUITeamanagement.E_SQUAD_TYPE._2 )
		{
			return;
		}
		
		// 버튼을 제거한다.
		if( !_goDelTabBtnB.activeSelf )
			_goDelTabBtnB.SetActive( true );
		if( _goDelTabBtnC.activeSelf )
			_goDelTabBtnC.SetActive( false );

		// 팝업에 대한 처리. 탭마다 팝업의 내용이 다르기때문.
		if( _eventTacticsTabB != null )
			_eventTacticsTabB();
		
		// FW, MF, DF는 B,C로 넘어가면 사용자의 실수를 막기 위해서 보이지 않도록 한다.
		if( _eventHideExpertPosition != null )
			_eventHideExpertPosition();
		
		m_eABCTabsState = CommonUITeamanagement.E_SQUAD_TYPE._2;
		TeamManagementMGR.I.SquadType = m_eABCTabsState;
	}
	
	public void eventTacticsC(){
		
		if( m_eABCTabsState == CommonUITeamanagement.E_SQUAD_TYPE._3 )
		{
			return;
		}
		
		// 버튼을 제거한다.
		if( _goDelTabBtnB.activeSelf )
			_goDelTabBtnB.SetActive( false );
		if( !_goDelTabBtnC.activeSelf )
			_goDelTabBtnC.SetActive( true );

		// 팝업에 대한 처리. 탭마다 팝업의 내용이 다르기때문.
		if( _eventTacticsTabC != null )
			_eventTacticsTabC();
		
		// FW, MF, DF는 B,C로 넘어가면 사용자의 실수를 막기 위해서 보이지 않도록 한다.
		if( _eventHideExpertPosition != null )
			_eventHideExpertPosition();
		
		m_eABCTabsState = CommonUITeamanagement.E_SQUAD_TYPE._3;
		TeamManagementMGR.I.SquadType = m_eABCTabsState;
	}
	
	public void eventPlusTabB(){
		if( _eventPlusTabB != null )
			_eventPlusTabB();
	}
	
	public void eventPlusTabC(){
		if( _eventPlusTabC != null )
			_eventPlusTabC();
	}
	
	public void eventDeleteTabBtn(){
		if( _eventTacticsDelTabBtn != null )
			_eventTacticsDelTabBtn();
	}
	
	public void eventDeleteTabBtnC(){
		if( _eventTacticsDelTabBtnC != null )
			_eventTacticsDelTabBtnC();
	}
	
	// Tabs의 활성화 여부는 Get Method로.
	public int nABCTabState{
		get {
			return (int)m_eABCTabsState;
		}
	}
}
