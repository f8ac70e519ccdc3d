/*
 * Centers a draggable camera on one child of this object after the user lets go of a drag. Update
 * runs a state machine only after initChildren fills the child list; updateChildren schedules that
 * call after _fChildrenInitTime. _STAY waits for release with momentum, _TARGET waits for momentum
 * under _fCenterCorrect and picks the nearest child, _CENTER_MOVE eases the camera's x onto it,
 * and _DONE clears momentum and returns to _STAY. The static _trSelectTarget is shared with the
 * cards, which set it on touch.
 */
using UnityEngine;
using System.Collections.Generic;

public class UITableCenterChildren : MonoBehaviour 
{
	public float	_fCenterCorrect	= 0.3f;
	public float	_fChildrenInitTime = 0.3f;
	/// <summary>
	/// Smoothing time for SmoothDamp. It starts at 0 and is set to 0.5, and later to one frame's
	/// deltaTime, by the invoke methods.
	/// </summary>
	float	m_fMoveTime = 0.0f;
	float	m_fCamPosVelX = 0.0f;

	public UIDraggableCamera	_scDraggableCamera;

	CenterState			m_eCenterState = CenterState._STAY;
	Transform			m_trTarget;				// 목표
	Vector3				m_vecInitCamPos = Vector3.zero;

	List<Transform>		m_ltChildren = new List<Transform>();

	public enum CenterState
	{
		INIT = 0,
		_STAY,
		_TARGET,		// 멈출 타겟 찾음
		_CENTER_MOVE,
		_DONE
	}

	public CenterState	eConterState{
		get{
			return m_eCenterState;
		}
	}

	public Transform	trTarget{
		get{
			return m_trTarget;
		}
	}

	/// <summary>
	/// 	선택된 타겟.
	/// table touch 하였을 때 Camera 기준.
	/// </summary>
	
	public static Transform		_trSelectTarget = null;

	// Use this for initialization
	void Awake()
	{
		// Stores the camera's starting position for initCamPos; _scDraggableCamera has to be
		// assigned before Awake.
		m_vecInitCamPos = _scDraggableCamera.transform.localPosition;
	}

	// Update is called once per frame
	void Update() 
	{
		if( m_ltChildren.Count == 0 )
			return;

		switch( m_eCenterState )
		{
		case CenterState._STAY:
			centerStateStay();
			break;

		case CenterState._TARGET:
			centerStateTarget();
			break;

		case CenterState._CENTER_MOVE:
			centerStateCenterMove();
			break;
		case CenterState._DONE:
			centerStateDone();
			break;
		}
	}

	// drag box를 누르고 있을 때
	void centerStateStay()
	{
		if( _scDraggableCamera.bPressed == true )
			return;

		// table가 움직이면 움직이는 것을 멈춘 지점을 체크
		float fMomentumX = Mathf.Abs( _scDraggableCamera.currentMomentum.x );
		if( fMomentumX > 0.0f )
		{
			m_eCenterState = CenterState._TARGET;
			m_trTarget = null;
		}
	}

	// 멈추겠끔 마찰력 계산에 가깝게 왔을 때
	void centerStateTarget()
	{
		float fMomentumX = Mathf.Abs( _scDraggableCamera.currentMomentum.x );
		// Centering starts only near the end of the glide: with the default 0.3, momentum must
		// drop below 0.3.
		if( fMomentumX < _fCenterCorrect )
		{
			// target 찾기
			m_trTarget = getTargetChildren( _scDraggableCamera.transform.localPosition );

			m_eCenterState = CenterState._CENTER_MOVE;

			// Returns the previously touched card to its base look and clears the shared
			// selection.
			initSelectTarget();
		}
	}

