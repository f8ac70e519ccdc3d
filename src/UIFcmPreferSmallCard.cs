/*
 * Shows a preferred player from team-creation table data as a small card that can be picked and
 * unpicked. setSelectPreferPlayer stores a target card and two callbacks, fills the card, runs the
 * increase callback and shows the card. A click then resets the target card, runs the adjust
 * callback and hides the card.
 */
using UnityEngine;

public class UIFcmPreferSmallCard : UIFcmSmallCard 
{
	private CommonTableData.TeamCreatePreferPlayerData	m_dataPreferPlayer;

	/// <summary>
	/// Both callbacks and the target card may be null; each null one is skipped.
	/// </summary>
	private EventProcess.EventProcessFunction			m_delegateIncrease;

	private EventProcess.EventProcessFunction			m_delegateAdjust;

	private UITableTargetCard							m_scTargetCard;

	public CommonTableData.TeamCreatePreferPlayerData dataPreferPlayer { get { return m_dataPreferPlayer; } }
	
	private void OnClick()
	{
		setUnselectPreferPlayer();
	}

	public void setPickupPreferPlayer(CommonTableData.TeamCreatePreferPlayerData dataPreferPlayer)
	{
		m_dataPreferPlayer = dataPreferPlayer;

		_lbCurStar.text = m_dataPreferPlayer.iCostLevel.ToString();

		_lbPlayerName.text = m_dataPreferPlayer.strPlayerName;

		CommonTableData.LicensePlayerData sPlayerData = CommonTableData.I.getLicensePlayerData(m_dataPreferPlayer.iLicenseNumber);

		// Position and nation come from the license table entry, not from the prefer data.
		_spritePositon.spriteName = getSpritePosition(sPlayerData.sInfo.eBestPosAbType);

		// The background always uses the real-license sprite, whatever license the entry has.
		_spriteBg.spriteName = getSpriteBg(FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_REAL_V2);

		if(sPlayerData.sInfo.iPlayingNationId > 0) {
			_spriteCountry.spriteName = getSpriteCountry(sPlayerData.sInfo.iPlayingNationId);
			_spriteCountry.enabled = true;
		}
		else {
			_spriteCountry.enabled = false;
		}

		// The texture returned here is replaced by the inherited Update once the download
		// finishes.
		_texPlayer.mainTexture = m_webImageLoad.getWebImageLoad(WebImageLoad.WebImageLoadState._PLAYER, m_dataPreferPlayer.iRegImgID);
	}

	public void setSelectPreferPlayer(CommonTableData.TeamCreatePreferPlayerData dataPreferPlayer, UITableTargetCard scTargetCard, EventProcess.EventProcessFunction delegateIncrease, EventProcess.EventProcessFunction delegateAdjust)
	{
		m_delegateIncrease = delegateIncrease;

		m_delegateAdjust = delegateAdjust;
		
		m_scTargetCard = scTargetCard;

		setPickupPreferPlayer(dataPreferPlayer);

		if(m_delegateIncrease != null) {
			m_delegateIncrease();
		}

		if(gameObject.activeSelf == false) {
			gameObject.SetActive(true);
		}
	}

	private void setUnselectPreferPlayer()
	{
		if(m_scTargetCard != null) {
			m_scTargetCard.initBase();
		}

		if(m_delegateAdjust != null) {
			m_delegateAdjust();
		}

		if(gameObject.activeSelf == true) {
			gameObject.SetActive(false);
		}
	}
}
