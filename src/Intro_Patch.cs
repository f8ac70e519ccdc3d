using System.Collections;
using UnityEngine;
using LuaInterface;

/// <summary>
/// Patch scene root. It first checks the network and the app version (AppUpdated); only a current
/// version goes on to the patch. Lua drives the patch (Patch.Start and Patch.Update in the prelua scripts): it
/// reads the patch list, queues the patches through addPatchForLua and reaches the manager as
/// Gl.m_patchmanager; this component gives the running patch its frame and its coroutines.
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

	private bool m_bPatch = false;

	void Start()
	{
		StartCoroutine(checkAppVersion());
	}

	// This build is the Android one of the ASIA market. An unreachable server or an app older than
	// the one served ends in AppUpdated's alerts and popup.
	IEnumerator checkAppVersion()
	{
		yield return StartCoroutine(AppUpdated.wwwNetworkState(AppUpdated.NationType._ASIA, 0f));
		if (AppUpdated.networkState != AppUpdated.NetworkState._CONNECT)
			yield break;
		yield return StartCoroutine(AppUpdated.wwwAppUpdated(AppUpdated.AppType._ANDROID, AppUpdated.NationType._ASIA, startPatch));
	}

	void startPatch()
	{
		m_bPatch = true;
		// The first use of TelneDor builds the Lua state and runs the prelua scripts.
		TelneDor.Instance.GetInterface().CallFunctionFromTbl<int, Intro_Patch>("Patch", "Start", this);
	}

	void Update()
	{
		if (!m_bPatch)
			return;
		m_patchmanager.Check(this);
		TelneDor.Instance.GetInterface().CallFunctionFromTbl<int>("Patch", "Update");
	}

	/// <summary>
	/// Queues one patch whose callbacks are Lua functions (Lua cannot hand the manager its
	/// delegates).
	/// </summary>
	public bool addPatchForLua(int fileversion, string url, LuaCallback process, LuaCallback save, LuaCallback unpack)
	{
		return m_patchmanager.addPatch(fileversion, url,
			pb => process.CallFunctionFromStack<int, Patch.PatchBase>(pb),
			pb => save.CallFunctionFromStack<bool, Patch.PatchBase>(pb),
			(pb, ta) => unpack.CallFunctionFromStack<bool, Patch.PatchBase, TextAsset>(pb, ta));
	}
}
