// Stand-in for the host program's scene files: the wiring of Home's popups (daily reward, received item or player, team info, tutorials).
using System;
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

	static void Home()
	{
		// Each popup window, while open, puts the block panel behind it and is listed as open
		// (Escape closes the last one listed).
		Also("PopupManager", c =>
		{
			GameObject block = c.transform.FindChild("BlockPanel").gameObject;
			block.tag = "BlockPanel";
			block.SetActive(false);
			foreach (GameObject window in ((PopupManager)c)._arrgoPopup)
				window.GetComponent<EventTweenUIPanelActiveState>()._arrgoActiveState = new[] { block };
		});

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

		// Team info: four tabs (radio checkboxes that show their page and send ChangePage), the
		// pitch's anchors, the row and card prefabs, the history list.
		foreach (string line in new[] { "FW", "AM", "MF", "DM", "DF" })
			Host.Wiring["TeamInfoPopupMgr._arrtrFormation" + line] = 5;
		Host.Wiring["TeamInfoPopupMgr.atexTeamColor"] = 2;
		Host.Setup["TeamInfoPopupMgr"] = c =>
		{
			TeamInfoPopupMgr info = (TeamInfoPopupMgr)c;
			string[] tabs = { "Info", "Players", "Schedule", "History" };
			Transform subtap = c.transform.FindChild("pl_subtap");
			for (int i = 0; i < tabs.Length; i++)
			{
				Button(c.gameObject, "pl_subtap/tab_0" + (i + 1), "ChangePage");
				Transform tab = subtap.FindChild("tab_0" + (i + 1));
				tab.GetComponent<UILabel>().text = tabs[i];
				tab.GetComponent<UICheckbox>().radioButtonRoot = subtap;
				GameObject page = c.transform.FindChild("pl_Info0" + (i + 1)).gameObject;
				page.SetActive(false);
				tab.GetComponent<UICheckboxControlledObject>().target = page;
			}
			// Each page holds its own parts.
			foreach (Transform[] line in new[] { info._arrtrFormationFW, info._arrtrFormationAM, info._arrtrFormationMF, info._arrtrFormationDM, info._arrtrFormationDF })
				foreach (Transform anchor in line)
					anchor.parent = c.transform.FindChild("pl_Info02");
			info._trFormationGK.parent = info.atexTeamColor[0].transform.parent = info.atexTeamColor[1].transform.parent = c.transform.FindChild("pl_Info02");
			info._trEmblem.parent = c.transform.FindChild("pl_Info01");
			info.gridSchedule.transform.parent = info.lbFilter.transform.parent = c.transform.FindChild("pl_Info03");
			info._scHistoryScrollControl.transform.parent = c.transform.FindChild("pl_Info04");
			c.transform.FindChild("pl_Info04/check_League").GetComponent<UICheckbox>().startsChecked = true;
			info._goResLineUpPlayerCard = (GameObject)Resources.Load("UIFcmTeamSmallCard");
			info._goResSchedule = (GameObject)Resources.Load("UIScheduleList_Popup");
			info._goResHistoryLeague = (GameObject)Resources.Load("UIHistoryLeague_popup");
			info._goResHistoryCup = (GameObject)Resources.Load("UIHistoryCup_popup");
			info._goResEmblem = (GameObject)Resources.Load("testEdit");
			// The history list's grid and clipping panel are the page's (the list clears its own children).
			Transform history = c.transform.FindChild("pl_Info04");
			info._scHistoryScrollControl._grid = history.FindChild("gridHistory").GetComponent<UIGrid>();
			info._scHistoryScrollControl._grid.cellHeight = 40f;
			info._scHistoryScrollControl._panelView = history.GetComponent<UIPanel>();
			info._scHistoryScrollControl._panelView.clipRange = new Vector4(0f, 0f, 600f, 400f);
			info._scHistoryScrollControl._panelDraggable = history.GetComponent<UIDraggablePanel>();
		};
		// The emblem prefab draws on its renderer's material.
		Host.Setup["testEdit"] = c => c.renderer.material = new Material();
		// A tutorial's close button.
		Host.Setup["TutorialManager"] = c =>
		{
			UIButtonMessage close = ((TutorialManager)c)._goClose.GetComponent<UIButtonMessage>();
			close.target = c.gameObject;
			close.functionName = "eventClickClose";
		};
	}
}
