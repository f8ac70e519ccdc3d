/*
 * Base for UI scripts; it records whether Start has run and can save and restore a scrolled grid's
 * position.
 */
using UnityEngine;

public class SubMonoBehaviour : MonoBehaviour {

	protected bool m_bIsStartFunc		= false;
	
	
	protected float m_fInitDragY = 0f;
	protected float m_fInitCenterY = 0f;
	
	protected virtual void Start()
	{
		m_bIsStartFunc	= true;
	}
	
	protected  void getGridInitPos( UIGrid scGrid, ref float fInitDragY, ref float fInitCenterY )
	{
		// Both helpers read the UIPanel on the grid's parent, so that parent must have one. The
		// panel's local y and clip-range y are saved and restored as a pair.
		Transform wrap = scGrid.transform.parent;
		UIPanel clipPanel = wrap.GetComponent<UIPanel>();
		fInitDragY = clipPanel.transform.localPosition.y;
		fInitCenterY = clipPanel.clipRange.y;
	}
	
	// 그리드 위치를 원래대로 되돌림.
	protected  void setGridInitPos( UIGrid scGrid, float fInitDragY, float fInitCenterY )
	{
		Transform wrap = scGrid.transform.parent;
		UIPanel clipPanel = wrap.GetComponent<UIPanel>();
		Vector3 temppos = clipPanel.transform.localPosition;
		temppos.y = fInitDragY;
		clipPanel.transform.localPosition = temppos;
		
		Vector4 tempClip = clipPanel.clipRange;
		tempClip.y = fInitCenterY;
		clipPanel.clipRange = tempClip;
	}


}
