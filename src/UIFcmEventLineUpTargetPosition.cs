/*
 * Makes this object a drop or click target for lineup cards: a dropped non-goalkeeper card, or the
 * currently selected card, is marked as target and this position goes to the lineup manager.
 */
using UnityEngine;

public class UIFcmEventLineUpTargetPosition : MonoBehaviour {
	
	public TeamManagementLineUp		_scTeamMamagementLineUp;
	
	void OnDrop( GameObject	goDrag ) {
		UIFcmLineUpSmallCard	scLineUp;
		
		scLineUp = goDrag.GetComponent<UIFcmLineUpSmallCard>();
		if( scLineUp == null ) return;
		if( scLineUp.teamPlayerInfo.eBestPosAbType != FCMGameCommon.E_PlayerPosAbType.PLAYER_POS_AB_TYPE_GK ) {
			scLineUp.bIsTarget = true;
			
			_scTeamMamagementLineUp.setTargetPosition( gameObject );
		}
		else {
			// A goalkeeper card is refused with a toast message instead.
			Toast.ToastMsg( 1030 );
		}
	}
	
	void OnClick( ) {
		if( UIFcmLineUpSmallCard.scCurLineUpSmallCard != null ) {
			UIFcmLineUpSmallCard.scCurLineUpSmallCard.bIsTarget = true;
			
			_scTeamMamagementLineUp.setTargetPosition( gameObject );
		}
	}
}
