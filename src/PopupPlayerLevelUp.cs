using UnityEngine;

/// <summary>
/// Result of raising one ability with experience: the player's card, the ability's name, its old
/// and new value, and its bars against the base value.
/// </summary>
public class PopupPlayerLevelUp : MonoBehaviour
{
	public UIFcmTeamBigCard		_scFcmTeamPlayerCard;
	public UILabel				_lbStatName;
	public UILabel				_lbStat;
	public UISlider				_sdStatBase;
	public UISlider				_sdStat;

	public void setPlayerLevelUp(CommonUITeamanagement.S_TeamManagement_PlayerInfo_V2 sPlayerInfo, int[] arrnStatBase, CommonUITeamanagement.S_PlayerInfo_AbilUp_Result sAbilResult)
	{
		int nAbilIndex = (int)sAbilResult.enAbilType;

		_scFcmTeamPlayerCard.setBigPlayerInfo(sPlayerInfo);

		_lbStatName.text = CommonTextData.I.getStatTypeName(nAbilIndex);
		// Written as the training result writes a raise, e.g. "12->13[+1]".
		_lbStat.text = sAbilResult.iOldAbilValue + "->" + sAbilResult.iCurrentAbilValue + "[+" + (sAbilResult.iCurrentAbilValue - sAbilResult.iOldAbilValue) + "]";

		// Both bars are scaled against the ability maximum, as on the player info page.
		_sdStatBase.sliderValue = (float)arrnStatBase[nAbilIndex] / (float)PopupPlayerInfoAbility.ABILITY_MAX;
		_sdStat.sliderValue = (float)sAbilResult.iCurrentAbilValue / (float)PopupPlayerInfoAbility.ABILITY_MAX;
	}
}
