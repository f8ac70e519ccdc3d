/*
 * Forwards this object's OnClick message to an assignable delegate, if one is set.
 */
using UnityEngine;

namespace EventProcess
{
	public class UIEventProcessFunction : MonoBehaviour
	{
		public EventProcessFunction	_eventProcessFunction;
		
		void OnClick()
		{
			if( _eventProcessFunction != null )
				_eventProcessFunction();
		}
	}
}