	// 중심지점으로 찾아가기
	void centerStateCenterMove()
	{
		if( _scDraggableCamera.bPressed == true )
		{
			m_eCenterState = CenterState._STAY;
			return;
		}

		Vector3 vecCamPos = _scDraggableCamera.transform.localPosition;
		Vector3 vecTargetPos = m_trTarget.transform.localPosition;

		vecCamPos.x = Mathf.SmoothDamp( vecCamPos.x, vecTargetPos.x, ref m_fCamPosVelX, m_fMoveTime );

		// 오차값 계산
		float fMomentumX = Mathf.Abs( vecCamPos.x - vecTargetPos.x );

		// _fCenterCorrect also serves as a distance threshold: once the camera is within it, x
		// snaps exactly onto the target.
		if( fMomentumX < _fCenterCorrect )
		{
			// 끝내기
			vecCamPos.x = vecTargetPos.x;

			_scDraggableCamera.transform.localPosition = vecCamPos;
			m_eCenterState = CenterState._DONE;
		}
		else
		{
			_scDraggableCamera.transform.localPosition = vecCamPos;
		}
	}

	// 끝나기 전단계
	void centerStateDone()
	{
		_scDraggableCamera.currentMomentum = Vector2.zero;

		m_eCenterState = CenterState._STAY;
	}

	void initChildren()
	{
		m_ltChildren.Clear();

		for( int i=0; i<  this.transform.childCount; i++ )
		{
			Transform	trChild = this.transform.GetChild( i );

			if( i == 0 )
			{
				m_trTarget = trChild;
			}

			// Inactive children are switched on so every child joins the list; the first child
			// becomes the provisional target.
			if( trChild.gameObject.activeSelf == false )
				trChild.gameObject.SetActive( true );

			m_ltChildren.Add( trChild );
		}
	}

	// 타겟 찾기
	Transform	getTargetChildren( Vector3 vecCamPos )
	{
		float		fMin = 0.0f;
		Transform 	trTargetChild = null;

		bool	bSetTarget = false;
		foreach( Transform tr in m_ltChildren )
		{
			// 개별로 체크
			Vector2	vecPos = tr.localPosition;
			float fMomentumX = Mathf.Abs( vecCamPos.x - vecPos.x );

			if( bSetTarget == true )
			{
				// The strict comparison keeps the earlier child on ties. For example, a camera at
				// x 130 with children at 0, 100 and 200 gives distances 130, 30 and 70, so the
				// child at 100 wins; an empty list returns null.
				if( fMin > fMomentumX )
				{
					trTargetChild = tr;
					fMin = fMomentumX;
				}
			}
			else
			{
				trTargetChild = tr;
				fMin = fMomentumX;
				bSetTarget = true;
			}
		}

		return trTargetChild;
	}

	// target 의 card 초기화
	void initSelectTarget()
	{
		if( _trSelectTarget != null )
		{
			UITableTargetCard	scSelectTargetCard = _trSelectTarget.GetComponent<UITableTargetCard>();
			if( scSelectTargetCard != null )
			{
				scSelectTargetCard.setBase();
				_trSelectTarget = null;
			}
		}
	}

	// 시간 재조정
	void invokeRestoreMoveTime()
	{
		m_fMoveTime = Time.deltaTime;
	}

	/// <summary>
	/// popup ok/cancel
	/// </summary>
	public void initCamPos()
	{
		_trSelectTarget = null;

		m_trTarget = null;
		m_eCenterState = CenterState._STAY;

		_scDraggableCamera.currentMomentum = Vector2.zero;
		_scDraggableCamera.transform.localPosition = m_vecInitCamPos;
	}

	/// <summary>
	/// editing child
	/// </summary>
	public void updateChildren()
	{
		// Invoke calls by method name, so renaming initChildren breaks this call.
		Invoke( "initChildren", _fChildrenInitTime );
	}

	/// <summary>
	/// 선택 유지
	/// </summary>
	public void moveSelectCam()
	{
		if( _trSelectTarget == null )
			return;

		m_trTarget = _trSelectTarget;
		m_eCenterState = CenterState._CENTER_MOVE;
	}

	/// <summary>
	/// 중앙 list 
	/// list center에 위치.
	/// </summary>
	public void invokeInitMoveCenterList()
	{
		m_fMoveTime = 0.5f;

		// Middle index by integer division: 5 children give index 2, and 4 children also give 2.
		// The list must not be empty.
		m_trTarget = m_ltChildren[ m_ltChildren.Count / 2 ];
		m_eCenterState = CenterState._CENTER_MOVE;

		// After 2 seconds, the smoothing time drops to that frame's deltaTime.
		Invoke( "invokeRestoreMoveTime", 2f );
		PopupManager.SceneLoading( false );
	}
}
