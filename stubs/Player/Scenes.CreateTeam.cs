// Stand-in for the Create_Team scene file: the six step panels, their arrays and row prefabs, and the Back and Next buttons they share.
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	static void CreateTeam()
	{
		Host.Wiring["Create_Team._arrgoCreateTeam"] = new[] { "Step1", "Step2", "Step3", "Step4", "Step5", "Step6" };
		Host.Wiring["Create_Team_Step2._arrscFcmSmallCard"] = 18;		// the squad the server draws
		// The prefer-player slots (hidden until filled) and their base sprites: six of 8 potential, four of 9.
		Host.Wiring["Create_Team_Step3._arrBrisaVioSmallCard"] = Host.Wiring["Create_Team_Step3._arrspriteBrisavioSlot"] = FCMGameCommon.MAX_PREFER_8PO;
		Host.Wiring["Create_Team_Step4._arrBrisaVioSmallCard"] = Host.Wiring["Create_Team_Step4._arrspriteBrisavioSlot"] = FCMGameCommon.MAX_PREFER_9PO;
		Host.Inactive.Add("Create_Team_Step3._arrBrisaVioSmallCard");
		// The player details popup: a sprite per position (its tabs are set up with team management's).
		Host.Wiring["PopupPlayerInfoBase._arrspritePosition"] = 16;
		Host.Setup["Create_Team"] = c =>
		{
			Create_Team scene = (Create_Team)c;
			UIObjectLabelBtn prev = Button(scene, "btnPrev", "eventPrevStep"), next = Button(scene, "btnNext", "eventNextStep");
			System.Type[] steps = { typeof(Create_Team_Step1), typeof(Create_Team_Step2), typeof(Create_Team_Step3), typeof(Create_Team_Step4), typeof(Create_Team_Step5), typeof(Create_Team_Step6) };
			for (int i = 0; i < steps.Length; i++)
			{
				// Only the first step shows at the start; the others come in as the wizard reaches them.
				scene._arrgoCreateTeam[i].SetActive(i == 0);
				Component step = scene._arrgoCreateTeam[i].GetComponent(steps[i]);
				Link(step, "_objectPrevLabelBtn", prev);
				Link(step, "_objectNextLabelBtn", next);
			}

			// Step 1: the emblem list's camera beside the list; an emblem row centres its club when touched.
			Create_Team_Step1 step1 = scene._arrgoCreateTeam[0].GetComponent<Create_Team_Step1>();
			Link(step1._tableEmblem.GetComponent<UITableCenterChildren>(), "_scDraggableCamera", step1.transform.FindChild("dragCamera").GetComponent<UIDraggableCamera>());
			step1._goResEmblem.SetActive(false);
			step1._goResEmblem.GetComponent<UIFcmCreateEmblem>();
			step1._goResEmblem.GetComponent<UITableTargetCard>();
			Message(step1._goResEmblem, step1._tableEmblem.gameObject, "moveSelectCam");

			// Step 2: a card opens that player's details.
			Create_Team_Step2 step2 = scene._arrgoCreateTeam[1].GetComponent<Create_Team_Step2>();
			foreach (UIFcmSmallCard card in step2._arrscFcmSmallCard)
				Message(card.gameObject, step2.gameObject, "eventClickViewPlayer");

			// Steps 3 and 4: the big card prefab, and the list's centring on the table, with the step's camera.
			for (int i = 2; i <= 3; i++)
			{
				Create_Team_Step3 step = scene._arrgoCreateTeam[i].GetComponent<Create_Team_Step3>();
				step._goResPreferTeamCard = Prefab(step._goResPreferTeamCard, "UIFcmTeamBigPreferCard");
				UITableCenterChildren control = step._tablePreferPlayers.GetComponent<UITableCenterChildren>();
				Link(step, "_scTableControl", control);
				Link(control, "_scDraggableCamera", step._dragCamera);
			}

			// Step 5: the city row prefab.
			Create_Team_Step5 step5 = scene._arrgoCreateTeam[4].GetComponent<Create_Team_Step5>();
			step5._goResSelectCity = Prefab(step5._goResSelectCity, "UIFcmCityItem");
		};
	}

	// A button of the scene that sends its message to the scene's root.
	static UIObjectLabelBtn Button(Component scene, string name, string message)
	{
		GameObject go = scene.transform.FindChild(name).gameObject;
		Message(go, scene.gameObject, message);
		return go.GetComponent<UIObjectLabelBtn>();
	}

	static void Message(GameObject go, GameObject target, string message)
	{
		UIButtonMessage m = go.AddComponent<UIButtonMessage>();
		m.target = target;
		m.functionName = message;
	}

	// Points a field at an object elsewhere in the scene, in place of the child the filling made for it.
	static void Link(Component owner, string field, Component to)
	{
		FieldInfo f = owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		Component made = (Component)f.GetValue(owner);
		if (made != null && made != to)
			Object.DestroyImmediate(made.gameObject);
		f.SetValue(owner, to);
	}
}
