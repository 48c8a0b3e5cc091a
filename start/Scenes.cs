using System;
using UnityEngine;

/// <summary>
/// The host's part of a scene load: Unity would read the scene file, here the objects that the
/// scene's scripts use are created by hand, with the fields the scene would set.
/// </summary>
public static class Scenes
{
	public static void Build(string level)
	{
		if (level == GameConfig.MainMenuScene)
		{
			BuildMainMenu();
		}
		else
		{
			Debug.Log("[Host] scene " + level + " has no objects here");
		}
	}

	private static void BuildMainMenu()
	{
		GameObject cameraObject = new GameObject("MenuCamera");
		cameraObject.tag = "MainCamera";
		cameraObject.transform.position = new Vector3(0F, 0F, -10F);
		Camera camera = cameraObject.AddComponent<Camera>();
		new GameObject("DragObserver").AddComponent<DragObserver>();

		// The menu script's Awake reads its fields, so it is added to a disabled object, filled
		// and then woken, as a scene load does.
		GameObject menu = new GameObject("MainMenu");
		menu.active = false;
		MainMenuScript script = menu.AddComponent<MainMenuScript>();
		script.menuCamera = camera;
		script.ResolutionActive = new Material();
		script.ResolutionInactive = new Material();
		script.ParticleMat = new Material();

		// One background per board, in Boards order; the camera moves between them.
		Vector3[] boards = { new Vector3(0F, 0F, 5F), new Vector3(2000F, 0F, 5F), new Vector3(0F, -2000F, 5F), new Vector3(0F, 2000F, 5F) };
		script.menuBackgrounds = new Transform[boards.Length];
		for (int i = 0; i < boards.Length; i++)
		{
			script.menuBackgrounds[i] = Child(menu, ((MainMenuScript.Boards)i).ToString(), boards[i]).transform;
		}

		GameObject texts = Child(menu, "MainTexts", Vector3.zero);
		script.mainButtons = Buttons(menu, typeof(MainMenuScript.MainButtons), boards[0], false);
		script.mainTexts = new Transform[script.mainButtons.Length];
		for (int i = 0; i < script.mainTexts.Length; i++)
		{
			script.mainTexts[i] = Child(texts, script.mainButtons[i].name, Vector3.zero).transform;
			script.mainTexts[i].gameObject.AddComponent<Animation2D>();
		}
		script.menuTextsParent = new Transform[] { texts.transform };
		script.resumeText = script.mainTexts[(int)MainMenuScript.MainButtons.Resume].GetComponent<Animation2D>();
		script.alwaysRunInfo = Child(menu, "AlwaysRunInfo", boards[0]);
		script.guiVer = Text(menu, "Version", "");

		script.continueButtons = Buttons(menu, typeof(MainMenuScript.ContinueButtons), boards[1], false);
		script.slots = new StorageSlot[6];
		for (int i = 0; i < script.slots.Length; i++)
		{
			GameObject save = script.continueButtons[i + 1].gameObject;
			StorageSlot slot = new StorageSlot();
			slot.GUITextHelper = Child(save, "TextHelper", Vector3.zero);
			slot.uiMessage = Text(save, "Message", "");
			slot.locAnn = Child(save, "Location", Vector3.zero).AddComponent<Animation2D>();
			script.slots[i] = slot;
		}

		// The resolution buttons come first, each under its own parent; the option switches and
		// volume sliders have their tick or pointer as first child.
		script.optionsButtons = Buttons(menu, typeof(MainMenuScript.OptionsButtons), boards[2], false);
		for (int i = 0; i < script.optionsButtons.Length; i++)
		{
			Transform button = script.optionsButtons[i].transform;
			if (i < Enum.GetValues(typeof(MainMenuScript.GameResolutions)).Length)
			{
				Transform holder = Child(menu, "Holder" + button.name, button.position).transform;
				button.parent = holder;
			}
			else
			{
				Child(button.gameObject, "Mark", button.position);
			}
		}
		script.resolutionTick = Child(menu, "ResolutionTick", boards[2]).transform;

		script.creditsButtons = Buttons(menu, typeof(MainMenuScript.CreditsButtons), boards[3], false);
		script.creditsText = Child(menu, "CreditsText", boards[3]).AddComponent<Animation>();

		script.resolutionPopup = Popup(menu, "ResolutionPopup", boards[2]);
		script.resolutionPopupButtons = Buttons(script.resolutionPopup.gameObject, typeof(MainMenuScript.ResolutionPopupButtons), boards[2], true);
		script.resPopupInfo = Text(script.resolutionPopup.gameObject, "Info", "");
		script.resPopupStopwatch = Text(script.resolutionPopup.gameObject, "Stopwatch", "");
		script.resPopupInfoTexts = new string[] { "Zachowac te rozdzielczosc?", "Keep this resolution?" };

		script.exitPopup = Popup(menu, "ExitPopup", boards[0]);
		script.exitPopupButtons = Buttons(script.exitPopup.gameObject, typeof(MainMenuScript.ExitPopupButtons), boards[0], true);
		script.exitPopupInfo = Text(script.exitPopup.gameObject, "Info", "");
		script.exitPopupInfoTexts = new string[] { "Wyjsc z gry?", "Quit the game?" };

		script.hintPopup = Popup(menu, "HintPopup", boards[0]);
		script.hintPopupButtons = Buttons(script.hintPopup.gameObject, typeof(MainMenuScript.HintPopupButtons), boards[0], true);
		script.hintPopupInfo = Text(script.hintPopup.gameObject, "Info", "");
		script.hintPopupInfoTexts = new string[] { "Wlaczyc podpowiedzi?", "Turn hints on?" };

		menu.active = true;
	}

	private static GameObject Child(GameObject parent, string name, Vector3 position)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.position = position;
		return child;
	}

	private static GUIText Text(GameObject parent, string name, string text)
	{
		GUIText guiText = Child(parent, name, parent.transform.position).AddComponent<GUIText>();
		guiText.text = text;
		return guiText;
	}

	private static Transform Popup(GameObject parent, string name, Vector3 board)
	{
		return Child(parent, name, board + new Vector3(0F, 0F, -2F)).transform;
	}

	// One touchable button per name of the enum, in a column on its board; a popup's buttons
	// stand beside the column and carry the sprite that the menu animates.
	private static ObserverCollider[] Buttons(GameObject parent, Type names, Vector3 board, bool popup)
	{
		string[] buttonNames = Enum.GetNames(names);
		ObserverCollider[] buttons = new ObserverCollider[buttonNames.Length];
		for (int i = 0; i < buttons.Length; i++)
		{
			Vector3 position = board + new Vector3(popup ? 200F + 150F * i : -300F + 150F * (i / 8), 300F - 60F * (i % 8), -1F);
			GameObject button = Child(parent, buttonNames[i], position);
			button.AddComponent<BoxCollider>().size = new Vector3(140F, 50F, 1F);
			button.AddComponent<MeshRenderer>();
			if (popup)
			{
				button.AddComponent<Animation2D>();
			}
			buttons[i] = button.AddComponent<ObserverCollider>();
		}
		return buttons;
	}
}
