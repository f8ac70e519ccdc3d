using UnityEngine;

/// <summary>
/// Plain alert popup holding a single message label.
/// </summary>
public class Popup_Alram_02 : MonoBehaviour {
	public UILabel lbMSG;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void SetMessge(string sMsg) {
		lbMSG.text = sMsg;
	}
}
