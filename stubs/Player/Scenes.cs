// Stand-in for the host program's scene files: the scene table (build index, name, root class) and the wiring a scene would give.
using System;
using System.Linq;
using AnimationOrTween;
using UnityEngine;

public static partial class Scenes
{
	public static void Register()
	{
		string[] roots = { "Intro_Logo", "Intro_Patch", "Intro_Login", "Home_Home", "Home_Tactics", "Home_TeamManagement",
			"Home_League", "Home_CustomLeague", "Home_ShoppingCenter", "Home_Inventory", "Home_News", "Create_Team", "LiveMatch" };
		for (int i = 0; i < roots.Length; i++)
			Host.AddScene(i, roots[i], roots[i]);
		Host.CommonObjects.AddRange(new[] { "PopupManager", "Toast", "Root" });

		// PopupManager: one inactive window per PopupType, named after it, and the names of its buttons.
		Host.Wiring["PopupManager._arrgoPopup"] = Enum.GetNames(typeof(PopupManager.PopupType)).Where(n => n != "__NOPOPUP__").ToArray();
		Host.Inactive.Add("PopupManager._arrgoPopup");
		Host.Wiring["PopupManager._arrstrSearchMenuBtn"] = new[] { "btn_menu01", "btn_menu02", "btn_menu03", "btn_menu04", "btn_menu05" };
		Host.Wiring["PopupManager._strSearchLabelTitle"] = "lb_title";
		Host.Wiring["PopupManager._strSearchBtnOk"] = "btn_OK";
		Host.Wiring["PopupManager._strSearchBtnCancel"] = "btn_Cancel";
		Host.Wiring["PopupManager._strSearchBtnSub"] = "btn_Sub";
		Host.Wiring["PopupManager._strSearchBtnX"] = "btn_X";
		Host.Inactive.Add("PopupManager._goSceneLoading");
		Host.Inactive.Add("PopupManager._goReqLoading");
		// A window's OK, Cancel, Sub, X and menu buttons play its tweens back and then hide it (the daily reward's
		// menu buttons close it by its own code).
		Host.Setup["PopupManager"] = c =>
		{
			PopupManager manager = (PopupManager)c;
			foreach (GameObject window in manager._arrgoPopup)
				foreach (string name in new[] { "btn_OK", "btn_Cancel", "btn_Sub", "btn_X" }
					.Concat(window.name == "_HOME_DAILY" ? new string[0] : manager._arrstrSearchMenuBtn))
					Closes(window, name);
		};

		// The login server list: its row prefab.
		Host.Setup["PopupServerList"] = c =>
		{
			PopupServerList list = (PopupServerList)c;
			list.goResServerItem = Prefab(list.goResServerItem, "UIFcmServerItem");
		};

		// Home: the next-match panel shows until a reply picks another; the tutorial prefab has a page per TutorialType.
		Host.Inactive.Add("Home_Home._trPrepareMatch");
		Host.Inactive.Add("Home_Home._trCreateRookieMatch");
		Host.Wiring["TutorialManager._arrgoTutorial"] = Enum.GetNames(typeof(TutorialManager.TutorialType)).Where(n => n != "_INIT").ToArray();
		Host.Inactive.Add("TutorialManager._arrgoTutorial");
		Host.Inactive.Add("TutorialManager._goClose");

		// The patch scene's progress bar.
		Host.Setup["Intro_Patch"] = c => c.transform.FindChild("PatchProgress").GetComponent<PatchProgress>();

		// The login scene: the nation tabs (Asia, Japan, Korea), the SEA nations and what only Japan shows.
		Host.Wiring["Intro_Login._arrtrTabNationLogin"] = 3;
		Host.Wiring["Intro_Login._arrstrBrisavioNation"] = new[] { "Thailand", "SEA Player ID", "Vietnam", "DZO ID" };
		Host.Wiring["Intro_Login._arrgoJapanActive"] = 2;
		Host.Inactive.Add("Intro_Login._arrgoJapanActive");

		CreateTeam();
		RegisterWeb();
		RegisterLeague();
		RegisterShop();
		Home();
		RegisterNews();
		RegisterLive();
		RegisterRanking();
		RegisterTeamManagement();
		RegisterTactics();
		RegisterTraining();
	}

	// Adds to what a type's setup already does.
	static void Also(string type, Action<Component> setup)
	{
		Action<Component> before;
		Host.Setup.TryGetValue(type, out before);
		Host.Setup[type] = c => { if (before != null) before(c); setup(c); };
	}

	// The window's button plays the window's tweens back and then hides it.
	static void Closes(GameObject window, string button)
	{
		UIButtonTween close = window.transform.FindChild(button).GetComponent<UIButtonTween>();
		close.tweenTarget = window;
		close.playDirection = Direction.Reverse;
		close.disableWhenFinished = DisableCondition.DisableAfterReverse;
	}

	// A prefab in place of the child the scene made for the field.
	static GameObject Prefab(GameObject child, string name)
	{
		UnityEngine.Object.DestroyImmediate(child);
		return (GameObject)Resources.Load(name);
	}
}
