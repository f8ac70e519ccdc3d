using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lazily created singleton holding the schedule items that are waiting for formation updates.
/// </summary>
public class LeagueMGR
{
	private static LeagueMGR		instance;


	public List<UIScheduleList_Popup> m_ltUpdateScheduleList = new List<UIScheduleList_Popup>();
	/// <summary>
	/// Public constant; nothing in this class uses it.
	/// </summary>
	public const int SCHEDULE_FMT_SHOW_COUNT = 3;

	private LeagueMGR ()
	{
	}

	public static LeagueMGR I
	{
		get {
			if (instance == null) 
			{
				instance = new LeagueMGR();
				instance.Init();
			}
			return instance;
		}
	}

	public void Init()
	{
		m_ltUpdateScheduleList.Clear ();
	}
}
