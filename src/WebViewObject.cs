/*
 * Wraps a UniWebView component on its GameObject: Init attaches it with the margins stored in
 * Webview, LoadURL loads a page, and the view is shown once loading succeeds. It is torn down on a
 * "close" message, on a close request, or after a login page's JavaScript result has been parsed
 * and forwarded.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using System;
using ExtensionMethods;

public class WebViewObject : MonoBehaviour {
	private UniWebView _webView;
	private string _errorMessage;

	public WebViewObject()
	{
	}

	void Start () {
		_errorMessage = null;
	}

	// ================================================================
	public void Init(){
		// Handlers are subscribed only when the component is newly added, so repeated Init calls
		// do not subscribe twice; Init must run before the methods that use _webView.
		_webView = gameObject.GetComponent<UniWebView>();
		if(_webView == null) {
			_webView = gameObject.AddComponent<UniWebView> ();
			_webView.OnReceivedMessage += OnReceivedMessage;
			_webView.OnLoadComplete += OnLoadComplete;
			_webView.OnWebViewShouldClose += OnWebViewShouldClose;
			_webView.OnEvalJavaScriptFinished += OnEvalJavaScriptFinished;
		}

		setWebViewMargins (Webview.nLeft, Webview.nTop, Webview.nRight,
			Webview.nBottom);
	}

	// ================================================================
	public void setWebViewMargins(int left, int top, int right, int bottom) {
		_webView.insets = new UniWebViewEdgeInsets(left,top,right,bottom);
	}

	// ================================================================
	public void LoadURL(string url){
		_webView.url = url;
		_webView.Load();
	}

	void OnGUI() {
		if (_errorMessage != null)	{
		}
	}

	// ================================================================
	void OnLoadComplete(UniWebView webView, bool success, string errorMessage) {
		if (success) {
			webView.Show();
		} else {
			Debug.Log("Something wrong in webview loading: " + errorMessage);
			// Stored only; OnGUI reads it but takes no action.
			_errorMessage = errorMessage;
		}
	}

	// ================================================================
	void OnReceivedMessage(UniWebView webView, UniWebViewMessage message) {
		if (string.Equals(message.path, "close")) {
			removeWebView(webView);
		}
	}

	// ================================================================
	public void ShowAlertInWebview(float time, bool first) {
		if (first) {
			_webView.EvaluatingJavaScript("sample("+time+")");
		}
	}

	// ================================================================
	void OnEvalJavaScriptFinished(UniWebView webView, string result) {
		Debug.Log ("js result: " + result);
		// For this page only, the result is cut around ':' and '|' into an id and a name, the view
		// is removed, and both go to the Intro table's LoginFaceBook function.
		if(webView.currentUrl == "https://login.example/play/fcm/ack_token.aspx#_=_")
		{
			string str = result.RightOf (":");

			str = str.TrimInnerWhitespace ();

			string id = str.LeftOf ("|");

			string name = str.RightOf ("|");

			Debug.Log ("***" + id + " : " + name + "----");

			removeWebView (webView);

			TelneDor.Instance.GetInterface ().
				CallFunctionFromTbl<int, string, string> (
					"Intro", "LoginFaceBook",
					id,name
				);
		}
	}

	// ================================================================
	bool OnWebViewShouldClose(UniWebView webView) {
		// Only the view this object owns may close.
		if (webView == _webView) {
			removeWebView(webView);
			return true;
		}
		return false;
	}

	// ================================================================
	void removeWebView(UniWebView webView) {
		// Returns once _webView is cleared, so repeated close events do nothing; otherwise hides
		// and destroys the view, unsubscribes all four handlers and notifies AMisc.
		if (_webView == null) {
			return;
		}
		webView.Hide();
		Destroy(webView);

		webView.OnReceivedMessage -= OnReceivedMessage;
		webView.OnLoadComplete -= OnLoadComplete;
		webView.OnWebViewShouldClose -= OnWebViewShouldClose;
		webView.OnEvalJavaScriptFinished -= OnEvalJavaScriptFinished;

		_webView = null;

		AMisc.removeWebView();
	}
}
