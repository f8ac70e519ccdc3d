// Stand-in for the local push notification bridge: keeps the registered notifications (no system tray here).
using System.Collections.Generic;
using UnityEngine;

public class LocalNotification
{
	readonly Dictionary<int, string> m_pending = new Dictionary<int, string>();
	AndroidJavaObject m_activity;
	int m_nextId = 1;

	public void setActivity(ref AndroidJavaObject activity) { m_activity = activity; }

	public int registrationLocalPush(int id, int delaySecond, string title, string text)
	{
		m_pending[id] = title + ": " + text;
		if (id >= m_nextId) m_nextId = id + 1;
		Debug.Log("local push " + id + " in " + delaySecond + " s: " + m_pending[id]);
		return id;
	}

	public int registrationLocalPush(int delaySecond, string title, string text)
	{
		return registrationLocalPush(m_nextId, delaySecond, title, text);
	}

	public void cancelLocalPush(int id) { m_pending.Remove(id); }
}
