/*
 * Lets the player browse ability, expert and child training in a radio-button list, with a detail
 * panel for the chosen entry. Choosing a category clears the buttons, records the category, and
 * builds the new list 0.2 seconds later through Invoke. Building the list clicks its first button,
 * which runs linkClickTrainingInfo and fills the panel with name, position type, time, cost and
 * effect. The static m_Ins, set in Awake, backs SelectTraining and getInsSelectCard, so both read
 * the most recently awakened instance.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 클래스 : 트레이닝 센터 종류 선택
/// </summary>
public class PopupTrainingSelect : SubMonoBehaviour
{
	enum TrainingSelect
	{
		_ABILITY,
		_EXPERT,
		_CHILD
	}

	/// <summary>
	/// 프리팹 설정
	/// </summary>
	public UIFcmBaseItem	_scBaseItem;
	public UIGrid			_gridTrainingSelectList;

	public UILabel			_lbTrainingName;
	public UILabel			_lbTrainingTime;
	public UILabel			_lbTrainingDetail;
	public UILabel			_lbTrainingPosType;
	public UILabel			_lbTrainingCost;
	public UILabel			_lbTrainingEffect;

	public GameObject		_goCheckTrainingSelectBtn;

	/// <summary>
	/// 참조 설정
	/// </summary>
	public UICheckbox[]		_arrcheckTrainingSelect;


	/// <summary>
	/// 변수 설정
	/// </summary>
	static public PopupTrainingSelect	m_Ins					= null;
	/// <summary>
	/// Each click handler returns early when this already matches, so clicking the current tab does
	/// not rebuild the list.
	/// </summary>
	TrainingSelect						m_eTrainingSelect;
	CommonTableData.TrainingData								m_trainingData;
	
	/// <summary>
	/// Button indices 0..n-1 index into this list, so its order must stay the same as the order in
	/// which createTrainingList made the buttons.
	/// </summary>
	List<CommonTableData.TrainingData>	m_ltSelectTrainingData 	= new List<CommonTableData.TrainingData>();
	List<UIClickIndex>					m_ltClickIndexs 		= new List<UIClickIndex>();


	/// <summary>
	/// 트레이닝 선택을 반환 또는 설정
	/// </summary>
	public CommonTableData.TrainingData	SelectTraining
	{
		// Reads and writes through m_Ins rather than this, so every instance shares the awakened
		// instance's selection.
		get { return m_Ins.m_trainingData; }
		set { m_Ins.m_trainingData = value; }
	}


	/// <summary>
	/// Awake
	/// </summary>
	void Awake()
	{
		m_Ins = this;
		// Saves the grid's starting scroll values so that clearTrainingList can put the grid back
		// to them.
		getGridInitPos( _gridTrainingSelectList, ref m_fInitDragY, ref m_fInitCenterY );
	}

	/// <summary>
	/// Start
	/// </summary>
	protected override void Start ()
	{
		base.Start();
	}

	/// <summary>
	/// OnEnable
	/// </summary>
	void OnEnable ()
	{
		clearTrainingList();
		Invoke( "setAbilityTrainingList", 0.2f );
		// The category is set before eventClickAbility runs, so that call returns at its early
		// check and schedules no second build.
		m_eTrainingSelect = TrainingSelect._ABILITY;

		_arrcheckTrainingSelect[0].isChecked = true;
		eventClickAbility();
	}



	/// <summary>
	/// 능력지 트레이닝 리스트 채우기
	/// </summary>
	public void eventClickAbility()
	{
		if( m_eTrainingSelect == TrainingSelect._ABILITY )
			return;

		clearTrainingList();
		Invoke( "setAbilityTrainingList", 0.2f );

		m_eTrainingSelect = TrainingSelect._ABILITY;
	}



	/// <summary>
	/// 익스퍼트 트레이닝 리스트 채우기
	/// </summary>
	public void eventClickExpert()
	{
		if( m_eTrainingSelect == TrainingSelect._EXPERT )
			return;

		clearTrainingList();
		Invoke( "setExpertTrainingList", 0.2f );

		m_eTrainingSelect = TrainingSelect._EXPERT;
	}



	/// <summary>
	/// 육성 트레이닝 리스트 채우기
	/// </summary>
	public void eventClickChild()
	{
		if( m_eTrainingSelect == TrainingSelect._CHILD )
			return;

		clearTrainingList();
		Invoke( "setChildTrainingList", 0.2f );

		m_eTrainingSelect = TrainingSelect._CHILD;
	}



	/// <summary>
	/// 리스트에 해당하는 정보 표시
	/// </summary>
	public void linkClickTrainingInfo()
	{
		setTrainingInfo();
	}
	void setTrainingInfo()
	{
		// The entry is taken from the static UIClickIndex.nSelectIndex rather than from a
		// parameter.
		int nClickNumber = UIClickIndex.nSelectIndex;
		m_trainingData = m_ltSelectTrainingData[ nClickNumber ];

		/// 아이콘 적용
		_scBaseItem.setItem( WebImageLoad.WebImageLoadState._TRAINING, m_trainingData.nResID );

		/// 이름 적용.
		_lbTrainingName.text = CommonTextData.I.getGameText( m_trainingData.nNameID ).Replace( "\n", string.Empty );

		_lbTrainingPosType.text = CommonTextData.I.getGameText( 65350 ) + " : " + AMisc.getTrainingPlayerPosType( m_trainingData.nPosType );
		// 시간 단축 수치를 표현.
		//9146 완료 시간

		float fFCBuffValue = GameInfo.Instance.stInitMyTeam.iPCRoomCode > 0 ? 10.0f : 0.0f;
		float fFederBuffValue = FederationMGR.I.getTrainingBuffTimeValue();

		// The total is a percentage: a PC room code above zero adds 10, plus the federation buff.
		float fTotalBuffValue = fFCBuffValue + fFederBuffValue;
		if( fTotalBuffValue > 0f )
		{
			// Integer math truncates the percent: nTime 120 with a 12.5 buff gives 120 * 12 / 100
			// = 14, so the completion time is 106 minutes.
			int nTimeShort = m_trainingData.nTime * (int)fTotalBuffValue / 100;
			// Subtracting the current time from itself plus the minutes yields a TimeSpan, whose
			// Hours and Minutes split the total: 106 minutes becomes 1 hour 46 minutes.
			System.TimeSpan tsCompleteTime = ((System.DateTime.Now.AddMinutes( m_trainingData.nTime - nTimeShort )) - System.DateTime.Now);
			_lbTrainingTime.text = CommonTextData.I.getGameText( 9146 ) + " : "
				+ ColorText.getColorText( ColorText.ColorType._GREEN, 
					tsCompleteTime.Hours + CommonTextData.I.getGameText( 65239 )
					+ tsCompleteTime.Minutes
					+ CommonTextData.I.getGameText( 25077 )
					+ string.Format( "(-{0}%)", fTotalBuffValue.ToString( "n2" ) ) );
		}
		else
		{
			// Only whole hours are shown without a buff: nTime 90 gives 1.
			_lbTrainingTime.text = CommonTextData.I.getGameText( 9146 ) + " : " + m_trainingData.nTime / 60 + CommonTextData.I.getGameText( 65239 );
		}

		// 변경 비용& 기간
		int nTotalCost = m_trainingData.nCost;
		float fDecPer = 0f;
		// Returns the discounted cost and writes the discount percentage into fDecPer.
		nTotalCost = TeamManagementMGR.I.getDecreaseTotalCost( nTotalCost, ref fDecPer );
		if( fDecPer > 0f )
		{
			_lbTrainingCost.text = CommonTextData.I.getGameText( 9104 ) + " : "
				+ ColorText.getColorText( ColorText.ColorType._GREEN, nTotalCost.ToString("#,##") + "G" + string.Format( "(-{0}%)", fDecPer.ToString( "n2" ) ) );
		}
		else
		{
			// Without a discount, the table cost is shown with a space before G, unlike the
			// discounted text.
			_lbTrainingCost.text = CommonTextData.I.getGameText( 9104 ) + " : " + m_trainingData.nCost.ToString("#,##") + " G";
		}

		float fEffectPer = TeamManagementMGR.I.getIncreaseTotalEffectPer();
		// The effect value is shown in green only when it is nonzero.
		string drawText = fEffectPer == 0f ? fEffectPer.ToString( "n2" ) + "%" : ColorText.getColorText( ColorText.ColorType._GREEN, fEffectPer.ToString( "n2" ) + "%" );

		// 효과증대
		// 65476 효과증대

		_lbTrainingEffect.text = CommonTextData.I.getGameText( 65476 ) + " : " + drawText;
		_lbTrainingDetail.text = CommonTextData.I.getGameText( m_trainingData.nDescID ).Replace( "\n", string.Empty );
	}



	/// <summary>
	/// 트레이닝 리스트 지우기
	/// </summary>
	void clearTrainingList()
	{
		// Resets the scroll first and then clears the old buttons, so the new list starts at the
		// top.
		setGridInitPos( _gridTrainingSelectList, m_fInitDragY, m_fInitCenterY );
		AMisc.clearMonoBehaviourList( ref m_ltClickIndexs );
	}



	/// <summary>
	/// 능력치 리스트 생성
	/// </summary>
	void setAbilityTrainingList()
	{
		createTrainingList( CommonTableData.I.getAbilityTrainingData() );
	}



	/// <summary>
	/// 익스퍼트 리스트 생성
	/// </summary>
	void setExpertTrainingList()
	{
		createTrainingList( CommonTableData.I.getExpertTrainingData() );
	}



	/// <summary>
	/// 육성 리스트 생성
	/// </summary>
	void setChildTrainingList()
	{
		createTrainingList( CommonTableData.I.getChildTrainingData() );
	}



	/// <summary>
	/// 트레이닝 리스트 생성
	/// </summary>
	void createTrainingList( List<CommonTableData.TrainingData> ltTrainingData )
	{
		m_ltSelectTrainingData = ltTrainingData;
		
		int nIndex = 0;

		UICheckbox firstList = null;

		foreach( CommonTableData.TrainingData trainingData in m_ltSelectTrainingData )
		{
			GameObject goSelect = Instantiate( _goCheckTrainingSelectBtn ) as GameObject;
			AMisc.SetAttach( _gridTrainingSelectList.transform, goSelect.transform, 0f, 1f );

			UICheckbox uiCheckbox = goSelect.GetComponent<UICheckbox>();
			// Sharing the grid as radio root makes checking one button uncheck its siblings.
			uiCheckbox.radioButtonRoot = _gridTrainingSelectList.transform;

			if( nIndex == 0 )
				firstList = uiCheckbox;

			UIClickIndex uiIndex = goSelect.GetComponent<UIClickIndex>();
			// The index matches the entry's position in m_ltSelectTrainingData, which
			// setTrainingInfo relies on.
			uiIndex._nAcceptClickIndex = nIndex;
			uiIndex.eventClick = new EventProcess.EventProcessFunction( linkClickTrainingInfo );
			uiIndex._lbClickName.text = CommonTextData.I.getGameText( trainingData.nNameID ).Replace( "\n", string.Empty );
			
			m_ltClickIndexs.Add( uiIndex );

			nIndex++;
		}

		// Sending OnClick runs the same path as a user click, filling the detail panel for the
		// first entry, and isChecked then marks it in the group.
		firstList.SendMessage( "OnClick" );
		firstList.isChecked = true;

		// Lays out the newly attached buttons in the grid.
		_gridTrainingSelectList.Reposition();
	}

	/// <summary>
	/// 아이템 리턴
	/// </summary>
	static public GameObject getInsSelectCard()
	{
		// Creates a new card from the team menu's training card prefab, using the icon of the
		// selection held by m_Ins.
		GameObject goIcon = Instantiate( TeamManagementMGR.I.m_teamMenu._goTrainingCard ) as GameObject;
		UIFcmBaseItem uiBaseItem = goIcon.GetComponent<UIFcmBaseItem>();
		uiBaseItem.setItem( WebImageLoad.WebImageLoadState._TRAINING, m_Ins.SelectTraining.nResID );
		return goIcon;
	}
}
