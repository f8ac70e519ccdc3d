/*
 * A per-player tooltip with three message buttons. Only one tooltip can be open at a time, tracked
 * through a static field. setToolTipProcess toggles it: opening the tooltip that is already shown
 * closes it. Otherwise it closes the previous tooltip, points all three buttons at the given
 * target and method names, and replays their position tweens from the start. cancelLineUpToolTip
 * can be called statically, for example when a card drag starts.
 */
using UnityEngine;

public class UIFcmLineUpToolTip : MonoBehaviour {
	public UIButtonMessage _btnPlayerChange 	= null;
	public UIButtonMessage _btnPlayerInfo 		= null;
	public UIButtonMessage _btnPositionMove 	= null;

	/// <summary>
	/// The tooltip currently shown, or null when none is open.
	/// </summary>
	private static GameObject goCurLineupToolTip = null;	

	/// <summary>
	/// Set by UIFcmLineUpSmallCard.OnClick just before the tooltip opens.
	/// </summary>
	public static int nCurPlayerID = 0;

	public void setToolTipProcess(GameObject goSendObject,
		string strSendPlayerChange, 
		string strSendPlayerInfo, 
		string strSendPositionMove)
	{
        // A second click on the same card's tooltip closes it instead of reopening it.
        if (goCurLineupToolTip == gameObject)
        {
            cancelLineUpToolTip();
            return;
        }

        UIFcmLineUpToolTip.cancelLineUpToolTip();

        goCurLineupToolTip = base.gameObject;

		goCurLineupToolTip.SetActive(true);

		_btnPlayerChange.target 	= goSendObject;
		_btnPlayerInfo.target 		= goSendObject;	
		_btnPositionMove.target 	= goSendObject;	

		_btnPlayerChange.functionName 	= strSendPlayerChange;
		_btnPlayerInfo.functionName 	= strSendPlayerInfo;	
		_btnPositionMove.functionName 	= strSendPositionMove;	

		TweenPosition scPosition = _btnPlayerChange.gameObject.GetComponent<TweenPosition>();

		if(scPosition != null)
		{	
			// Reset before Play restarts the slide-in animation from its start each time the
			// tooltip opens.
			scPosition.Reset();
			scPosition.Play(true);
		}

		scPosition = _btnPlayerInfo.gameObject.GetComponent<TweenPosition>();
		
		if(scPosition != null)
		{
			scPosition.Reset();
			scPosition.Play(true);
		}
		
		scPosition = _btnPositionMove.gameObject.GetComponent<TweenPosition>();
		
		if(scPosition != null)
		{	
			scPosition.Reset();
			scPosition.Play(true);
		}
	}

	public static void cancelLineUpToolTip()
	{
		if(goCurLineupToolTip != null)
		{
			goCurLineupToolTip.SetActive(false);
			goCurLineupToolTip = null;
		}
	}



}
