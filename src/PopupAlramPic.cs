/*
 * Shows an alarm popup. When an image object is given, it clears _trTarget and attaches the image
 * under it using AMisc; the detail label always gets the message, even when no image is passed.
 */
using UnityEngine;

public class PopupAlramPic : MonoBehaviour 
{
	public enum AlramImageType
	{
		_SMALL,
	};

	public GameObject[] _goResImgObject;
	public UILabel _lbDetail;
	public Transform _trTarget;

	public void setAlramPic(GameObject goImage, string strTextMessage)
	{
		if (goImage != null)
		{
			AMisc.ClearTransform(_trTarget);
			AMisc.SetAttach(_trTarget, goImage.transform);
		}
		_lbDetail.text = strTextMessage;
	}

}
