using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// The host's part of a scene load: Unity would read the scene file, here the objects that the
/// scene's scripts use are created by hand, with the fields the scene would set.
/// </summary>
public static class Scenes
{
	// The scenes by build index: the logo scene first, then the main menu it opens.
	public static readonly string[] BuildOrder = { "Logo", GameConfig.MainMenuScene };

	public static void Build(string level)
	{
		Location location;
		if (level == BuildOrder[0])
		{
			// The logo and splash fades, then scene index 1.
			BuildCamera("Camera");
			Melrino logos = new GameObject("Logos").AddComponent<Melrino>();
			logos.logo = Child(logos.gameObject, "logo", Vector3.zero).AddComponent<Animation>();
			logos.logo.gameObject.AddComponent<MeshRenderer>();
			logos.splash = Child(logos.gameObject, "splash", Vector3.zero).AddComponent<Animation>();
			logos.splash.gameObject.AddComponent<MeshRenderer>();
		}
		else if (level == GameConfig.MainMenuScene)
		{
			BuildMainMenu();
		}
		else if (level == GameConfig.MelrinoScene)
		{
			BuildCamera("Camera").gameObject.AddComponent<Melrino_Scene_iPad>();
		}
		else if (level == AdventureManager.LoadingScene)
		{
			// The loading scene opens the location the manager is going to.
			Application.LoadLevel(AdventureManager.Instance.CurrentLocation.ToString());
		}
		else if (level.StartsWith("PlayMovieScene"))
		{
			// No video player here: the movie is reported, and the game goes on as after it.
			Debug.Log("[Movie] " + level + " plays");
			Debug.Log("[Movie] " + level + " ends");
			Application.LoadLevel(AdventureManager.Instance.MovieBackLocation.ToString());
		}
		else if (level == Location.Epizod.ToString())
		{
			// The episode title scene's script is not in the first commit. A new game begins in the
			// first cellar, where episode one starts; what follows a played episode is missing.
			if (AdventureManager.Instance.CurrentState == ManagerState.Uninitialized)
			{
				StartEpisode = Episode.Episode1;
				Application.LoadLevel(Location.PiwnicaKretesa1.ToString());
			}
			else
			{
				Debug.Log("[Host] what follows the episode in scene " + level + " is not in the first commit");
			}
		}
		else if (Enum.TryParse(level, out location) && consts.ContainsKey(location))
		{
			BuildLocation(location);
		}
		else
		{
			Debug.Log("[Host] scene " + level + " has no objects here");
		}
	}

