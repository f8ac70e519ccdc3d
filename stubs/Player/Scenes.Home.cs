// Stand-in for the host program's scene files: the wiring of Home's popups (daily reward, received item or player, team info, tutorials).
using UnityEngine;

public static partial class Scenes
{
	// A button that sends its message to the popup window, with its label's text.
	static void Button(GameObject window, string name, string message, string text = null)
	{
		Transform button = window.transform.FindChild(name);
		UIButtonMessage send = button.GetComponent<UIButtonMessage>();
		send.target = window;
		send.functionName = message;
		if (text != null)
			button.GetComponent<UILabel>().text = text;
	}

	// The reveal effect's tween tells the popup when it is over.
	static void EffectEnd(GameObject effect, GameObject window)
	{
		TweenScale tween = effect.transform.FindChild("sprite_moveon").GetComponent<TweenScale>();
		tween.duration = 0.5f;
		tween.eventReceiver = window;
		tween.callWhenFinished = "OnEffectFinish";
	}

	static void Home()
	{
		// The daily reward: five slots (each sends OnSelect with itself), receive and later.
		Host.Setup["Popup_DailyReward"] = c =>
		{
			for (int i = 0; i < 5; i++)
			{
				Button(c.gameObject, "item_0" + i, "OnSelect");
				Transform item = c.transform.FindChild("item_0" + i);
				item.GetComponent<popup_DailyItem>();
				item.FindChild("sprite_lock_slot").gameObject.SetActive(false);
				item.FindChild("sprite_btn_bg_m5_selected").gameObject.SetActive(false);
			}
			Button(c.gameObject, "btn_menu01", "OnReciveItem", "Receive");
			Button(c.gameObject, "btn_menu02", "OnLaterReciveItem", "Later");
		};
		Host.Setup["PopupInvenSingleItem"] = c => EffectEnd(((PopupInvenSingleItem)c).goEffect, c.gameObject);
		Host.Setup["PopupInvenPlayer"] = c => EffectEnd(((PopupInvenPlayer)c).goEffect, c.gameObject);
	}
}
