/*
 * Shows one team's starting eleven from LiveMatchProcess on a formation board. Start resets the
 * shown team to 0 and writes both team names. OnShow clears every slot, then clones goCard for
 * each player with sqnum below 11 and parents it to the slot given by that team's normal
 * formation. OnChangeTeam switches between team 0 and team 1 and redraws.
 */
using UnityEngine;
using vsmMatchFormation;
using static vsmDetailTactics;

public class  LiveMatchLineup : MonoBehaviour{

	// 포메이션
	public Transform _trFormationGK;
	public Transform[] _arrtrFormationFW;
	public Transform[] _arrtrFormationAM;
	public Transform[] _arrtrFormationMF;
	public Transform[] _arrtrFormationDM;
	public Transform[] _arrtrFormationDF;

	public GameObject[] goCheckTeam;

	public GameObject goCard;

	public UILabel[] lbTeamName;


	void Start () {
		LiveMatchProcess.I.mShowTeamID = 0;
		// Names are character arrays in resultData, which setMatchData fills from the match
		// buffer.
		lbTeamName[0].text = new string(LiveMatchProcess.I.resultData.teamResult[0].m_TeamInfo.name);
		lbTeamName[1].text = new string(LiveMatchProcess.I.resultData.teamResult[1].m_TeamInfo.name);
	}

	void Update () {
	}

	/// <summary>
	/// The loop length comes from the FW array alone, so the AM, MF, DM and DF arrays need at least
	/// as many entries.
	/// </summary>
	private void initTrans()
	{
		AMisc.ClearTransform(_trFormationGK);
		for (int i = 0; i < _arrtrFormationFW.Length; i++)
		{
			AMisc.ClearTransform(_arrtrFormationFW[i]);
			AMisc.ClearTransform(_arrtrFormationAM[i]);
			AMisc.ClearTransform(_arrtrFormationMF[i]);
			AMisc.ClearTransform(_arrtrFormationDM[i]);
			AMisc.ClearTransform(_arrtrFormationDF[i]);
		}
	}

	public void OnShow()
	{
		initTrans();

		foreach(CFCMPlayerInfo info in LiveMatchProcess.I.m_dicPlayer[LiveMatchProcess.I.mShowTeamID])
		{
			// Only sqnum 0 to 10 get a card; sqnum also indexes loc_normal, so swapping sqnum
			// values moves players between slots.
			if(info.sqnum >= 11) continue;
			GameObject obj = Instantiate(goCard) as GameObject;
			vsmMatchFormation.FmtLocation loc = LiveMatchProcess.I.resultData.teamResult[LiveMatchProcess.I.mShowTeamID].m_TeamInfo.fmt.loc_normal[info.sqnum];
			Transform trans = getLineUpPosition(loc.line, loc.seq);
			NGUITools.SetLayer(obj, gameObject.layer);
			AMisc.SetAttach(trans, obj.transform, 0f, 1f);

			UIFcmTeamSmallCard smallCard = obj.GetComponent<UIFcmTeamSmallCard>();
			smallCard.setIconPlayerInfo(info);
		}
	}

	/// <summary>
	/// The vertical line picks the row array and the horizontal ordinal picks the index inside it.
	/// GK ignores the horizontal value, and an unmatched line returns null.
	/// </summary>
	private Transform getLineUpPosition(EFmtLocVertical eVert, EFmtLocHorizontal eHori)
	{
		int nHoriPos = (int)eHori;
		Transform trResPos = null;
		switch (eVert)
		{
		case EFmtLocVertical.eFmtLocVerticalMF:		trResPos = _arrtrFormationMF[nHoriPos].transform;		break;
		case EFmtLocVertical.eFmtLocVerticalAM:		trResPos = _arrtrFormationAM[nHoriPos].transform;		break;
		case EFmtLocVertical.eFmtLocVerticalDF:		trResPos = _arrtrFormationDF[nHoriPos].transform;		break;
		case EFmtLocVertical.eFmtLocVerticalDM:		trResPos = _arrtrFormationDM[nHoriPos].transform;		break;
		case EFmtLocVertical.eFmtLocVerticalFW:		trResPos = _arrtrFormationFW[nHoriPos].transform;		break;
		case EFmtLocVertical.eFmtLocVerticalGK:		trResPos = _trFormationGK;									break;
		}

		return trResPos;
	}

	private void OnChangeTeam(GameObject go)
	{
		// A null sender or the first toggle shows team 0; any other sender shows team 1.
		if (goCheckTeam[0] == go || go == null)
			LiveMatchProcess.I.mShowTeamID = 0;
		else
			LiveMatchProcess.I.mShowTeamID = 1;

		OnShow();
	}
}
