/*
 * Holds the web view margins and the single Webview instance as static state. showWeb replaces any
 * existing instance with a new "webview" GameObject and passes the requested page type to the
 * table function Webview.showWeb; Start, Update and OnDestroy likewise forward to table functions.
 */
using System;
using UnityEngine;

public class Webview : MonoBehaviour {
    /// <summary>
    /// Default margins in left, top, right, bottom order, read by WebViewObject.Init.
    /// </summary>
    public static int nLeft = 10;
    public static int nTop = 100;
    public static int nRight = 6;
    public static int nBottom = 0;
    public static bool bMargin = false;
	private static Webview m_Ins = null;
	public static Webview Ins { get { return m_Ins; } }

    private static WebViewObject m_scWebViewObject;
 

    public static WebViewObject scWebViewObject {
        get {
            return m_scWebViewObject;
        }
        set {
            m_scWebViewObject = value;
        }
    }
   
	/// <summary>
	/// Sent to the table function as its int value, so the order of the members sets what each
	/// value means there.
	/// </summary>
	public enum WebType{
		_INIT,
		_INQUIRY,
		_FAQ,
		_GAMESPOT,
		_FACE_BOOK,
        FACE_BOOK_TEST,
        _HUE_LOGIN_QA
	}
    
    /*-----------------------------------------------------------------------------------------------------*/
    /// setWebViewMargins
    /// 
    /// 函数用来设置 webview 的尺寸
    /// 
    /// 1.传入的参数依次对应 左、上、右、下 需要空出的数值；
    /// 
    /// 2.调用此函数会保存此次的设置，之后初始化的 webview 使用保存的留边
    /*-----------------------------------------------------------------------------------------------------*/
    public static void setWebViewMargins(int left, int top, int right, int bottom) {
        bMargin = true;
        nLeft = left;
        nTop = top;
        nRight = right;
        nBottom = bottom;
    }

	public static void showWeb(WebType eWebType){
		int nValue = (int)eWebType;

		createIns ();

		if (TelneDor.Instance.GetInterface ().
			CallFunctionFromTbl<int, int> ("Webview", "showWeb", nValue
			) != 0)
			return;
	}
		
	/// <summary>
	/// Destroys the previous instance's GameObject and clears its WebViewObject before creating a
	/// new one, so m_Ins always refers to the newest instance.
	/// </summary>
	private static void createIns () {
		if (m_Ins != null) {
            UnityEngine.Object.DestroyObject(m_Ins.gameObject);

			m_scWebViewObject = null;
		}

		GameObject scGameObject = new GameObject ("webview");
		m_Ins = scGameObject.AddComponent<Webview>();
	}

	/*-----------------------------------------------------------------------------------------------------*/
	/*  MonoBehaviour                                                                   */
	/*-----------------------------------------------------------------------------------------------------*/
	void Start () {
		if (TelneDor.Instance.GetInterface ().
			CallFunctionFromTbl<int, Webview> ("Webview", "Start", this) != 0)
			return;
	}
		
	void Update () {
		if (TelneDor.Instance.GetInterface ().
			CallFunctionFromTbl<int> ("Webview", "Update"
			) != 0)
			return;

	}

	void OnDestroy() {
		if (TelneDor.Instance.GetInterface ().
			CallFunctionFromTbl<int> ("Webview", "OnDestroy"
			) != 0)
			return;
	}
}
