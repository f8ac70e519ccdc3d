/*
 * Reveals the result of using an item, either an item icon, a money amount or a tactic card, after
 * a short effect. Every Set method first calls InitEffect, which resets the item panel's children
 * to the default layout, hides the panel and restarts the effect tweens. The Set method then picks
 * the item or tactic view and fills it. OnEffectFinish swaps the effect for the item panel. Update
 * keeps handing the web loader a callback that swaps in the downloaded icon.
 */
using UnityEngine;


public class PopupInvenSingleItem : MonoBehaviour
{
	public UIImageButton	BtnUse;
	
	public 		GameObject	goEffect;
	public 		UITexture	texItemImg;
	public		UIPanel		plItem;
	
	public		UIPanel		goTactic;
	public		UIFcmTacticCard		TacticCard;
	/// <summary>
	/// One loader per popup; each Set method that shows an icon asks it for the item's texture.
	/// </summary>
	protected WebImageLoad m_webImageLoad = new WebImageLoad();
	
	void Start ()
	{

    }
	
	void Update () 
	{
		// Polling runs only while a texture is set; SetMoneyItem clears it, which stops polling.
		if(texItemImg.mainTexture != null)
		{
			m_webImageLoad.wwwUpdate(new WebImageLoad.delegateWWWLoadImage(this.setWWWUpdateItemImage));
		}
	}
	
	void OnEnable()
	{
		// Re-arms the button each time the popup is shown, after OnUse disabled it.
		BtnUse.collider.enabled	= true;	
	}
	
	void OnUse()
	{
		BtnUse.collider.enabled	= false;	
	}
	
	/// <summary>
	/// Web Image Renderer Setter
	/// </summary>
	/// <param name="texWebImage">Tex web image.</param>
	void setWWWUpdateItemImage(Texture texWebImage)
	{
		if(texItemImg != null)
		{
			texItemImg.mainTexture = texWebImage;
		}
	}

	private void setItemResultIconType(E_RESULTICON eResult)
	{
		// Enables exactly one of the item panel and the tactic panel component.
		switch(eResult){
		case E_RESULTICON.COMMON:
			this.plItem.enabled = true;
			this.goTactic.enabled = false;
			break;
		case E_RESULTICON.TACTIC:
			this.plItem.enabled = false;
			this.goTactic.enabled = true;
			break;
		}
	}

	public void	SetAddNormalItem(int iaddItem)
	{
		InitEffect();
		setItemResultIconType(E_RESULTICON.COMMON);

		CommonTableData.GameItem itemInfo	= CommonTableData.I.getGameItemData(iaddItem);
		texItemImg.mainTexture	= m_webImageLoad.getWebImageLoad(WebImageLoad.WebImageLoadState._ITEM, itemInfo.nResImgID);
		
		// InitEffect has just shown lbCount, so hiding it here has to come after that call.
		Transform label		= plItem.transform.FindChild("lbCount");
		
		if(label != null)
		{
			label.gameObject.SetActive(false);
		}
	}
	
	public void 	SetAddItem(CommonUIInventory.S_ItemUseReturn_RandomBoxItem addItem)
	{
		InitEffect();
		setItemResultIconType(E_RESULTICON.COMMON);
		
		CommonTableData.GameItem itemInfo	= CommonTableData.I.getGameItemData(addItem.iSubItemId1);
		texItemImg.mainTexture	= m_webImageLoad.getWebImageLoad(WebImageLoad.WebImageLoadState._ITEM, itemInfo.nResImgID);
		
		// Only the first sub-item's image and count are shown.
		Transform label		= plItem.transform.FindChild("lbCount");
		
		if(label != null)
		{
			label.GetComponent<UILabel>().text	= addItem.iSubItemCount1.ToString();
		}
	}
	
