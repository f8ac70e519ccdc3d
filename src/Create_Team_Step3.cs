/*
 * Lets the player pick preferred players for a new team. Start fills a draggable table with one
 * big card per table-data entry. A click on the centred card copies it into the first free small
 * slot. The small cards report back through linkDelegateIncrease and linkDelegateAdjust, which
 * keep the selected count and show the next button only when every slot is filled. Each pick's
 * license number is written into the shared Create_Team prefer data at the slot's index, through a
 * virtual setter that Create_Team_Step4 overrides.
 */
using UnityEngine;
using System.Collections.Generic;

public class Create_Team_Step3 : MonoBehaviour 
{
	public GameObject	_goResPreferTeamCard;							/// 포텐적성 선수 카드 리소스
	public UITable		_tablePreferPlayers;							/// 적성 선수 테이블	
	public UIDraggableCamera	_dragCamera;							/// 적성 선수 카메라	

	public UIObjectLabelBtn	_objectPrevLabelBtn;						/// 이전 라벨 버튼
	public UIObjectLabelBtn	_objectNextLabelBtn;						/// 다음 라벨 버튼
    
	/// <summary>
	/// Slots the picks fill; OnEnable always points this at the _arrBrisaVioSmallCard set, so its
	/// length is the number of picks required.
	/// </summary>
	private UIFcmPreferSmallCard[]	m_arrscSelectPreferTeamSmallCard;	/// 선택한 적성 선수 작은 카드
	public UIFcmPreferSmallCard[]	_arrBrisaVioSmallCard;				/// 국기 작은 카드
	public UIFcmPreferSmallCard[]	_arrKoreaSmallCard;					/// 한국 국기 작은 카드
	public UIFcmPreferSmallCard[]	_arrJapanSmallCard;					/// 일본 국기 작은 카드
	public UISprite[]				_arrspriteBrisavioSlot;				/// 베이스 슬롯 카드
	public UISprite[]				_arrspriteKoreaSlot;				/// 한국 베이스 슬롯 카드
	public UISprite[]				_arrspriteJapanSlot;				/// 일본 베이스 슬롯 카드
	public UITableCenterChildren	_scTableControl;					/// 중앙 카메라 연출 스크립트
    
	/// <summary>
	/// Changed only by the small-card callbacks, never by eventClickAddPreferList itself, and
	/// compared with the slot array length to gate the next button.
	/// </summary>
	private int				m_nSelectPreferPlayerCount;					/// 적성 선수 선택 갯수

	protected virtual void Start()
	{
		initTeamCreatePotenPreferList(CommonTableData.I.getTeamCreatePreferPlayerDataList(false));
	}
	
	private void OnEnable()
	{
		m_arrscSelectPreferTeamSmallCard = _arrBrisaVioSmallCard;

		UISprite[] arrUISprite = _arrspriteBrisavioSlot;

		_objectPrevLabelBtn.gameObject.SetActive(true);
		// On re-entry, next shows only if every slot is already filled: 3 of 3 shows it, 2 of 3
		// hides it.
		if (m_nSelectPreferPlayerCount >= m_arrscSelectPreferTeamSmallCard.Length)
		{
			_objectNextLabelBtn.gameObject.SetActive(true);
		}
		else
		{
			_objectNextLabelBtn.gameObject.SetActive(false);
		}

		_objectPrevLabelBtn._lbBtnLabel.StringID = 36036;
		_objectNextLabelBtn._lbBtnLabel.StringID = 36037;

		foreach (UISprite nUISprite in arrUISprite)
		{
			nUISprite.gameObject.SetActive(true);
		}
	}

	private void OnDisable()
	{
		// Releases the table data loaded for this step whenever the panel is hidden.
		CommonTableData.I.closeTeamCreatePreferPlayerData();
		CommonTableData.I.closeLicensePlayersData();
		CommonTableData.I.closeCaptainResData();
	}

	private void  Update()
	{
	}

	/// <summary>
	///	적성 선수 라이선스 번호 설정
	/// </summary>
	/// <param name="nIndex"></param>
	/// <param name="nPreferLicenseNum"></param>
	protected virtual void setCreateTeamPreferPlayer(int nIndex, int nPreferLicenseNum)
	{
		// nIndex is the slot position found in eventClickAddPreferList, so the first free slot 0
		// maps to prefer8po[0].
		Create_Team._dataTeamPreferPlayers.prefer8po[nIndex] = nPreferLicenseNum;

		Debug.Log(nPreferLicenseNum);
	}