	private static void BuildMainMenu()
	{
		Camera camera = BuildCamera("MenuCamera");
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
			GameObject location = Child(save, "Location", Vector3.zero);
			location.AddComponent<MeshRenderer>();
			slot.locAnn = location.AddComponent<Animation2D>();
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

	// The index constants of each location's scene, which give the sizes and names of its arrays.
	private static readonly Dictionary<Location, Type> consts = new Dictionary<Location, Type>
	{
		{ Location.PiwnicaKretesa1, typeof(Piwnica1Consts) }, { Location.PiwnicaKretesa2, typeof(Piwnica2Consts) },
		{ Location.Wiezienie, typeof(WiezienieConsts) }, { Location.Wysypisko, typeof(WysypiskoConsts) },
		{ Location.PrzedSiedzibaBurmistrza, typeof(PSBConsts) }, { Location.Rynek, typeof(RynekConsts) },
		{ Location.Farma, typeof(FarmaConsts) }, { Location.SiedzibaBurmistrza, typeof(SiedzibaConsts) },
		{ Location.RuchOporu, typeof(RuchOporuConsts) }, { Location.Zsyp, typeof(ZsypConsts) },
		{ Location.Wioska, typeof(WioskaConsts) }, { Location.GrotaWeza, typeof(GrotaWezaConsts) },
		{ Location.WnetrzeWeza, typeof(WWConsts) }, { Location.Sklepienie, typeof(SklepienieConsts) },
		{ Location.DnoJeziora, typeof(DnoJezioraConsts) }, { Location.GniazdoSzczurow, typeof(GniazdoSzczurowConsts) },
		// The sorting game and the photos page index no scene arrays.
		{ Location.Sortownia, typeof(object) }, { Location.Lupa, typeof(object) }
	};

	private static readonly Dictionary<Location, Type> sceneScripts = new Dictionary<Location, Type>
	{
		{ Location.PiwnicaKretesa1, typeof(PiwnicaKretesa1) }, { Location.Wysypisko, typeof(WysypiskoScript) },
		{ Location.Farma, typeof(FarmaScript) }, { Location.RuchOporu, typeof(RuchOporuScript) },
		{ Location.GniazdoSzczurow, typeof(GniazdoSzczurow) }, { Location.Sortownia, typeof(SortowniaScript) }
	};

	private enum UIButtons { notebook, task, hint, map }

	// The slots where a character's class keeps the model it creates start empty.
	private static readonly Regex npcSlot = new Regex("Object$|^(alfredo|fernando|kopacz|straznik)(?!.*start)", RegexOptions.IgnoreCase);

	// The episode a location scene starts a new game in, as the scene's CurrentEpisode would.
	public static Episode StartEpisode = Episode.Episode2;

	private static Camera BuildCamera(string name)
	{
		GameObject cameraObject = new GameObject(name);
		cameraObject.tag = "MainCamera";
		cameraObject.transform.position = new Vector3(0F, 0F, -10F);
		return cameraObject.AddComponent<Camera>();
	}

	// A location scene: its script with the scene objects, colliders, animations and walkers
	// that the location's constants index, each a placeholder named after its constant.
	private static void BuildLocation(Location location)
	{
		Camera camera = BuildCamera("Camera2D");
		camera.gameObject.AddComponent<AudioSource>();
		new GameObject("DragObserver").AddComponent<DragObserver>();
		GameObject world2D = new GameObject("swiat2D");
		GameObject world3D = new GameObject("swiat3D");

		GameObject sceneObject = new GameObject(location.ToString());
		sceneObject.active = false;
		BaseAdventureScene scene = sceneObject.AddComponent(sceneScripts.ContainsKey(location) ? sceneScripts[location] : typeof(BaseAdventureScene)) as BaseAdventureScene;
		scene.SceneLocation = location;
		scene.CurrentEpisode = StartEpisode;
		scene.Cam2D = camera.gameObject.AddComponent<Camera2D>();
		scene.GameUI = Child(world2D, "gameUI", new Vector3(-300F, 200F, -1F)).AddComponent<GameUI>();
		ObserverCollider[] uiButtons = Buttons(scene.GameUI.gameObject, typeof(UIButtons), new Vector3(-200F, 0F, 0F), true);
		foreach (ObserverCollider button in uiButtons)
		{
			// The bar's buttons lie on the GUI layer, which hint mode keeps touchable.
			button.gameObject.layer = 14;
		}
		scene.GameUI.NotebookBtn = uiButtons[(int)UIButtons.notebook];
		scene.GameUI.TaskButton = uiButtons[(int)UIButtons.task];
		scene.GameUI.HintButton = uiButtons[(int)UIButtons.hint];
		scene.GameUI.MapButton = uiButtons[(int)UIButtons.map];
		scene.CutsceneScript = Child(sceneObject, "cutscenes", Vector3.zero).AddComponent<CutsceneManager>();
		scene.FadeEffectScript = Child(world2D, "fade", Vector3.zero).AddComponent<FadeEffect>();
		scene.FootstepsScript = Child(world3D, "footsteps", Vector3.zero).AddComponent<Footsteps>();
		scene.Doors = new DoorDescription[0];
		Type names = consts[location];
		scene.Materials = Names(names, "Materials").Concat(new string[8]).Select(n => new Material()).ToArray();

		scene.AdventureItems = typeof(AdventureManager).Assembly.GetTypes()
			.Where(t => t.GetCustomAttributes(typeof(AdventureItemAttribute), false).Length > 0)
			.Select(t => Activator.CreateInstance(t) as BaseAdventureItem)
			.Where(item => item.ItemLocation == location || item.ItemLocation == Location.Any)
			.Select(item => item.Item).ToArray();

		string[] objects = Names(names, "Objects");
		scene.SceneObjects = new GameObject[objects.Length];
		for (int i = 0; i < objects.Length; i++)
		{
			Vector3 position = new Vector3(2F * (i % 20) - 20F, -4F, 0F);
			if (objects[i] == "KretesObject" || objects[i] == "ReksioObject")
			{
				scene.SceneObjects[i] = Character(objects[i] == "KretesObject" ? "kretes" : "reksio", world3D.transform, position, true);
			}
			else if (!npcSlot.IsMatch(objects[i]))
			{
				scene.SceneObjects[i] = Child(world3D, objects[i], position);
				scene.SceneObjects[i].AddComponent<Animation>();
				scene.SceneObjects[i].AddComponent<Node>();
				scene.SceneObjects[i].AddComponent<MeshRenderer>();
			}
		}
		if (!objects.Contains("KretesObject") && !objects.Contains("ReksioObject"))
		{
			Character("kretes", world3D.transform, new Vector3(0F, -4F, 0F), true);
		}
		// A scene holds runs of colliders and materials past the named first of each run.
		string[] colliders = Names(names, "Colliders").Concat(Enumerable.Range(0, 48).Select(i => "spare" + i)).ToArray();
		scene.Colliders = new ObserverCollider[colliders.Length];
		for (int i = 0; i < colliders.Length; i++)
		{
			GameObject collider = Child(world2D, colliders[i], new Vector3(4F * i, colliders[i].StartsWith("spare") ? 1000F : 4F, 0F));
			collider.AddComponent<BoxCollider>().size = new Vector3(3F, 3F, 1F);
			collider.AddComponent<MeshRenderer>();
			scene.Colliders[i] = collider.AddComponent<ObserverCollider>();
		}
		string[] animations = Names(names, "Animations").Concat(Enumerable.Range(0, 16).Select(i => "spare" + i)).ToArray();
		scene.Animations = new Animation2D[animations.Length];
		for (int i = 0; i < animations.Length; i++)
		{
			scene.Animations[i] = Child(world2D, animations[i], new Vector3(4F * i, animations[i].StartsWith("spare") ? 1000F : 8F, 0F)).AddComponent<Animation2D>();
		}
		string[] paths = Names(names, "Paths").Concat(Names(names, "Path")).ToArray();
		scene.Walkers = new NodeWalker[Math.Max(paths.Length, 1)];
		for (int i = 0; i < scene.Walkers.Length; i++)
		{
			scene.Walkers[i] = Walker(world3D, paths.Length > 0 ? paths[i] : "path", -4F - 8F * i);
		}
		scene.Nodes = scene.Walkers.SelectMany(w => w.Nodes).ToArray();
		scene.UICam = new GameObject("UICamera").AddComponent<Camera>();
		scene.GameUI.Map = Map(world2D);
		Hints(world2D);
		BuildPuzzles(location, scene, world2D);
		sceneObject.active = true;
	}

	// The sorting game: its menu, help, score and chances, the carriage train with a sorting
	// trigger and two lamps in each carriage, the floor that catches dropped trash, and three
	// tracks with a piece of trash of each kind to copy. The game's camera shows 16 units above and
	// below its centre, so the hidden menu, 30 units to the side, is off screen.
	private static void Sorting(SortowniaScript sorting, GameObject world2D)
	{
		GameObject menu = Child(world2D, "menu", Vector3.zero);
		sorting.mainMenu = menu.transform;
		sorting.mainMenuButtons = Buttons(menu, typeof(SortingMenu), menu.transform.position, true);
		for (int i = 0; i < sorting.mainMenuButtons.Length; i++)
		{
			sorting.mainMenuButtons[i].transform.position = new Vector3(6F * i - 3F, 0F, -1F);
			sorting.mainMenuButtons[i].GetComponent<BoxCollider>().size = new Vector3(3F, 3F, 1F);
		}
		sorting.smallMenuButtons = new ObserverCollider[] { Buttons(world2D, typeof(SortingSmallMenu), Vector3.zero, true)[0] };
		sorting.smallMenuButtons[0].transform.position = new Vector3(-18F, 13F, -1F);
		sorting.smallMenuButtons[0].GetComponent<BoxCollider>().size = new Vector3(3F, 3F, 1F);
		sorting.help = Child(world2D, "help", new Vector3(0F, 5F, 0F));
		sorting.helpAnn = Enumerable.Range(0, 4).Select(i => Child(sorting.help, "helpAnn" + i, sorting.help.transform.position).AddComponent<Animation2D>()).ToArray();
		sorting.score = Child(world2D, "score", new Vector3(0F, 14F, 0F)).AddComponent<Animation2D>();
		sorting.chances = new Animation2D[3];
		for (int i = 0; i < sorting.chances.Length; i++)
		{
			GameObject chance = Child(world2D, "chance" + i, new Vector3(12F + 2.5F * i, 14F, 0F));
			chance.AddComponent<MeshRenderer>();
			sorting.chances[i] = chance.AddComponent<Animation2D>();
		}
		sorting.bkgAudioSource = Child(world2D, "bkgAudio", Vector3.zero).AddComponent<AudioSource>();
		sorting.tracksAudioSource = Child(world2D, "tracksAudio", Vector3.zero).AddComponent<AudioSource>();
		sorting.oneShotAudioSource = Child(world2D, "oneShotAudio", Vector3.zero).AddComponent<AudioSource>();
		sorting.oneShotSounds = Enum.GetNames(typeof(SortowniaScript.OneShotSounds)).Select(n => new AudioClip()).ToArray();

		GameObject train = Child(world2D, "carriages", new Vector3(0F, -10F, 0F));
		train.AddComponent<Rigidbody>();
		for (int i = 0; i < 5; i++)
		{
			GameObject carriage = Child(train, i.ToString(), new Vector3(13.66667F * (i - 2), -10F, 0F));
			GameObject wheels = Child(carriage, "Wheel", carriage.transform.position);
			Child(wheels, "0", carriage.transform.position);
			Child(wheels, "1", carriage.transform.position);
			CarriageTriggerScript sorter = Sorter(carriage, "trigger", carriage.transform.position, (CarriageTriggerScript.CarriageID)i, 10F);
			sorter.lampTrue = Child(carriage, "lampTrue", carriage.transform.position);
			sorter.lampTrue.AddComponent<MeshRenderer>();
			sorter.lampFalse = Child(carriage, "lampFalse", carriage.transform.position);
			sorter.lampFalse.AddComponent<MeshRenderer>();
		}
		train.AddComponent<CarriageScript>();
		Sorter(world2D, "floor", new Vector3(0F, -15F, 0F), CarriageTriggerScript.CarriageID.None, 200F);

		TracksScript tracks = Child(world2D, "tracks", new Vector3(0F, 12F, 0F)).AddComponent<TracksScript>();
		tracks.Tracks = new Transform[3];
		tracks.TrackEnds = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			tracks.Tracks[i] = Child(tracks.gameObject, "track" + i, new Vector3(-30F, 12F - 2F * i, 0F)).transform;
			tracks.TrackEnds[i] = Child(tracks.gameObject, "trackEnd" + i, new Vector3(13.66667F * (i - 1), 12F - 2F * i, 0F)).transform;
		}
		tracks.TrashPrefabs = new GameObject[5];
		for (int i = 0; i < tracks.TrashPrefabs.Length; i++)
		{
			GameObject trash = Child(world2D, "trash" + (CarriageTriggerScript.CarriageID)i, new Vector3(0F, 1000F + 10F * i, 0F));
			trash.AddComponent<BoxCollider>().size = new Vector3(2F, 2F, 1F);
			trash.AddComponent<Rigidbody>();
			trash.AddComponent<TrashScript>().trashId = i;
			tracks.TrashPrefabs[i] = trash;
		}
	}

