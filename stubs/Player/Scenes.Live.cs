// Stand-in for the live match scene's file (scene 12): its tabs, buttons, row prefabs and the sizes of its arrays.
using UnityEngine;

public static partial class Scenes
{
	static void RegisterLive()
	{
		// LiveMatch: both teams' names and emblems, the tabs (commentary, info, line-ups) that show
		// their page and tell the scene, and the exit button.
		Host.Wiring["LiveMatch.trEmblem"] = new[] { "emblem0", "emblem1" };
		Host.Wiring["LiveMatch.lbTeamName"] = new[] { "lbTeamName0", "lbTeamName1" };
		Host.Inactive.Add("LiveMatch.m_LMI");
		Host.Inactive.Add("LiveMatch.m_LML");
		Host.Setup["LiveMatch"] = c =>
		{
			LiveMatch live = (LiveMatch)c;
			live.goEmblem = Prefab(live.goEmblem, "testEdit");
			Transform tabs = live.transform.FindChild("pl_tab");
			string[] names = { "tab_01", "tab_02", "tab_03" };
			GameObject[] pages = { live.m_LMB.gameObject, live.m_LMI.gameObject, live.m_LML.gameObject };
			for (int i = 0; i < 3; i++)
			{
				GameObject tab = tabs.FindChild(names[i]).gameObject;
				UICheckbox box = tab.GetComponent<UICheckbox>();
				box.radioButtonRoot = tabs;
				box.startsChecked = i == 0;
				tab.GetComponent<UICheckboxControlledObject>().target = pages[i];
				Button(tab, live.gameObject, "OnShowTab");
			}
			Button(live.transform.FindChild("btn_exit").gameObject, live.gameObject, "OnExit");
		};

		// The commentary: one line prefab for either side, a goal line (with its scorer's card) and the end of a half.
		Host.Setup["LiveMatchBroadcast"] = c =>
		{
			LiveMatchBroadcast lmb = (LiveMatchBroadcast)c;
			GameObject line = (GameObject)Resources.Load("UIMatchMentList");
			lmb.refBlue = new[] { line, line };
			lmb.refRed = new[] { line, line };
			lmb.refEnd = Prefab(lmb.refEnd, "UIMatchMentList");
		};
		Host.Wiring["UIMatchMentList.sprEndKind"] = new[] { "sprHalfTime", "sprFullTime" };
		Host.Setup["UIMatchMentList"] = c => ((UIMatchMentList)c).goCard = Prefab(((UIMatchMentList)c).goCard, "UIFcmTeamSmallCard");

		// The info tab: nine figures a side (shots, on target, possession, corners, free kicks, fouls,
		// passes, passes made, yellow cards) and the goal rows.
		string[] figures = { "shots", "onTarget", "possession", "corners", "freeKicks", "fouls", "passes", "passesMade", "yellowCards" };
		Host.Wiring["LiveMatchInfo.lbLeftInfo"] = System.Array.ConvertAll(figures, f => f + "0");
		Host.Wiring["LiveMatchInfo.lbRightInfo"] = System.Array.ConvertAll(figures, f => f + "1");

		// The line-up tab: the places of each line, the two team buttons and the player card prefab.
		foreach (string line in new[] { "FW", "AM", "MF", "DM", "DF" })
			Host.Wiring["LiveMatchLineup._arrtrFormation" + line] = new[] { line + "0", line + "1", line + "2", line + "3", line + "4" };
		Host.Wiring["LiveMatchLineup.goCheckTeam"] = new[] { "team0", "team1" };
		Host.Wiring["LiveMatchLineup.lbTeamName"] = new[] { "lbTeamName0", "lbTeamName1" };
		Host.Setup["LiveMatchLineup"] = c =>
		{
			LiveMatchLineup lml = (LiveMatchLineup)c;
			lml.goCard = Prefab(lml.goCard, "UIFcmTeamSmallCard");
			foreach (GameObject team in lml.goCheckTeam)
			{
				UICheckbox box = team.GetComponent<UICheckbox>();
				box.radioButtonRoot = lml.transform;
				box.startsChecked = team == lml.goCheckTeam[0];
				Button(team, lml.gameObject, "OnChangeTeam");
			}
		};
	}
}
