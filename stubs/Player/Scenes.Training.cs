// Stand-in for the training and team colour tabs of the team management scene file and their popups: slots, prefabs, tabs and the buttons a designer links.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	// A place of a training slot (programme, item or player): a touch sends fn to the slot; its
	// lock, open, target (what is put there) and training marks.
	static UIFcmTrainingGroupList.TrainingSlot Place(UIFcmTrainingGroupList g, string name, string fn)
	{
		Transform place = g.transform.FindChild(name);
		Button(place.gameObject, g.gameObject, fn);
		return new UIFcmTrainingGroupList.TrainingSlot { _trParent = place, _trLock = place.FindChild("lock"), _trOpen = place.FindChild("open"),
			_trTarget = place.FindChild("target"), _trTraining = place.FindChild("training") };
	}

	static void RegisterTraining()
	{
		Also("Home_TeamManagement", c => ((Home_TeamManagement)c)._goTrainingCard = Prefab(((Home_TeamManagement)c)._goTrainingCard, "UIFcmBaseItem"));

		// The training tab: the player card and item prefabs, the apply button; a slot's places (the
		// players' named 03 to 07, as eventClickPlayer reads them) and buttons (the state's label on its own).
		Host.Setup["TeamManagementTraining"] = c =>
		{
			TeamManagementTraining t = (TeamManagementTraining)c;
			t.goCard = Prefab(t.goCard, "UIFcmLineUpSmallCard");
			t._goTrainingItemSubCard = Prefab(t._goTrainingItemSubCard, "UIFcmBaseItemEx");
			Button(t.transform.FindChild("btnApply").gameObject, t.gameObject, "OnApply");
		};
		Host.Setup["UIFcmTrainingGroupList"] = c =>
		{
			UIFcmTrainingGroupList g = (UIFcmTrainingGroupList)c;
			g._slotTraining = Place(g, "programme", "eventClickTraining");
			g._slotItem = Place(g, "item", "eventClickItem");
			g._arrslotPlayers = Enumerable.Range(3, 5).Select(i => Place(g, "player0" + i, "eventClickPlayer")).ToArray();
			g._lbTrainingState.transform.parent = g._btnTrainingStart.transform;
			Button(g._btnTrainingStart.gameObject, g.gameObject, "OnStateBtn");
			Button(g._btnTrainingDetail.gameObject, g.gameObject, "OnDetailSlot");
			Button(g._btnTrainingMinus.gameObject, g.gameObject, "eventClickDeleteSlot");
			Button(g._btnTrainingPlus.gameObject, g.gameObject, "eventClickExpandSlot");
		};

		// The programme popup (its window carries it): its three lists' tabs and the programme button prefab.
		Also("PopupManager", c => ((PopupManager)c)._arrgoPopup[(int)PopupManager.PopupType._TEAM_MANAGEMENT_TRANNING_USE_TRANNING_SELECT].GetComponent<PopupTrainingSelect>());
		Host.Wiring["PopupTrainingSelect._arrcheckTrainingSelect"] = new[] { "tabAbility", "tabExpert", "tabChild" };
		Host.Setup["PopupTrainingSelect"] = c =>
		{
			PopupTrainingSelect p = (PopupTrainingSelect)c;
			p._goCheckTrainingSelectBtn = Prefab(p._goCheckTrainingSelectBtn, "UIClickIndex");
			string[] fn = { "eventClickAbility", "eventClickExpert", "eventClickChild" };
			for (int i = 0; i < 3; i++)
				Tab(p._arrcheckTrainingSelect[i].gameObject, p.transform, null, p.gameObject, fn[i]);
		};
		Host.Setup["PopupTrainingItemSelect"] = c => ((PopupTrainingItemSelect)c)._goResTrainingItem = Prefab(((PopupTrainingItemSelect)c)._goResTrainingItem, "UIFcmTrainingItem");

		// The player popup: its row prefab, a list long enough for a team and the five grade tabs.
		Host.Setup["PopupTrainingPlayerList"] = c =>
		{
			PopupTrainingPlayerList p = (PopupTrainingPlayerList)c;
			p.goPlayerList = Prefab(p.goPlayerList, "UIFcmLineupPlayerList");
			ListSize(p._scScrollTrainingPlayer);
			Transform tabs = p.transform.FindChild("pl_subtap");
			for (int i = 1; i <= 5; i++)
				Tab(tabs.FindChild("tab0" + i).gameObject, tabs, null, p.gameObject, "OnSelectGrade");
		};
		Host.Wiring["PopupTrainingConfirm._arrtrPlayers"] = 5;
		Host.Wiring["PopupTrainingResult.uiTRSlot"] = 5;
		Host.Wiring["PopupTrainingResult.goRefResult"] = new[] { "resultAbility", "resultPosition" };
		Host.Setup["PopupTrainingResult"] = c => ((PopupTrainingResult)c).goRefCard = Prefab(((PopupTrainingResult)c).goRefCard, "UIFcmTeamSmallCard");

		// Team colours: show all or only the usable, apply, a colour's detail and its players' cards.
		Also("TeamManagementTC", c =>
		{
			TeamManagementTC t = (TeamManagementTC)c;
			Button(t.btnPlus.gameObject, t.gameObject, "OnToggle");
			Button(t.btnMinus.gameObject, t.gameObject, "OnToggle");
			Button(t.transform.FindChild("btnApply").gameObject, t.gameObject, "OnApply");
		});
		Host.Setup["UIFcmTeamColorList"] = c => Button(((UIFcmTeamColorList)c).btnDetail.gameObject, c.gameObject, "OnShowDetail");
		Host.Setup["PopupTeamColorInfo"] = c => ((PopupTeamColorInfo)c).goPlayer = Prefab(((PopupTeamColorInfo)c).goPlayer, "UIFcmTeamSmallCard");
	}
}
