using UnityEngine;

/// <summary>
/// Login server list: one UIFcmServerItem row per world, in world order. A row's click sends its
/// message (eventServer1, eventServer2, ...) to goSendMsg, which picks world index + 1.
/// </summary>
public class PopupServerList : MonoBehaviour
{
	public GameObject	goResServerItem;
	public UIGrid		gridServer;

	/// <summary>
	/// Only worlds that have both a name and a message get a row, and no more than the server
	/// reported, so a world without counts never reaches the load calculation.
	/// </summary>
	public void setServerList(S_WorldList sWorldList, GameObject goSendMsg, string[] arrstrName, string[] arrstrMsg)
	{
		AMisc.ClearTransform(gridServer.transform);

		int nCount = Mathf.Min(sWorldList.WORLD_COUNT, Mathf.Min(arrstrName.Length, arrstrMsg.Length));
		for (int i = 0; i < nCount; i++)
		{
			GameObject goItem = (GameObject)Instantiate(goResServerItem);
			AMisc.SetAttach(gridServer.transform, goItem.transform);

			UIFcmServerItem script = goItem.GetComponent<UIFcmServerItem>();
			script.setServerItem(goSendMsg, arrstrMsg[i], arrstrName[i], sWorldList.worldUserCount[i], sWorldList.WORLD_MAX_USER_COUNT[i]);
		}

		gridServer.Reposition();
	}
}
