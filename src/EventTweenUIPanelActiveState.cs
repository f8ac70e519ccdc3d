/*
 * Keeps a set of objects in step with this panel's activation, and deactivates the panel once its
 * tween has played back to the start. On enable or disable, depending on _uiPanelActiveState
 * (_INIT acts like _ENABLE_AND_DISABLE), each listed object is switched on or off. Objects tagged
 * BlockPanel are handled instead as shared blockers. A static list records the open panels in
 * enable order; the blocker sits one unit further along z than the last of them and hides only
 * when the list is empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class EventTweenUIPanelActiveState : MonoBehaviour 
{
	private UITweener				m_uiTweener;
	/// <summary>
	/// Static, so it is shared by all instances and outlives scenes; a panel added twice needs two
	/// removals.
	/// </summary>
	private static List<GameObject>	s_ltBlockPanelObjects = new List<GameObject>();

	public enum		UIPanelActiveState
	{
		_INIT = 0,
		_ONLY_ENABLE,
		_ONLY_DISABLE,
		_ENABLE_AND_DISABLE,
	}
	public UIPanelActiveState	_uiPanelActiveState;
	public GameObject[]	_arrgoActiveState;



	public static List<GameObject> _ltgoUseBlockPanelObjects
	{
		get{
			return s_ltBlockPanelObjects;
		}
	}

	// Use this for initialization
	void Start()
	{
		m_uiTweener = GetComponent<UITweener>();

		if( m_uiTweener == null )
		{
			Debug.LogError( "Not 'UITweener' Component!" );
			this.enabled = false;
			return;
		}
	}

	// Update is called once per frame
	void Update()
	{
		if( m_uiTweener.enabled == true )
			return;

		// Runs only after the tweener stops; a factor of 0 means it ended at its start, so the
		// panel hides itself.
		if( m_uiTweener.tweenFactor == 0.0f )
		{
			this.gameObject.SetActive( false );
		}
	}

	void OnEnable()
	{
		switch( _uiPanelActiveState )
		{
		case UIPanelActiveState._INIT:
		case UIPanelActiveState._ENABLE_AND_DISABLE:
		case UIPanelActiveState._ONLY_ENABLE:
			setUIPanelActives( true );
			break;
		}
	}
	void OnDisable()
	{
		switch( _uiPanelActiveState )
		{
		case UIPanelActiveState._INIT:
		case UIPanelActiveState._ENABLE_AND_DISABLE:
		case UIPanelActiveState._ONLY_DISABLE:
			setUIPanelActives( false );
			break;
		}
	}

	void setUIPanelActives( bool bIsActive )
	{
		foreach( GameObject goState in _arrgoActiveState )
		{
			if( goState == null )
				continue;

			// if tag "BlockPanel"
			if( goState.tag == "BlockPanel" )
			{
				if( bIsActive )
				{
					addBlockPanel( this.gameObject, goState );
				}
				else
				{
					removeBlockPanel( this.gameObject, goState );
				}
			}
			else
			{
				goState.SetActive( bIsActive );
			}
		}
	}


	static void addBlockPanel( GameObject goAddObject, GameObject goBlockPanel )
	{
		Vector3		vecBlockPanelDepth = Vector3.forward * goAddObject.transform.localPosition.z;
		vecBlockPanelDepth += Vector3.forward;
		goBlockPanel.transform.localPosition = vecBlockPanelDepth;

		s_ltBlockPanelObjects.Add( goAddObject );
		goBlockPanel.SetActive( true );
	}

	static void removeBlockPanel( GameObject goRemoveObject, GameObject goBlockPanel )
	{
		s_ltBlockPanelObjects.Remove( goRemoveObject );

		if( s_ltBlockPanelObjects.Count == 0 )
		{
			goBlockPanel.SetActive( false );
			return;
		}

		GameObject  goLastObject = s_ltBlockPanelObjects[s_ltBlockPanelObjects.Count - 1];
		Vector3		vecBlockPanelDepth = Vector3.forward * goLastObject.transform.localPosition.z;
		vecBlockPanelDepth += Vector3.forward;

		goBlockPanel.transform.localPosition = vecBlockPanelDepth;
	}
}