	public void 	SetAddItem(int nBonusID)
	{
		InitEffect();
		// Bonus IDs below 58401 are read from the bonus table and 58401 and above are tactic
		// cards: 58400 shows an item icon and 58401 a card.
		if( 58401 > nBonusID )
		{
			setItemResultIconType(E_RESULTICON.COMMON);
			CommonTableData.ItemBonusData _dataItemBonus = CommonTableData.I.getItemBonusData( nBonusID );
			texItemImg.mainTexture	= m_webImageLoad.getWebImageLoad(WebImageLoad.WebImageLoadState._ITEM, _dataItemBonus.iResID);
			
			Transform label		= plItem.transform.FindChild("lbCount");
			
			if(label != null)
			{
				label.gameObject.SetActive(false);
			}
			// Besides the panel component, the tactic object's active flag is also switched here.
			this.goTactic.active = false;
		}
		else	//Tactic
		{
			setItemResultIconType(E_RESULTICON.TACTIC);
			CommonTableData.TacticCardData _dataTacticCard = CommonTableData.I.getTacticCardData(nBonusID);
			this.TacticCard.setTacticCard(nBonusID, 0);
			this.goTactic.active = true;
		}
	}

	/// <summary>
	/// Swaps the icon for the money label and sprite, hiding tex_dummy and lbCount that InitEffect
	/// had shown.
	/// </summary>
	public	void	SetMoneyItem(string strMoney)
	{
		InitEffect();
		setItemResultIconType(E_RESULTICON.COMMON);

		Transform label	= plItem.transform.FindChild("lbMoney");
		
		if(label != null)
		{
			label.gameObject.SetActive(true);
			UILabel uiLabel	= label.GetComponent<UILabel>();
			uiLabel.text	= strMoney;
		}
		
		label	= plItem.transform.FindChild("sprMoney");
		
		if(label != null)
		{
			label.gameObject.SetActive(true);
		}
		
		label	= plItem.transform.FindChild("tex_dummy");
		
		if(label != null)
		{
			label.gameObject.SetActive(false);
		}
		
		label	= plItem.transform.FindChild("lbCount");
		if(label != null)
		{
			label.gameObject.SetActive(false);
		}
		
		texItemImg.mainTexture	= null;
	}

	void	InitEffect()
	{
		// Resets the four named children to the default icon layout, so each Set method starts
		// from the same state whatever the last call showed.
		Transform label	= plItem.transform.FindChild("lbMoney");
		
		if(label != null)
		{
			label.gameObject.SetActive(false);
		}
		
		label	= plItem.transform.FindChild("sprMoney");
		
		if(label != null)
		{
			label.gameObject.SetActive(false);
		}
		
		label	= plItem.transform.FindChild("tex_dummy");
		
		if(label != null)
		{
			label.gameObject.SetActive(true);
		}
		
		label	= plItem.transform.FindChild("lbCount");
		if(label != null)
		{
			label.gameObject.SetActive(true);
		}
		
		// The item panel stays hidden until OnEffectFinish, so the result appears only after the
		// effect.
		plItem.gameObject.SetActive(false);
		goEffect.gameObject.SetActive(true);
		
		// Children missing by name are skipped; a found child is expected to carry each tween used
		// on it.
		Transform goAniTransform		= goEffect.transform.FindChild("sprite_moveon");
		if(goAniTransform != null)
		{
			goAniTransform.GetComponent<TweenScale>().Reset();
			goAniTransform.GetComponent<TweenScale>().Play(true);
			
			goAniTransform.GetComponent<TweenAlpha>().Reset();
			goAniTransform.GetComponent<TweenAlpha>().Play(true);
		}
		
		goAniTransform		= goEffect.transform.FindChild("sprite_ef_allstar_explosion");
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
		// Ends the reveal by replacing the effect with the item panel; the button collider is left
		// as it is.
		plItem.gameObject.SetActive(true);
		goEffect.gameObject.SetActive(false);
	}

	/// <summary>
	/// Used only by setItemResultIconType to choose between the two result views.
	/// </summary>
	private enum E_RESULTICON
	{
		TACTIC, COMMON
	}
}
