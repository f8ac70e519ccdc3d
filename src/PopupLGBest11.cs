/*
 * Lays out the league's best eleven as small player cards on formation slots, each with its team
 * name label.
 */
using UnityEngine;


public class PopupLGBest11 : MonoBehaviour
{
	public Transform[]		atrFormation;
	public	UILabel[]		albTeamName;
	
	public GameObject		goCardRef;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void initLineupPosition()
	{
		int nCnt	= 0;
		foreach(Transform tf in atrFormation)
		{
			AMisc.ClearTransform(tf);
			// Labels are indexed in step with atrFormation, so both arrays need the same order and
			// at least as many labels.
			albTeamName[nCnt].gameObject.SetActive(false);
			++nCnt;
		}
	}
	
	/// <summary>
	/// 베스트11 라인업 데이터 설정
	/// </summary>
	public void SetData()
	{
		initLineupPosition();		
		
		foreach(CommonUILeagueCenter.S_Best11Player_V2 data in GameInfo.Instance.listBest11Player)
		{
			// Formation numbers start at 1, so number 1 goes to slot 0.
			int nIndex	= data.iFormationNum - 1;
			GameObject goCardIns		= (GameObject)Instantiate(goCardRef);
			AMisc.SetAttach(atrFormation[nIndex], goCardIns.transform, 0.0f, 1.0f);
			UIFcmTeamSmallCard script	= goCardIns.GetComponent<UIFcmTeamSmallCard>();
			
			script.setIconPlayerInfo(data);
			
			albTeamName[nIndex].gameObject.SetActive(true);
			albTeamName[nIndex].text	= new string(data.strTeamName);
		}
	}
}
