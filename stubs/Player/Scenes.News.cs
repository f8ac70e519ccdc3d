// Stand-in for the Home_News scene file: the news row prefab (background and icon, unread and read), and the news popup's two buttons, which close it.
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
		Also("PopupManager", c =>
		{
			GameObject window = ((PopupManager)c)._arrgoPopup[(int)PopupManager.PopupType._NEWS_NEWS];
			foreach (string name in new[] { "btn_menu01", "btn_menu02" })
				Closes(window, name);
		});
	}
}
