/*
 * Looks up the GameItem for nItemID, shows its resource image, and shows the cash sprite only when
 * the item's cash price is above zero.
 */
using UnityEngine;

public class UIFcmBaseItemEx : UIFcmBaseItem
{
	public UISprite	_spriteCash;

	public void	setItem( WebImageLoad.WebImageLoadState eWebLoadState, int nItemID )
	{
		CommonTableData.GameItem	gameItem = CommonTableData.I.getGameItemData( nItemID );
		_texItemImg.mainTexture = m_webImageLoad.getWebImageLoad( eWebLoadState, gameItem.nResImgID );

		bool	bEnableCash = ( gameItem.iPriceCash > 0 ) ? true : false;
		if( _spriteCash != null )
			_spriteCash.enabled = bEnableCash;
	}
}
