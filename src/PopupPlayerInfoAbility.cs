/*
 * Shows a player's abilities in a popup and lets the player's own team spend full experience on
 * one ability group. setPlayerInfo is the entry point: it stores the player in mPlayerInfo, sets
 * up the lineup toggles and the cost bar, then calls setPlayerAbility, which calls
 * setPlayerAbilityExp to fill the experience sliders and plus buttons. A plus button leads to
 * OnQueStatUP, which previews the cost change with GetAcquisitionEXP and opens a confirm popup.
 * Confirming runs OnReqStatUp, which sends the request. The reply reaches
 * RESPONSE2_PlayerInfo_AbilUp, registered in OnEnable, which updates experience, ability and cost
 * level, redraws through setPlayerInfo and pushes the change to other open views.
 */
using System;
using UnityEngine;

public class PopupPlayerInfoAbility : MonoBehaviour
{
	private const int COST_EXP_PERCENT_MAX = 100;

	/// <summary>
	/// Ability values are shown on sliders divided by 20, the same value as this constant, so a
	/// value of 20 fills a slider.
	/// </summary>
	public const int ABILITY_MAX = 20;

	public UIFcmTeamBigCard _scFcmTeamPlayerInfoBaseCard;

	public UILabel _lbCostExpPercent;

	public UISlider _slideCostExpPercent;

	public UILabel[] _albAtt;

	public UILabel[] _albTec;

	public UILabel[] _albMen;

	public UILabel[] _albPhy;

	public UILabel[] _albDef;

	public UISlider[] _asdAtt;

	public UISlider[] _asdTec;

	public UISlider[] _asdMen;

	public UISlider[] _asdPhy;

	public UISlider[] _asdDef;

	public UISlider[] _asdLvAtt;

	public UISlider[] _asdLvTec;

	public UISlider[] _asdLvMen;

	public UISlider[] _asdLvPhy;

	public UISlider[] _asdLvDef;

	public UILabel[] _albDefGK;

	public UISlider[] _asdExp;

	public UIImageButton[] abtnPlus;

	public GameObject _chkLineUpStatBase;

	public GameObject[] _chkLineUpStatBouns;

	/// <summary>
	/// Set by setPlayerInfo and read by GetAcquisitionEXP and the request and response handlers.
	/// aiAbValues is read in blocks of four: indices 0, 4, 8, 12, 16 and 20 start the Att, Def,
	/// Phy, Tec, Men and GK blocks.
	/// </summary>
	private CommonUITeamanagement.S_TeamManagement_PlayerInfo_V2 mPlayerInfo;

	/// <summary>
	/// Written by OnQueStatUP and sent by OnReqStatUp, so the confirm popup must be opened before
	/// the request goes out.
	/// </summary>
	private FCMGameCommon.E_PlayerAb_Category_V2 meSelectCategory;

	private int miCurrentLV;

	/// <summary>
	/// Reused for every response; each reply overwrites it through Read.
	/// </summary>
	private CommonUITeamanagement.S_PlayerInfo_AbilUp_Result mstAbilResult = new CommonUITeamanagement.S_PlayerInfo_AbilUp_Result();

	private void OnEnable()
	{
		// Registers this popup's handler as the network callback each time it is enabled, so
		// ability-up replies reach it while it is open.
		GameNetST.N._delegateRESPONSE2_PlayerInfo_AbilUp = RESPONSE2_PlayerInfo_AbilUp;
	}

	private void OnDisable()
	{
		CommonTableData.I.closeTransData();
	}

