// Stand-in for the league screen's scene file and its popups: row prefabs, day tabs, tab buttons and the sizes of their arrays.
using UnityEngine;

public static partial class Scenes
{
	// A button's UIButtonMessage as the Inspector sets it (no target: the button's own object).
	static void Button(GameObject button, GameObject target, string function)
	{
		UIButtonMessage message = button.GetComponent<UIButtonMessage>();
		message.target = target;
		message.functionName = function;
	}

	static void RegisterLeague()
	{
		// Home_League: the standings and schedule row prefabs, and a tab per day named by its
		// DayOfWeek number (tab_00 Sunday … tab_06 Saturday).
		Host.Setup["Home_League"] = c =>
		{
			Home_League league = (Home_League)c;
			league._goResLeagueList = Prefab(league._goResLeagueList, "UIFcmLeagueList");
			league._goResLeagueScheduleList = Prefab(league._goResLeagueScheduleList, "UIScheduleList_Popup");
			Transform days = league._goScheduleListSubTap.transform;
			for (int d = 0; d < 7; d++)
			{
				GameObject tab = days.FindChild("tab_" + d.ToString("00")).gameObject;
				Button(tab, league.gameObject, "eventClickScheduleList");
				tab.GetComponent<UICheckbox>().radioButtonRoot = days;
			}
		};
		Host.Setup["UIFcmLeagueList"] = c => Button(((UIFcmLeagueList)c).btnTeamInfo.gameObject, null, "OnShowTeamInfo");

		// A schedule row: state sprites (live, won, drawn, lost), the squad boxes A, B, C, its score
		// label inside goScore, and its buttons.
		Host.Wiring["UIScheduleList_Popup.sprState"] = new[] { "sprLive", "sprWin", "sprDraw", "sprLose" };
		Host.Wiring["UIScheduleList_Popup._arrFmtNum"] = new[] { "fmtA", "fmtB", "fmtC" };
		Host.Wiring["UIScheduleList_Popup._arrFmtDisNum"] = new[] { "fmtA_off", "fmtB_off", "fmtC_off" };
		Host.Setup["UIScheduleList_Popup"] = c =>
		{
			UIScheduleList_Popup row = (UIScheduleList_Popup)c;
			row.lbScore.transform.parent = row.goScore.transform;
			Button(row.btnDetail.gameObject, row.gameObject, "OnShowDetail");
			Button(row.btnBroadCast.gameObject, row.gameObject, "OnBroadcast");
			Button(row.lbClubName.gameObject, row.gameObject, "ReqTeamInfo");
			string[] squads = { "OnTeamFmtUpdateA", "OnTeamFmtUpdateB", "OnTeamFmtUpdateC" };
			for (int i = 0; i < 3; i++)
				Button(row._arrFmtNum[i].gameObject, row.gameObject, squads[i]);
		};

		// The match report: both teams' panels, the tabs 01 game … 04 line-ups, each team tab.
		Host.Wiring["PopupMatchResult.goGroupInfo"] = new[] { "pl_team0", "pl_team1" };
		Host.Wiring["PopupMatchResult.goGroupTeamColor"] = 2;
		Host.Wiring["PopupMatchResult.lbScore"] = new[] { "lbScore0", "lbScore1" };
		Host.Wiring["PopupMatchResult.lbPkScoreLabel"] = new[] { "lbPk0", "lbPk1", "lbPkColon" };
		Host.Wiring["PopupMatchResult.lbClubNameTap2"] = new[] { "lbGoalsClub0", "lbGoalsClub1" };
		Host.Wiring["PopupMatchResult.gridGoalInfo"] = new[] { "gridGoals0", "gridGoals1" };
		Host.Wiring["PopupMatchResult.lbClubNameTap3"] = new[] { "lbPlayersClub0", "lbPlayersClub1" };
		Host.Wiring["PopupMatchResult.lbClubNameTap4"] = new[] { "lbLineupClub0", "lbLineupClub1" };
		foreach (string line in new[] { "FW", "AM", "MF", "DM", "DF" })
			Host.Wiring["PopupMatchResult._arrtrFormation" + line] = new[] { line + "0", line + "1", line + "2", line + "3", line + "4" };
		Host.Wiring["PopupMatchResult._trEmblem"] = new[] { "emblem0", "emblem1" };
		Host.Wiring["PopupMatchResult.atexTeamColor"] = 4;
		Host.Inactive.Add("PopupMatchResult.atexTeamColor");
		Host.Setup["PopupMatchResult"] = c =>
		{
			PopupMatchResult popup = (PopupMatchResult)c;
			Transform tabs = popup.transform.FindChild("pl_subtap");
			for (int i = 1; i <= 4; i++)
				Button(tabs.FindChild("tab_0" + i).gameObject, popup.gameObject, "OnChangeTap");
			foreach (string teams in new[] { "pl_tab_03", "pl_tab_04" })
				for (int i = 0; i < 2; i++)
					Button(popup.transform.FindChild(teams).FindChild("team" + i).gameObject, popup.gameObject, "OnChangeTeam");
			foreach (Transform tab in new[] { tabs, popup.transform.FindChild("pl_tab_03"), popup.transform.FindChild("pl_tab_04") })
				for (int i = 0; i < tab.childCount; i++)
					tab.GetChild(i).GetComponent<UICheckbox>().radioButtonRoot = tab;
			popup.goPlayerCard = Prefab(popup.goPlayerCard, "UIFcmTeamSmallCard");
		};

		// Best XI: eleven places and their team names; scorers: ten rows, three cards, the goal and assist boxes.
		Host.Wiring["PopupLGBest11.atrFormation"] = 11;
		Host.Wiring["PopupLGBest11.albTeamName"] = 11;
		Host.Setup["PopupLGBest11"] = c => ((PopupLGBest11)c).goCardRef = Prefab(((PopupLGBest11)c).goCardRef, "UIFcmTeamSmallCard");
		Host.Wiring["PopupPlayerRank.goListPlayerInfo"] = 10;
		Host.Wiring["PopupPlayerRank.trSmallCard"] = 3;
		Host.Setup["PopupPlayerRank"] = c =>
		{
			PopupPlayerRank popup = (PopupPlayerRank)c;
			popup.goSmallCard = Prefab(popup.goSmallCard, "UIFcmTeamSmallCard");
			Transform boxes = popup.transform.FindChild("check_contents");
			Button(boxes.FindChild("checkGoal").gameObject, popup.gameObject, "OnShowGoal");
			Button(boxes.FindChild("checkAssist").gameObject, popup.gameObject, "OnShowAssist");
			foreach (string box in new[] { "checkGoal", "checkAssist" })
				boxes.FindChild(box).GetComponent<UICheckbox>().radioButtonRoot = boxes;
		};
	}
}
