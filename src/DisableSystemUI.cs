using UnityEngine;

/// <summary>
/// Android helper: hides the soft navigation bar (immersive mode) through the current activity's
/// decor view. Without an activity it does nothing.
/// </summary>
public class DisableSystemUI
{
	// View.SYSTEM_UI_FLAG_HIDE_NAVIGATION | SYSTEM_UI_FLAG_FULLSCREEN | SYSTEM_UI_FLAG_IMMERSIVE_STICKY
	private const int SYSTEM_UI_FLAGS = 0x00000002 | 0x00000004 | 0x00001000;

	public static void DisableNavUI()
	{
		AndroidJavaClass UP = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = UP.GetStatic<AndroidJavaObject>("currentActivity");
		if( activity == null )
			return;

		AndroidJavaObject decorView = activity.Call<AndroidJavaObject>("getWindow").Call<AndroidJavaObject>("getDecorView");
		decorView.Call("setSystemUiVisibility", SYSTEM_UI_FLAGS);
	}
}
