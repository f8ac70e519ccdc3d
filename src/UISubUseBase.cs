/*
 * Resolves a UIRoot at Start, preferring _rootCustomRoot over the hierarchy root's component, and
 * disables itself when neither exists.
 */
using UnityEngine;

public class UISubUseBase : MonoBehaviour 
{
	protected UIRoot		m_uiRoot;
	public UIRoot			_rootCustomRoot;


	protected virtual void Start()
	{
		// if exist custom root set.
		if( _rootCustomRoot != null )
		{
			m_uiRoot = _rootCustomRoot;
		}
		else
		{
			m_uiRoot = transform.root.GetComponent<UIRoot>();
		}
		
		if( m_uiRoot == null )
		{
			Debug.LogError( "Not Root Nodes 'UIRoot' Component!" );
			this.enabled = false;
			return;
		}
	}
}
