using UnityEngine;

/// <summary>
/// Patch progress bar of the patch scene: a count label and a slider, fed by Lua through
/// AMisc.ShowPatchProgress.
/// </summary>
public class PatchProgress : MonoBehaviour
{
	public UILabel		_lbProgress;
	public UISlider		_sdProgress;

	private static PatchProgress m_Ins = null;

	void Awake()
	{
		m_Ins = this;
	}

	void OnDestroy()
	{
		if (m_Ins == this)
			m_Ins = null;
	}

	/// <summary>
	/// Does nothing while no progress bar is in the scene. A total of zero or less, as a failed
	/// unpack reports, leaves the bar empty.
	/// </summary>
	public static void setPatchProgress(int nCurCount, int nTotalCount)
	{
		if (m_Ins == null)
			return;

		m_Ins._lbProgress.text = nCurCount + "/" + nTotalCount;
		m_Ins._sdProgress.sliderValue = (nTotalCount > 0) ? (float)nCurCount / (float)nTotalCount : 0f;
	}
}
