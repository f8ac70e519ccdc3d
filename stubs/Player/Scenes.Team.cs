// Stand-in for the team management scene file and its popups: tabs, the pitch, row prefabs and the buttons a designer links.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	// A button whose click sends fn to target (NGUI's UIButtonMessage as the Inspector sets it).
	static GameObject Button(GameObject go, GameObject target, string fn)
	{
		UIButtonMessage m = go.AddComponent<UIButtonMessage>();
		m.target = target;
		m.functionName = fn;
		return go;
	}

	// A tab: a checkbox of a radio group that shows its panel while checked.
	static UICheckbox Tab(GameObject go, Transform group, GameObject panel)
	{
		UICheckbox cb = go.GetComponent<UICheckbox>();
		cb.radioButtonRoot = group;
		if (panel != null)
			go.AddComponent<UICheckboxControlledObject>().target = panel;
		return cb;
	}

	static void Prefab(ref GameObject field, string name)
	{
		Object.DestroyImmediate(field);
		field = (GameObject)Resources.Load(name);
	}

	static void RegisterTeamManagement()
	{
		// The four tabs: each checkbox shows its panel and tells the scene which tab is on.
		Host.Setup["Home_TeamManagement"] = c =>
		{
			Home_TeamManagement s = (Home_TeamManagement)c;
			Tab(Button(s._checkLineUp.gameObject, s.gameObject, "eventClickLineUp"), s.transform, s._scTeamManagementLineUp.gameObject);
			Tab(Button(s._checkPlayers.gameObject, s.gameObject, "eventClickPlayers"), s.transform, s._scTeamManagementPlayers.gameObject);
			Tab(Button(s._checkTraining.gameObject, s.gameObject, "eventClickTraining"), s.transform, s._scTeamManagementTraining.gameObject);
			Tab(Button(s._checkTeamColor.gameObject, s.gameObject, "eventClickLineTeamColor"), s.transform, s._scTeamMangementTeamColor.gameObject);
		};

		// Squads A, B and C: a tab each, the plus buttons of B and C, and their delete buttons.
		Host.Inactive.Add("UIABCTabsGroup._goDelTabBtnB");
		Host.Inactive.Add("UIABCTabsGroup._goDelTabBtnC");
		Host.Setup["UIABCTabsGroup"] = c =>
		{
			UIABCTabsGroup g = (UIABCTabsGroup)c;
			g._arrgoTacticsTabLink = new UIDataClassGroup.TabLink[3];
			string[] abc = { "A", "B", "C" };
			for (int i = 0; i < 3; i++)
			{
				GameObject tab = Button(g.transform.FindChild("tab" + abc[i]).gameObject, g.gameObject, "eventTactics" + abc[i]);
				Tab(tab, g.transform, null).startsChecked = i == 0;
				g._arrgoTacticsTabLink[i] = new UIDataClassGroup.TabLink { _goTab = tab };
				if (i > 0)
					g._arrgoTacticsTabLink[i]._goPlusBtn = Button(g.transform.FindChild("plus" + abc[i]).gameObject, g.gameObject, "eventPlusTab" + abc[i]);
			}
			Button(g._goDelTabBtnB, g.gameObject, "eventDeleteTabBtn");
			Button(g._goDelTabBtnC, g.gameObject, "eventDeleteTabBtnC");
		};

		// The team colour and training tabs' objects: the two colours worn, the colour list, six training slots.
		Host.Wiring["TeamManagementTC.atrEquipTeamColor"] = Host.Wiring["TeamManagementTC._arrgoTeamColorEffectLine"] = 2;
		Host.Wiring["TeamManagementTraining._arrscTrainingList"] = TeamManagementMGR.TR_LIST_MAX;
		Host.Setup["TeamManagementTC"] = c =>
		{
			TeamManagementTC t = (TeamManagementTC)c;
			Prefab(ref t.goRefTCList, "UIFcmTeamColorList");
			ListSize(t._scTeamColorScrollControl);
		};

		// The pitch: five places (left to right) on each line and the keeper's; on each place the
		// mark of the dragged player's fitness for it, which takes the drop. Scene objects as Unity
		// has them (a missing component is missing).
		Host.Wiring["TeamManagementLineUp.atexTeamColor"] = 2;
		Host.Setup["TeamManagementLineUp"] = c =>
		{
			TeamManagementLineUp l = (TeamManagementLineUp)c;
			string[] lines = { "FW", "AM", "MF", "DM", "DF" };
			Transform[][] places = new Transform[5][];
			for (int i = 0; i < 5; i++)
			{
				places[i] = new Transform[5];
				for (int j = 0; j < 5; j++)
					(places[i][j] = new GameObject(lines[i] + j).transform).parent = l.transform;
			}
			l._arrtrFormationFW = places[0];
			l._arrtrFormationAM = places[1];
			l._arrtrFormationMF = places[2];
			l._arrtrFormationDM = places[3];
			l._arrtrFormationDF = places[4];
			Object.DestroyImmediate(l._trFormationGK.gameObject);
			(l._trFormationGK = new GameObject("GK").transform).parent = l.transform;
			// In getExpertLineUpPosition's order: per line centre, centre-left, centre-right, left, right; then the keeper.
			int[] place = { 2, 1, 3, 0, 4 };
			l._arrspriteExpertPosition = new UISprite[26];
			for (int i = 0; i < 26; i++)
			{
				Transform at = i < 25 ? places[i / 5][place[i % 5]] : l._trFormationGK;
				GameObject mark = new GameObject("pos" + at.name);
				mark.transform.parent = at;
				l._arrspriteExpertPosition[i] = mark.AddComponent<UISprite>();
				mark.AddComponent<UIFcmEventLineUpTargetPosition>()._scTeamMamagementLineUp = l;
			}
			Prefab(ref l._goResLineUpPlayerCard, "UIFcmLineUpSmallCard");
		};
		Host.Inactive.Add("UIFcmLineUpSmallCard._scLineUpToolTip");
		Host.Inactive.Add("UIFcmLineUpSmallCard._scTacticsToolTip");

		// The player list popup: its row prefab, a list long enough for a squad, and OK writes the
		// swaps back before the line-up redraws; it closes with a short tween.
		Host.Setup["PopupLineUpPlayer"] = c =>
		{
			PopupLineUpPlayer p = (PopupLineUpPlayer)c;
			Prefab(ref p._goResLineUpPlayerList, "UIFcmLineupPlayerList");
			ListSize(p._scLineupPlayerScrollControl);
			Button(p.transform.FindChild("btn_OK").gameObject, p.gameObject, "eventUpdateFormation");
			p.gameObject.AddComponent<TweenScale>().duration = 0.1f;
		};
		Host.Setup["UIFcmLineupPlayerList"] = c =>
		{
			UIFcmLineupPlayerList r = (UIFcmLineupPlayerList)c;
			Button(r._btnChange.gameObject, r.gameObject, "eventClickSwap");
			Button(r._btnDetail.gameObject, r.gameObject, "eventClickDetail");
		};
		Host.Setup["UIFcmPlayersPlayerList"] = c => Button(((UIFcmPlayersPlayerList)c)._btnDetail.gameObject, c.gameObject, "eventClickPlayerDetail");

		// The roster: its row and card prefabs and a list long enough for a team.
		Host.Setup["TeamManagementPlayers"] = c =>
		{
			TeamManagementPlayers p = (TeamManagementPlayers)c;
			Prefab(ref p._goResPlayerCheckBoxList, "UIFcmPlayersPlayerList");
			Prefab(ref p._goResPlayerPic, "UIFcmTeamSmallCard");
			ListSize(p._scPlayerScrollControl);
			Button(p._activeBtnPlayerManage.gameObject, p.gameObject, "eventClickAction");
		};

		// Several players at once: ten places for their cards and the six actions.
		Host.Wiring["PopupPlayersMultiSelect.arrtrSlots"] = 10;
		Host.Wiring["PopupPlayersMultiSelect.arrcheckBtn"] = new[] { "chkMajor", "chkMinor", "chk3rd", "chkEtc", "chkRelease", "chkRenewal" };
		Host.Setup["PopupPlayersMultiSelect"] = c =>
		{
			PopupPlayersMultiSelect p = (PopupPlayersMultiSelect)c;
			Prefab(ref p.goResPlayerSmallCard, "UIFcmTeamSmallCard");
			string[] fn = { "eventClickMajor", "eventClickMinor", "eventClick3rd", "eventClickEtc", "eventClickRelease", "eventClickRenewal" };
			for (int i = 0; i < fn.Length; i++)
				Button(p.arrcheckBtn[i].gameObject, p.gameObject, fn[i]);
			Button(p.transform.FindChild("btnApply").gameObject, p.gameObject, "eventProcess");
		};

		// The player popup: its four tabs (base, ability, team colour, compare) under pl_subtap.
		Host.Wiring["PopupPlayerInfoBase._arrspritePosition"] = 16;
		Host.Wiring["PopupPlayerInfoAbility._albAtt"] = Host.Wiring["PopupPlayerInfoAbility._albTec"] = Host.Wiring["PopupPlayerInfoAbility._albMen"] = 4;
		Host.Wiring["PopupPlayerInfoAbility._albPhy"] = Host.Wiring["PopupPlayerInfoAbility._albDef"] = 4;
		foreach (string a in new[] { "Att", "Tec", "Men", "Phy", "Def" })
		{
			Host.Wiring["PopupPlayerInfoAbility._asd" + a] = Host.Wiring["PopupPlayerInfoAbility._asdLv" + a] = 4;
			Host.Wiring["PopupPlayerInfoCompare._alb" + a + "Cmp"] = Host.Wiring["PopupPlayerInfoCompare._asd" + a + "Cmp"] = 4;
		}
		Host.Wiring["PopupPlayerInfoAbility._albDefGK"] = Host.Wiring["PopupPlayerInfoAbility._asdExp"] = 5;
		Host.Wiring["PopupPlayerInfoAbility.abtnPlus"] = new[] { "plusAtt", "plusTec", "plusMen", "plusPhy", "plusDef" };
		Host.Wiring["PopupPlayerInfoAbility._chkLineUpStatBouns"] = new[] { "stat02", "stat03", "stat04" };
		Host.Wiring["PopupPlayerInfoCompare.aResPentagon"] = Host.Wiring["PopupPlayerInfoCompare.atrPentagon"] = 2;
		Host.Setup["PopupPlayerInfo"] = c =>
		{
			PopupPlayerInfo p = (PopupPlayerInfo)c;
			Transform tabs = p.transform.FindChild("pl_subtap");
			MonoBehaviour[] panels = { p._scPopupPlayerInfoBase, p._scPopupPlayerInfoAbility, p._scPopupPlayerInfoTeamColor, p._scPopPlayerInfoCompare };
			for (int i = 0; i < 4; i++)
			{
				GameObject tab = i < 3 ? tabs.FindChild("tab0" + (i + 1)).gameObject : p._checkCompare.gameObject;
				tab.transform.parent = tabs;
				tab.name = "tab0" + (i + 1);
				Tab(Button(tab, p.gameObject, "OnSetChangeTap"), tabs, panels[i].gameObject).startsChecked = i == 0;
				if (i > 0)
					panels[i].gameObject.SetActive(false);
			}
			PopupPlayerInfoAbility ab = p._scPopupPlayerInfoAbility;
			ab._chkLineUpStatBase.name = "stat01";
			foreach (GameObject stat in new[] { ab._chkLineUpStatBase }.Concat(ab._chkLineUpStatBouns))
				Button(stat, p.gameObject, "OnSetTeamColorBouns");
			Prefab(ref p._scPopupPlayerInfoTeamColor.goList, "UIFcmTeamColorList");
			Button(p._scPopPlayerInfoCompare.transform.FindChild("btnList").gameObject, p._scPopPlayerInfoCompare.gameObject, "OnListShow");
		};
		// Its ability tab (and the compare tab, which is one): a plus button a category.
		Host.Setup["PopupPlayerInfoAbility"] = c =>
		{
			foreach (UIImageButton plus in ((PopupPlayerInfoAbility)c).abtnPlus)
				Button(plus.gameObject, c.gameObject, "OnQueStatUP");
		};
		Host.Setup["PopupPlayerInfoCompare"] = Host.Setup["PopupPlayerInfoAbility"];
		// The ability pentagon's mesh: its centre (vertex 1) and five corners.
		Host.Setup["AbilPentagon"] = c =>
		{
			Vector3[] v = new Vector3[6];
			int[] corner = { 0, 2, 3, 4, 5 };
			for (int i = 0; i < 5; i++)
				v[corner[i]] = new Vector3(Mathf.Cos((90f - 72f * i) * Mathf.Deg2Rad), 0f, Mathf.Sin((90f - 72f * i) * Mathf.Deg2Rad));
			c.GetComponent<MeshFilter>().mesh.vertices = v;
		};
		Host.Setup["PopupPlayerInfoBase"] = c =>
		{
			PopupPlayerInfoBase b = (PopupPlayerInfoBase)c;
			Prefab(ref b._goResPlayerSmallCard, "UIFcmTeamSmallCard");
			Button(b._btnRenew.gameObject, c.gameObject, "eventClickRenewContract");
			Button(b._btnChange.gameObject, c.gameObject, "eventClickChangeNation");
		};
	}

	// A reuse list that shows 30 rows at once; its panel and grid beside it (it empties itself).
	static void ListSize(UIReuseScrollControl list)
	{
		foreach (Component part in new Component[] { list._panelView, list._panelDraggable, list._grid })
			part.transform.parent = list.transform.parent;
		list._panelView.clipRange = new Vector4(0f, 0f, 600f, 3000f);
		list._grid.cellHeight = 100f;
	}
}
