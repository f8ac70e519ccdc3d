/*
 * Each frame, sets this object's x and y scale to the list panel's clip range z and w, writing
 * only when they differ.
 */
using UnityEngine;

public class UISubListBackGroundResize : MonoBehaviour 
{
	public UIPanel	_uiListPanel;

	void Start()
	{

	}

	void Update()
	{
		if( _uiListPanel == null )
			return;
		
		Vector4	vec4ResizeClipRange = _uiListPanel.clipRange;
		Vector3 vecScale = this.transform.localScale;

		if( vecScale.x != vec4ResizeClipRange.z || vecScale.y != vec4ResizeClipRange.w )
		{
			vecScale.x = vec4ResizeClipRange.z;
			vecScale.y = vec4ResizeClipRange.w;

			this.transform.localScale = vecScale;
		}
	}
}