	/// <summary>
	/// The clicked button's position in abtnPlus picks the group, in display order 0 Att, 1 Tec, 2
	/// Men, 3 Phy, 4 Def or GK. This order differs from the storage order of aiAbValues.
	/// </summary>
	private void OnQueStatUP(GameObject go)
	{
		int buttonIndex = 0;
		UIImageButton[] buttons = abtnPlus;
		foreach (UIImageButton button in buttons)
		{
			if (button.gameObject.Equals(go))
			{
				break;
			}
			buttonIndex++;
		}
		int nUp = 0;
		int nTotal = 0;
		// Passing true previews the cost percentage as if the chosen group's sum were one higher.
		GetAcquisitionEXP(buttonIndex, ref nUp, ref nTotal, true);
		string text = CommonTextData.I.getGameText(65363);
		// Above 100 the cost level would roll over, so a different message is used and the up and
		// total numbers are left out of its arguments.
		if (nTotal > 100)
		{
			text = CommonTextData.I.getGameText(65364);
		}
		string[] formatArgs = null;
		switch (buttonIndex)
		{
		case 0:
			if (nTotal <= 100)
			{
				formatArgs = new string[6]
				{
					CommonTextData.I.getGameText(65325),
					CommonTextData.I.getGameText(65326),
					CommonTextData.I.getGameText(65327),
					CommonTextData.I.getGameText(65328),
					nUp.ToString(),
					nTotal.ToString()
				};
			}
			else
			{
				formatArgs = new string[4]
				{
					CommonTextData.I.getGameText(65325),
					CommonTextData.I.getGameText(65326),
					CommonTextData.I.getGameText(65327),
					CommonTextData.I.getGameText(65328)
				};
			}
			meSelectCategory = FCMGameCommon.E_PlayerAb_Category_V2.PLAYER_AB_CATEGORY_ATT;
			break;
		case 1:
			if (nTotal <= 100)
			{
				formatArgs = new string[6]
				{
					CommonTextData.I.getGameText(65337),
					CommonTextData.I.getGameText(65338),
					CommonTextData.I.getGameText(65339),
					CommonTextData.I.getGameText(65340),
					nUp.ToString(),
					nTotal.ToString()
				};
			}
			else
			{
				formatArgs = new string[4]
				{
					CommonTextData.I.getGameText(65337),
					CommonTextData.I.getGameText(65338),
					CommonTextData.I.getGameText(65339),
					CommonTextData.I.getGameText(65340)
				};
			}
			meSelectCategory = FCMGameCommon.E_PlayerAb_Category_V2.PLAYER_AB_CATEGORY_TEC;
			break;
		case 2:
			if (nTotal <= 100)
			{
				formatArgs = new string[6]
				{
					CommonTextData.I.getGameText(65341),
					CommonTextData.I.getGameText(65342),
					CommonTextData.I.getGameText(65343),
					CommonTextData.I.getGameText(65344),
					nUp.ToString(),
					nTotal.ToString()
				};
			}
			else
			{
				formatArgs = new string[4]
				{
					CommonTextData.I.getGameText(65341),
					CommonTextData.I.getGameText(65342),
					CommonTextData.I.getGameText(65343),
					CommonTextData.I.getGameText(65344)
				};
			}
			meSelectCategory = FCMGameCommon.E_PlayerAb_Category_V2.PLAYER_AB_CATEGORY_MEN;
			break;
		case 3:
			if (nTotal <= 100)
			{
				formatArgs = new string[6]
				{
					CommonTextData.I.getGameText(65333),
					CommonTextData.I.getGameText(65334),
					CommonTextData.I.getGameText(65335),
					CommonTextData.I.getGameText(65336),
					nUp.ToString(),
					nTotal.ToString()
				};
			}
			else
			{
				formatArgs = new string[4]
				{
					CommonTextData.I.getGameText(65333),
					CommonTextData.I.getGameText(65334),
					CommonTextData.I.getGameText(65335),
					CommonTextData.I.getGameText(65336)
				};
			}
			meSelectCategory = FCMGameCommon.E_PlayerAb_Category_V2.PLAYER_AB_CATEGORY_PHY;
			break;
		case 4:
			// The fifth button raises GK abilities when the player's best position type is GK,
			// otherwise Def.
			meSelectCategory = ((mPlayerInfo.eBestPosAbType == FCMGameCommon.E_PlayerPosAbType.PLAYER_POS_AB_TYPE_GK) ? FCMGameCommon.E_PlayerAb_Category_V2.PLAYER_AB_CATEGORY_GK : FCMGameCommon.E_PlayerAb_Category_V2.PLAYER_AB_CATEGORY_DEF);
			if (nTotal <= 100)
			{
				// Reuses the texts of _albDefGK, which setPlayerAbility already pointed at the GK
				// or Def strings. This only works if setPlayerInfo ran before any button was
				// clicked.
				formatArgs = new string[6]
				{
					_albDefGK[1].text,
					_albDefGK[2].text,
					_albDefGK[3].text,
					_albDefGK[4].text,
					nUp.ToString(),
					nTotal.ToString()
				};
				break;
			}
			formatArgs = new string[4]
			{
				_albDefGK[1].text,
				_albDefGK[2].text,
				_albDefGK[3].text,
				_albDefGK[4].text
			};
			break;
		}
		text = CommonTextData.I.FormatCpp(text, formatArgs);
		// OnReqStatUp runs only if the user confirms this popup.
		Popup_Alram_Common popup = PopupManager.popupBasic<Popup_Alram_Common>(PopupManager.PopupType._COMMON_ALRAM_BTN_02, CommonTextData.I.getGameText(65449), 3119, OnReqStatUp, 1068, null);
		popup.SetMessge(text);
	}

