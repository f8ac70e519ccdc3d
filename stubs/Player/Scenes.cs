// Stand-in for the host program's scene files: the scene table (build index, name, root class) and the wiring a scene would give.
using System;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		string[] roots = { "Intro_Logo", "Intro_Patch", "Intro_Login", "Home_Home", "Home_Tactics", "Home_TeamManagement",
			"Home_League", "Home_CustomLeague", "Home_ShoppingCenter", "Home_Inventory", "Home_News", "Create_Team", "LiveMatch" };
		for (int i = 0; i < roots.Length; i++)
			Host.AddScene(i, roots[i], roots[i]);
		Host.CommonObjects.AddRange(new[] { "PopupManager", "Toast", "Root" });
		Host.Wiring["Intro_Login._arrtrTabNationLogin"] = 3;
	}
}
