/*
 * Reveals a newly obtained player card with an effect and then adds that player to the team data.
 * SetAddCard hides the card, restarts the effect tweens and fills the card. OnEffectFinish builds
 * a player record from the license table and passes it to GameInfo. It then swaps the effect for
 * the card and re-enables the button if it is shown.
 */
using UnityEngine;


public class PopupInvenPlayer : MonoBehaviour
{
	public UIFcmTeamBigCard		_scFcmTeamPlayerInfoCard;
	public	UIImageButton		BtnUse;
	
	public 		GameObject		goEffect;
	/// <summary>
	/// Holds the last card given to SetAddCard; OnEffectFinish reads its license number, player ID
	/// and license type.
	/// </summary>
	CommonUIInventory.S_ItemUseReturn_NewPlayer	m_stNewPlayer 	= new CommonUIInventory.S_ItemUseReturn_NewPlayer();

	void Start ()
	{
		
    }
	
	void Update () 
	{
	
	}
	
	void OnUse()
	{
		BtnUse.collider.enabled	= false;
	}
	
	public void SetAddCard(CommonUIInventory.S_ItemUseReturn_NewPlayer addCard)
	{
		InitEffect();
		
		m_stNewPlayer	= addCard;
		_scFcmTeamPlayerInfoCard.setBigInvenAddPlayer(addCard);
	}
	
	void InitEffect()
	{
		_scFcmTeamPlayerInfoCard.gameObject.SetActive(false);
		goEffect.gameObject.SetActive(true);
		
		// Each effect child is looked up by name and skipped if missing; a found child is expected
		// to carry the tweens used on it.
		Transform goAniTransform		= goEffect.transform.FindChild("sprite_moveon");
		if(goAniTransform != null)
		{
			goAniTransform.GetComponent<TweenScale>().Reset();
			goAniTransform.GetComponent<TweenScale>().Play(true);
			
			goAniTransform.GetComponent<TweenAlpha>().Reset();
			goAniTransform.GetComponent<TweenAlpha>().Play(true);
		}
		goAniTransform		= goEffect.transform.FindChild("sprite_bg_back");
		if(goAniTransform != null)
		{
			goAniTransform.GetComponent<TweenAlpha>().Reset();
			goAniTransform.GetComponent<TweenAlpha>().Play(true);
		}
		
		goAniTransform		= goEffect.transform.FindChild("sprite_ef_allstar_explosion");
		if(goAniTransform != null)
		{
			goAniTransform.GetComponent<TweenAlpha>().Reset();
			goAniTransform.GetComponent<TweenAlpha>().Play(true);
		}
		
		goAniTransform		= goEffect.transform.FindChild("sprite_ef_allstar_explosion1");
		if(goAniTransform != null)
		{
			goAniTransform.GetComponent<TweenScale>().Reset();
			goAniTransform.GetComponent<TweenScale>().Play(true);
			
			goAniTransform.GetComponent<TweenAlpha>().Reset();
			goAniTransform.GetComponent<TweenAlpha>().Play(true);
		}
	}
	

	public	bool	UseButActive
	{
		get
		{
			return BtnUse.gameObject.activeSelf;
		}
		set
		{
			BtnUse.gameObject.SetActive(value);
		}
	}
	
	void OnEffectFinish()
	{
		// With no license data for the number, no player is added, but the card is still shown.
		CommonTableData.LicensePlayerData	data	= CommonTableData.I.getLicensePlayerData(m_stNewPlayer.licenseNumber);
		
		if(data != null)
		{
			CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2	playerInfo	= new CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2();
			playerInfo		= PopupPlayerInfoCompare.SwitchPlayerData(data.sInfo, 0);
			// ID and license type come from the reply; condition, daily condition, contract days
			// and the three formation slots get fixed starting values.
			playerInfo.iPlayerID	= m_stNewPlayer.iPlayerId;
			playerInfo.eLicenseType	= m_stNewPlayer.eLicenseType;
			playerInfo.iCondition		= 100;
			playerInfo.iDaily_Condition = 100;
			playerInfo.iLeftContractDays = 30;
			
			for(int i = 0; i < 3; i++)
			{
				playerInfo.aiTeamFormtIndex[i]	= 100;
			}
			
			GameInfo.Instance.addPlayer(playerInfo);
		}
		
		_scFcmTeamPlayerInfoCard.gameObject.SetActive(true);
		goEffect.gameObject.SetActive(false);
		
		// When the button is hidden, the collider that OnUse turned off stays off.
		if(UseButActive)
		{
			BtnUse.collider.enabled	= true;	
		}
	}
}
