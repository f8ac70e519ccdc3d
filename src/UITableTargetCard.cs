using UnityEngine;

/// <summary>
/// A card in a UITable that scales and tilts by its x distance from the draggable camera and keeps
/// a base, select or check state.
/// </summary>
public class UITableTargetCard : MonoBehaviour 
{
	public UISprite					_spriteSelect;
	public UISprite					_spriteCheck;
	public EventProcess.EventProcessFunction   _eventClick;

	private Transform				m_trViewCamera;
	private UITable					m_scTable;
	private Bounds					m_bounds;
	private bool					m_bSelectClick = false;
	private float					m_fCell;
	[HideInInspector]
	public UITableCenterChildren	_scTableControl;


	TargetState		m_eTargetState = TargetState._BASE;

	const float		ROT_MAX = -10f;

	public bool		_bRot = true;
	public float	SMALL_SIZE = 1.2f;
	public float	BIG_SIZE = 1.5f;
	
	enum TargetState
	{
		_INIT = 0,
		_BASE,
		_SELECT,
		_CHECK
	}

	public float	fCell{
		get{
			return m_fCell;
		}
	}

	// Use this for initialization
	void Start()
	{
		m_bounds = NGUIMath.CalculateRelativeWidgetBounds( this.transform );
		// The parent must be a UITable that also carries UITableCenterChildren.
		m_scTable = this.transform.parent.GetComponent<UITable>();

		// Cell width is half the widget bounds times BIG_SIZE, plus table padding. E.g. extents.x
		// 50, BIG_SIZE 1.5 and padding 10 give 85.
		m_fCell = m_bounds.extents.x * BIG_SIZE + m_scTable.padding.x;

		m_trViewCamera = m_scTable.GetComponent<UITableCenterChildren>()._scDraggableCamera.transform;
	}

	// Update is called once per frame
	void Update()
	{
		// x position(Target camera) - x position(card)
		// default camera position : 0.0
		float	fCameraWidth = m_trViewCamera.localPosition.x;
		// Positive when the camera sits right of the card. Both values are local x.
		float	fDisWidth = fCameraWidth - this.transform.localPosition.x;

		setScaleCard( fCameraWidth , fDisWidth, m_fCell );

		if( _bRot == true )
			setRotCard( fCameraWidth, fDisWidth, m_fCell );
	}

	void OnClick()
	{
		setSelectTarget();

		if( _eventClick != null )
		{
			// The first click previews the card and raises _eventClick. A second click while it is
			// still selected opens the detail popup instead.
			if( m_bSelectClick == true && m_eTargetState == TargetState._SELECT )
			{
				popupDetail();
			}
			else
			{
				_eventClick();
				m_bSelectClick = true;
			}
		}
	}

	/// <summary>
	/// fCell : target width
	/// fDisWidth : fCameraWidth - this.transform.localPosition.x
	/// fCameraWidth : default camera position : 0.0
	/// </summary>
	/// <returns>The card size.</returns>
	/// <param name="fCameraWidth">F camera width.</param>
	/// <param name="fDisWidth">F dis width.</param>
	/// <param name="fCell">F cell.</param>
	void	setScaleCard( float fCameraWidth, float fDisWidth, float fCell )
	{
		// set default card size
		Vector3	vecScale = Vector3.one;

		float	fWidth = Mathf.Abs( fDisWidth );
		// 범위 안쪽일 땐 Big
		if( fWidth < fCell )
		{
			// 범위 안쪽에서 중앙일 땐 최대로 Big 
			if( fWidth > 0.0f )
			{
				float	fRatio = fWidth / fCell;
				// Shrinks linearly from BIG_SIZE at the centre to SMALL_SIZE one cell away. With
				// the defaults at half a cell: 1.5 - 0.3 * 0.5 = 1.35.
				float	fSize = BIG_SIZE - ( ( BIG_SIZE - SMALL_SIZE ) * fRatio );

				vecScale *= fSize;
			}
			else
			{
				vecScale *= BIG_SIZE;
			}
		}
		else
		{
			vecScale *= SMALL_SIZE;
		}

		this.transform.localScale = vecScale;
	}

