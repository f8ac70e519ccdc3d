// Stand-in for the ranking league screen's scene file: its list panel, row prefab and buttons, and the match-found popup's team button.
using UnityEngine;

public static partial class Scenes
{
	static void RegisterRanking()
	{
		// Home_CustomLeague: the list's panel (clipped to four rows) and grid beside the scroll control,
		// which clears its own children; the row prefab; the search and back-to-top buttons.
		Host.Setup["Home_CustomLeague"] = c =>
		{
			Home_CustomLeague league = (Home_CustomLeague)c;
			UIReuseScrollControl list = league._scRankScrollControl;
			Transform panel = list._panelView.transform;
			panel.parent = league.transform;
			list._grid.transform.parent = panel;
			list._grid.cellHeight = 100f;
			list._panelView.clipRange = new Vector4(0f, 0f, 600f, 400f);
			Object.DestroyImmediate(list._panelDraggable.gameObject);
			list._panelDraggable = panel.GetComponent<UIDraggablePanel>();
			league.goResItem = Prefab(league.goResItem, "UIRankingListItem");
			Button(league.goRankSubscribeBtn, league.gameObject, "OnNormalSearch");
			Button(league.transform.FindChild("btnTop").gameObject, league.gameObject, "OnTop");
		};
		Host.Setup["UIRankingListItem"] = c => Button(c.gameObject, null, "ReqTeamInfo");
		Host.Setup["Popup_Alram_Common"] = c => Button(((Popup_Alram_Common)c).lbTeamName.gameObject, c.gameObject, "OnReqTeamInfo");
	}
}
