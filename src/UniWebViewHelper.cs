using UnityEngine;

/// <summary>
/// A helper which provides some constants or multi-platform supported methods.
/// </summary>
public class UniWebViewHelper {

	/// <summary>
	/// Gets the screen height.
	/// </summary>
	/// <value>The height of the screen.</value>
	public static int screenHeight {
		get {
			// Read from Unity on every access, so it follows orientation or resolution changes.
			return Screen.height;
		}
	}

	/// <summary>
	/// Gets the width of the screen.
	/// </summary>
	/// <value>The width of the screen.</value>
	public static int screenWidth {
		get {
			return Screen.width;
		} 
	}
}