	private void OnReqStatUp()
	{
		// Sends mPlayerInfo's id and the category chosen in OnQueStatUP, then closes the confirm
		// popup.
		miCurrentLV = mPlayerInfo.iCostLevel;
		GameNetST.N.REQUEST2_PlayerInfo_AbilUp(mPlayerInfo.iPlayerID, meSelectCategory);
		PopupClose();
	}

	private void PopupClose()
	{
		PopupManager.ClosePopup(PopupManager.PopupType._COMMON_ALRAM_BTN_02);
	}

	public virtual void setPlayerInfo(CommonUITeamanagement.S_TeamManagement_PlayerInfo_V2 playerInfo, int nFmtType, int[] _iStatBase, int[] _iStatBns = null)
	{
		// Must be assigned first, because GetAcquisitionEXP below reads mPlayerInfo rather than
		// the parameter.
		mPlayerInfo = playerInfo;
		_chkLineUpStatBase.SetActive(false);
		_lbCostExpPercent.gameObject.active = true;
		_slideCostExpPercent.gameObject.active = true;
		for (int i = 0; i < _chkLineUpStatBouns.Length; i++)
		{
			_chkLineUpStatBouns[i].SetActive(false);
		}
		// For another team's player, the cost percentage is recomputed from current abilities and
		// kept between 0 and 99. The experience label and slider are hidden.
		if (playerInfo.iTeamID != GameInfo.Instance.stInitMyTeam.iTeamId)
		{
			int nUp = 0;
			int nTotal = 0;
			GetAcquisitionEXP(0, ref nUp, ref nTotal, false);
			playerInfo.iCostPercentage = nTotal;
			if (playerInfo.iCostPercentage >= 100)
			{
				playerInfo.iCostPercentage = 99;
			}
			else if (playerInfo.iCostPercentage <= 0)
			{
				playerInfo.iCostPercentage = 0;
			}
			_lbCostExpPercent.gameObject.active = false;
			_slideCostExpPercent.gameObject.active = false;
		}
		else if (playerInfo.iTeamID == GameInfo.Instance.stInitMyTeam.iTeamId)
		{
			_chkLineUpStatBase.SetActive(true);
			// Below 200 the bonus toggles are shown. Toggle 0 is always clickable, and each other
			// toggle is clickable only when isFormtOn is nonzero at its index. At 200 or more, all
			// bonus toggles are shown but cannot be clicked.
			if (nFmtType < 200)
			{
				for (int j = 0; j < _chkLineUpStatBouns.Length; j++)
				{
					if (j > 0)
					{
						if (GameInfo.Instance.stManagementTeamInfo.isFormtOn[j] == 0)
						{
							_chkLineUpStatBouns[j].collider.enabled = false;
						}
						else
						{
							_chkLineUpStatBouns[j].collider.enabled = true;
						}
					}
					else
					{
						_chkLineUpStatBouns[j].collider.enabled = true;
					}
					_chkLineUpStatBouns[j].SetActive(true);
				}
			}
			else
			{
				for (int k = 0; k < _chkLineUpStatBouns.Length; k++)
				{
					_chkLineUpStatBouns[k].SetActive(true);
					_chkLineUpStatBouns[k].collider.enabled = false;
				}
			}
		}
		// A value of 45 gives the label "45%" and a slider value of 0.45.
		setInputAbility(ref _lbCostExpPercent, ref _slideCostExpPercent, playerInfo.iCostPercentage, 100, "%");
		setPlayerAbility(playerInfo, _iStatBase, _iStatBns);
		_scFcmTeamPlayerInfoBaseCard.setBigPlayerInfo(playerInfo, UIFcmTeamBigPreferCard.E_PREFERCARD_TYPE.STAT);
	}

