/*
 * Adds an Android handler to this object at start and switches the shared handler type to
 * WITHLOGIN.
 */
using UnityEngine;

public class NativeObjectLogin : MonoBehaviour {

	// Use this for initialization
	
	private static NativeObjectLogin m_Ins = null;
    void Start()
    {
		m_Ins = this;
		gameObject.AddComponent<AndroidNativeHandler>();
		NativeHandler.Ins().setNativeType( NativeHandler.NATIVEHANDLERTYPE.WITHLOGIN);
		
    }

}
