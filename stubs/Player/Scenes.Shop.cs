// Stand-in for the shop and inventory scene files: their row prefabs, sub-tabs and marks.
using UnityEngine;

public static partial class Scenes
{
	static void RegisterShop()
	{
		// A shop row shows one price mark and at most one badge (hot, new, sale).
		Host.Setup["Home_ShoppingCenter"] = c =>
		{
			Home_ShoppingCenter shop = (Home_ShoppingCenter)c;
			shop._goResShopItem = Prefab(shop._goResShopItem, "UIFcmShopItem");
		};
		Host.Wiring["UIFcmShopItem._arrspriteMarkGameMoney"] = new[] { "markFund" };
		Host.Wiring["UIFcmShopItem._arrspriteMarkCash"] = new[] { "markCash" };
		Host.Wiring["UIFcmShopItem._arrsrpiteMarkGoldenBall"] = new[] { "markGoldenBall" };
		Host.Wiring["UIFcmShopItem._arrspriteItemState"] = new[] { "hot", "new", "sale" };
		foreach (string field in new[] { "_arrspriteMarkGameMoney", "_arrspriteMarkCash", "_arrsrpiteMarkGoldenBall", "_arrspriteItemState" })
			Host.Inactive.Add("UIFcmShopItem." + field);

		// The inventory: the item row (a touch sends OnSelect to the scene), the five sub-tabs as radio
		// checkboxes, the receive-all button, the item row of the package popup.
		string[] tabs = { "TapAll", "TapPlayer", "TapTraining", "TapPakage", "TapETC" };
		Host.Setup["Home_Inventory"] = c =>
		{
			Home_Inventory inven = (Home_Inventory)c;
			// A plain grid: the code fills it and looks its rows up by name.
			Object.DestroyImmediate(inven.gridItems.gameObject);
			GameObject grid = new GameObject("gridItems");
			grid.transform.parent = inven.transform;
			inven.gridItems = grid.AddComponent<UIGrid>();
			inven.goResItem = Prefab(inven.goResItem, "UIFcmItem");
			inven.goResItem.GetComponent<UIButtonMessage>().functionName = "OnSelect";
			UIButtonMessage all = inven.btnReciveAll.GetComponent<UIButtonMessage>();
			all.target = inven.gameObject;
			all.functionName = "OnPresentReciveAll";
			foreach (string tab in tabs)
			{
				GameObject go = inven.plSubTap.transform.FindChild(tab).gameObject;
				UICheckbox check = go.GetComponent<UICheckbox>();
				check.radioButtonRoot = inven.plSubTap.transform;
				check.functionName = null;
				UIButtonMessage msg = go.GetComponent<UIButtonMessage>();
				msg.target = inven.gameObject;
				msg.functionName = tab;
			}
		};
		Host.Inactive.Add("UIFcmItem.sprSelect");
		// The player list an item is used on, and the card of the player in the question that follows.
		Host.Setup["PopupLineUpPlayer"] = c =>
		{
			PopupLineUpPlayer list = (PopupLineUpPlayer)c;
			list._goResLineUpPlayerList = Prefab(list._goResLineUpPlayerList, "UIFcmLineupPlayerList");
		};
		// A reusing scroll list keeps no children of its own (its Start clears them): its panel and grid sit beside it.
		Host.Setup["UIReuseScrollControl"] = c =>
		{
			UIReuseScrollControl scroll = (UIReuseScrollControl)c;
			foreach (Component part in new Component[] { scroll._panelView, scroll._panelDraggable, scroll._grid })
				part.transform.parent = scroll.transform.parent;
		};
		Host.Wiring["PopupAlramPic._goResImgObject"] = 1;
		Host.Setup["PopupAlramPic"] = c =>
		{
			PopupAlramPic pic = (PopupAlramPic)c;
			pic._goResImgObject[0] = Prefab(pic._goResImgObject[0], "UIFcmTeamSmallCard");
		};
		// The result popups show what the item gave when their effect's last tween ends.
		Host.Setup["PopupInvenPlayer"] = c => EffectEnds(((PopupInvenPlayer)c).goEffect, c.gameObject);
		Host.Setup["PopupInvenSingleItem"] = c => EffectEnds(((PopupInvenSingleItem)c).goEffect, c.gameObject);
		Host.Setup["PopupInvenPackage"] = c =>
		{
			PopupInvenPackage package = (PopupInvenPackage)c;
			package.goResItem = Prefab(package.goResItem, "UIFcmItem");
		};
	}

	static void EffectEnds(GameObject effect, GameObject popup)
	{
		TweenAlpha tween = effect.transform.FindChild("sprite_bg_back").GetComponent<TweenAlpha>();
		tween.eventReceiver = popup;
		tween.callWhenFinished = "OnEffectFinish";
	}
}