	protected void setInputAbility(ref UILabel lbTarget, ref UISlider slideTarget, int nAbilityValue, int nDivideValue, string strLabelSub = "")
	{
		lbTarget.text = nAbilityValue + strLabelSub;
		slideTarget.sliderValue = (float)nAbilityValue / (float)nDivideValue;
	}

	/// <summary>
	/// Fills each group's labels and two slider rows from the matching aiAbValues block. The upper
	/// slider row shows _iStatBase and the lower row shows the current value, both divided by 20.
	/// The bonus total for a label is aiAbValuesEnchant, plus the next _StatBns entry when given,
	/// plus 1 for an ALLSTAR or 2 for a WORLDSTAR licence at max cost level.
	/// </summary>
	protected void setPlayerAbility(CommonUITeamanagement.S_TeamManagement_PlayerInfo_V2 playerInfo, int[] _iStatBase, int[] _StatBns = null)
	{
		int abilIndex = 0;
		// Keeps counting across all five groups, so _StatBns is read in display order (Att, Tec,
		// Men, Phy, Def) and not in storage order.
		int bonusIndex = 0;
		int enchant = 0;
		UILabel[] albAtt = _albAtt;
		foreach (UILabel lb in albAtt)
		{
			enchant = playerInfo.aiAbValuesEnchant[abilIndex];
			if (_StatBns != null)
			{
				enchant += _StatBns[bonusIndex++];
			}
			if (playerInfo.iMaxCostLevel == playerInfo.iCostLevel)
			{
				if (playerInfo.eLicenseType == FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_ALLSTAR_V2)
				{
					enchant++;
				}
				else if (playerInfo.eLicenseType == FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_WORLDSTAR_V2)
				{
					enchant += 2;
				}
			}
			SetLabelAbilColor(lb, playerInfo.aiAbValues[abilIndex], enchant);
			_asdAtt[abilIndex].sliderValue = (float)_iStatBase[abilIndex] / 20f;
			_asdLvAtt[abilIndex].sliderValue = (float)playerInfo.aiAbValues[abilIndex] / 20f;
			abilIndex++;
		}
		abilIndex = 12;
		UILabel[] albTec = _albTec;
		foreach (UILabel lb2 in albTec)
		{
			enchant = playerInfo.aiAbValuesEnchant[abilIndex];
			if (_StatBns != null)
			{
				enchant += _StatBns[bonusIndex++];
			}
			if (playerInfo.iMaxCostLevel == playerInfo.iCostLevel)
			{
				if (playerInfo.eLicenseType == FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_ALLSTAR_V2)
				{
					enchant++;
				}
				else if (playerInfo.eLicenseType == FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_WORLDSTAR_V2)
				{
					enchant += 2;
				}
			}
			SetLabelAbilColor(lb2, playerInfo.aiAbValues[abilIndex], enchant);
			_asdTec[abilIndex - 12].sliderValue = (float)_iStatBase[abilIndex] / 20f;
			_asdLvTec[abilIndex - 12].sliderValue = (float)playerInfo.aiAbValues[abilIndex] / 20f;
			abilIndex++;
		}
		abilIndex = 16;
		UILabel[] albMen = _albMen;
		foreach (UILabel lb3 in albMen)
		{
			enchant = playerInfo.aiAbValuesEnchant[abilIndex];
			if (_StatBns != null)
			{
				enchant += _StatBns[bonusIndex++];
			}
			if (playerInfo.iMaxCostLevel == playerInfo.iCostLevel)
			{
				if (playerInfo.eLicenseType == FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_ALLSTAR_V2)
				{
					enchant++;
				}
				else if (playerInfo.eLicenseType == FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_WORLDSTAR_V2)
				{
					enchant += 2;
				}
			}
			SetLabelAbilColor(lb3, playerInfo.aiAbValues[abilIndex], enchant);
			_asdMen[abilIndex - 16].sliderValue = (float)_iStatBase[abilIndex] / 20f;
			_asdLvMen[abilIndex - 16].sliderValue = (float)playerInfo.aiAbValues[abilIndex] / 20f;
			abilIndex++;
		}
		abilIndex = 8;
		UILabel[] albPhy = _albPhy;
		foreach (UILabel lb4 in albPhy)
		{
			enchant = playerInfo.aiAbValuesEnchant[abilIndex];
			if (_StatBns != null)
			{
				enchant += _StatBns[bonusIndex++];
			}
			if (playerInfo.iMaxCostLevel == playerInfo.iCostLevel)
			{
				if (playerInfo.eLicenseType == FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_ALLSTAR_V2)
				{
					enchant++;
				}
				else if (playerInfo.eLicenseType == FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_WORLDSTAR_V2)
				{
					enchant += 2;
				}
			}
			SetLabelAbilColor(lb4, playerInfo.aiAbValues[abilIndex], enchant);
			_asdPhy[abilIndex - 8].sliderValue = (float)_iStatBase[abilIndex] / 20f;
			_asdLvPhy[abilIndex - 8].sliderValue = (float)playerInfo.aiAbValues[abilIndex] / 20f;
			abilIndex++;
		}
		// A GK player shows the GK block (index 20) in the Def labels, otherwise the Def block
		// (index 4). defStart turns the storage index back into a slider position.
		abilIndex = ((playerInfo.eBestPosAbType == FCMGameCommon.E_PlayerPosAbType.PLAYER_POS_AB_TYPE_GK) ? 20 : 4);
		int defStart = abilIndex;
		UILabel[] albDef = _albDef;
		foreach (UILabel lb5 in albDef)
		{
			enchant = playerInfo.aiAbValuesEnchant[abilIndex];
			if (_StatBns != null)
			{
				enchant += _StatBns[bonusIndex++];
			}
			if (playerInfo.iMaxCostLevel == playerInfo.iCostLevel)
			{
				if (playerInfo.eLicenseType == FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_ALLSTAR_V2)
				{
					enchant++;
				}
				else if (playerInfo.eLicenseType == FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_WORLDSTAR_V2)
				{
					enchant += 2;
				}
			}
			SetLabelAbilColor(lb5, playerInfo.aiAbValues[abilIndex], enchant);
			_asdDef[abilIndex - defStart].sliderValue = (float)_iStatBase[abilIndex] / 20f;
			_asdLvDef[abilIndex - defStart].sliderValue = (float)playerInfo.aiAbValues[abilIndex] / 20f;
			abilIndex++;
		}
		abilIndex = 0;
		UILabel[] albDefGK = _albDefGK;
		foreach (UILabel label in albDefGK)
		{
			// Label 0 takes a heading string. Each later label i takes the base ID plus i, with
			// the base chosen for GK or Def, so label 1 takes 65329 for Def or 65345 for GK.
			if (abilIndex == 0)
			{
				label.StringID = ((defStart != 20) ? 9051 : 50004);
			}
			else
			{
				label.StringID = ((defStart != 20) ? 65328 : 65344) + abilIndex;
			}
			abilIndex++;
		}
		setPlayerAbilityExp(playerInfo);
	}

