// Stand-in for the UniWebView plugin: a web view without a renderer that loads file://, http:// and https:// pages (through WWW) and follows their meta refresh.
using System.Collections;
using System.Text.RegularExpressions;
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
	string m_text = string.Empty;
	bool m_shown;

	public string currentUrl { get { return m_currentUrl; } }

	public void Load()
	{
		StartCoroutine(LoadPage(url));
	}

	IEnumerator LoadPage(string pageUrl)
	{
		string error = null;
		for (int hops = 0; hops < 5 && pageUrl != null; hops++)
		{
			if (!Regex.IsMatch(pageUrl, "^(file|https?)://"))
			{
				error = "no browser here for " + pageUrl;
				break;
			}
			WWW www = new WWW(pageUrl);
			yield return www;
			error = www.error;
			if (error != null) break;
			m_currentUrl = pageUrl;
			m_text = www.text;
			var refresh = Regex.Match(m_text, "http-equiv=\"refresh\"\\s+content=\"\\d+;\\s*url=([^\"]+)\"", RegexOptions.IgnoreCase);
			pageUrl = refresh.Success ? refresh.Groups[1].Value : null;
		}
		if (OnLoadComplete != null) OnLoadComplete(this, error == null, error);
	}

	public void Show() { m_shown = true; Debug.Log("web view shows " + m_currentUrl + ": " + PageText()); }

	public void Hide() { m_shown = false; }

	// No script engine: a script's result is the text the page shows.
	public void EvaluatingJavaScript(string javaScript)
	{
		if (OnEvalJavaScriptFinished != null) OnEvalJavaScriptFinished(this, PageText());
	}

	string PageText()
	{
		return Regex.Replace(m_text, "<[^>]*>", string.Empty).Trim();
	}

	// The Back key asks to close a shown view, as on Android.
	void Update()
	{
		if (m_shown && Input.GetKeyDown(KeyCode.Escape) && OnWebViewShouldClose != null)
			OnWebViewShouldClose(this);
	}
}
