// Stand-in for the ranking league screen's scene file: its row prefab and buttons, and the match-found popup's team button.
using UnityEngine;

public static partial class Scenes
{
	static void RegisterRanking()
	{
		// Home_CustomLeague: the list's clip (four rows of 100) and row prefab, the search and back-to-top buttons.
		Host.Setup["Home_CustomLeague"] = c =>
		{
			Home_CustomLeague league = (Home_CustomLeague)c;
			league._scRankScrollControl._grid.cellHeight = 100f;
			league._scRankScrollControl._panelView.clipRange = new Vector4(0f, 0f, 600f, 400f);
			league.goResItem = Prefab(league.goResItem, "UIRankingListItem");
			Button(league.goRankSubscribeBtn, league.gameObject, "OnNormalSearch");
			Button(league.transform.FindChild("btnTop").gameObject, league.gameObject, "OnTop");
		};
		Host.Setup["UIRankingListItem"] = c => Button(c.gameObject, null, "ReqTeamInfo");
		Host.Setup["Popup_Alram_Common"] = c => Button(((Popup_Alram_Common)c).lbTeamName.gameObject, c.gameObject, "OnReqTeamInfo");
	}
}