	/// <summary>
	/// For each of the five groups, sets the slider to stored experience divided by the target
	/// experience for the group's current ability sum. Example: an experience of 30 against a
	/// target of 60 gives 50%, shown as 0.5. Values are capped at 100%.
	/// </summary>
	protected void setPlayerAbilityExp(CommonUITeamanagement.S_TeamManagement_PlayerInfo_V2 playerInfo)
	{
		int index = 0;
		int exp = 0;
		UISlider[] asdExp = _asdExp;
		foreach (UISlider slider in asdExp)
		{
			// Every plus button starts hidden, and only the checks below can show it again.
			abtnPlus[index].gameObject.SetActive(false);
			if (playerInfo.iTeamID != GameInfo.Instance.stInitMyTeam.iTeamId)
			{
				slider.gameObject.SetActive(false);
				index++;
				continue;
			}
			slider.gameObject.SetActive(true);
			int percent = 0;
			int[] abilValues = new int[4];
			switch (index)
			{
			case 0:
				exp = playerInfo.iAtt_Exp;
				Array.Copy(playerInfo.aiAbValues, 0, abilValues, 0, abilValues.Length);
				break;
			case 1:
				exp = playerInfo.iTec_Exp;
				Array.Copy(playerInfo.aiAbValues, 12, abilValues, 0, abilValues.Length);
				break;
			case 2:
				exp = playerInfo.iMen_Exp;
				Array.Copy(playerInfo.aiAbValues, 16, abilValues, 0, abilValues.Length);
				break;
			case 3:
				exp = playerInfo.iPhy_Exp;
				Array.Copy(playerInfo.aiAbValues, 8, abilValues, 0, abilValues.Length);
				break;
			case 4:
				if (playerInfo.eBestPosAbType == FCMGameCommon.E_PlayerPosAbType.PLAYER_POS_AB_TYPE_GK)
				{
					exp = playerInfo.iGk_Exp;
					Array.Copy(playerInfo.aiAbValues, 20, abilValues, 0, abilValues.Length);
				}
				else
				{
					exp = playerInfo.iDef_Exp;
					Array.Copy(playerInfo.aiAbValues, 4, abilValues, 0, abilValues.Length);
				}
				break;
			}
			// A player with licenseNumber 0 and a max cost level of 1 always shows empty
			// experience.
			if (playerInfo.licenseNumber == 0 && playerInfo.iMaxCostLevel == 1)
			{
				exp = 0;
			}
			int abilSum = 0;
			int[] values = abilValues;
			foreach (int value in values)
			{
				abilSum += value;
			}
			if (abilSum > 0)
			{
				percent = CommonTableData.I.getTransData(abilSum).iTargetExp;
				if (exp > 0)
				{
					percent = (int)((float)exp / (float)percent * 100f);
				}
				else
				{
					percent = 0;
				}
			}
			else
			{
				percent = 0;
			}
			if (percent > 100)
			{
				percent = 100;
			}
			slider.sliderValue = (float)percent / 100f;
			// The plus button appears only when the bar is full, the player is below max cost
			// level and has contract days left.
			if (percent >= 100 && playerInfo.iCostLevel != playerInfo.iMaxCostLevel && playerInfo.iLeftContractDays > 0)
			{
				abtnPlus[index].gameObject.SetActive(true);
			}
			index++;
		}
	}

