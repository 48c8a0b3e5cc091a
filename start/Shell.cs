using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// The host's input: loads the first scene and turns typed commands into frames and touches.
/// </summary>
public class Shell
{
	public const float FrameTime = 1F / 60F;

	public bool Quit { get; private set; }

	public Shell()
	{
		Host.LevelLoader = Scenes.Build;
		Host.LevelNames = Scenes.BuildOrder;
		// The display modes of this machine's screen, as the player would find them.
		Screen.resolutions = new Resolution[]
		{
			new Resolution { width = 1024, height = 768 }, new Resolution { width = 1280, height = 720 },
			new Resolution { width = 1920, height = 1080 }
		};
		// A character model, a hint marker and a touch marker are placeholders, as their art is missing.
		Host.PrefabLoader = (path, type) => path.StartsWith("Models") ? Scenes.Character(path.Substring(path.LastIndexOf('/') + 1), null, Vector3.zero, false)
			: path.StartsWith("Prefabs/hint") || path.StartsWith("Prefabs/use") ? Scenes.HintMarker(path.Substring(path.LastIndexOf('/') + 1))
			: path.StartsWith("Prefabs_PC/notesUI") ? Scenes.Notebook() : null;
		// The player opens the first scene, whose logos lead to the main menu.
		Application.LoadLevel(0);
		for (int i = 0; i < 600 && (Host.PendingLevel != null || Host.LoadedLevel != GameConfig.MainMenuScene); i++)
		{
			Frames(1);
		}
		Frames(2);
	}