	private enum SortingMenu { Exit, Start }

	private enum SortingSmallMenu { MainMenu }

	// The photos page: the stack of six photos on the photos area (layer 15), and for each photo
	// its details (on a ring around the lens, layer 16), check boxes and ticks, each group named
	// after the photo's number and each piece after its own.
	private static void Photos(GameObject world2D)
	{
		int[] details = { 6, 6, 5, 4, 5, 4 };
		GameObject page = Child(world2D, "photos", Vector3.zero);
		PhotosScript photos = page.AddComponent<PhotosScript>();
		photos.photo = new PhotoScript[details.Length];
		photos.photoDetails = Child(page, "details", Vector3.zero).transform;
		photos.photoCheckBoxes = Child(page, "checkBoxes", Vector3.zero).transform;
		photos.photoTicks = Child(page, "ticks", Vector3.zero).transform;
		for (int i = 0; i < details.Length; i++)
		{
			GameObject photo = Child(page, "photo" + i, new Vector3(-15F, 12F - 4F * i, 0F));
			photo.layer = 15;
			photo.AddComponent<BoxCollider>().size = new Vector3(3F, 3F, 1F);
			photo.AddComponent<ObserverCollider>();
			photos.photo[i] = photo.AddComponent<PhotoScript>();
			GameObject detailGroup = Child(photos.photoDetails.gameObject, i.ToString(), Vector3.zero);
			GameObject checkGroup = Child(photos.photoCheckBoxes.gameObject, i.ToString(), Vector3.zero);
			GameObject tickGroup = Child(photos.photoTicks.gameObject, i.ToString(), Vector3.zero);
			for (int j = 0; j < details[i]; j++)
			{
				float angle = j * Mathf.PI / 3F;
				GameObject detail = Child(detailGroup, j.ToString(), new Vector3(15F + 10F * Mathf.Cos(angle), 10F * Mathf.Sin(angle), 0F));
				detail.layer = 16;
				detail.AddComponent<BoxCollider>().size = new Vector3(3F, 3F, 1F);
				detail.AddComponent<MeshRenderer>();
				GameObject checkBox = Child(checkGroup, j.ToString(), new Vector3(40F, 12F - 4F * j, 0F));
				checkBox.AddComponent<BoxCollider>().size = new Vector3(3F, 3F, 1F);
				checkBox.AddComponent<ObserverCollider>();
				Child(tickGroup, j.ToString(), checkBox.transform.position);
			}
		}
		photos.help = Child(page, "help", new Vector3(0F, 30F, 0F));
		photos.helpAnn = new Animation2D[] { Child(photos.help, "helpAnn", photos.help.transform.position).AddComponent<Animation2D>() };
		photos.oneShotAudioSource = page.AddComponent<AudioSource>();
		photos.detailFoundClip = new AudioClip();
		photos.helpOutClip = new AudioClip();

		GameObject lens = Child(world2D, "lens", new Vector3(15F, 0F, -1F));
		lens.AddComponent<BoxCollider>().size = new Vector3(4F, 4F, 1F);
		lens.AddComponent<ObserverCollider>();
		MagnifierScript magnifier = lens.AddComponent<MagnifierScript>();
		magnifier.Photos = photos;
		magnifier.DetailMask.value = 1 << 16;
		magnifier.PhotoAnimation = Child(world2D, "openPhoto", new Vector3(15F, 0F, 1F)).AddComponent<Animation2D>();
	}

