/*
 * Keeps one persistent NativeObject. A duplicate destroys its own GameObject, while the first one
 * adds the Android handler in WITHOUTLOGIN mode.
 */
using UnityEngine;


public class NativeObject : MonoBehaviour {

	
	private static GameObject go;
	
	
	private static NativeObject m_Ins = null;
    void Awake()
    {
		if(m_Ins!= null)
		{
			if(m_Ins!=this)
            	DestroyObject(gameObject);
			return;
		}

        m_Ins = this;
		
		gameObject.AddComponent<AndroidNativeHandler>();
		
		DontDestroyOnLoad(gameObject); // 씬 전환해도 유지시킨다
		go = gameObject;
		// The name must be set before NativeHandler.Ins() runs, because Ins locates the handler by
		// this name.
		gameObject.name = "NativeObject";
		
		NativeHandler.Ins().setNativeType( NativeHandler.NATIVEHANDLERTYPE.WITHOUTLOGIN);
		
    }

	void Start()
	{
		
	}
	
	public static void DestoryNative()
	{
		Debug.Log("logout");
		Destroy(go);
	}

	
}