	/// <summary>
	/// Sums each of the five ability blocks, looks up iTrans for each sum and adds the results. It
	/// then places the total within the current cost level's iMin..iMax range as a percentage. With
	/// bLevelUp, the group at nType is counted one higher, to preview a raise. nTotal is the new
	/// percentage and nUp is its difference from the stored iCostPercentage.
	/// </summary>
	private void GetAcquisitionEXP(int nType, ref int nUp, ref int nTotal, bool bLevelUp)
	{
		int transSum = 0;
		for (int i = 0; i < 5; i++)
		{
			int[] abilValues = new int[4];
			switch (i)
			{
			case 0:
				Array.Copy(mPlayerInfo.aiAbValues, 0, abilValues, 0, abilValues.Length);
				break;
			case 1:
				Array.Copy(mPlayerInfo.aiAbValues, 12, abilValues, 0, abilValues.Length);
				break;
			case 2:
				Array.Copy(mPlayerInfo.aiAbValues, 16, abilValues, 0, abilValues.Length);
				break;
			case 3:
				Array.Copy(mPlayerInfo.aiAbValues, 8, abilValues, 0, abilValues.Length);
				break;
			case 4:
				if (mPlayerInfo.eBestPosAbType == FCMGameCommon.E_PlayerPosAbType.PLAYER_POS_AB_TYPE_GK)
				{
					Array.Copy(mPlayerInfo.aiAbValues, 20, abilValues, 0, abilValues.Length);
				}
				else
				{
					Array.Copy(mPlayerInfo.aiAbValues, 4, abilValues, 0, abilValues.Length);
				}
				break;
			}
			int abilSum = 0;
			int[] values = abilValues;
			foreach (int value in values)
			{
				abilSum += value;
			}
			if (bLevelUp && nType == i)
			{
				abilSum++;
			}
			transSum += CommonTableData.I.getTransData(abilSum).iTrans;
		}
		int costRange = CommonTableData.I.getCostData(mPlayerInfo.iCostLevel).iMax - CommonTableData.I.getCostData(mPlayerInfo.iCostLevel).iMin;
		int costProgress = transSum - CommonTableData.I.getCostData(mPlayerInfo.iCostLevel).iMin;
		// Example: iMin 100, iMax 200 and a total of 150 give 50. If the stored percentage is 40,
		// nUp becomes 10. A total beyond iMax gives more than 100.
		int percent = (int)((float)costProgress / (float)costRange * 100f);
		nUp = percent - mPlayerInfo.iCostPercentage;
		nTotal = percent;
	}