	private static CarriageTriggerScript Sorter(GameObject parent, string name, Vector3 position, CarriageTriggerScript.CarriageID id, float width)
	{
		GameObject sorter = Child(parent, name, position);
		BoxCollider zone = sorter.AddComponent<BoxCollider>();
		zone.size = new Vector3(width, 4F, 1F);
		zone.isTrigger = true;
		CarriageTriggerScript script = sorter.AddComponent<CarriageTriggerScript>();
		script.carriageId = id;
		return script;
	}

	// The map: a button and a picture for each place, found by name as the editor does.
	private static MapUI Map(GameObject world2D)
	{
		GameObject map = Child(world2D, "mapa", new Vector3(0F, 100F, -3F));
		map.AddComponent<Animation>();
		MapUI mapUI = map.AddComponent<MapUI>();
		mapUI.MapBkg = Child(map, "mapa_tlo", map.transform.position).transform;
		string[,] places = { { "dnojeziora", "dno_jeziora" }, { "farma", "farma" }, { "przedsiedziba", "siedziba" },
			{ "rynek", "rynek" }, { "sklepienie", "sklepienie" }, { "wiezienie", "wiezienie" }, { "wysypisko", "wysypisko" } };
		for (int i = 0; i < places.GetLength(0); i++)
		{
			Vector3 position = map.transform.position + new Vector3(5F * i - 15F, 0F, -1F);
			GameObject button = Child(map, "btn_" + places[i, 0], position);
			button.AddComponent<BoxCollider>().size = new Vector3(4F, 4F, 1F);
			button.AddComponent<ObserverCollider>();
			Child(map, "mapa_" + places[i, 1], position).AddComponent<MeshRenderer>();
		}
		typeof(MapUI).GetMethod("Reset", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(mapUI, null);
		return mapUI;
	}

	// The hint markers' parent, the task picture, the camera plane and the edge-scroll collider,
	// found by name as the editor does.
	private static void Hints(GameObject world2D)
	{
		GameObject hints = Child(world2D, "hintUI", Vector3.zero);
		Child(hints, "hint_ann", Vector3.zero).AddComponent<Animation2D>();
		Child(hints, "CameraPlane", Vector3.zero);
		GameObject scroll = Child(hints, "hintScroll", new Vector3(0F, 0F, -5F));
		scroll.AddComponent<BoxCollider>().size = new Vector3(1000F, 1000F, 0.1F);
		scroll.AddComponent<ObserverCollider>();
		HintUI hintUI = hints.AddComponent<HintUI>();
		typeof(HintUI).GetMethod("Reset", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(hintUI, null);
	}

	// The notebook (missing art): a tab for each page, the task page with a touchable picture for
	// each task shown, and the save and load pages with a button and label for each slot.
	public static GameObject Notebook()
	{
		GameObject notebook = new GameObject("notesUI");
		notebook.active = false;
		notebook.transform.position = new Vector3(0F, -150F, -4F);
		NotesUI notes = notebook.AddComponent<NotesUI>();
		notes.Tabs = new ObserverCollider[] { Tab(notebook, "tab_tasks", 0), Tab(notebook, "tab_save", 1), Tab(notebook, "tab_load", 2) };
		GameObject tasks = Child(notebook, "tasks", notebook.transform.position);
		TasksPage page = tasks.AddComponent<TasksPage>();
		page.Entries = new Animation2D[6];
		for (int i = 0; i < page.Entries.Length; i++)
		{
			GameObject entry = Child(tasks, "task" + i, tasks.transform.position + new Vector3(0F, -5F * i, 0F));
			entry.AddComponent<BoxCollider>().size = new Vector3(4F, 4F, 1F);
			page.Entries[i] = entry.AddComponent<Animation2D>();
			entry.AddComponent<ObserverCollider>();
		}
		SlotsPage(notebook, "save", true);
		SlotsPage(notebook, "load", false);
		return notebook;
	}

	private static ObserverCollider Tab(GameObject notebook, string name, int index)
	{
		GameObject tab = Child(notebook, name, notebook.transform.position + new Vector3(10F * index, 10F, 0F));
		tab.AddComponent<BoxCollider>().size = new Vector3(4F, 4F, 1F);
		return tab.AddComponent<ObserverCollider>();
	}

	private static void SlotsPage(GameObject notebook, string name, bool save)
	{
		GameObject pageObject = Child(notebook, name, notebook.transform.position + new Vector3(save ? 20F : 40F, 0F, 0F));
		NotesUILoadSave page = pageObject.AddComponent<NotesUILoadSave>();
		page.Save = save;
		page.SlotButtons = new ObserverCollider[5];
		page.SlotTexts = new GUIText[5];
		for (int i = 0; i < 5; i++)
		{
			GameObject slot = Child(pageObject, name + (i + 1), pageObject.transform.position + new Vector3(0F, -5F * i, 0F));
			slot.AddComponent<BoxCollider>().size = new Vector3(4F, 4F, 1F);
			page.SlotButtons[i] = slot.AddComponent<ObserverCollider>();
			page.SlotTexts[i] = slot.AddComponent<GUIText>();
		}
	}

	// A hint marker (missing art): the picture that pops up over a usable item.
	public static GameObject HintMarker(string name)
	{
		GameObject marker = new GameObject(name);
		marker.active = false;
		marker.AddComponent<MeshRenderer>();
		marker.AddComponent<Animation2D>();
		return marker;
	}

	// The scene's own puzzle components, which the item scripts look up.
	private static void BuildPuzzles(Location location, BaseAdventureScene scene, GameObject world2D)
	{
		if (location == Location.PiwnicaKretesa1)
		{
			((PiwnicaKretesa1)scene).subTutorial = Child(world2D, "tutorial", new Vector3(0F, 16F, 0F)).AddComponent<TutorialView>();
		}
		else if (location == Location.Sklepienie)
		{
			// The sliding picture: eight tiles named after their cells with the top middle one
			// empty, a touchable cell under each, and the safe it opens.
			GameObject tiles = Child(world2D, "ukladanka", new Vector3(40F, 20F, 0F));
			GameObject cells = Child(world2D, "ukladankaPola", new Vector3(40F, 20F, 0F));
			UkladankaScript puzzle = tiles.AddComponent<UkladankaScript>();
			puzzle.kolidery = new ObserverCollider[9];
			for (int i = 0; i < 9; i++)
			{
				string name = (i / 3) + "_" + (i % 3);
				Vector3 position = tiles.transform.position + new Vector3(4F * (i % 3), -4F * (i / 3), 0F);
				if (i != 1)
				{
					Child(tiles, name, position);
				}
				GameObject cell = Child(cells, name, position);
				cell.AddComponent<BoxCollider>().size = new Vector3(3F, 3F, 1F);
				puzzle.kolidery[i] = cell.AddComponent<ObserverCollider>();
			}
			puzzle.sejf = Child(world2D, "sejf", new Vector3(40F, 30F, 0F));
			puzzle.sejf.active = false;
		}
		else if (location == Location.Sortownia)
		{
			Sorting((SortowniaScript)scene, world2D);
		}
		else if (location == Location.Lupa)
		{
			Photos(world2D);
		}
		else if (location == Location.Wysypisko)
		{
			// The ten valves carry the clips their item fills with the colour fades.
			for (int i = WysypiskoConsts.Colliders.zawor_1; i < WysypiskoConsts.Colliders.zawor_1 + 10; i++)
			{
				Animation valve = scene.Colliders[i].gameObject.AddComponent<Animation>();
				valve.AddClip(new AnimationClip(), "open");
				valve.AddClip(new AnimationClip(), "close");
			}
		}
		else if (location == Location.RuchOporu)
		{
			MaszynaScript machine = Child(world2D, "maszyna", new Vector3(0F, 12F, 0F)).AddComponent<MaszynaScript>();
			machine.Pulpit = Child(machine.gameObject, "pulpit", new Vector3(0F, 12F, 0F));
			machine.Pulpit.active = false;
			machine.Budyn = Child(machine.gameObject, "budyn", new Vector3(4F, 12F, 0F)).AddComponent<Animation2D>();
			machine.LeweOko = Child(machine.gameObject, "leweOko", new Vector3(8F, 12F, 0F)).AddComponent<Animation2D>();
			machine.PraweOko = Child(machine.gameObject, "praweOko", new Vector3(12F, 12F, 0F)).AddComponent<Animation2D>();
		}
		else if (location == Location.DnoJeziora)
		{
			scene.SceneObjects[DnoJezioraConsts.Objects.SluzyScript].AddComponent<DJSluzyScript>();
			DJPomnikScript statue = scene.SceneObjects[DnoJezioraConsts.Objects.PomnikScript].AddComponent<DJPomnikScript>();
			statue.Arms = new ObserverCollider[8];
			for (int i = 0; i < statue.Arms.Length; i++)
			{
				GameObject arm = Child(world2D, "ramie" + i, new Vector3(4F * i, 12F, 0F));
				arm.AddComponent<BoxCollider>().size = new Vector3(3F, 3F, 1F);
				arm.AddComponent<MeshRenderer>();
				arm.AddComponent<Animation2D>().FrameCount = 4;
				statue.Arms[i] = arm.AddComponent<ObserverCollider>();
			}
		}
	}

	// The constant names of one nested class of a location's constants, by their index values.
	private static string[] Names(Type consts, string nested)
	{
		Type type = consts.GetNestedType(nested);
		if (type == null)
		{
			return new string[0];
		}
		FieldInfo[] fields = type.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)).ToArray();
		string[] result = new string[fields.Length == 0 ? 0 : fields.Max(f => (int)f.GetValue(null)) + 1];
		foreach (FieldInfo field in fields)
		{
			result[(int)field.GetValue(null)] = result[(int)field.GetValue(null)] ?? field.Name;
		}
		for (int i = 0; i < result.Length; i++)
		{
			result[i] = result[i] ?? nested + i;
		}
		return result;
	}

