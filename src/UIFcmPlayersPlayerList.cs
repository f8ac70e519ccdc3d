/*
 * Shows one player row in a team-management list and lets the user put that player into, or take
 * them out of, TeamManagementPlayers.ltSelectPlayerList. That list is static, shared by every row,
 * and capped at ten entries. setPlayersPlayerList fills the row through the base class, resets it
 * to the unselected _USE state and builds the status label. After that, clicks move the row
 * between _USE and _INCLUDE, adding or removing its player info.
 */
using UnityEngine;

public class UIFcmPlayersPlayerList : UIFcmLineupPlayerList
{
	/// <summary>
	/// Only _USE and _INCLUDE react to clicks. _NONE and _DIS_USE match no case in setClickFlag, so
	/// a click in those states does nothing.
	/// </summary>
	private enum UseCheck {

		_NONE = 0,

		_USE,

		_DIS_USE,
	
		_INCLUDE,
	}

	private UseCheck	m_eUseCheck;

	public UISprite		_spriteCheckBack;

	public UISprite		_spriteCheckDis;

	public UISprite		_spriteCheckOn;

	override protected void OnClick()
	{
		setClickFlag();
	}

	private void setClickFlag()
	{
		switch(m_eUseCheck) {
		case UseCheck._USE:
			useCheckIn();
			break;

		case UseCheck._INCLUDE:
			useCheckOut();
			break;
		}
	}

	public void useCheckIn()
	{
		int	nCount = TeamManagementPlayers.ltSelectPlayerList.Count;

		// The count covers selections made from all rows. At ten the call returns early, leaving
		// the row in _USE with its check hidden.
		if(nCount >= 10) {
			return;
		}

		setSelectCheck(true);

		TeamManagementPlayers.ltSelectPlayerList.Add(m_teamPlayerInfo);

		m_eUseCheck = UseCheck._INCLUDE;
	}

	public void useCheckOut()
	{
		setSelectCheck(false);

		// List.Remove drops the first matching entry and leaves the list unchanged if the info is
		// not in it.
		TeamManagementPlayers.ltSelectPlayerList.Remove(m_teamPlayerInfo);

		m_eUseCheck = UseCheck._USE;
	}

	/// <summary>
	/// Marks the row as included without adding it to the shared list. A later click still goes to
	/// useCheckOut and removes the info.
	/// </summary>
	public void useSelect()
	{
		setSelectCheck(true);

		m_eUseCheck = UseCheck._INCLUDE;
	}
	
	private void setUseCheck()
	{
		_spriteCheckBack.enabled	= true;
		_spriteCheckOn.enabled		= false;
		_spriteCheckDis.enabled		= false;

		m_eUseCheck = UseCheck._USE;
	}

	private void setDisUseCheck()
	{
		_spriteCheckBack.enabled	= false;
		_spriteCheckOn.enabled		= false;
		_spriteCheckDis.enabled		= true;

		m_eUseCheck = UseCheck._DIS_USE;
	}

	private void setSelectCheck(bool bSelect)
	{
		_spriteCheckOn.enabled = bSelect;
	}

	public void eventClickPlayerDetail()
	{
		PopupPlayerInfo popupPlayerInfo = PopupManager.popupBasic<PopupPlayerInfo>(PopupManager.PopupType._COMMON_PLAYER_INFO, CommonTextData.I.getGameText(4109));
		popupPlayerInfo.setPlayerInfoBase(m_teamPlayerInfo);
	}

	public void setPlayersPlayerList(CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 teamPlayerInfo)
	{
		setLineUpPlayerList(teamPlayerInfo, ClickType._BASE);

		// Each refill starts unselected, even when the player is already in the shared list.
		setUseCheck();
		
		_lbPlayerState.text = string.Empty;

		// Captain entries with a negative ID, and trade/FA players, get only violet text with no
		// contract days appended.
		if (teamPlayerInfo.iPlayerID < 0 && teamPlayerInfo.eLicenseType == FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_CAPTAIN_V2)
		{
			_lbPlayerState.text = ColorText.getColorText(ColorText.ColorType._VIOLET, CommonTextData.I.getGameText(11172));
		}
		else if (teamPlayerInfo.ePlayerState == FCMGameCommon.E_PlayerState_V2.PLAYER_STATE_TRADE_FA)
		{
			_lbPlayerState.text = ColorText.getColorText(ColorText.ColorType._VIOLET, CommonTextData.I.getGameText(3017));
		}
		else
		{
			// Other states put a status and " | " before the days, so training waiting with 30
			// days gives "<green text> | D-30". States with no case, and normal players outside
			// the squad, show only "D-30".
			switch (teamPlayerInfo.ePlayerState)
			{
				case FCMGameCommon.E_PlayerState_V2.PLAYER_STATE_TRAINING_WAITING:
					_lbPlayerState.text = ColorText.getColorText(ColorText.ColorType._GREEN, CommonTextData.I.getGameText(3016)) + " | ";
					break;
				case FCMGameCommon.E_PlayerState_V2.PLAYER_STATE_TRAINING_STARTED:
					_lbPlayerState.text = ColorText.getColorText(ColorText.ColorType._GREEN, CommonTextData.I.getGameText(3015)) + " | ";
					break;
				case FCMGameCommon.E_PlayerState_V2.PLAYER_STATE_NORMAL:
				case FCMGameCommon.E_PlayerState_V2.PLAYER_STATE_CONTRACT_EXPIRED:
					bool isSquad = teamPlayerInfo.isSqudPlayer();
					_lbPlayerState.text = isSquad ? ColorText.getColorText(ColorText.ColorType._SKY_BLUE, CommonTextData.I.getGameText(27227)) + " | " : string.Empty;
					break;
			}

			UILabel _lb = _lbPlayerState;
			_lb.text += "D-" + teamPlayerInfo.iLeftContractDays;
		}
	}
}