	/// <summary>
	/// The colour tag depends on the total of ability and bonus: below 14, 14 to 15, 16 to 17, and
	/// 18 or more each get their own tag. A bonus of 1 or more is added after the value as " [+n]".
	/// </summary>
	public void SetLabelAbilColor(UILabel lb, int _iAbil, int iEnchant = 0)
	{
		string text = (_iAbil + iEnchant).ToString();
		int total = _iAbil + iEnchant;
		string color;
		if (total < 14)
		{
			color = "[2B2B2B]";
		}
		else if (total < 16)
		{
			color = "[72D757]";
		}
		else if (total < 18)
		{
			color = "[D1C342]";
		}
		else
		{
			color = "[D15757]";
		}
		text = color + text + "[-]";
		if (iEnchant >= 1)
		{
			text = text + " [+" + iEnchant.ToString() + "]";
		}
		lb.text = text;
	}

	/// <summary>
	/// Uses storage order (0 Att, 1 Def, 2 Phy, 3 Tec, 4 Men, 5 GK), which matches enAbilType
	/// divided by 4. It subtracts the target experience for the block's current sum from the stored
	/// experience.
	/// </summary>
	private int getRemainExp(int nExpIndex, CommonUITeamanagement.S_TeamManagement_PlayerInfo_V2 sPlayerInfo)
	{
		int exp = 0;
		int startIndex = 0;
		switch (nExpIndex)
		{
		case 0:
			exp = sPlayerInfo.iAtt_Exp;
			startIndex = 0;
			break;
		case 1:
			exp = sPlayerInfo.iDef_Exp;
			startIndex = 4;
			break;
		case 2:
			exp = sPlayerInfo.iPhy_Exp;
			startIndex = 8;
			break;
		case 3:
			exp = sPlayerInfo.iTec_Exp;
			startIndex = 12;
			break;
		case 4:
			exp = sPlayerInfo.iMen_Exp;
			startIndex = 16;
			break;
		case 5:
			exp = sPlayerInfo.iGk_Exp;
			startIndex = 20;
			break;
		}
		int abilSum = 0;
		for (int i = 0; i < 4; i++)
		{
			abilSum += sPlayerInfo.aiAbValues[startIndex + i];
		}
		int iTargetExp = CommonTableData.I.getTransData(abilSum).iTargetExp;
		return exp -= iTargetExp;
	}

