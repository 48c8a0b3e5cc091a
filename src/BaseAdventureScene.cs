/*
 * Runs one adventure room as its base scene behaviour. Start finds scene references, limits the
 * culling mask of non-directional lights, disables every walker, hands the scene to
 * AdventureManager through ContiueAdventure, and builds the save-slot labels. StartScene registers
 * door cutscenes built from Doors and turns on idle tracking. SceneUpdate then counts idle time
 * each frame and plays the hero idle cutscene. Load and Write store the hero item type so
 * FinalizeLoadGame can fade that character in. In developer builds, Update handles debug hotkeys
 * and OnGUI draws a tabbed console for saves, scene jumps, item states, captured log messages and
 * cheats.
 */
using UnityEngine;
using System.Text;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Subclasses override the virtual hooks (Initialize, StartScene, EndScene, Load, Write,
/// FinalizeLoadGame, SceneUpdate, OnCheatsGUI, OnGUIWindow) to add room-specific behaviour on top
/// of this shared setup.
/// </summary>
public class BaseAdventureScene : MonoBehaviour
{
	/// <summary>
	/// Capacity of the logging ring buffer that HandleLog fills and the console tab reads.
	/// </summary>
	public readonly static int LogLength = 1024;
	
	#region Public Members
	/// <summary>
	/// Passed to ContiueAdventure in Start together with this scene.
	/// </summary>
	public Episode CurrentEpisode = Episode.Episode2;

	public Location SceneLocation;
	/// <summary>
	/// Start disables all of these, so none can walk until a cutscene or subclass enables it.
	/// </summary>
	public NodeWalker[] Walkers;
	public GameObject[] SceneObjects;
	public Animation2D[] Animations;
	public ObserverCollider[] Colliders;
	public Material[] Materials;
	public AdventureItemType[] AdventureItems;
	public Camera2D Cam2D;
	public AudioSource CameraAudioSource;
	public GameUI GameUI;	
	public AdventureManager ManagerScript;
	public CutsceneManager CutsceneScript;
	public SoundSystem SoundScript;
	public Node[] Nodes;
	public FadeEffect FadeEffectScript;
	public HintUI HintUIScript;
	public Footsteps FootstepsScript;
	public Camera UICam;
	public float ZoomOut = 16f;
	public float ZoomIn = 12f;
	
	// Index in SceneObjects array where doors hotspots start
	public int SceneObjectsDoorStart = 0;
	// Index in Colliders array where doors observers start
	public int CollidersDoorStart = 0;
	// Door descriptions; default cutscenes using these 
	// cannot be overriden using SetCutscene method.
	public DoorDescription[] Doors;
	// Id of a cutscene that should be played when player attempts
	// to (but cannot) do anything else relevant to the current room 
	// state. Can be set to negative value to disable playback.
	// see also: PlayDefaultNoCanDo()
	public int DefaultNoCanDoCutscene = -1;
	// Time in seconds, needed to pass since latest game activity
	// in order to play idle cutscene
	public float idleTime = 60f; // 1 minute default
	/// <summary>
	/// Gate for the idle timer in SceneUpdate. Start sets it false, and StartScene and UnlockScene
	/// set it true.
	/// </summary>
	public bool idleHero = false;
	public QuickSaveUI QuickSaveGizmo;
	#endregion
	
	// Default camera zoom cutscene
	protected RootCutscene cameraZoom;
	protected CameraZoomCutscene zoomCutscene;	
		
	// GAME UI
	private bool showGUI = false;
	/// <summary>
	/// Replaced by ToggleGUI with a rectangle that fills the screen minus a 10 pixel margin.
	/// </summary>
	protected Rect winRect = new Rect(10, 20, 500, 400);
	/// <summary>
	/// Ring buffer for HandleLog. logStart indexes the oldest entry and logEnd the next slot to
	/// write, so equal indices mean the buffer is empty.
	/// </summary>
	protected LogInfo[] logging = new LogInfo[LogLength];
	protected int logStart = 0;
	protected int logEnd = 0;
	protected string cheatsMessage = string.Empty;
	/// <summary>
	/// The order here matches the currentGUITab values 0 to 4 that OnGUIWindow tests.
	/// </summary>
	protected string[] guiTabs = new string[] { "loading", "scenes", "items", "console", "cheats" };
	/// <summary>
	/// Sub tab 1 ("all") has no case in the items filter, so it shows every non-null object.
	/// </summary>
	protected string[] itemGUISubTabs = new string[] { "scene", "all", "tasks", "npc", "items" };
	protected Vector2 scrollPos = Vector2.zero;
	protected Vector2 scrollLogPos = Vector2.zero;
	/// <summary>
	/// RefreshSaveGames fills all seven entries, but the loading tab shows buttons only for indices
	/// 0 to 5.
	/// </summary>
	protected string[] loadInfo = new string[7];

	// Scene Cutscene Testing
	protected GUIText cutsceneText;
	/// <summary>
	/// An index into cutsceneList, not a cutscene id. It is stored per location in PlayerPrefs.
	/// </summary>
	protected int NextCutscene = 0;
	protected List<CutsceneInfo> cutsceneList;	
	
	// Scene deserialization data
	protected AdventureItemType loadingFadeTarget = AdventureItemType.None;
	
	// Current tab for the game gui
	protected int currentGUITab = 0;
	// Current sub tab for the items tab
	protected int itemsGUISubTab = 0;
	
	// Idle recognition fields
	protected float elapsedIdleTime = 0f;
	
	// Message fields
	private GUIText hudGUI = null;
	/// <summary>
	/// Holds lines added by ShowMessage until HideHUD clears them.
	/// </summary>
	private string hudMessage = string.Empty;
	
	// Light objects recognition fields
	private List<Light> lightObjects = new List<Light>();

    /// <summary>
    /// Order matters: CameraAudioSource is taken from the Cam2D found on the line before it.
    /// </summary>
    public void DefaultReset()
    {
        Cam2D = FindObjectOfType(typeof(Camera2D)) as Camera2D;
        GameUI = FindObjectOfType(typeof(GameUI)) as GameUI;
        CutsceneScript = FindObjectOfType(typeof(CutsceneManager)) as CutsceneManager;
        CameraAudioSource = Cam2D.GetComponent(typeof(AudioSource)) as AudioSource;
    }
	
	/// <summary>
	/// Runs once when the scene object starts. It leaves idleHero false, so idle tracking waits
	/// until StartScene or UnlockScene enables it.
	/// </summary>
	private void Start()
	{
		#region GameUI initialization
		// Default all should be idle personal
        // on level start
	    idleHero = false;
		
        // HandleLog is only hooked up for developers, so the console tab stays empty otherwise.
        if(AdventureManager.IsDeveloper)
            Application.RegisterLogCallback(HandleLog);
        
		Resources.UnloadUnusedAssets();	
		FootstepsDisplacement();

        if(Debugger.AdventureManagerDebugger)
            Debug.Log("Initializing adventure scene " + SceneLocation.ToString());
		
		Object[] lightObjectsList = FindObjectsOfType(typeof(Light)); //all lights in scene
		    //change lights cullingMask so that they dont cast any hero shadow		  
		    for(int i = 0; i < lightObjectsList.Length; i++)
		    {
		        Light currentLight = lightObjectsList[i] as Light;
		        if(currentLight != null && currentLight.type != LightType.Directional)
				{ 
					// A mask of only bit 11 makes each point or spot light affect only objects on
					// layer 11. Directional lights keep their mask.
					currentLight.cullingMask =  (1 << 11);
		        }
		    }					
		
		HintUIScript = FindObjectOfType(typeof(HintUI)) as HintUI;
        ManagerScript = AdventureManager.Instance;
		SoundScript = SoundSystem.Instance;
		
		// ipad vertical resolution support
		if(Application.platform == RuntimePlatform.IPhonePlayer 
		|| Application.platform == RuntimePlatform.OSXEditor)
		{
			// On iPad the camera switches to vertical mode with y bounds of 12 to 21 and an
			// orthographic size of 12.
			if(ManagerScript.IsIPad)
			{
				Cam2D.IsVertical = true;
				Vector3 minCam = Cam2D.MinCamera;
				minCam.y = 12;
				Cam2D.MinCamera = minCam;
				
				Vector3 maxCam = Cam2D.MaxCamera;
				maxCam.y = 21;
				Cam2D.MaxCamera = maxCam;
				
				Cam2D.camera.orthographicSize = 12;
				Cam2D.UpVector = 6;
			}
		}
		#endregion
		
		// start with movement disabled on all walkers;
		// it is up to individual scene implementation (cutscenes)
		// to activate walking on desired chars.
		for (int i = 0; i < Walkers.Length; i++)
		{
			Walkers[i].EnableWalker(false);				
		}
		
		if(FadeEffectScript != null)
		{
			// The fade effect is initialized and activated on every start. FinalizeLoadGame later
			// deactivates it when no fade target was loaded.
			FadeEffectScript.Initialize();
			FadeEffectScript.gameObject.SetActiveRecursively(true);
		}
		
		if(QuickSaveGizmo != null)
		{
			// The quick save gizmo starts hidden.
			QuickSaveGizmo.renderer.enabled = false;
		}

        // The manager returned by this call replaces the singleton reference taken above.
        ManagerScript = ManagerScript.ContiueAdventure(this, CurrentEpisode);

		// Builds the save-slot labels so the debug console shows current slot contents from the
		// first frame.
		RefreshSaveGames();
	}
	
	// Artificially construct doors default cutscenes
	public virtual RootCutscene[] CreateDoorCutscenes()
	{
		// Builds one cutscene per door, in the same order as the Doors array.
		RootCutscene[] cutscenes = new RootCutscene[Doors.Length];
		for (int i = 0; i < Doors.Length; i++)
		{
			cutscenes[i] = CreateDoorCutscene(i);
		}
		return cutscenes;
	}
	
	/// <summary>
	/// Builds the walk from door doorId to its paired door. from.DoorId is the index of the
	/// destination in Doors. For example, if Doors[0].DoorId is 1, the hero walks to
	/// SceneObjects[SceneObjectsDoorStart], then along Doors[0].WalkPoints. It is then teleported
	/// to the last node of Doors[1].WalkPoints on Doors[1].WalkSurfaceId and walks that list
	/// backwards. The destination door must have at least one walk point, because
	/// reverseWalkPath[0] is read.
	/// </summary>
	public virtual RootCutscene CreateDoorCutscene(int doorId)
	{
		DoorDescription from = Doors[doorId];
		DoorDescription to = Doors[from.DoorId];
		ArrayList forwardWalkPath = new ArrayList();
		forwardWalkPath.AddRange(from.WalkPoints);
		ArrayList reverseWalkPath = new ArrayList();
		reverseWalkPath.AddRange(to.WalkPoints);
		// After reversing, element 0 is the last walk point of the destination door, which is
		// where the teleport lands.
		reverseWalkPath.Reverse();
		
		Cutscene[] children = {
			// Lock the scene, since it's not the playing member
			new CutsceneCommandGroup(
				new CutsceneCommand(
					CutsceneCommandType.SetBreak, true
				)
			),
			// Hero walks towards exit
			new NPCMoveCutscene(
				AdventureItemType.Kretes,
				new NPCWalkInfo(SceneObjectsDoorStart + doorId, SceneObjectsDoorStart + doorId)
			),
			// Then continue walking via node path
			// we need to disable walk surface collision, since
			// even though character will walk through points
			// belonging to the next walk surface, it will still
			// be kept on its original surface if no other surface
			// is currently occupied.
			new CutsceneCommandGroup(
				new CutsceneCommand(
					CutsceneCommandType.SetBreak, false
				),
				new CutsceneCommand(
					CutsceneCommandType.IgnoreWalkSurfaceCollision, AdventureItemType.Kretes,
					from.WalkSurfaceId, true
				)
			),
			new NPCMoveCutscene(
				AdventureItemType.Kretes,	
				new NPCWalkInfo(false, forwardWalkPath, -1)	
			),
			// Still, it's possible for the npc to be on invalid walk surface at the end
			// in which case we need to teleport it to destination
			new CutsceneCommandGroup(
				new CutsceneCommand(
					CutsceneCommandType.IgnoreWalkSurfaceCollision, AdventureItemType.Kretes,
					from.WalkSurfaceId, false
				),
				new CutsceneCommand(
					CutsceneCommandType.TeleportNPC, AdventureItemType.Kretes,
					to.WalkSurfaceId, (reverseWalkPath[0] as Node).transform.position	
				),
				// Meanwhile ignore walk surface collision at the destination
				new CutsceneCommand(
					CutsceneCommandType.IgnoreWalkSurfaceCollision, AdventureItemType.Kretes,
					to.WalkSurfaceId, true
				)
			),
			// Move camera back to hero
			new CameraScrollBlocker(5f),
			// Continue walking on destination room
			new NPCMoveCutscene(
				AdventureItemType.Kretes,
				new NPCWalkInfo(false, reverseWalkPath, -1)	
			),
			// Final cleanup
			new CutsceneCommandGroup(
				new CutsceneCommand(
					CutsceneCommandType.IgnoreWalkSurfaceCollision, AdventureItemType.Kretes,
					to.WalkSurfaceId, false
				)
			)
		};
		// The cutscene id comes from the source door, so each door is triggered by its own
		// CutsceneId.
		return new RootCutscene(from.CutsceneId, children); 
	}
	
	public virtual void Initialize()
	{
	}
	
	public virtual void FootstepsDisplacement()
	{
		FootstepsScript.SetFootstepValue(new Vector3(0f, 0f, 10f));
	}
	
	#region Scene Cutscene Testing
	// Prepares scene for running cutscene test
	// type is the cutscene class i.e. typeof(My_Cutscene_Class),
	// forbidden is list of cutscene ids which should be ommited in tests
	public void PrepareCutsceneTesting(System.Type type, params int[] forbidden)
	{
		// Works only for developers in the editor. Otherwise cutsceneText stays null and Update
		// never calls CutsceneTestUpdate.
		if(!AdventureManager.IsDeveloper || !Application.isEditor)
			return;
		
		GameObject overlayGO = new GameObject("cutsceneGUI");
		overlayGO.layer = 13;
		cutsceneText = overlayGO.AddComponent<GUIText>();
		overlayGO.transform.position = new Vector3(0.5f, 0.985f, 0f);
		
		cutsceneList = GetCutsceneIdList(type, forbidden);		
		// Restores the last tested index for this location and keeps it within the list bounds.
		NextCutscene = 
			Mathf.Clamp(
				PlayerPrefs.GetInt(SceneLocation.ToString() + "_testCutscene", 0), 0, cutsceneList.Count - 1
			);	
		UpdateCutsceneText();
	}
	
	private void UpdateCutsceneText()
	{
		// Shows the selected cutscene name and id. The next lines right-align the text 10 pixels
		// from the screen edge while keeping its vertical position.
		cutsceneText.text = cutsceneList[NextCutscene].Name + "( " + cutsceneList[NextCutscene].Id + " )";
		Rect textRect = cutsceneText.GetScreenRect(UICam);
		Vector2 wordPos = new Vector2(Screen.width - textRect.width - 10f, textRect.yMin);
		wordPos = UICam.ScreenToViewportPoint(wordPos);
		wordPos.y = cutsceneText.transform.position.y;
		cutsceneText.transform.position = wordPos;
	}

	private List<CutsceneInfo> GetCutsceneIdList(System.Type type, params int[] forbidden)
	{
		List<CutsceneInfo> cutscenes = new List<CutsceneInfo>();
		
		// Only public static fields are read, and only those of type int are kept. Each gives a
		// name and a cutscene id. Equal ids from different fields each produce an entry.
		MemberInfo[] scenesCutscenes = type.GetMembers(BindingFlags.Public | BindingFlags.Static);
		foreach(MemberInfo member in scenesCutscenes)
		{
			if(member.MemberType == MemberTypes.Field)
			{
				FieldInfo cast = member as FieldInfo;
				if(cast.FieldType == typeof(int))
				{
					int assignedId = (int)cast.GetValue(null);
					// Any id listed in forbidden is left out of the test list.
					if(System.Array.IndexOf(forbidden, assignedId) == -1)
					{
						cutscenes.Add(new CutsceneInfo(cast.Name, assignedId));
					}
				}
			}
		}
		return cutscenes;
	}
	#endregion
	
	public virtual void StartScene()
	{
		// Door cutscenes are registered only when the room has doors, and then all of them are
		// added in one call.
		if(Doors.Length > 0)
		{
			CutsceneScript.AddCutscenes(CreateDoorCutscenes());
		}
		idleHero = true;
	}
	
	public virtual void EndScene()
	{
	}

	public virtual void Load(GameBinaryReader reader)
	{
		// Must read exactly what Write writes: one Int32 holding the hero item type.
		loadingFadeTarget = (AdventureItemType)reader.ReadInt32();
	}
	
	public virtual void Write(GameBinaryWriter writer)
	{
		// With no current hero, -2 is written in place of an item type.
		if(ManagerScript.CurrentHero == null)
		{
			writer.Write(-2);
			return;
		}
		writer.Write((int)ManagerScript.CurrentHero.Item);
	}
	
	public virtual void FinalizeLoadGame()
	{
		// A target of None means there is nothing to fade in, so the fade object is switched off.
		if(loadingFadeTarget == AdventureItemType.None)
		{
			if(FadeEffectScript != null)
			{
				FadeEffectScript.gameObject.SetActiveRecursively(false);
			}
		}
		else
		{
			if(FadeEffectScript != null)
			{
				// make camera follow either royska or elzunia
				// and start fading them in
				AdventureNPC target = ManagerScript.GetAdventureNPC(loadingFadeTarget);
				// The camera follows the loaded character while its renderer is prepared for
				// fade-in. The fade itself starts one second later through Invoke, which finds
				// StartFade by its name string.
				Cam2D.SetCameraFollowTarget(target.NPCObject.transform, true);
				FadeEffectScript.EnableFollow(
					target.NPCObject.GetComponentInChildren<SkinnedMeshRenderer>(),
					FadeType.FadeIn
				);
				Invoke("StartFade", 1f);
			}
		}
		// Runs on both branches after loading.
		ManagerScript.UpdateMapVisiblity();
	}
	
	private void StartFade()
	{
        FadeEffectScript.FadeIn();
	}

	// Default cutscene played when character attempts to mix different
	// characteristics.
	// see also: PlayDefaultNoCanDo()
	public virtual void PlayDefaultCantMix()
	{
		CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesCantMix);
	}

	// Prevents hero from initiating afk measures
	// Called on startup on frame/paused screen, cutscenes, objects that use KretesCanDo, KretesTeleportTo
	// /CanSendObjectsTo.
	public virtual void LockScene()
	{
		// Resets the idle timer and disables it until UnlockScene.
		elapsedIdleTime = 0f;
		idleHero = false;
	}
	
	// Resets idle state without locking it;
	// Called on frame/puased screen
	public virtual void ResetIdle()
	{
		// Restarts the countdown but keeps idleHero as it is, so tracking continues from zero.
		elapsedIdleTime = 0f;
	}
	
	// Unlocks scene, enabling afk and resetting afk state
	public virtual void UnlockScene()
	{
		elapsedIdleTime = 0f;
		idleHero = true;
	}
	
	// Plays default (no can do) cutscene
	public virtual void PlayDefaultNoCanDo()
	{
		CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
	}	
	
	/// <summary>
	/// Returns one slot per direct child of the named object, in child order. A child without a T
	/// component gives a null slot. The named object must exist, because its transform is read
	/// directly.
	/// </summary>
	public static T[] FillComponentArray<T>(string treeStart) where T : class
	{
		Transform treeStartTransform = GameObject.Find(treeStart).transform;
		T[] targetArray = new T[treeStartTransform.GetChildCount()];
		for (int i = 0; i < treeStartTransform.GetChildCount(); i++)
		{
			T component = treeStartTransform.GetChild(i).GetComponent(typeof(T)) as T;
			targetArray[i] = component;
		}
		return targetArray;
	}
	
	/// <summary>
	/// Formats treePattern with 0, 1, 2 and so on, and stops at the first name not found. For
	/// example, "Door{0}" collects Door0 and Door1 and stops if Door2 is missing, so a gap in
	/// numbering ends the scan. Objects without a T component add null entries.
	/// </summary>
	public static T[] FillComponentArrayPattern<T>(string treePattern) where T : class
	{
		ArrayList buffer = new ArrayList();
		int idx = 0;
		GameObject obj = null;
		do
		{
			string childPath = string.Format(treePattern, idx);
			obj = GameObject.Find(childPath);
			if(obj != null)
			{
				buffer.Add(obj.GetComponent(typeof(T)) as T);
			}
			idx++;
		}while(obj != null);
		return buffer.ToArray(typeof(T)) as T[];
	}

    private void CheckMultiTouch()
    {
    }

    private void MultiTouchFunction(ObserverMultiTouch touch)
    {
    }
	
	#region GameGUI
	public void ToggleGUI()
	{
		// The window rectangle is recomputed only when opening, so a resized screen is picked up
		// on the next toggle.
		showGUI = !showGUI;
		if(showGUI)
		{
			winRect = new Rect(10, 10, Screen.width - 20, Screen.height - 20);
		}		
	}
	
	void OnGUI()
	{
		// Draws nothing unless the console is toggled on and the player is a developer.
		if(!showGUI || !AdventureManager.IsDeveloper)
			return;			
		winRect = GUI.Window(0, winRect, _OnGUIWindow, "Debug Console");
	}
	
	void _OnGUIWindow(int windowID)
	{
		// Forwards to the virtual OnGUIWindow so subclasses can extend the console.
		OnGUIWindow(windowID);
	}
	
	protected void HandleLog(string logString, string stackTrace, LogType type)
	{
		// Ring buffer of LogLength entries: the entry is written at logEnd, then logEnd advances,
		// so at most LogLength - 1 messages are kept. When the write index catches up
		// with logStart, the oldest entry is dropped by advancing logStart as well.
		logging[logEnd].LogString = logString;
		logging[logEnd].StackTrace = stackTrace;
		logging[logEnd].Type = type;
		
		logEnd++;
		if(logEnd == LogLength)
			logEnd = 0;
		
		if(logEnd == logStart)
		{
			logStart++;
			if(logStart == LogLength)
				logStart = 0;
		}
	}
	
	public virtual void OnCheatsGUI()
	{
	}
	
	/// <summary>
	/// Draws one row of the items tab. The type label is picked by testing flags in order Hero,
	/// NPC, Item, Task, so an object with several flags gets the first that matches.
	/// </summary>
	protected void GUIDrawItem(BaseAdventureItem item)
	{
		GUILayout.BeginHorizontal();
		if((item.ItemType & ObjectType.Hero) == ObjectType.Hero)
		{
			GUILayout.Label("HERO", GUILayout.Width(50));
		}
		else if((item.ItemType & ObjectType.NPC) == ObjectType.NPC)
		{
			GUILayout.Label("NPC", GUILayout.Width(50));
		}
		else if((item.ItemType & ObjectType.Item) == ObjectType.Item)
		{
			GUILayout.Label("ITEM", GUILayout.Width(50));
		}
		else if((item.ItemType & ObjectType.Task) == ObjectType.Task)
		{
			GUILayout.Label("TASK", GUILayout.Width(50));
		}
		else
		{
			GUILayout.Label("??", GUILayout.Width(50));
		}
		
		GUILayout.Label(item.Item.ToString(), GUILayout.Width(200));
		GUILayout.Label(item.CurrentState.ToString(), GUILayout.Width(200));
		GUILayout.Label(item.ItemFlags.ToString(), GUILayout.Width(250));
		
		AdventureItem advItem = item as AdventureItem;
		if(advItem != null && advItem.UIFrames != null && advItem.UIFrames.Length > 0)
		{
			// Joins the UI frame values with ", ", with no separator after the last.
			StringBuilder frames = new StringBuilder();
			for(int i = 0; i < advItem.UIFrames.Length; i++)
			{
				frames.Append(advItem.UIFrames[i]);
				if(i != advItem.UIFrames.Length - 1)
					frames.Append(", ");
			}
			GUILayout.Label(frames.ToString(), GUILayout.Width(50));
		}		
		GUILayout.EndHorizontal();
	}
	
    private string DefaultSlotName(int idx)
    {
        // Slot idx loads with key F(idx + 6). For example, slot 0 is F6 and slot 5 is F11,
        // matching the load hotkeys in Update.
        return string.Format("Load unused {0} ( F{1} )", idx, idx + 6);
    }

    /// <summary>
    /// Reads PlayerPrefs key "slot{idx}" as a base64 save and builds a label from its header:
    /// version, then location, then episode, each an Int32. An empty slot, a version other than
    /// AdventureManager.GameVersion, or any decode failure falls back to the default label.
    /// </summary>
    private void RefreshSaveGame(int idx)
    {
        string val = PlayerPrefs.GetString(string.Format("slot{0}", idx), null);
        if(string.IsNullOrEmpty(val))
        {
            loadInfo[idx] = DefaultSlotName(idx);
            return;
        }

        try
        {
            byte[] imageBytes = System.Convert.FromBase64String(val);
            MemoryStream stream = new MemoryStream(imageBytes);
            GameBinaryReader reader = new GameBinaryReader(stream);

            int version = reader.ReadInt32();
            if(version != AdventureManager.GameVersion)
            {
                loadInfo[idx] = DefaultSlotName(idx);
                return;
            }

            Location loc = (Location)reader.ReadInt32();
            Episode ep = (Episode)reader.ReadInt32();
            reader.Close();
            loadInfo[idx] = string.Format("Load {0} ( F{1} ) {2} {3}", 
                new object[] { idx, idx + 6, loc.ToString(), ep.ToString() });
        }
        catch(System.Exception ex)
        {
            Debug.LogWarning(ex.ToString());
            loadInfo[idx] = DefaultSlotName(idx);
        }
    }

    private void RefreshSaveGames()
    {
        // Refreshes all seven label slots, 0 to 6.
        for(int i = 0; i < 7; i++)
        {
            RefreshSaveGame(i);
        }
    }
	
	/// <summary>
	/// Draws the tab selector, then only the block for the selected tab.
	/// </summary>
	public virtual void OnGUIWindow(int windowID)
	{		
        GUILayout.BeginHorizontal();
		currentGUITab = GUILayout.SelectionGrid(currentGUITab, guiTabs, guiTabs.Length);
        GUILayout.EndHorizontal();
        
        GUILayout.Space(15f);
		#region Loading Screen
        if(currentGUITab == 0)
        {
			GUILayout.BeginHorizontal();
			
            GUILayout.BeginVertical();
            if(GUILayout.Button("Save 0 ( F1 )"))
            {
                // Each save is followed by a refresh so the load buttons show the new slot
                // contents.
                ManagerScript.SaveGame(0);
                RefreshSaveGames();
            }
            if(GUILayout.Button("Save 1 ( F2 )"))
            {
                ManagerScript.SaveGame(1);
                RefreshSaveGames();
            }
            if(GUILayout.Button("Save 2 ( F3 )"))
            {
                ManagerScript.SaveGame(2);
                RefreshSaveGames();
            }
            if(GUILayout.Button("Save 3 ( F4 )"))
            {
                ManagerScript.SaveGame(3);
                RefreshSaveGames();
            }
            if(GUILayout.Button("Save 4 ( F5 )"))
            {
                ManagerScript.SaveGame(4);
                RefreshSaveGames();
            }
            if(GUILayout.Button("Save 5"))
            {
                ManagerScript.SaveGame(5);
                RefreshSaveGames();
            }
            GUILayout.EndVertical();

            GUILayout.BeginVertical();
            if(GUILayout.Button(loadInfo[0]))
            {
                ManagerScript.LoadGame(0);
            }
            if(GUILayout.Button(loadInfo[1]))
            {
                ManagerScript.LoadGame(1);
            }
            if(GUILayout.Button(loadInfo[2]))
            {
                ManagerScript.LoadGame(2);
            }
            if(GUILayout.Button(loadInfo[3]))
            {
                ManagerScript.LoadGame(3);
            }
            if(GUILayout.Button(loadInfo[4]))
            {
                ManagerScript.LoadGame(4);
            }
            if(GUILayout.Button(loadInfo[5]))
            {
                ManagerScript.LoadGame(5);
            }
            GUILayout.EndVertical();
			
			GUILayout.BeginVertical();
			GUILayout.BeginHorizontal();
			if(GUILayout.Button("Reload scene"))
			{
				ManagerScript.SetLocation(SceneLocation);
			}
				
			if(GUILayout.Button("Assets"))
			{
				ManagerScript.LogUsedAssets();
			}
			GUILayout.EndHorizontal();
			
			if(GUILayout.Button("Refresh save games"))
			{
				RefreshSaveGames();
			}
			
			if(GUILayout.Button("Toggle speed"))
            {
                CutsceneScript.ToggleFastForward();
            }
			
			// Switching model detail reloads the current location so the change takes effect.
			if(GameConfig.HiPolyModels)
			{
				if(GUILayout.Button("Set Low Poly"))
				{
					GameConfig.HiPolyModels = false;
					ManagerScript.SetLocation(ManagerScript.CurrentLocation);
				}
			}
			else
			{
				if(GUILayout.Button("Set Hi Poly"))
				{
					GameConfig.HiPolyModels = true;
					ManagerScript.SetLocation(ManagerScript.CurrentLocation);
				}
			}
			
			// lightObjects also serves as the on/off state. A non-empty list means this code
			// switched those lights off, and turning them on empties it.
			if(lightObjects.Count > 0)
			{
				if(GUILayout.Button("LIGHTS ON"))
				{
					ShowMessage("LIGHTS: ON");
					for(int i = 0; i < lightObjects.Count; i++)
					{
						lightObjects[i].enabled = true;
					}
					lightObjects.Clear();
				}
			}
			else
			{
				if(GUILayout.Button("LIGHTS OFF"))
				{
					ShowMessage("LIGHTS: OFF");
					Object[] lightObjectsList = FindObjectsOfType(typeof(Light)); //all lights in scene
		    		for(int i = 0; i < lightObjectsList.Length; i++)
		    		{
		        		Light currentLight = lightObjectsList[i] as Light;
		       			// Lights are excluded here by the name "Directional light", not by type as
		       			// in Start.
		       			if(currentLight != null && currentLight.name != "Directional light")
						{ 
		       	    		lightObjects.Add(currentLight);
							currentLight.enabled = false;
		       			}
		    		}
				}
			}
			
			if(GUILayout.Button("Portrait"))
			{
				// Portrait uses an orthographic size of 26 for both cameras and landscape uses 16.
				// The UI, tutorial and subtitle views are then repositioned for the new size.
				AdventureManager.Instance.CurrentScene.Cam2D.camera.orthographicSize = 26f;
				AdventureManager.Instance.CurrentScene.UICam.orthographicSize = 26f;
				AdventureManager.Instance.GameUI.ForceUpdate();
				if(TutorialView.Instance != null)
					TutorialView.Instance.RecalculatePlacement();
				for(int i = 0; i < SubtitlesManager.Instance.Views.Length; i++)
					SubtitlesManager.Instance.Views[i].RecalculatePlacementPortrait();
			}
			
			if(GUILayout.Button("Landscape"))
			{
				AdventureManager.Instance.CurrentScene.Cam2D.camera.orthographicSize = 16f;
				AdventureManager.Instance.CurrentScene.UICam.orthographicSize = 16f;
				AdventureManager.Instance.GameUI.ForceUpdate();
				if(TutorialView.Instance != null)
					TutorialView.Instance.RecalculatePlacement();
				for(int i = 0; i < SubtitlesManager.Instance.Views.Length; i++)
					SubtitlesManager.Instance.Views[i].RecalculatePlacement();
			}
			
			
			GUILayout.EndVertical();
			GUILayout.EndHorizontal();
        }
		#endregion
		
		#region Scene Loader
        // Each button loads the named location through the manager.
        if(currentGUITab == 1)
        {
			GUILayout.BeginHorizontal();
			GUILayout.BeginVertical();
			if(GUILayout.Button("Piwnica 1"))
			{
				ManagerScript.SetLocation(Location.PiwnicaKretesa1);
			}
			
			if(GUILayout.Button("Piwnica 2"))
			{
				ManagerScript.SetLocation(Location.PiwnicaKretesa2);
			}
			
			if(GUILayout.Button("Wysypisko"))
			{
				ManagerScript.SetLocation(Location.Wysypisko);
			}
			
			if(GUILayout.Button("Wiezienie"))
			{
				ManagerScript.SetLocation(Location.Wiezienie);
			}
			
			if(GUILayout.Button("Przed siedziba burmistrza"))
			{
				ManagerScript.SetLocation(Location.PrzedSiedzibaBurmistrza);
			}
                                                          
			if(GUILayout.Button("Rynek"))
			{
				ManagerScript.SetLocation(Location.Rynek);
			}
			
			if(GUILayout.Button("Farma"))
			{
				ManagerScript.SetLocation(Location.Farma);
			}
			
			if(GUILayout.Button("Siedziba burmistrza"))
			{
				ManagerScript.SetLocation(Location.SiedzibaBurmistrza);
			}
			
			GUILayout.Space(15f);
			
			if(GUILayout.Button("Ruch oporu"))
			{
				ManagerScript.SetLocation(Location.RuchOporu);
			}
			
			GUILayout.EndVertical();
			GUILayout.BeginVertical();	
			if(GUILayout.Button("Zsyp"))
			{
				ManagerScript.SetLocation(Location.Zsyp);
			}
			
			if(GUILayout.Button("Wioska"))
			{
				ManagerScript.SetLocation(Location.Wioska);
			}			

			if(GUILayout.Button("Grota weza"))
			{
				ManagerScript.SetLocation(Location.GrotaWeza);
			}
			
			if(GUILayout.Button("Wnetrze weza"))
			{
				ManagerScript.SetLocation(Location.WnetrzeWeza);
			}			
			GUILayout.EndVertical();
			
			GUILayout.BeginVertical();
			if(GUILayout.Button("Sklepienie"))
			{
				ManagerScript.SetLocation(Location.Sklepienie);
			}
			
			if(GUILayout.Button("Dno Jeziora"))
			{
				ManagerScript.SetLocation(Location.DnoJeziora);
			}
			
			GUILayout.Space(15);
			
			if(GUILayout.Button("Gniazdo szczurow"))
			{
				ManagerScript.SetLocation(Location.GniazdoSzczurow);
			}
			GUILayout.EndVertical();	
			GUILayout.EndHorizontal();
			
			GUILayout.Space(15f);
			GUILayout.BeginHorizontal();
			GUILayout.BeginVertical();
			if(GUILayout.Button("Sortownia"))
			{
				ManagerScript.SetLocation(Location.Sortownia);
			}
			
			if(GUILayout.Button("Lupa"))
			{
				ManagerScript.SetLocation(Location.Lupa);
			}
			GUILayout.EndVertical();
			GUILayout.EndHorizontal();
        }
		#endregion

		#region Items GUI
        if(currentGUITab == 2)
        {
			GUILayout.BeginHorizontal();
            itemsGUISubTab = GUILayout.SelectionGrid(itemsGUISubTab, itemGUISubTabs, itemGUISubTabs.Length);
            GUILayout.EndHorizontal();

			Color originalColor = GUI.color;
            scrollPos = GUILayout.BeginScrollView(scrollPos);
			
			// Null entries are skipped. Inside the switch, continue moves to the next object, so
			// filtered items never reach GUIDrawItem.
			for(int i = 0; i < ManagerScript.AdventureObjects.Length; i++)
            {
            	BaseAdventureItem item = ManagerScript.AdventureObjects[i];    
				if(item == null)
					continue;					
				switch(itemsGUISubTab)
				{
					case 0:
					{
						// The scene sub tab lists only objects whose item type appears in this
						// scene's AdventureItems.
						if(System.Array.IndexOf(AdventureItems, item.Item) == -1)
							continue;
					}
					break;
					case 2:
					{
						if((item.ItemType & ObjectType.Task) != ObjectType.Task)
							continue;
					}
					break;
					case 3:
					{
						if((item.ItemType & ObjectType.NPC) != ObjectType.NPC)
							continue;
					}
					break;
					case 4:
					{
						if((item.ItemType & ObjectType.Item) != ObjectType.Item)
							continue;
					}
					break;
				}
								
				GUIDrawItem(item);
      		}
			
			GUILayout.EndScrollView();
			GUI.color = originalColor;
        }
		#endregion
		
		#region Log GUI
        if(currentGUITab == 3)
        {
			Color originalColor = GUI.color;
            scrollLogPos = GUILayout.BeginScrollView(scrollLogPos);            
			// Draws entries from oldest to newest. When logEnd has wrapped below logStart, the
			// tail of the array is drawn first, then the head. Equal indices mean an empty log,
			// and nothing is drawn.
			if(logEnd > logStart)
			{
				for(int i = logStart; i < logEnd; i++)
				{
					DrawMessageUI(i);
				}
			}
			else
			{
				if(logStart != logEnd)
				{
					for(int i = logStart; i < LogLength; i++)
					{
						DrawMessageUI(i);
					}
					for(int i = 0; i < logEnd; i++)
					{
						DrawMessageUI(i);
					}					
				}
			}			
			GUILayout.EndScrollView();
			GUI.color = originalColor;
        }
		#endregion
		
		#region Cheats GUI
        if (currentGUITab == 4)
        {
			// Subclasses draw their cheat controls first. Any cheatsMessage is shown below them.
			OnCheatsGUI();
			if(!string.IsNullOrEmpty(cheatsMessage))
				GUILayout.Label(cheatsMessage);
        }		
		#endregion		
	}
	
	/// <summary>
	/// Sets the color by log type. Types not listed keep the previous color, and the log tab
	/// restores the original color after the loop.
	/// </summary>
	private void DrawMessageUI(int i)
	{
		switch(logging[i].Type)
		{
			case LogType.Error:
				GUI.color = Color.red;
				break;
			case LogType.Exception:
				GUI.color = Color.red;
				break;	
			case LogType.Log:
				GUI.color = Color.cyan;
				break;
			case LogType.Warning:
				GUI.color = Color.magenta;
				break;						
		}
				GUILayout.Label(logging[i].LogString);
	}
	#endregion
	
	/// <summary>
	/// Example with idleTime 60: after 60 seconds of unlocked time with a hero present, HeroIdle
	/// plays if the hero is idle and no cutscene runs. This branch does not reset the timer, so the
	/// check repeats each frame until the else branch, LockScene, ResetIdle or UnlockScene resets
	/// it.
	/// </summary>
	public virtual void SceneUpdate()
	{
		if(idleHero && ManagerScript.CurrentHero != null)
		{
			elapsedIdleTime += Time.deltaTime;
			if(elapsedIdleTime >= idleTime)
			{
				// The idle cutscene plays only when the hero is standing and no
				// cutscene is running. Otherwise the timer restarts, so the next try comes a full
				// idleTime later.
				if(ManagerScript.CurrentHero.Searcher.CurrentState == CharacterState.Idle
				&& !CutsceneScript.IsPlaying)
				{
					CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.HeroIdle);
				}
				else
				{
					ResetIdle();
				}
			}
		}		
	}
	
	#region Cutscene Testing
	/// <summary>
	/// The bracket keys step through cutsceneList with wrap-around and save the index. Return plays
	/// the selected cutscene, first stopping the current one if it can be broken.
	/// </summary>
	protected void CutsceneTestUpdate()
	{
		if(Input.GetKeyDown(KeyCode.LeftBracket))
		{
			NextCutscene--;
			if(NextCutscene < 0)
			{
				NextCutscene = cutsceneList.Count - 1;
			}
			UpdateCutsceneText();
			PlayerPrefs.SetInt(SceneLocation.ToString() + "_testCutscene", NextCutscene);
		}
		
		if(Input.GetKeyDown(KeyCode.RightBracket))
		{
			NextCutscene++;
			if(NextCutscene >= cutsceneList.Count)
			{
				NextCutscene = 0;
			}
			UpdateCutsceneText();
			PlayerPrefs.SetInt(SceneLocation.ToString() + "_testCutscene", NextCutscene);
		}
		
		if(Input.GetKeyDown(KeyCode.Return))
		{
			// Busy can not break
			if(CutsceneScript.CannotBreakCurrent)
			{
				// Cannot break cutscene;
				// wait till current is finished
				return;
			}
			// Skippable break
			if(CutsceneScript.CanBreakCurrent)
			{
				CutsceneScript.StopCutscene();
			}
            CutsceneScript.PlayCutsceneOnce(cutsceneList[NextCutscene].Id);
		}
	}
	#endregion
	
    /// <summary>
    /// SceneUpdate runs for every player. Everything after the developer check is debug input only.
    /// </summary>
    void Update()
    {
		SceneUpdate();
		
		if(!AdventureManager.IsDeveloper)
			return;
		
		if(cutsceneText != null)
		{
			CutsceneTestUpdate();
		}
		#region Debug Console
		if(Input.GetKeyDown(KeyCode.Alpha5))
		{
			ManagerScript.TogglePause();
		}
		
		if(Input.GetKeyDown(KeyCode.Alpha6))
		{
			// Key 6 freezes game time and key 7 restores normal speed.
			Time.timeScale = 0f;
		}
		
		if(Input.GetKeyDown(KeyCode.Alpha7))
		{
			Time.timeScale = 1f;
		}
		
		if(Input.GetKeyDown(KeyCode.M))
		{
			GameConfig.HiPolyModels = !GameConfig.HiPolyModels;
			// Returns after the reload so no other key is handled this frame. The L branch below
			// also returns.
			ManagerScript.SetLocation(ManagerScript.CurrentLocation);
			return;
		}
		
		if(Input.GetKeyDown(KeyCode.L))
		{
			if(lightObjects.Count > 0)
			{
				ShowMessage("LIGHTS: ON");
				for(int i = 0; i < lightObjects.Count; i++)
				{
					lightObjects[i].enabled = true;
				}
				lightObjects.Clear();
			}
			else
			{
				ShowMessage("LIGHTS: OFF");
				Object[] lightObjectsList = FindObjectsOfType(typeof(Light)); //all lights in scene
	    		for(int i = 0; i < lightObjectsList.Length; i++)
	    		{
	        		Light currentLight = lightObjectsList[i] as Light;
	       			if(currentLight != null && currentLight.name != "Directional light")
					{ 
	       	    		lightObjects.Add(currentLight);
						currentLight.enabled = false;
	       			}
	    		}
			}
			return;
		}
		
		if(Input.GetKeyDown(KeyCode.O))
		{
			// Moves to the next speech language with wrap-around. A current language not in the
			// list gives -1, which becomes index 0. With three languages, index 2 wraps to 0.
			int idx = System.Array.IndexOf(GameConfig.availableSpeechLangs, GameConfig.Language);	
			idx = (idx + 1) % GameConfig.availableSpeechLangs.Length;
			GameConfig.Language = GameConfig.availableSpeechLangs[idx];
			
			AdventureManager.Instance.ReloadSpeechLang();
			ShowMessage("SPEECH: " + GameConfig.Language);
		}
		
		if(Input.GetKeyDown(KeyCode.P))
		{
			// Cycles the subtitles language the same way, using the same list as speech.
			int idx = System.Array.IndexOf(GameConfig.availableSpeechLangs, GameConfig.SubtitlesLanguage);	
			idx = (idx + 1) % GameConfig.availableSpeechLangs.Length;
			GameConfig.SubtitlesLanguage = GameConfig.availableSpeechLangs[idx];
			
			AdventureManager.Instance.ReloadSubtitlesLang();
			ShowMessage("SUBTITLES: " + GameConfig.SubtitlesLanguage);
		}
		
		if(Input.GetKeyDown(KeyCode.BackQuote)
		|| Input.GetKeyDown(KeyCode.World0))
		{
			AdventureManager.Instance.CurrentScene.ToggleGUI();
		}
		
		if(Input.GetKeyDown(KeyCode.U))
		{
			ManagerScript.DebugLogCarriedItems();
		}
			
		// F1 to F5 save slots 0 to 4, and F12 saves slot 5. F6 to F11 load slots 0 to 5.
		if(Input.GetKeyDown(KeyCode.F1))
		{
			ManagerScript.SaveGame(0);
			RefreshSaveGames();
		}
		
		if(Input.GetKeyDown(KeyCode.F2))
		{
			ManagerScript.SaveGame(1);
			RefreshSaveGames();
		}
		
		if(Input.GetKeyDown(KeyCode.F3))
		{
			ManagerScript.SaveGame(2);
			RefreshSaveGames();
		}
		
		if(Input.GetKeyDown(KeyCode.F4))
		{
			ManagerScript.SaveGame(3);
			RefreshSaveGames();
		}
		
		if(Input.GetKeyDown(KeyCode.F5))
		{
			ManagerScript.SaveGame(4);
			RefreshSaveGames();
		}
		
		if(Input.GetKeyDown(KeyCode.F12))
		{
			ManagerScript.SaveGame(5);
			RefreshSaveGames();
		}
		
		if(Input.GetKeyDown(KeyCode.F6))
		{
			ManagerScript.LoadGame(0);
		}
		
		if(Input.GetKeyDown(KeyCode.F7))
		{
			ManagerScript.LoadGame(1);
		}
		
		if(Input.GetKeyDown(KeyCode.F8))
		{
			ManagerScript.LoadGame(2);
		}
		
		if(Input.GetKeyDown(KeyCode.F9))
		{
			ManagerScript.LoadGame(3);
		}
		
		if(Input.GetKeyDown(KeyCode.F10))
		{
			ManagerScript.LoadGame(4);
		}
		
		if(Input.GetKeyDown(KeyCode.F11))
		{
			ManagerScript.LoadGame(5);
		}
		
        // The R key fires once per press, but the touch test is true on every frame that three or
        // more fingers are down.
        if (Input.GetKeyDown(KeyCode.R)
        ||Input.touchCount >= 3)
        {
            ManagerScript.LogUsedAssets();
        }
		#endregion
    }
	
	public void ShowMessage(string message)
	{
		// The second test catches a GUIText that Unity has destroyed, because Unity's overridden
		// equality reports destroyed objects as equal to null.
		if(hudGUI == null || hudGUI.Equals(null))
		{
			GameObject messageOverlay = new GameObject("hudUI");
			hudGUI = messageOverlay.AddComponent<GUIText>();
			messageOverlay.transform.position = new Vector3(0.1f, 0.9f, 0f);
		}
		if(!string.IsNullOrEmpty(hudMessage))
		{
			// Messages sent close together are stacked one per line.
			hudMessage += "\n";
		}
		hudMessage += message;
		hudGUI.text = hudMessage;
		hudGUI.enabled = true;
		// Each call restarts the 2 second timer, so the text stays until 2 seconds pass with no
		// new message.
		CancelInvoke("HideHUD");
		Invoke("HideHUD", 2f);
	}
	
	private void HideHUD()
	{
		// Clearing the text lets the next ShowMessage start a fresh block.
		hudGUI.enabled = false;
		hudMessage = string.Empty;
	}
}
