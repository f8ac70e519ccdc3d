// Stand-in for the UniWebView plugin: a web view without a renderer that loads file:// and http:// pages.
using System.Collections;
using UnityEngine;

public class UniWebView : MonoBehaviour
{
	public delegate void ReceivedMessageDelegate(UniWebView webView, UniWebViewMessage message);
	public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);
	public delegate bool WebViewShouldCloseDelegate(UniWebView webView);
	public delegate void EvalJavaScriptFinishedDelegate(UniWebView webView, string result);

	public event ReceivedMessageDelegate OnReceivedMessage;
	public event LoadCompleteDelegate OnLoadComplete;
	public event WebViewShouldCloseDelegate OnWebViewShouldClose;
	public event EvalJavaScriptFinishedDelegate OnEvalJavaScriptFinished;

	public string url;
	public UniWebViewEdgeInsets insets = new UniWebViewEdgeInsets(0, 0, 0, 0);

	string m_currentUrl = string.Empty;
	bool m_shown;

	public string currentUrl { get { return m_currentUrl; } }

	public void Load()
	{
		StartCoroutine(LoadPage(url));
	}

	IEnumerator LoadPage(string pageUrl)
	{
		string error = null;
		if (pageUrl != null && (pageUrl.StartsWith("file://") || pageUrl.StartsWith("http://")))
		{
			WWW www = new WWW(pageUrl);
			yield return www;
			error = www.error;
		}
		else
			error = "no browser here for " + pageUrl;
		if (error == null) m_currentUrl = pageUrl;
		if (OnLoadComplete != null) OnLoadComplete(this, error == null, error);
	}

	public void Show() { m_shown = true; Debug.Log("web view shows " + m_currentUrl); }

	public void Hide() { m_shown = false; }

	// No script engine: every script finishes with an empty result.
	public void EvaluatingJavaScript(string javaScript)
	{
		if (OnEvalJavaScriptFinished != null) OnEvalJavaScriptFinished(this, string.Empty);
	}
}