	private void RESPONSE2_PlayerInfo_AbilUp(int iResult, BitStream val)
	{
		// A nonzero result leaves the popup and all stored data unchanged.
		if (iResult != 0)
		{
			return;
		}
		// One int before the result body is read and discarded.
		val.ReadInt();
		mstAbilResult.Read(val);
		// Maps the ability index to its block of four. For example, type 13 gives 3, which is Tec.
		int expIndex = (int)mstAbilResult.enAbilType / 4;
		switch (expIndex)
		{
		case 0:
			// getRemainExp runs before aiAbValues is updated below, so the spent experience is the
			// target for the sum before the raise.
			mPlayerInfo.iAtt_Exp = getRemainExp(expIndex, mPlayerInfo);
			break;
		case 1:
			mPlayerInfo.iDef_Exp = getRemainExp(expIndex, mPlayerInfo);
			break;
		case 2:
			mPlayerInfo.iPhy_Exp = getRemainExp(expIndex, mPlayerInfo);
			break;
		case 3:
			mPlayerInfo.iTec_Exp = getRemainExp(expIndex, mPlayerInfo);
			break;
		case 4:
			mPlayerInfo.iMen_Exp = getRemainExp(expIndex, mPlayerInfo);
			break;
		case 5:
			mPlayerInfo.iGk_Exp = getRemainExp(expIndex, mPlayerInfo);
			break;
		}
		mPlayerInfo.aiAbValues[(int)mstAbilResult.enAbilType] = mstAbilResult.iCurrentAbilValue;
		int nUp = 0;
		int nTotal = 0;
		GetAcquisitionEXP(0, ref nUp, ref nTotal, false);
		mPlayerInfo.iCostPercentage = nTotal;
		Debug.Log("Total : " + nTotal);
		// Above 100 the cost level goes up by one and the part over 100 carries into the new
		// level. For example, 107 becomes level plus one at 7%.
		if (mPlayerInfo.iCostPercentage > 100)
		{
			mPlayerInfo.iCostLevel++;
			mPlayerInfo.iCostPercentage = nTotal - 100;
		}
		int formationIndex = mPlayerInfo.aiTeamFormtIndex[0];
		// Redraws with the first formation index. The 0.3 second delayed click then selects the
		// base toggle for indices of 100 or more, otherwise the first bonus toggle.
		setPlayerInfo(mPlayerInfo, formationIndex, PopupPlayerInfo.aiAbValuesStatusBase);
		GameObject target = ((formationIndex >= 100) ? _chkLineUpStatBase : _chkLineUpStatBouns[0]);
		AMisc.invokeMsg(target, "OnClick", 0.3f);
		GameObject teamInfoPopup = PopupManager.GetGameObject(PopupManager.PopupType._COMMON_TEAM_INFO);
		if (teamInfoPopup.activeSelf)
		{
			TeamInfoPopupMgr component = teamInfoPopup.GetComponent<TeamInfoPopupMgr>();
			component.UpdatePlayer(mPlayerInfo.iPlayerID, mstAbilResult.enAbilType, mstAbilResult.iCurrentAbilValue, mPlayerInfo.iCostLevel);
			component.ShowLineup();
		}
		// Keeps the cached team-info copy of this player in step with the new ability and cost
		// level.
		if (GameInfo.Instance.dicTeamInfoPlayers.ContainsKey(mPlayerInfo.iPlayerID))
		{
			GameInfo.Instance.dicTeamInfoPlayers[mPlayerInfo.iPlayerID].aiAbValues[(int)mstAbilResult.enAbilType] = mstAbilResult.iCurrentAbilValue;
			GameInfo.Instance.dicTeamInfoPlayers[mPlayerInfo.iPlayerID].iCostLevel = mPlayerInfo.iCostLevel;
		}
		// A lineup view that opened this popup is refreshed by re-running its OnEnable.
		if (PopupPlayerInfo._objUpdate != null && typeof(TeamManagementLineUp) == PopupPlayerInfo._objUpdate.GetType())
		{
			TeamManagementLineUp lineUp = (TeamManagementLineUp)PopupPlayerInfo._objUpdate;
			lineUp.SendMessage("OnEnable");
		}
		PopupManager.popupPlayerLevelUp(CommonTextData.I.getGameText(41282), mPlayerInfo, PopupPlayerInfo.aiAbValuesStatusBase, mstAbilResult, null);
	}
}
