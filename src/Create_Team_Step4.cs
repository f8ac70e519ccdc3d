/*
 * Runs the step-three preferred-player flow on the list loaded with true, storing picks in
 * prefer9po instead of prefer8po.
 */
using UnityEngine;

public class Create_Team_Step4 : Create_Team_Step3 
{
	protected override void Start()
	{
		initTeamCreatePotenPreferList(CommonTableData.I.getTeamCreatePreferPlayerDataList(true));
	}
	
	protected override void setCreateTeamPreferPlayer(int nIndex, int nPreferLicenseNum)
	{
		Create_Team._dataTeamPreferPlayers.prefer9po[nIndex] = nPreferLicenseNum;
	}
}
