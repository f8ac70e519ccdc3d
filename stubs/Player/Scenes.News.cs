// Stand-in for the Home_News scene file: the news row prefab (background and icon, unread and read).
using UnityEngine;

public static partial class Scenes
{
	static void RegisterNews()
	{
		Host.Wiring["UINewsList.agoBG"] = Host.Wiring["UINewsList.agoIcon"] = 2;
		Host.Setup["Home_News"] = c =>
		{
			Home_News scene = (Home_News)c;
			scene.goResNewsList = Prefab(scene.goResNewsList, "UINewsList");
		};
	}
}
