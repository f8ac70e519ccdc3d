// Stand-in for the tactics scene file: its tabs and squads, the pitches, the strategy checks, the key-player slots, the bottom bars and row prefabs.
using UnityEngine;

public static partial class Scenes
{
	// A child of a scene object, made on first look-up.
	static GameObject Child(Component parent, string name)
	{
		return parent.transform.FindChild(name).gameObject;
	}

	// A bar that slides in from below the screen when shown.
	static void SlideIn(GameObject bar)
	{
		TweenPosition tp = bar.GetComponent<TweenPosition>();
		tp.from = new Vector3(0f, -150f, 0f);
		tp.duration = 0.2f;
		tp.enabled = false;
	}

	static void RegisterTactics()
	{
		// The team, player and assign tabs (tab_01..03): each shows its panel, sends OnShowTab and
		// plays the panel's fade, which tells the scene its loading is over. Squads tab_A..C send
		// eventTactics; the attack and defence buttons btn_01 and btn_02 eventAttDef.
		Host.Wiring["Home_Tactics.aCBLineup"] = new[] { "tab_A", "tab_B", "tab_C" };
		Host.Inactive.Add("Home_Tactics.goTopButtonAttDef");
		Host.Setup["Home_Tactics"] = c =>
		{
			Home_Tactics s = (Home_Tactics)c;
			Object.DestroyImmediate(s._scTacticsTeam.gameObject);
			Object.DestroyImmediate(s._scTacticsPlayer.gameObject);
			Object.DestroyImmediate(s._scTacticsAssign.gameObject);
			s._scTacticsTeam = s.mTT;
			s._scTacticsPlayer = s.mTP;
			s._scTacticsAssign = s.mTA;
			MonoBehaviour[] panels = { s.mTT, s.mTP, s.mTA };
			for (int i = 0; i < 3; i++)
			{
				GameObject tab = Child(s.goLineUpTap.transform, "tab_0" + (i + 1));
				tab.GetComponent<UICheckbox>();
				Tab(tab, s.goLineUpTap.transform, panels[i].gameObject, s.gameObject, "OnShowTab").startsChecked = i == 0;
				UIButtonTween fade = tab.GetComponent<UIButtonTween>();
				fade.tweenTarget = panels[i].gameObject;
				fade.resetOnPlay = true;
				fade.eventReceiver = s.gameObject;
				fade.callWhenFinished = "OnSceneLoadComplete";
				TweenAlpha alpha = panels[i].GetComponent<TweenAlpha>();
				alpha.from = 0f;
				alpha.duration = 0.2f;
				alpha.enabled = false;
				if (i > 0)
					panels[i].gameObject.SetActive(false);
			}
			for (int i = 0; i < 3; i++)
				Tab(s.aCBLineup[i].gameObject, s.transform, null, s.gameObject, "eventTactics").startsChecked = i == 0;
			Button(Child(s.goTopButtonAttDef.transform, "btn_01"), s.gameObject, "eventAttDef");
			Button(Child(s.goTopButtonAttDef.transform, "btn_02"), s.gameObject, "eventAttDef");
			SlideIn(s.goBottomButton);
			SlideIn(s.goBottomButtonPick);
		};

		// The team tab: the pitch (five places a line, left to right, and the keeper's), the chosen
		// strategies' marks and the button that opens the choice (pl_view), the six attack and six
		// defence strategies (pl_select/pl_att/check_att_01.., pl_def/check_def_01..).
		string[] lines = { "FW", "AM", "MF", "DM", "DF" };
		foreach (string line in lines)
			Host.Wiring["Tactics_Team._arrtrFormation" + line] = new[] { line + "0", line + "1", line + "2", line + "3", line + "4" };
		Host.Wiring["Tactics_Team.aSprAtt"] = Host.Wiring["Tactics_Player.aSprAtt"] = new[] { "att_01", "att_02", "att_03", "att_04", "att_05", "att_06" };
		Host.Wiring["Tactics_Team.aSprDef"] = Host.Wiring["Tactics_Player.aSprDef"] = new[] { "def_01", "def_02", "def_03", "def_04", "def_05", "def_06" };
		Host.Wiring["Tactics_Team.goPanel"] = new[] { "pl_view", "pl_select" };
		Host.Inactive.Add("Tactics_Team._goCaptainWarning");
		Host.Setup["Tactics_Team"] = c =>
		{
			Tactics_Team t = (Tactics_Team)c;
			t.goCard = Prefab(t.goCard, "UIFcmLineUpSmallCard");
			for (int i = 0; i < t.aSprAtt.Length; i++)
			{
				t.aSprAtt[i].transform.parent = t.aSprDef[i].transform.parent = t.goPanel[0].transform;
				t.aSprAtt[i].gameObject.SetActive(false);
				t.aSprDef[i].gameObject.SetActive(false);
			}
			Button(Child(t.goPanel[0].transform, "btn_tactics"), t.gameObject, "OnTacticsShowSelect");
			foreach (string side in new[] { "att", "def" })
			{
				Transform pl = Child(t.goPanel[1].transform, "pl_" + side).transform;
				SlideIn(pl.gameObject);
				for (int i = 1; i <= 6; i++)
					Tab(Child(pl, "check_" + side + "_0" + i), pl, null, t.gameObject, "OnSelectTactics");
			}
			t.goPanel[1].SetActive(false);
		};

		// The player tab: the pitch of 25 places (pos01 is the left forward, pos25 the right
		// defender) and the keeper's (pl_lineup), the reference places over it (ref_01..25), and
		// the chosen player's row with his tactics (pl_tactics).
		string[] places = new string[26], refs = new string[25];
		for (int i = 0; i < 25; i++)
		{
			places[i] = "pos" + (i + 1).ToString("00");
			refs[i] = "ref_" + (i + 1).ToString("00");
		}
		places[25] = "posGK";
		Host.Wiring["Tactics_Player.goPosition"] = places;
		Host.Wiring["Tactics_Player.goTap"] = new[] { "pl_lineup", "pl_tactics" };
		Host.Inactive.Add("Tactics_Player.goPositionGroup");
		Host.Inactive.Add("Tactics_Player._goCaptainWarning");
		Host.Setup["Tactics_Player"] = c =>
		{
			Tactics_Player p = (Tactics_Player)c;
			p.goCard = Prefab(p.goCard, "UIFcmLineUpSmallCard");
			p.goTacticsBar = Prefab(p.goTacticsBar, "UITacticsPersonalTactics");
			foreach (Transform place in p.goPosition)
				place.parent = p.goTap[0].transform;
			foreach (string name in refs)
			{
				GameObject at = Child(p.goPositionGroup.transform, name);
				at.GetComponent<UIImageButton>();
				Button(at, p.gameObject, "OnClickRefPos");
			}
			p.lpPlayer.transform.parent = p.goGrid.transform.parent = p.goTap[1].transform;
		};

		// The assign tab: a slot for each key player (the captain, who may be a keeper, then the
		// penalty, free-kick and corner takers), each with its title, the player's row (a touch
		// picks another), the empty button (btnOff, picks one) and btnDel.
		int[] titles = { 2162, 2163, 2164, 2165, 2166 };
		Host.Wiring["Tactics_Assign.apPlayer"] = Host.Wiring["Tactics_Assign.abtnOff"] = Host.Wiring["Tactics_Assign.abtnDel"] = titles.Length;
		Host.Inactive.Add("Tactics_Assign._goCaptainWarning");
		Host.Setup["Tactics_Assign"] = c =>
		{
			Tactics_Assign a = (Tactics_Assign)c;
			for (int i = 0; i < titles.Length; i++)
			{
				// The empty button carries only its image and message (OnSelect looks for a row on it).
				Object.DestroyImmediate(a.abtnOff[i].gameObject);
				a.abtnOff[i] = new GameObject("btnOff").AddComponent<UIImageButton>();
				a.abtnOff[i].gameObject.AddComponent<UIButtonMessage>();
				Transform slot = Child(a, "slot_0" + (i + 1)).transform;
				Child(slot, "lb_titleText").GetComponent<UILabel>().StringID = titles[i];
				Component[] parts = { a.apPlayer[i], a.abtnOff[i], a.abtnDel[i] };
				string[] names = { "player", "btnOff", "btnDel" };
				for (int j = 0; j < 3; j++)
				{
					parts[j].transform.parent = slot;
					parts[j].name = names[j];
					Button(parts[j].gameObject, a.gameObject, j < 2 ? "OnSelect" : "OnDelete");
				}
			}
		};
	}
}
