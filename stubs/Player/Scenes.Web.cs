// Stand-in for the login scene file's sign-in object (NativeObjectLogin on an object named NativeObject, where NativeHandler looks) and its logins' boxes.
using UnityEngine;

public static partial class Scenes
{
	static void RegisterWeb()
	{
		Also("Intro_Login", c =>
		{
			new GameObject("NativeObject").AddComponent<NativeObjectLogin>();
			// The three logins' boxes are one choice.
			Intro_Login login = (Intro_Login)c;
			foreach (UICheckbox cb in new[] { login._cbObsanor, login._cbDaltania, login._cbNaver })
				cb.radioButtonRoot = c.transform;
		});
	}
}
