// Stand-in for the team management scene file and its popups: tabs, the pitch, row prefabs and the buttons a designer links.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	// A tab: a checkbox of a radio group that shows its panel while checked and sends fn to target.
	static UICheckbox Tab(GameObject go, Transform group, GameObject panel, GameObject target, string fn)
	{
		Button(go, target, fn);
		UICheckbox cb = go.GetComponent<UICheckbox>();
		cb.radioButtonRoot = group;
		if (panel != null)
			go.AddComponent<UICheckboxControlledObject>().target = panel;
		return cb;
	}

	static void RegisterTeamManagement()
	{
		// The four tabs: each checkbox shows its panel and tells the scene which tab is on.
		Host.Setup["Home_TeamManagement"] = c =>
		{
			Home_TeamManagement s = (Home_TeamManagement)c;
			Tab(s._checkLineUp.gameObject, s.transform, s._scTeamManagementLineUp.gameObject, s.gameObject, "eventClickLineUp");
			Tab(s._checkPlayers.gameObject, s.transform, s._scTeamManagementPlayers.gameObject, s.gameObject, "eventClickPlayers");
			Tab(s._checkTraining.gameObject, s.transform, s._scTeamManagementTraining.gameObject, s.gameObject, "eventClickTraining");
			Tab(s._checkTeamColor.gameObject, s.transform, s._scTeamMangementTeamColor.gameObject, s.gameObject, "eventClickLineTeamColor");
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
				GameObject tab = g.transform.FindChild("tab" + abc[i]).gameObject;
				Tab(tab, g.transform, null, g.gameObject, "eventTactics" + abc[i]).startsChecked = i == 0;
				g._arrgoTacticsTabLink[i] = new UIDataClassGroup.TabLink { _goTab = tab };
				if (i == 0)
					continue;
				g._arrgoTacticsTabLink[i]._goPlusBtn = g.transform.FindChild("plus" + abc[i]).gameObject;
				Button(g._arrgoTacticsTabLink[i]._goPlusBtn, g.gameObject, "eventPlusTab" + abc[i]);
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
			t.goRefTCList = Prefab(t.goRefTCList, "UIFcmTeamColorList");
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
			l._goResLineUpPlayerCard = Prefab(l._goResLineUpPlayerCard, "UIFcmLineUpSmallCard");
		};
		Host.Inactive.Add("UIFcmLineUpSmallCard._scLineUpToolTip");
		Host.Inactive.Add("UIFcmLineUpSmallCard._scTacticsToolTip");

		// The player list popup: its row prefab, a list long enough for a squad, and OK writes the
		// swaps back before the line-up redraws; it closes with a short tween.
		Host.Setup["PopupLineUpPlayer"] = c =>
		{
			PopupLineUpPlayer p = (PopupLineUpPlayer)c;
			p._goResLineUpPlayerList = Prefab(p._goResLineUpPlayerList, "UIFcmLineupPlayerList");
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
			p._goResPlayerCheckBoxList = Prefab(p._goResPlayerCheckBoxList, "UIFcmPlayersPlayerList");
			p._goResPlayerPic = Prefab(p._goResPlayerPic, "UIFcmTeamSmallCard");
			ListSize(p._scPlayerScrollControl);
			Button(p._activeBtnPlayerManage.gameObject, p.gameObject, "eventClickAction");
		};

		// Several players at once: ten places for their cards and the six actions.
		Host.Wiring["PopupPlayersMultiSelect.arrtrSlots"] = 10;
		Host.Wiring["PopupPlayersMultiSelect.arrcheckBtn"] = new[] { "chkMajor", "chkMinor", "chk3rd", "chkEtc", "chkRelease", "chkRenewal" };
		Host.Setup["PopupPlayersMultiSelect"] = c =>
		{
			PopupPlayersMultiSelect p = (PopupPlayersMultiSelect)c;
			p.goResPlayerSmallCard = Prefab(p.goResPlayerSmallCard, "UIFcmTeamSmallCard");
			string[] fn = { "eventClickMajor", "eventClickMinor", "eventClick3rd", "eventClickEtc", "eventClickRelease", "eventClickRenewal" };
			for (int i = 0; i < fn.Length; i++)
				Button(p.arrcheckBtn[i].gameObject, p.gameObject, fn[i]);
			Button(p.transform.FindChild("btnApply").gameObject, p.gameObject, "eventProcess");
		};

		// The player popup (the create team wizard's too): its four tabs (base, ability, team colour,
		// compare) under pl_subtap, each showing its page.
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
				Tab(tab, tabs, panels[i].gameObject, p.gameObject, "OnSetChangeTap").startsChecked = i == 0;
				if (i > 0)
					panels[i].gameObject.SetActive(false);
			}
			PopupPlayerInfoAbility ab = p._scPopupPlayerInfoAbility;
			ab._chkLineUpStatBase.name = "stat01";
			foreach (GameObject stat in new[] { ab._chkLineUpStatBase }.Concat(ab._chkLineUpStatBouns))
				Button(stat, p.gameObject, "OnSetTeamColorBouns");
			p._scPopupPlayerInfoTeamColor.goList = Prefab(p._scPopupPlayerInfoTeamColor.goList, "UIFcmTeamColorList");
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
			b._goResPlayerSmallCard = Prefab(b._goResPlayerSmallCard, "UIFcmTeamSmallCard");
			Button(b._btnRenew.gameObject, c.gameObject, "eventClickRenewContract");
			Button(b._btnChange.gameObject, c.gameObject, "eventClickChangeNation");
		};
	}

	// A reuse list that shows 30 rows at once.
	static void ListSize(UIReuseScrollControl list)
	{
		list._panelView.clipRange = new Vector4(0f, 0f, 600f, 3000f);
		list._grid.cellHeight = 100f;
	}
}
