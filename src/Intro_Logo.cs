/*
 * Shows the Asia logo and, once its tweener has been disabled, starts loading scene index 1
 * asynchronously.
 */
using UnityEngine;

public class Intro_Logo : MonoBehaviour {
	
	public UISprite uspJalnoRex = null;
	public UISprite uspObsanor = null;
	public GameObject _goAsia = null;
	public GameObject _goJpn = null;
	public UITweener _twAsia =null;
	public UITweener _twJpn = null;
	private UITweener m_twCur = null;
	void Start () {
		DisableSystemUI.DisableNavUI();
		_goAsia.SetActive(true);
		_goJpn.SetActive(false);
		
		m_twCur = _twAsia;
	}
	
	
	
	// Update is called once per frame
	void Update () {
		// 로고까지 끝났으면
		if(m_twCur.enabled == false)
		{
			// 패치 씬
			Application.LoadLevelAsync(1);
			print("Into a Patch Scene");
			// Disabling this component stops Update, so the scene load is requested only once.
			this.enabled = false;
		}
	}
}