	/// <summary>
	/// 적성 선수 리스트 추가 버튼 Event
	/// </summary>
	public void eventClickAddPreferList()
	{
		// _trSelectTarget is static and set by the centring table; nothing is added until a card
		// has been centred and selected.
		if (UITableCenterChildren._trSelectTarget == null) 
		{
			return;
		}

		if (m_nSelectPreferPlayerCount >= m_arrscSelectPreferTeamSmallCard.Length)
		{
			return;
		}

		int iIndex = 0;
		UIFcmTeamBigPreferCard		scbigcard	= UITableCenterChildren._trSelectTarget.GetComponent<UIFcmTeamBigPreferCard>();
		UITableTargetCard			sctable		= scbigcard.GetComponent<UITableTargetCard>();

		// Takes the first inactive small card; iIndex counts the active ones skipped before it, so
		// with slots 0 and 1 filled iIndex becomes 2.
		foreach (UIFcmPreferSmallCard scSelectSmallCard in m_arrscSelectPreferTeamSmallCard)
		{
			if (!scSelectSmallCard.gameObject.activeSelf)
			{
				scSelectSmallCard.setSelectPreferPlayer(
					scbigcard.stPreferPlayerData,
					sctable,
					new EventProcess.EventProcessFunction(linkDelegateIncrease), 
					new EventProcess.EventProcessFunction(linkDelegateAdjust));
				break;
			}

			++iIndex;
		}
		
		sctable.setCheck();
		// Clearing the target makes a second click do nothing until another card is selected, so
		// the same card is not added twice.
		UITableCenterChildren._trSelectTarget = null;

		setCreateTeamPreferPlayer(iIndex, scbigcard.stPreferPlayerData.iLicenseNumber);
	}

	public void linkDelegateIncrease()
	{
		// Called back by a small card; reaching exactly the slot count reveals next.
		m_nSelectPreferPlayerCount++;
        
		if (m_nSelectPreferPlayerCount == m_arrscSelectPreferTeamSmallCard.Length)
		{
			_objectNextLabelBtn.gameObject.SetActive(true);
		}
	}
	
	public void linkDelegateAdjust()
	{
		// Any removal leaves at least one slot free, so next is hidden.
		m_nSelectPreferPlayerCount--;
        
		if (_objectNextLabelBtn.gameObject.activeSelf)
		{
			_objectNextLabelBtn.gameObject.SetActive(false);
		}
	}
    
    /// <summary>
    /// 팀 생성 포텐적성 선수 리스트 초기화
    /// </summary>
    /// <param name="ltPotenPreferDataList"></param>
    protected void initTeamCreatePotenPreferList(List<CommonTableData.TeamCreatePreferPlayerData> ltPotenPreferDataList)
    {
        foreach (CommonTableData.TeamCreatePreferPlayerData stPreferData in ltPotenPreferDataList)
        {
            GameObject goss = Instantiate(_goResPreferTeamCard) as GameObject;
            AMisc.SetAttach(_tablePreferPlayers.transform, goss.transform, 1.8f, 1.0f);
            
            UIFcmTeamBigPreferCard scPreferCard = goss.GetComponentInChildren<UIFcmTeamBigPreferCard>();
            scPreferCard.setPreferTeamPlayer(stPreferData, UIFcmTeamBigPreferCard.E_PREFERCARD_TYPE.NOSTAT);
			// Each card forwards drags to the shared camera, so the table scrolls when dragged
			// over a card.
			scPreferCard.GetComponent<UIDragCamera>().draggableCamera = _dragCamera;

			UITableTargetCard sctable = scPreferCard.GetComponent<UITableTargetCard>();
			// Clicking a card asks the centre control to move the camera onto it.
			sctable._eventClick = _scTableControl.moveSelectCam;
			sctable._scTableControl = _scTableControl;
		}
        
        // Layout and the centre control's child list are refreshed once, after all cards exist, so
        // the new cards can be centred.
        _tablePreferPlayers.Reposition();
        _tablePreferPlayers.GetComponent<UITableCenterChildren>().updateChildren();
    }

}
