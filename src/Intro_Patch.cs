using UnityEngine;

/// <summary>
/// Patch scene root. Lua reaches the static manager as Gl.m_patchmanager to queue and start the
/// patches; this component gives the running patch its frame and its coroutines.
/// </summary>
public class Intro_Patch : MonoBehaviour
{
	public static Patch.PatchManager m_patchmanager = null;

	void Awake()
	{
		// A fresh queue each time the scene loads, so a reset of the file version patches again
		// from the start.
		m_patchmanager = new Patch.PatchManager();
	}

	void Update()
	{
		m_patchmanager.Check(this);
	}
}