	public string Run(string line)
	{
		string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return "";
		}
		switch (words[0])
		{
			case "click":
				return words.Length < 2 ? "click NAME" : Click(words[1]);
			case "frames":
				Frames(words.Length < 2 ? 1 : int.Parse(words[1], CultureInfo.InvariantCulture));
				return "";
			case "scene":
				return Describe();
			case "load":
				if (words.Length > 2)
				{
					Scenes.StartEpisode = (Episode)Enum.Parse(typeof(Episode), words[2]);
				}
				Application.LoadLevel(words[1]);
				Frames(2);
				return "";
			case "drag":
				return words.Length < 4 ? "drag NAME X Y" : Drag(words[1], new Vector3(Number(words, 2), Number(words, 3), 0F));
			case "point":
				Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(Number(words, 1), Number(words, 2), 0F));
				Frames(30);
				return "";
			case "walk":
				return Walk(new Vector3(Number(words, 1), Number(words, 2), 0F));
			case "items":
				return Items();
			case "inventory":
				return AdventureManager.Instance.GameUI == null ? "no inventory here"
					: "inventory:" + string.Concat(AdventureManager.Instance.GameUI.ItemButtons.Select(b => " " + (AdventureItemType)b.AdventureItem));
			case "verb":
				return words.Length < 3 ? "verb ITEM VERB [WITH]" : Verb(words);
			case "key":
				Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
				Frames(2);
				return "";
			case "skip":
				if (CutsceneManager.Instance != null && CutsceneManager.Instance.PlayingCutscene != null)
				{
					CutsceneManager.Instance.PlayingCutscene.FindNextFastForwardMarker();
				}
				Frames(30);
				return "";
			case "save":
				AdventureManager.Instance.SaveGame((int)Number(words, 1));
				return "saved slot " + (int)Number(words, 1);
			case "loadgame":
				AdventureManager.Instance.LoadGame((int)Number(words, 1));
				Frames(60);
				return "";
			case "gui":
				return Gui(line.Trim().Substring(3).Trim());
			case "quit":
				Quit = true;
				return "";
		}
		return "commands: click NAME, drag NAME X Y, point X Y, walk X Y, verb ITEM VERB [WITH], items, inventory, key NAME, skip, save N, loadgame N, load LOCATION [EPISODE], gui [LABEL], frames N, scene, quit";
	}

	// The controls of the last OnGUI pass, one a line; with a label, presses that control on the
	// next pass and runs half a second of frames.
	private static string Gui(string label)
	{
		if (label == "")
		{
			return string.Join("\n", GUILayout.LastPass);
		}
		if (!GUILayout.LastPass.Any(c => c.Substring(c.IndexOf(' ') + 1) == label))
		{
			return "no control labelled " + label;
		}
		GUILayout.Pressed = label;
		Frames(30);
		return "";
	}

	// A touch down and up on the named object, at the point where the camera shows it, followed
	// by half a second of frames so that what it starts can play.
	private string Click(string name)
	{
		ObserverCollider target = Visible().FirstOrDefault(o => o.name == name);
		if (target == null)
		{
			return "no touchable object named " + name + " on screen";
		}
		return Touch(target.collider.bounds.center, target.name);
	}

	// A touch down and up where the camera shows the world point.
	private static string Touch(Vector3 point, string name)
	{
		Input.mousePosition = Camera.main.WorldToScreenPoint(point);
		Frames(1);
		Input.SetMouseButton(0, true);
		Frames(1);
		Input.SetMouseButton(0, false);
		Frames(30);
		return "";
	}

	// A touch down on the named object, the pointer moved to the world point over half a second,
	// and the touch up there half a second later.
	private string Drag(string name, Vector3 point)
	{
		ObserverCollider target = Visible().FirstOrDefault(o => o.name == name);
		if (target == null)
		{
			return "no touchable object named " + name + " on screen";
		}
		Vector3 from = Camera.main.WorldToScreenPoint(target.collider.bounds.center);
		Vector3 to = Camera.main.WorldToScreenPoint(point);
		Input.mousePosition = from;
		Frames(1);
		Input.SetMouseButton(0, true);
		for (int i = 1; i <= 30; i++)
		{
			Input.mousePosition = Vector3.Lerp(from, to, i / 30F);
			Frames(1);
		}
		Frames(30);
		Input.SetMouseButton(0, false);
		Frames(30);
		return "";
	}

	// A touch on the floor, then frames until the hero arrives (twenty seconds at most).
	private static string Walk(Vector3 point)
	{
		AdventureNPC hero = AdventureManager.Instance.CurrentHero;
		if (hero == null)
		{
			return "no hero here";
		}
		bool arrived = false;
		DestinationReachedEventHandler reached = delegate { arrived = true; };
		hero.Searcher.DestinationReached += reached;
		Touch(point, null);
		for (int i = 0; i < 1200 && !arrived && hero.Searcher.CurrentState != CharacterState.Idle; i++)
		{
			Frames(1);
		}
		hero.Searcher.DestinationReached -= reached;
		Vector3 p = hero.NPCObject.transform.position;
		return string.Format(CultureInfo.InvariantCulture, "{0} {1} at {2:0.#} {3:0.#}", hero.Item, arrived ? "arrived" : "stands", p.x, p.y);
	}

	private static float Number(string[] words, int index)
	{
		return words.Length > index ? float.Parse(words[index], CultureInfo.InvariantCulture) : 0F;
	}

	// The adventure items of the loaded location, with their states.
	private static string Items()
	{
		AdventureManager manager = AdventureManager.Instance;
		if (manager.CurrentScene == null || manager.AdventureObjects == null)
		{
			return "no location loaded";
		}
		return string.Join("\n", manager.CurrentScene.AdventureItems.Select(i => manager.FindItem(i)).Where(i => i != null)
			.Select(i => i.Item + ": " + i.CurrentState));
	}

	// Runs a verb on an item the way the game does: Use and UseWith through the manager, any
	// other verb straight on the item.
	private static string Verb(string[] words)
	{
		AdventureManager manager = AdventureManager.Instance;
		BaseAdventureItem item = manager.FindItem((AdventureItemType)Enum.Parse(typeof(AdventureItemType), words[1]));
		AdventureVerb verb = (AdventureVerb)Enum.Parse(typeof(AdventureVerb), words[2]);
		BaseAdventureItem with = words.Length > 3 ? manager.FindItem((AdventureItemType)Enum.Parse(typeof(AdventureItemType), words[3])) : null;
		AdventureState before = item.CurrentState;
		try
		{
			if (verb == AdventureVerb.Use)
			{
				manager.Use(item, null);
			}
			else if (verb == AdventureVerb.UseWith)
			{
				manager.UseWith(item, null, with);
			}
			else
			{
				item.ExecuteVerb(verb, new object[] { new VerbEventArgs(verb, null, with as AdventureItem) });
			}
		}
		catch (Exception e)
		{
			Debug.LogError(e.InnerException ?? e);
		}
		Frames(1);
		return item.Item + ": " + before + " -> " + item.CurrentState;
	}

	private static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Host.Frame(FrameTime);
		}
	}

	// Touchable objects whose centre the camera shows on screen.
	private static ObserverCollider[] Visible()
	{
		Camera camera = Camera.main;
		return Host.AllObjects.Where(g => g.activeInHierarchy && g.collider != null)
			.Select(g => g.GetComponent<ObserverCollider>()).Where(o => o != null && camera != null && OnScreen(camera, o)).ToArray();
	}

	private static bool OnScreen(Camera camera, ObserverCollider observer)
	{
		Bounds bounds = observer.collider.bounds;
		Vector3 p = camera.WorldToScreenPoint(bounds.center);
		return bounds.size.x > 0F && p.x >= 0F && p.y >= 0F && p.x <= Screen.width && p.y <= Screen.height;
	}

	// The loaded scene, the texts it shows and the buttons on screen.
	private static string Describe()
	{
		StringBuilder sb = new StringBuilder();
		sb.AppendLine("scene " + Host.LoadedLevel);
		foreach (GUIText text in Host.AllObjects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<GUIText>()).Where(t => t != null && t.text != ""))
		{
			sb.AppendLine("text " + (text.transform.parent == null ? "" : text.transform.parent.name + "/") + text.name + ": " + text.text.Replace("\n", " | "));
		}
		AdventureNPC hero = Host.LoadedLevel == GameConfig.MainMenuScene ? null : AdventureManager.Instance.CurrentHero;
		if (hero != null && hero.NPCObject != null)
		{
			Vector3 p = hero.NPCObject.transform.position;
			sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "hero {0} at {1:0.#} {2:0.#}, {3}", hero.Item, p.x, p.y, hero.Searcher.CurrentState));
		}
		TasksPage tasks = UnityEngine.Object.FindObjectOfType<TasksPage>();
		if (tasks != null)
		{
			sb.AppendLine("notebook tasks:" + string.Concat(tasks.Entries.Where(e => e.gameObject.active).Select(e => " picture " + e.CurrentFrame)));
		}
		HintUI hints = UnityEngine.Object.FindObjectOfType<HintUI>();
		if (hints != null && hints.InHighlight)
		{
			sb.AppendLine("hint markers: " + hints.transform.childCount);
		}
		MagnifierScript lens = UnityEngine.Object.FindObjectOfType<MagnifierScript>();
		if (lens != null && lens.CurrentPhoto >= 0)
		{
			Transform ticks = lens.Photos.photoTicks.FindChild(lens.CurrentPhoto.ToString());
			sb.AppendLine("photo " + lens.CurrentPhoto + " open, details found:" + string.Concat(Enumerable.Range(0, ticks.childCount)
				.Where(j => ticks.GetChild(j).gameObject.activeInHierarchy).Select(j => " " + j)));
		}
		SortowniaScript sorting = UnityEngine.Object.FindObjectOfType<SortowniaScript>();
		if (sorting != null)
		{
			// The score's frame 0 shows the first level.
			sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "sorting {0}, level {1}, chances {2}, train at {3:0.#}", sorting.GetGameState,
				sorting.score.CurrentFrame + 1, sorting.chancesNumber, CarriageScript.Instance.transform.position.x));
		}
		if (CutsceneManager.Instance != null && CutsceneManager.Instance.PlayingCutscene != null)
		{
			sb.AppendLine("cutscene " + CutsceneManager.Instance.PlayingCutscene.CutsceneId + " playing");
		}
		sb.Append("buttons:");
		foreach (ObserverCollider button in Visible())
		{
			sb.Append(" " + button.name);
		}
		return sb.ToString();
	}
}