	/// <summary>
	/// Sets the rot card.
	/// fCell : target width
	/// fDisWidth : fCameraWidth - this.transform.localPosition.x
	/// fCameraWidth : default camera position : 0.0
	/// </summary>
	/// <param name="fCameraWidth">F camera width.</param>
	/// <param name="fDisWidth">F dis width.</param>
	/// <param name="fCell">F cell.</param>
	void	setRotCard( float fCameraWidth, float fDisWidth, float fCell )
	{
		float	fRot = 0f;

		// 범위 안쪽일 때
		float	fWidth = Mathf.Abs( fDisWidth );
		Quaternion	quatRot = Quaternion.identity;

		if( fWidth > 0.0f )
		{
			if( fDisWidth > 0f )
			{
				// The tilt about y grows linearly to ROT_MAX degrees at one cell, with its sign
				// following the side. Half a cell left of the camera gives -5, right of it +5.
				fRot = fWidth < fCell ? fWidth / fCell * ROT_MAX : ROT_MAX;
			}
			else
			{
				fRot = fWidth < fCell ? fWidth / fCell * -ROT_MAX : -ROT_MAX;
			}
		}
		else
		{
			fRot = 0f;
		}

		quatRot.eulerAngles = Vector3.up * fRot;
		this.transform.localRotation = quatRot;
	}


	/// <summary>
	/// touch 했을 때 처리
	/// 활성화된 것(미리보기)을 제거하고
	/// 체크.
	/// </summary>
	void	setSelectTarget()
	{
		// Clicking the card that is already selected keeps its state, so the second click can
		// reach the popup.
		if( UITableCenterChildren._trSelectTarget == this.transform )
			return;

		if( UITableCenterChildren._trSelectTarget != null )
		{
			UITableTargetCard	scCard = UITableCenterChildren._trSelectTarget.GetComponent<UITableTargetCard>();
			scCard.setBase();
		}

		UITableCenterChildren._trSelectTarget = this.transform;
		setSelect();
	}

	// prefer card popup Event
	void	popupDetail()
	{
		// The card must also carry UIFcmTeamBigPreferCard.
		UIFcmTeamBigPreferCard	card = GetComponent<UIFcmTeamBigPreferCard>();

		// player 정보 입력
		CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2	teamPlayerInfo = PopupPlayerInfoCompare.SwitchPlayerData( card.teamPlayerInfo, card.teamPlayerInfo.licenseNumber );

		PopupPlayerInfo	popup = PopupManager.popupBasic<PopupPlayerInfo>( PopupManager.PopupType._COMMON_PLAYER_INFO, CommonTextData.I.getGameText(4109) );
		popup.setLicensePlayerInfoBase( teamPlayerInfo, true );
	}

	/// <summary>
	/// 타겟 미리보기 
	/// </summary>
	public void	setSelect()
	{
		// A checked card stays checked. Selecting never downgrades it.
		if( m_eTargetState == TargetState._SELECT || m_eTargetState == TargetState._CHECK )
			return;

		if( _spriteCheck != null )
			_spriteCheck.enabled = false;
		if( _spriteSelect != null )
			_spriteSelect.enabled = true;
		
		// state
		m_eTargetState = TargetState._SELECT;
	}

	/// <summary>
	/// 선택 체크
	/// popup
	/// </summary>
	public void	setCheck()
	{
		// A checked card also turns off its collider, so it ignores touches until initBase resets
		// it.
		if( m_eTargetState == TargetState._CHECK )
			return;
		if( _spriteCheck != null )
			_spriteCheck.enabled = true;
		if( _spriteSelect != null )
			_spriteSelect.enabled = false;

		// touch cancel
		this.collider.enabled = false;

		// state
		m_eTargetState = TargetState._CHECK;
	}

	/// <summary>
	/// 취소하고 원래로 돌아가기
	/// 체크 안함.
	/// </summary>
	public void	setBase()
	{
		// Checked cards are left alone. Clearing m_bSelectClick makes the next click preview again
		// before any popup.
		if( m_eTargetState == TargetState._BASE || m_eTargetState == TargetState._CHECK )
			return;
		if( _spriteCheck != null )
			_spriteCheck.enabled = false;
		if( _spriteSelect != null )
			_spriteSelect.enabled = false;

		// touch cancel
		this.collider.enabled = true;

		// state
		m_bSelectClick = false;
		m_eTargetState = TargetState._BASE;
	}

	public void	initBase()
	{
		// _INIT passes the guard in setBase, so even a checked card returns to base.
		m_eTargetState = TargetState._INIT;
		setBase();
	}
}