	// A walk path: a floor strip with a line of nodes along it.
	private static NodeWalker Walker(GameObject parent, string name, float y)
	{
		GameObject path = Child(parent, name, new Vector3(0F, y, 0F));
		NodeWalker walker = path.AddComponent<NodeWalker>();
		walker.PathObject = Strip(path, "path", new Vector3(0F, y, 0.5F));
		walker.PathUnderObject = Strip(path, "pathUnder", new Vector3(0F, y, 0.6F));
		walker.WallObject = Strip(path, "wall", new Vector3(0F, y, 0.7F));
		walker.Nodes = new Node[5];
		for (int i = 0; i < walker.Nodes.Length; i++)
		{
			walker.Nodes[i] = Child(path, "node" + i, new Vector3(-40F + 20F * i, y, 0F)).AddComponent<Node>();
		}
		for (int i = 0; i < walker.Nodes.Length; i++)
		{
			walker.Nodes[i].Neighbours = walker.Nodes.Where((n, j) => Math.Abs(i - j) == 1).ToArray();
		}
		return walker;
	}

	private static ObserverCollider Strip(GameObject parent, string name, Vector3 position)
	{
		GameObject strip = Child(parent, name, position);
		strip.AddComponent<BoxCollider>().size = new Vector3(100F, 2F, 0.05F);
		strip.AddComponent<MeshRenderer>();
		return strip.AddComponent<ObserverCollider>();
	}

	// A character placeholder (missing art): the NPC object with its touch collider and path
	// searcher, and the model child with the animation that it walks and talks with.
	public static GameObject Character(string name, Transform parent, Vector3 position, bool hero)
	{
		GameObject character = new GameObject(name);
		character.active = false;
		character.transform.parent = parent;
		character.transform.position = position;
		GameObject model = Child(character, "model", position);
		model.AddComponent<Animation>();
		model.AddComponent<SkinnedMeshRenderer>();
		character.AddComponent<CharacterController>();
		character.AddComponent<BoxCollider>().size = new Vector3(1F, 2F, 1F);
		character.AddComponent<ObserverCollider>();
		PathSearcher searcher = character.AddComponent<PathSearcher>();
		searcher.Moves = new AnimationMove[0];
		if (hero)
		{
			// The editor's defaults for a newly added searcher.
			searcher.Reset();
			character.active = true;
		}
		return character;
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
