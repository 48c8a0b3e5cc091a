/*
 * Keeps the adventure game's global state in one MonoBehaviour that persists across scene loads
 * and is reached through the static Instance property: the table of adventure item objects,
 * trigger bits, carried items, location availability and a set of location-specific puzzle values.
 * A newly opened scene is bound through ContiueAdventure, which takes the scene's objects and then
 * starts a new game, continues one, or finishes a load. Leaving a scene goes through SetLocation,
 * which releases those bindings and loads GameConfig.MelrinoScene with the next scene name stored
 * in PlayerPrefs. Triggers and state changes are queued and drained by TriggerLoop, so ones raised
 * during handling wait their turn instead of recursing. Saving writes a fixed field order to a
 * GameBinaryWriter, and loading reads the same order back across a scene change, so the two sides
 * must change together.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;
/// <summary>
/// This is main singleton class responsible for loading game state, storing game triggers, items, NPC, etc...
/// 
/// Most of property and methods should be invoked from it's singleton instance <b>AdventureManager.Instance.Method()</b>  
/// </summary>
[AddComponentMenu( "Adventure/AdventureManager" )]
public class AdventureManager : MonoBehaviour
{
	/// <summary>
	/// Backing field for Instance. SetLocation nulls it when leaving a bound scene while the
	/// GameObject survives through DontDestroyOnLoad, so a later Instance read finds the same
	/// object again through FindObjectOfType.
	/// </summary>
	private static AdventureManager instance;
	/// <summary>
	/// Indexes into HintPrefabs, matching the load order hintUse, hintTalk, hintDoors; UsePrefabs
	/// uses the same three positions for useItem, useNPC and useDoor.
	/// </summary>
	public static int HintUse = 0;
	public static int HintTalk = 1;
	public static int HintDoors = 2;
	
	
	/// ==============================================================================================
	/// <summary>
	/// Current game state
	/// </summary>
	public ManagerState CurrentState;
	/// <summary>
	/// Current game episode
	/// </summary>
	public Episode CurrentEpisode;
	/// <summary>
	/// Current game location
	/// </summary>
	public Location CurrentLocation;
	/// <summary>
	/// Previous game location
	/// </summary>
	public Location PrevLocation;
	/// <summary>
	/// Cache of one StateMachineReflection per concrete state machine type, filled lazily by
	/// GetMachineStateReflection.
	/// </summary>
	public Dictionary<Type, StateMachineReflection> Reflections;

	/// <summary>
	/// One bit per AdventureTrigger value, sized 518 in AllocateAdventureManager; bits are set by
	/// TriggerLoop for global and targeted triggers and are cleared only by ClearAdvnetureManager
	/// or replaced by a load.
	/// </summary>
	public BitArray EnabledTriggers;
	/// ==============================================================================================
	/// <summary>
	/// Array of current game objects
	/// </summary>
	[NonSerialized]
	public BaseAdventureItem[] AdventureObjects;
	/// <summary>
	/// Array of all possible adventure items in the game (size 332) 
	/// </summary>
	[NonSerialized]
	public AdventureItemAttribute[] AdventureTypes;
	/// <summary>
	/// Ganme common UI object
	/// </summary>
	[NonSerialized]
	public GameUI GameUI;
	
	/// <summary>
	/// FIFO of GlobalTrigger, TargetTrigger and StateTrigger entries waiting for TriggerLoop;
	/// SetLocation empties it so pending work does not cross into the next scene.
	/// </summary>
	private Queue triggerQueue;
	/// <summary>
	/// True while TriggerLoop drains the queue; calls made from inside handlers then only enqueue,
	/// which keeps handling non-recursive and in arrival order.
	/// </summary>
	private bool insideLoop;
	[NonSerialized]
	public BaseAdventureItem Focused;
	[NonSerialized]
	public BaseAdventureScene CurrentScene;
	[NonSerialized]
	public AdventureNPC CurrentHero;
	[NonSerialized]
	public NodeWalker CurrentWalker;
	[NonSerialized]
	public TaskHintAsset HintAsset;
	/// <summary>
	/// Time.time recorded by SetLocation when leaving a scene; ContiueAdventure logs the difference
	/// as the loading time.
	/// </summary>
	public float leaveTime;
	[NonSerialized]
	public List<AdventureItem> CarriedItems;
	/// <summary>
	/// Holds the last MemorySave output (slot -1); MemoryLoad reads from it and CommitMemorySave
	/// copies it into the slot 0 PlayerPrefs key.
	/// </summary>
	private System.IO.MemoryStream memorySaveStream;
	
	
	/// <summary>
	/// Written first in every save record by SaveGame and read back first by LoadGame.
	/// </summary>
	public static int GameVersion = 2;
    public static string GameVersionString = "1.3";



	private bool isMapAvailable;
	private bool isMapVisible;
	protected bool isPaused;
	/// <summary>
	/// Chooses which movie scene GetMovieSceneName names when SetLocation goes to PlayMovieScene.
	/// </summary>
	public Movies MovieIndex = Movies.Wysypisko; // movie to play after playMovie location
	// Wysypisko is default
	public bool EnableWalkers;
	/// <summary>
	/// One bit per Location value, 27 bits in all, read by IsLocationAvailable and saved and loaded
	/// with the game.
	/// </summary>
	public BitArray LocationsAvailability;
	/// <summary>
	/// When set, Device reports DefaultPlatform instead of Application.platform.
	/// </summary>
	public bool forceDefaultDevice;
	/// <summary>
	/// True only while EnterLocation runs its item loop, so UpdateHeadLook does nothing if items
	/// call it while entering; EnterLocation calls it once after the loop.
	/// </summary>
	protected bool enteringLocation = false;
	/// <summary>
	/// Guards Initialize so both Start and CreateInstance can call it without reallocating state.
	/// </summary>
	private bool initialized = false;
	

	/// <summary>
	/// Set by the --developer argument and forced on in debug builds and in the editor; when true,
	/// Initialize also sets IsDeveloperFast.
	/// </summary>
	public static bool IsDeveloper;

	public static bool IsDeveloperFast;

	[NonSerialized]
	public LanguageTextAsset Messages;
	
	[NonSerialized]
	public GameObject Swiat2D;
	[NonSerialized]
	public GameObject Swiat3D;
	
	[NonSerialized]
	public Camera2D Cam2D;

	[NonSerialized]
	public CutsceneManager CutsceneScript;

	[NonSerialized]
	public UnityEngine.Object[] HintPrefabs;
	[NonSerialized]
	public Object[] UsePrefabs;
	[NonSerialized]
	public Transform HintTransform;
	[NonSerialized]
	public int UIStart = 0;
	[NonSerialized]
	public bool UIWasVisible = false;
	
	/// <summary>
	/// Scene name SetLocation stores under GameConfig.LoadScenePrefs for every location change
	/// except PlayMovieScene.
	/// </summary>
	public static readonly string LoadingScene = "loadingScene";


	/// <summary>
	/// Outside play mode this logs a warning and returns null; in play mode it returns the cached
	/// component, locating or creating it first when the field is empty.
	/// </summary>
	public static AdventureManager Instance
	{
		get
		{
		    // Hack to get AM in Editor
			if (!Application.isPlaying)
			{
				UnityEngine.Debug.LogWarning("Adventure Manager cannot be called in Editor mode - returning null ");
				return null;
			}
			
			if (instance == null)
			{
				instance = CreateInstance();
			}
			
			return instance;
		}
	}

	
	/// <summary>
	/// Reuses any AdventureManager already present in loaded scenes; only a freshly added component
	/// is initialized here, while an existing one runs Initialize from its own Start.
	/// </summary>
	public static AdventureManager CreateInstance()
	{
		AdventureManager instance = FindObjectOfType(typeof(AdventureManager)) as AdventureManager;
		if (instance == null)
		{
			var go = new GameObject("AdventureManager");
			instance = go.AddComponent(typeof(AdventureManager)) as AdventureManager;
			instance.Initialize();
		}
		return instance;
	}
	
	/// <summary>
	/// Destroys the manager's GameObject and forgets it, so once that object is gone the next
	/// Instance read builds a new, freshly allocated manager.
	/// </summary>
	public static void ClearInstance()
	{
		if (instance != null)
		{
			Destroy(instance.gameObject);
			instance = null;
		}
	}
	
	
	#region Map
	/// <summary>
	/// The map button is shown only when both IsMapAvailable and IsMapVisible are true; each setter
	/// pushes that combined value to GameUI when a GameUI is bound.
	/// </summary>
	public bool IsMapAvailable {
		get
		{
			return isMapAvailable;
		}
		set
		{
			isMapAvailable = value;
			if (GameUI != null)
			{
				GameUI.SetMapAvailable(IsMapAvailable && IsMapVisible);
			}
		}
	}
	
	/// <summary>
	/// Reads false and ignores writes while no GameUI is bound, as between SetLocation and the next
	/// ContiueAdventure.
	/// </summary>
	public bool UIEnabled 
	{
		get 
		{
			if (GameUI == null) 
			{
				return false;
			}
			return GameUI.UIEnabled;
		}
		set
		{
			if (GameUI != null)
			{
				GameUI.UIEnabled = value;
			}
		}
	}
	
	public bool IsMapVisible {
		get 
		{
			
			return isMapVisible;
		}
		
		set
		{
			isMapVisible = value;
			
			if (GameUI != null)
			{
				GameUI.SetMapAvailable(isMapAvailable && isMapVisible);
			}
		}
	}
	
	
	public bool IsPaused 
	{
		get 
		{
			return isPaused;
		}
	}
	
	
	public RuntimePlatform Device
	{
		get
		{
			if (forceDefaultDevice)
			{
				return DefaultPlatform;
			}
			return Application.platform;
		}
	}
	
	public bool IsIPad 
	{
		get
		{
			return false;
		}
	}
	#endregion
	
	// Use this for initialization
	void Start () 
	{
		Initialize();
	}
	
	
	/// <summary>
	/// Runs its body once: reads developer flags from the command line, allocates the runtime
	/// containers and reads option values; later calls only return this object.
	/// </summary>
	public AdventureManager Initialize()
	{
		if (!initialized) 
		{
			try 
			{
				// Flags are matched exactly: --im2fast4u sets IsDeveloperFast and --developer sets
				// IsDeveloper, and other arguments are ignored; if reading the arguments throws,
				// both flags are cleared before the build checks below.
				string[] opts = Environment.GetCommandLineArgs();
				if (opts != null) 
				{
					if (Debugger.AdventureManagerDebugger)
					{
						UnityEngine.Debug.Log("Arguments count " + opts.Length);
					}
					foreach(string opt in opts)
					{
						if (Debugger.AdventureManagerDebugger)
						{
							UnityEngine.Debug.Log("Arg: " + opt);
						}
						if (opt.Equals("--im2fast4u"))
						{
							IsDeveloperFast = true;
						}
						
						if (opt.Equals("--developer"))
						{
							IsDeveloper = true;
						}
					}
				}
				else if (Debugger.AdventureManagerDebugger)
				{
					UnityEngine.Debug.Log("No arguments on startup");
				}
			}
			catch(Exception e)
			{
				if (UnityEngine.Debug.isDebugBuild)
				{
					UnityEngine.Debug.LogWarning("Command line exception: " + e.Message);
				}
				IsDeveloper = false;
				IsDeveloperFast = false;
			}
			
			// A debug build or an editor session counts as developer whatever the arguments were,
			// and developer mode implies the fast flag.
			IsDeveloper = IsDeveloper || UnityEngine.Debug.isDebugBuild || UnityEngine.Application.isEditor;
			
			if (IsDeveloper) 
			{
				IsDeveloperFast = true;
			}
			
			if (Debugger.AdventureManagerDebugger) 
			{
				UnityEngine.Debug.Log("[AdventureManager] Initialize: " + GameConfig.GetVersionString());
			}
			
			// Keeps the manager alive across Application.LoadLevel, which SetLocation uses for
			// each location change.
			DontDestroyOnLoad(this);
			AllocateAdventureManager();
			// Overrides the Initialized state set inside AllocateAdventureManager, so the first
			// ContiueAdventure sees Uninitialized and routes to StartGame.
			CurrentState = ManagerState.Uninitialized;
			GameConfig.ReadOptionValues();
			initialized = true;
		}
		return this;
	}
	
	//------------------ GLOBALS ------------------
	#region Globals
	
	public enum MaszynaItems
	{
		Budyn,
		LeweOko,
		PraweOko
	}
	
	[NonSerialized]
	private bool mFrameChanged = false;

	/// <summary>
	/// Stored and restored with the save alongside the three item frames; this class only holds the
	/// value.
	/// </summary>
	public bool MaszynaFrameChanged
	{
		get
		{
			return mFrameChanged;
		}
		set
		{
			mFrameChanged = value;
		}
	}

    [NonSerialized]
    private int mLeweOkoFrame = 0;
    [NonSerialized]
    private int mPraweOkoFrame = 0;
    [NonSerialized]
    private int mBudynFrame = 0;

    /// <summary>
    /// Stores a frame for one of the three items, but only while CurrentLocation is RuchOporu;
    /// calls from any other location are ignored.
    /// </summary>
    public void SetMaszynaItemFrame(MaszynaItems item, int frame)
    {
        if (CurrentLocation != Location.RuchOporu)
            return;
        switch (item)
        {
            case MaszynaItems.Budyn:
                mBudynFrame = frame;
                break;
            case MaszynaItems.LeweOko:
                mLeweOkoFrame = frame;
                break;
            case MaszynaItems.PraweOko:
                mPraweOkoFrame = frame;
                break;
        }
    }

    /// <summary>
    /// Returns -1 for a value outside the three listed members.
    /// </summary>
    public int GetMaszynaItemFrame(MaszynaItems item)
    {
        switch (item)
        {
            case MaszynaItems.Budyn:
                return mBudynFrame;
            case MaszynaItems.LeweOko:
                return mLeweOkoFrame;
            case MaszynaItems.PraweOko:
                return mPraweOkoFrame;
        }
        return -1;
    }

    /// <summary>
    /// Found-detail flags per Lupa photo: six rows holding 6, 6, 5, 4, 5 and 4 entries. An index
    /// outside a row throws IndexOutOfRangeException, and a load replaces the row count and each
    /// row with the saved ones.
    /// </summary>
    [NonSerialized]
    private bool[][] lupaFoundDetails = new bool[][]
    { 
      new bool[6] {false, false, false, false, false, false},
      new bool[6] {false, false, false, false, false, false},
      new bool[5] {false, false, false, false, false},
      new bool[4] {false, false, false, false},
      new bool[5] {false, false, false, false, false},
      new bool[4] {false, false, false, false}
    };

    /// <summary>
    /// No range check: for example photo 2 accepts detail indices 0 to 4 only, and detail 5 there
    /// throws.
    /// </summary>
    public void SaveLupaDetail(int photoNumber, int detailNumber)
    {
        lupaFoundDetails[photoNumber][detailNumber] = true;
    }

    public bool CheckLupaDetail(int photoNumber, int detailNumber)
    {
        return lupaFoundDetails[photoNumber][detailNumber];
    }

    /// <summary>
    /// Indexed by the Location value of a hint in GetHintMessage to finish its "Go ..." line, so
    /// the entries must follow the order of the Location values.
    /// </summary>
    [NonSerialized]
    private string[] hintLocation = new string[]
    { "Menu","to the Mole's Basement.", "to the Mole's Basement.", "to the Prison.", "to the Dump.", "in front of the Mayor's Place.", "to the Market.", "to the Farm.",
	  "to the Mayor's Office.", "to the Resistance headquarters.", "to the Chute.", "to the Village.", "to the Cave.", "to the Insides.", "to the Roof.",
	  "to the Tank bottom.", "to the Rats Nest.",
		"Lupa", "Sortownia", "SklepienieOutro", "PrzedSiedzibaBurmistrzaOutro", "GrotaWezaOutro","Episode","EmptyScene","Outro","PlayMovieScene", LoadingScene, "LastLocation"  };
	
	
	
	/// <summary>
	/// Six counters addressed either by a PhotosScript.LupaTriggers value or by its raw index; the
	/// int and enum overloads below reach the same slots.
	/// </summary>
	[NonSerialized]
	private int[] lupaTriggersValue = new int[6];

	public void SaveLupaTriggerValue(PhotosScript.LupaTriggers trigger, int triggerValue)
	{
		lupaTriggersValue[(int)trigger] = triggerValue;
	}
	
	public void SaveLupaTriggerValue(int triggerNumber, int triggerValue)
	{
		lupaTriggersValue[triggerNumber] = triggerValue;
	}
	
	public void IncreaseLupaTriggerValue(PhotosScript.LupaTriggers trigger)
	{
		lupaTriggersValue[(int)trigger] += 1;
	}
	
	public void IncreaseLupaTriggerValue(int triggerNumber)
	{
		lupaTriggersValue[triggerNumber] += 1;
	}

	public int CheckLupaTriggerValue(int triggerNumber)
	{
		return lupaTriggersValue[triggerNumber];
	}

	public int CheckLupaTriggerValue(PhotosScript.LupaTriggers trigger)
	{
		return lupaTriggersValue[(int)trigger];
	}

	[NonSerialized]
	private int sortowniaLevel = 0;

	/// <summary>
	/// Reset to 1 by ClearAdvnetureManager and saved and loaded with the game.
	/// </summary>
	public int SortowniaLevel
	{
		get
		{
			return sortowniaLevel;
		}
		set
		{
			// Changes are accepted only in Sortownia. In AllocateAdventureManager, this means
			// setting the value to 1 has no effect unless the location is Sortownia.
			if (CurrentLocation != Location.Sortownia)
				return;
			sortowniaLevel = value;
		}
	}

	/// <summary>
	/// Eight arm states, written only while CurrentLocation is DnoJeziora; other writes are dropped
	/// silently.
	/// </summary>
	[NonSerialized]
	private int[] armsStates = new int[8];

	public void SaveArmState(int arm, int state)
	{
		if (CurrentLocation != Location.DnoJeziora)
			return;
		armsStates[arm] = state;
	}
	
	public int GetArmState(int arm)
	{
		return armsStates[arm];
	}
	
	[NonSerialized]
	private bool zasiane = false;
	
	/// <summary>
	/// As with the arm states, a write from any location other than DnoJeziora is dropped silently.
	/// </summary>
	public bool IfZasianeAcces
	{
		get 
		{
			return zasiane;
		}
		set
		{
			if (CurrentLocation != Location.DnoJeziora)
				return;
			zasiane = value;
		}
	}
	
	[NonSerialized]
	private int wajchaState = 0;
	
	/// <summary>
	/// Accepts only 0 or 1 and only in DnoJeziora; setting 2, for example, leaves the previous
	/// value in place.
	/// </summary>
	public int WajchaStateAcces 
	{
		get 
		{
			return wajchaState;
		}
		set
		{
			if (CurrentLocation != Location.DnoJeziora)
				return;
			if (value != 0 && value != 1)
				return;
			wajchaState = value;
		}
	}
	
	[NonSerialized]
	private int zaworState = 0;
	
	public int ZaworStateAcces 
	{
		get 
		{
			return zaworState;
		}
		set
		{
			if (CurrentLocation != Location.DnoJeziora)
				return;
			if (value != 0 && value != 1)
				return;
			zaworState = value;
		}
	}

	#endregion
	//------------------ GLOBALS ------------------


	public void ClearAdvnetureManager()
	{
		// Resets progress in place to a fresh Episode1 state at Menu by reusing the collections
		// AllocateAdventureManager created, so those must already exist; AdventureObjects is left
		// untouched.
		EnabledTriggers.SetAll(false);
		CarriedItems.Clear();

		triggerQueue.Clear();
		insideLoop = false;	
		Focused = null;
		LocationsAvailability.SetAll(false);
		isMapAvailable = false;
		// The property form also pushes the now false map flag to GameUI when one is bound.
		IsMapVisible = false;
		EnableWalkers = false;
		// Writes the field directly, bypassing the SortowniaLevel setter's location check, so the
		// level becomes 1 from any location.
		sortowniaLevel = 1;
		CurrentState = ManagerState.Initialized;
		
		CurrentEpisode = Episode.Episode1;
		CurrentLocation = Location.Menu;
		PrevLocation = Location.Menu;
		Focused = null;
	}
	
	
	/// <summary>
	/// Creates the runtime containers and builds AdventureTypes by scanning this assembly for
	/// classes with AdventureItemAttribute. Each such class needs a constructor taking
	/// GameBinaryReader, used when loading, and a parameterless one, used by CreateAdventureItems.
	/// </summary>
	public void AllocateAdventureManager()
	{
		AdventureObjects = null;
		Reflections = new Dictionary<Type, StateMachineReflection>(256);
		
		// 518 trigger bits here and 27 location bits below; enum values used as indices must stay
		// below these sizes or the BitArray indexer throws ArgumentOutOfRangeException.
		EnabledTriggers = new BitArray(518);
		CarriedItems = new List<AdventureItem>();

		triggerQueue = new Queue(100);
		insideLoop = false;	
		Focused = null;
		LocationsAvailability = new BitArray(27);
		isMapVisible = false;
		isMapAvailable = false;
		EnableWalkers = false;
		SortowniaLevel = 1;
		
		
		CurrentState = ManagerState.Initialized;
		CurrentEpisode = Episode.Episode1;
		PrevLocation = Location.Menu;
		CurrentLocation = Location.Menu;
		
		// find all objects implementing  AdventureItemAttribute:: BaseAdventureItem and Load and New constructors
		bool allFound = true;
		List<AdventureItemAttribute> addadventureTypes =  new List<AdventureItemAttribute>();
		Type[] types = GetType().Assembly.GetTypes();
		for (int i = 0; i < types.Length; i++)
		{
			AdventureItemAttribute[] attr = types[i].GetCustomAttributes(typeof(AdventureItemAttribute), false) as AdventureItemAttribute[];
			if (attr.Length > 0)
			{
				// The attribute instance records the class it decorates, so later code can reach
				// that class's constructors through AdventureTypes.
				attr[0].Type = types[i];
				addadventureTypes.Add(attr[0]);
				
				// check if we have load constructor
				System.Reflection.ConstructorInfo construcor = types[i].GetConstructor(new Type[] { typeof(GameBinaryReader) });
				if(construcor == null)
				{
					if (Debugger.AdventureManagerDebugger)
					{
						UnityEngine.Debug.LogWarning("Cannot find load constructor for " + attr[0].ItemType.ToString());
					}
					allFound = false;
				}
				
				// check if we have normal constructor
				construcor = types[i].GetConstructor(new Type[] { });
				if(construcor == null)
				{
					if (Debugger.AdventureManagerDebugger)
					{
						UnityEngine.Debug.LogWarning("Cannot find new item creation constructor for " + attr[0].ItemType.ToString());
					}
					allFound = false;
				}
			}
			else
			{
				// Editor-only check: a BaseAdventureItem subclass without the attribute is
				// reported only when no other class derives from it, so intermediate base classes
				// stay quiet.
				if (Application.isEditor)
				{
					// warn about AdventureItems without attribute 
					if (types[i].IsClass && types[i].IsSubclassOf(typeof(BaseAdventureItem)))
					{
						int isSubclassFound = -1;
						for (int j = 0; j < types.Length; j++)
						{
							if (i == j) 
							{
								continue;
							}
							if (types[j].IsClass && types[j].IsSubclassOf(types[i]))
							{
								isSubclassFound = j;
								break;
							}
						}
						
						if (isSubclassFound < 0 && Debugger.AdventureManagerDebugger)
						{
							UnityEngine.Debug.LogWarning("Attribute missing for " + types[i].FullName + " ?");
						}
						
					}
				}
			}
			
			
		}
		
		if (!allFound) 
		{
			// Pauses the editor when any attributed class lacks one of the two constructors, so
			// the gap shows before play goes on.
			UnityEngine.Debug.Break();
		}
		
		// The slot index is the attribute's ItemType, so each class needs a distinct ItemType
		// below 332; a duplicate silently overwrites the earlier entry.
		AdventureTypes = new AdventureItemAttribute[332];
		for (int i = 0; i < addadventureTypes.Count; i++) 
		{
			AdventureTypes[(int)addadventureTypes[i].ItemType] = addadventureTypes[i];
		}
	}
	
	
	/// <summary>
	/// New-game path reached from ContiueAdventure in the Uninitialized state. It builds every item
	/// at its start state and attaches hint transitions before firing the episode's start trigger,
	/// so the broadcast reaches existing objects. It then enters the location and starts the scene.
	/// </summary>
	public void StartGame(Location location, Episode episode)
	{
		if (Debugger.AdventureManagerDebugger)
		{
			UnityEngine.Debug.Log("Starting game " + location + " : " + episode);
		}
		
		CurrentState = ManagerState.Playing;
		CurrentEpisode = episode;
		
		// mgr state variables initialized
		// call scene init
		CurrentScene.Initialize();
		CreateAdventureItems();
		AttachTasksTransitions();
		
		// trigger enter episode
		switch (episode) 
		{
		
		case Episode.Episode1:
			Trigger(AdventureTrigger.StartEpisode1);
			break;
			
		case Episode.Episode2:
			Trigger (AdventureTrigger.StartEpisode2);
			break;
			
		case Episode.Episode3:
			Trigger (AdventureTrigger.StartEpisode3);
			break;
			
		case Episode.Episode4:
			Trigger (AdventureTrigger.StartEpisode4);
			break;
		
		case Episode.Episode5:
			Trigger (AdventureTrigger.StartEpisode5);
			break;
			
		case Episode.Episode6:
			Trigger (AdventureTrigger.StartEpisode6);
			break;
			
		case Episode.Outro:
			Trigger (AdventureTrigger.Outro);
			break;
		}
		
		EnterLocation(CurrentLocation);
		// A new game starts with the inventory start item at 0 and the UI visibility flag cleared;
		// the continue and load paths keep the values carried over from before the scene change.
		UIStart = 0;
		UIWasVisible = false;
		if (GameUI != null)
		{
			GameUI.Initialize(this);
		}
		CurrentScene.StartScene();
	}

	/// <summary>
	/// Loads the English hint asset and passes each TaskHint to AttachTaskTransitions; if the asset
	/// is missing, it logs and tasks get no hint data.
	/// </summary>
	public void AttachTasksTransitions() 
	{
		HintAsset = Resources.Load("TaskHints/Hints_EN", typeof(TaskHintAsset)) as TaskHintAsset;
		if (HintAsset == null) 
		{
			Debug.Log("Cannot load TaskHintAsset asset");
			return;
		}
		HintAsset.Initialize();
		for (int i = 0; i < HintAsset.Hints.Length; i++)
		{
		    AttachTaskTransitions(HintAsset.Hints[i]);
		}
	}

	/// <summary>
	/// Links one TaskHint to its task: a found task receives the hint messages, and when Attach is
	/// set the hint also hooks into the task's reflected state machine through the public
	/// _EnterTaskInProgress method found by reflection.
	/// </summary>
	public void AttachTaskTransitions(TaskHint taskHint)
	{
		AdventureTask task = GetAdventureTask(taskHint.TaskId);
		if (task == null) 
		{
			Debug.Log("Task " + taskHint.TaskId + " cannot be found");
			return;
		}
		
		task.HintMessages = taskHint;
		if (!taskHint.Attach) {
			return;
		}
		System.Reflection.MethodInfo inProgress = task.GetType().GetMethod("_EnterTaskInProgress");
		if (inProgress == null) 
		{
			Debug.Log("Method _EnterTaskInProgress does not exists in task " + task.Item);
			return;
		}
		
		taskHint.AttachTransitions(task.Reflection, inProgress);
	}
	
	/// <summary>
	/// Continue path for a scene change during play: the objects already exist, so only the scene
	/// is initialized, EnterLocation notifies the scene's items, and then the UI and scene start.
	/// </summary>
	public void ContinueGame()
	{
		if (Debugger.AdventureManagerDebugger)
		{
			UnityEngine.Debug.Log("Continue game " + CurrentLocation + " : " + CurrentEpisode);
		}
		
		CurrentScene.Initialize();
		EnterLocation(CurrentLocation);
		if (GameUI != null)
		{
			GameUI.Initialize(this);		
		}
		CurrentScene.StartScene();
	}
	
	/// <summary>
	/// Finishes a load once the scene named in the save has opened. It binds the scene objects as
	/// ContiueAdventure does, reads the rest of the save from currentReader with LoadGameNow and
	/// closes that reader, then attaches hints and starts the scene. Hint and use prefabs are
	/// loaded here without checking whether they already exist.
	/// </summary>
	private void ContiueLoadGame(BaseAdventureScene scene)
	{
		CurrentScene = scene;
	
		Cam2D = CurrentScene.Cam2D;
		GameUI = CurrentScene.GameUI;
	
		Swiat2D = GameObject.Find("swiat2D");
		Swiat3D = GameObject.Find("swiat3D");
	
		// Drops any lock left by the scene the load started from.
		isLocked = false;
		GameObject tmp = GameObject.Find("/swiat2D/hintUI");
		if (tmp != null) 
		{
			HintTransform = tmp.transform;	
		}
			
		HintPrefabs = new Object[3];
		HintPrefabs[0] = Resources.Load("Prefabs/hintUse");
		HintPrefabs[1] = Resources.Load("Prefabs/hintTalk");
		HintPrefabs[2] = Resources.Load("Prefabs/hintDoors");
		
		UsePrefabs = new Object[3];
		UsePrefabs[0] = Resources.Load("Prefabs/useItem");
		UsePrefabs[1] = Resources.Load("Prefabs/useNPC");
		UsePrefabs[2] = Resources.Load("Prefabs/useDoor");
	
		// A load needs the target scene to have a CutsceneScript, because it is initialized here
		// without a null check.
		CutsceneScript = CurrentScene.CutsceneScript.Initalize();
		// Must run after CurrentScene is set, because LoadGameNow calls CurrentScene.Load on the
		// same stream between the trigger bits and the item table.
		LoadGameNow(currentReader);
		
		currentReader.Close();
		currentReader= null;
	
		if (Debugger.AdventureManagerDebugger)
		{
			UnityEngine.Debug.Log("Loaded game " + CurrentLocation + " : " + CurrentEpisode);
		}
		
		if (HintAsset != null)
		{
			HintAsset = Resources.Load("TaskHints/Hints_EN", typeof(TaskHintAsset)) as TaskHintAsset;
		}
		
		AttachTasksTransitions();
		HintAsset.ReinitAfterLoad();
		ShowWalkingObject(false);
		// mgr state variables initialized
		// call scene init
		CurrentScene.Initialize();
		// trigger enter episode
		EnterLocation(CurrentLocation);
		if (GameUI != null) 
		{
			GameUI.Initialize(this);
		}
	
		CurrentScene.StartScene();
		// The state becomes Playing only after the scene has started, so a later scene change
		// takes the ContinueGame branch of ContiueAdventure.
		CurrentState = ManagerState.Playing;
	
	    DragObserver.Instance.NCTouchDown += OnNCTouchDown;
	}
	
	/// <summary>
	/// Binds a newly opened scene to the manager and dispatches on CurrentState: Loading finishes a
	/// saved game, Uninitialized starts a new one and Playing continues; any other state only binds
	/// the scene. Outside the Loading path, CurrentLocation is taken from the scene's
	/// SceneLocation.
	/// </summary>
	public AdventureManager ContiueAdventure(BaseAdventureScene scene, Episode episode)
	{
        Messages = LoadMessages();
		isLocked = false;
	
		// Load  Game 
		if (CurrentState == ManagerState.Loading) 
		{
			ContiueLoadGame(scene);
			return instance;
		}
		
		if (Debugger.AdventureManagerDebugger)
		{
			UnityEngine.Debug.Log(CurrentLocation + " :: " + scene.SceneLocation + ", loading time: " + (Time.time - leaveTime));
		}
		
		CurrentScene = scene;
		CurrentLocation = scene.SceneLocation;
		
		Cam2D = CurrentScene.Cam2D;
		GameUI = CurrentScene.GameUI;
		
		Swiat2D = GameObject.Find("swiat2D");
		Swiat3D = GameObject.Find("swiat3D");		
		
		
		GameObject tmp = GameObject.Find("/swiat2D/hintUI");
		if (tmp != null) 
		{
			HintTransform = tmp.transform;	
		}
		
		// Loaded when null or empty, which is the case on first use and after SetLocation cleared
		// them.
		if (HintPrefabs == null || HintPrefabs.Length == 0) 
		{
			HintPrefabs = new Object[3];
			HintPrefabs[0] = Resources.Load("Prefabs/hintUse");
			HintPrefabs[1] = Resources.Load("Prefabs/hintTalk");
			HintPrefabs[2] = Resources.Load("Prefabs/hintDoors");
		}
		
		if (UsePrefabs == null || UsePrefabs.Length == 0)
		{
			UsePrefabs = new Object[3];
			UsePrefabs[0] = Resources.Load("Prefabs/useItem");
			UsePrefabs[1] = Resources.Load("Prefabs/useNPC");
			UsePrefabs[2] = Resources.Load("Prefabs/useDoor");
		}
		
		// reloaded cutscene
		if (CurrentScene.CutsceneScript != null)
		{
			CutsceneScript = CurrentScene.CutsceneScript.Initalize();
		}
		
		ShowWalkingObject(false);
		switch (CurrentState) 
		{
		
		case ManagerState.Uninitialized:
			StartGame(CurrentLocation, episode);
			break;
		
		case ManagerState.Playing:
			ContinueGame();
			break;
		}
		
	    // Registers OnNCTouchDown with DragObserver for this scene.
	    DragObserver.Instance.NCTouchDown += OnNCTouchDown;
	    
		return instance;
	}
	
	/// <summary>
	/// Any NCTouchDown clears the UI selection and resets the cursor; while an unbreakable cutscene
	/// plays or the game is paused, it also jumps the cutscene to its next fast-forward marker when
	/// that is allowed.
	/// </summary>
	void OnNCTouchDown(ObserverTouch touch)
	{
	    if (GameUI != null)
	    {
	        GameUI.DeselectUI();
	    }
	    
	    CursorUI.Instance.Cursor = CursorType.Normal;

        if (CutsceneScript.CannotBreakCurrent || IsPaused)
        {
            if (CutsceneScript.CanFastForwadCurrent) 
            {
                CutsceneScript.PlayingCutscene.FindNextFastForwardMarker();
            }
            return;
        }
	}

    /// <summary>
    /// Builds one object per registered item type with its parameterless constructor and the
    /// attribute's StartState, stored at the slot of the object's own Item value; types without an
    /// attribute entry leave null slots.
    /// </summary>
    void CreateAdventureItems()
    {
        AdventureObjects = new BaseAdventureItem[332];
        for (int i = 0; i < AdventureTypes.Length; i++) 
        {
            if (AdventureTypes[i] != null) 
            {
                System.Reflection.ConstructorInfo construcor = AdventureTypes[i].Type.GetConstructor(new Type[] { });
                BaseAdventureItem newItem = construcor.Invoke(new System.Object[] { }) as BaseAdventureItem;
                newItem.CurrentState = AdventureTypes[i].StartState;
                AdventureObjects[(int)newItem.Item] = newItem;
            }
        }
    }
    
    /// <summary>
    /// Turns off the wall, path and path-under renderers of each walker in the current scene.
    /// </summary>
    public void ShowWalkingObject(bool show)
    {
        if (CurrentScene.Walkers != null)
        {
            for (int i = 0; i < CurrentScene.Walkers.Length; i++)
            {
                CurrentScene.Walkers[i].WallObject.renderer.enabled = false;
                CurrentScene.Walkers[i].PathObject.renderer.enabled = false;
                CurrentScene.Walkers[i].PathUnderObject.renderer.enabled = false;
            }
        }
    }

    /// <summary>
    /// Pause locks the scene and pauses sound before setting Time.timeScale to 0; Resume undoes the
    /// steps in reverse order and restores a scale of 1. Both ignore repeated calls.
    /// </summary>
    public void Pause()
    {
        if (!isPaused)
        {
            Debug.Log("Pause------------------------------------------------------------");
            isPaused = true;
            LockScene();
            if (SoundSystem.IsSoundSystemAvailable)
            {
                SoundSystem.Instance.OnPause();
            }
            Time.timeScale = 0;
        }
    }

    public void Resume()
    {
        if (isPaused)
        {
            Debug.Log("Resume------------------------------------------------------------");
            Time.timeScale = 1.0f;
            if (SoundSystem.IsSoundSystemAvailable)
            {
                SoundSystem.Instance.OnResume();
            }
            UnlockScene();
            isPaused = false;
        }
    }

    /// <summary>
    /// Returns the state after toggling, true meaning the game is now paused.
    /// </summary>
    public bool TogglePause()
    {
        if (IsPaused)
            Resume();
        else
            Pause();
        return IsPaused;
    }


    /// <summary>
    /// Looks the walker up by index in the current scene's Walkers and enables it through the
    /// overload below.
    /// </summary>
    public NodeWalker EnableWalker(int walkerId)
    {
        NodeWalker walker = CurrentScene.Walkers[walkerId];
        EnableWalker(walker);
        return walker;
    }

    /// <summary>
    /// Makes the walker CurrentWalker and routes its path touches and focus to the handlers below.
    /// DisableWalker removes those four handlers from CurrentWalker, so disable one walker before
    /// enabling another, or the first walker keeps its handlers.
    /// </summary>
    public void EnableWalker(NodeWalker walker)
    {
        CurrentWalker = walker;
        CurrentWalker.EnableWalker(true);
        CurrentWalker.PathObject.TouchDown += PathObject_TouchDown;
        CurrentWalker.PathObject.FocusOn += PathObject_FocusOn;
        CurrentWalker.PathUnderObject.TouchDown += PathUnderObject_TouchDown;
        CurrentWalker.PathUnderObject.FocusOn += PathUnderObject_FocusOn;
    }

    public void DisableWalker(NodeWalker walker)
    {
        CurrentWalker.PathObject.TouchDown -= PathObject_TouchDown;
        CurrentWalker.PathObject.FocusOn -= PathObject_FocusOn;
        CurrentWalker.PathUnderObject.TouchDown -= PathUnderObject_TouchDown;
        CurrentWalker.PathUnderObject.FocusOn -= PathUnderObject_FocusOn;
        CurrentWalker.EnableWalker(false);
        CurrentWalker = null;
    }

    /// <summary>
    /// The cursor becomes Walk over the walkable path; PathUnderObject_FocusOn below sets it back
    /// to Normal.
    /// </summary>
    void PathObject_FocusOn(ObserverCollider col)
    {
        CursorUI.Instance.Cursor = CursorType.Walk;
    }

    void PathUnderObject_FocusOn(ObserverCollider col)
    {
        CursorUI.Instance.Cursor = CursorType.Normal;
    }


    /// <summary>
    /// A touch on the walkable path moves the hero to the hit point. It is ignored without a hero
    /// or while paused; an unbreakable cutscene only fast-forwards, and a breakable one is stopped
    /// first. Move gets false as its second argument here and true in PathUnderObject_TouchDown.
    /// </summary>
    void PathObject_TouchDown(ObserverTouch touch)
    {
        if (CurrentHero == null || isPaused)
            return;
        
        if (CutsceneScript.CannotBreakCurrent)
        {
            if (CutsceneScript.CanFastForwadCurrent) 
            {
                CutsceneScript.PlayingCutscene.FindNextFastForwardMarker();
            }
            return;
        }
        
        if (CutsceneScript.CanBreakCurrent)
        {
            CutsceneManager.Instance.StopCutscene();
        }
 
        if (GameUI != null)
        {
            GameUI.DeselectUI();
        }

        // For the mouse, AlwaysRun writes 1 into the observer's MouseButton before passing it on,
        // so that value stays on the observer; touches pass 1 directly.
        if (touch.TouchId == DragObserver.MouseTouchIndex)
        {
            if (GameConfig.AlwaysRun)
            {
                touch.Observer.MouseButton = 1;
            }
            CurrentHero.Move(touch.Hit.point, false, touch.Observer.MouseButton);
        }
        else
        {
            if (GameConfig.AlwaysRun)
            {
                CurrentHero.Move(touch.Hit.point, false, 1);
            }
            else
            {
                CurrentHero.Move(touch.Hit.point, false, touch.Observer.MouseButton);
            }
        }
    }

    /// <summary>
    /// Same flow as PathObject_TouchDown for the collider under the path, with true as Move's
    /// second argument; with AlwaysRun it passes 1 without changing the observer.
    /// </summary>
    void PathUnderObject_TouchDown(ObserverTouch touch)
    {
        if (CurrentHero == null || isPaused)
            return;

		if (CutsceneScript.CannotBreakCurrent)
		{
            if ( CutsceneScript.CanFastForwadCurrent) 
            {
                CutsceneScript.PlayingCutscene.FindNextFastForwardMarker();
            }
			return;
		}

		if (CutsceneScript.CanBreakCurrent)
		{
			CutsceneManager.Instance.StopCutscene();
		}
        
        if (GameUI != null)
        {
            GameUI.DeselectUI();
        }

        if (touch.TouchId == DragObserver.MouseTouchIndex)
        {
            if (GameConfig.AlwaysRun)
            {
                CurrentHero.Move(touch.Hit.point, true, 1);
            }
            else
            {
                CurrentHero.Move(touch.Hit.point, true, touch.Observer.MouseButton);						
            }
        }
        else
        {
            if (GameConfig.AlwaysRun)
            {
                CurrentHero.Move(touch.Hit.point, true, 1);
            }
            else
            {
                CurrentHero.Move(touch.Hit.point, true, touch.Observer.MouseButton);						
            }
        }
    }

    /// <summary>
    /// Unity calls this when the application is suspended or resumed; it maps onto Pause and
    /// Resume, which already ignore repeated calls.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            Pause();
        }
        else
        {
            Resume();
        }
    }

    
    /// <summary>
    /// Picks one hint among active tasks. Each task's GetHintMessage gets the running maximum by
    /// ref, and the last non-null result for the current location wins. Tasks with no local hint
    /// are asked for Location.Any with a separate maximum; that result is used only when no local
    /// hint exists, prefixed by "Go " and the hintLocation text. Returns null when neither search
    /// finds anything.
    /// </summary>
    public string GetHintMessage()
    {
        int maxPriority = int.MinValue;
        int maxPriorityOther = int.MinValue;
        
        TaskHintItem maxPriorityMessage = null, maxPriorityMessageOther = null;
        AdventureTask maxPriorityTask = null, maxPriorityTaskOther = null;
        
        for (int i = 0; i < AdventureObjects.Length; i++)
        {
            if (AdventureObjects[i] != null && (AdventureObjects[i].ItemType & ObjectType.Task) == ObjectType.Task)
            {
                AdventureTask t = AdventureObjects[i] as AdventureTask;
                if (t.Check() == null)   // not check => task is not active
                    continue;
                TaskHintItem hint = t.GetHintMessage(ref maxPriority, CurrentLocation);
                if (hint != null)
                {
                    maxPriorityMessage = hint;
                    maxPriorityTask = t;
                }
                else
                { 
                    if (t.Check() == null)
                        hint = null;
                    else{
                        hint = t.GetHintMessage(ref maxPriorityOther, Location.Any);
                        if (hint != null)
                        {
                            maxPriorityMessageOther = hint;
                            maxPriorityTaskOther = t;
                        }
                    }   
                }
            }
        }
        StringBuilder sb = new StringBuilder();

        if (maxPriorityTask == null) 
        {
            if (maxPriorityTaskOther == null)
            {
                return null;
            }
            else 
            {
                
                maxPriorityTask = maxPriorityTaskOther;
                maxPriorityMessage = maxPriorityMessageOther;
                // For example, a fallback hint whose Location value is 3 gives "Go to the
                // Prison.", then a newline, then the hint message.
                sb.Append ("Go "  + hintLocation[(int)maxPriorityMessage.Location]);
                sb.Append("\n");
            }   
        }
        sb.Append(maxPriorityMessage.Message);
        
        return sb.ToString();
    }

    /// <summary>
    /// Debug dump of textures at least 1024 pixels wide or high, then of materials whose names
    /// start with an underscore, each with its _MainTex name or NULL.
    /// </summary>
    public void LogUsedAssets()
    {
        Object[] objs = Resources.FindObjectsOfTypeAll(typeof(Texture));
        
        for (int i = 0; i < objs.Length; i++)
        {
            if ((objs[i] as Texture).width >= 1024 || (objs[i] as Texture).height >= 1024)
            {
                Debug.Log(objs[i].name + ", " + objs[i].GetInstanceID() + ": [" + (objs[i] as Texture).width + ", " + (objs[i] as Texture).height + " ]");
            }
        }
        
        objs = Resources.FindObjectsOfTypeAll(typeof(Material));
        Debug.Log("----------------------- Materials: " + objs.Length);
        for (int i = 0; i < objs.Length; i++)
        {
            Material m = objs[i] as Material;
            string tex = "NULL";
            if (!m.name.StartsWith("_")) continue;
            
            bool test = m.HasProperty("_MainTex");
            if (test)
            {
                Texture t = m.GetTexture("_MainTex");
                if (t != null)
                {
                    tex = t.name;
                }
            }
            
            Debug.Log(m.name + ", " + tex);
            
        }
    }


    #region Triggers

    /// <summary>
    /// Sets the bit for a trigger; TriggerEnabled then reports true until ClearAdvnetureManager
    /// resets the array or a load replaces it.
    /// </summary>
    public void EnableTrigger(AdventureTrigger trigger)
    {
        EnabledTriggers[(int)trigger] = true;
    }
    
    public bool TriggerEnabled(AdventureTrigger trigger)
    {
        return EnabledTriggers[ (int) trigger ];
    }


    #region ManaFSM interface
    /// <summary>
    /// These entry points enqueue and then drain the queue at once unless TriggerLoop is already
    /// running further up the stack; called from inside a handler, they return before their work is
    /// done.
    /// </summary>
    public void SetTargetState(StateMachine target, AdventureState state)
    {
        triggerQueue.Enqueue(new StateTrigger(target, state));
        if (!insideLoop)
        {
            TriggerLoop();
        }
    }
    
    public void TriggerTarget(AdventureItemType target, AdventureTrigger trigger)
    {
        TriggerTarget(AdventureObjects[(int)target], trigger);
    }
    
    public void TriggerTarget(StateMachine target, AdventureTrigger trigger)
    {
        triggerQueue.Enqueue(new TargetTrigger(target, trigger));
        
        if (!insideLoop)
        {
            TriggerLoop();
        }
    }
    
    public void Trigger(AdventureTrigger trigger)
    {
        triggerQueue.Enqueue(new GlobalTrigger(trigger));
        if (!insideLoop)
        {
            TriggerLoop();
        }
    }
    #endregion
    
    
    /// <summary>
    /// Trigger Queue processor
    /// </summary>
    
    private void TriggerLoop()
    {
        // Drains in FIFO order, including entries that handlers add during the loop. A
        // GlobalTrigger goes to each non-null item and a TargetTrigger to one machine; both set
        // the trigger's bit only after the handlers ran, so those handlers still see it unset. A
        // StateTrigger only changes state and sets no bit.
        insideLoop = true;
        
        while (triggerQueue.Count > 0)
        {
            object o = triggerQueue.Dequeue();
            
            
            if (o is GlobalTrigger)
            {
                AdventureTrigger t = (o as GlobalTrigger).Trigger;
                for (int i = 0; i < AdventureObjects.Length; i++)
                {
                    if (AdventureObjects[i] != null)
                    {
                        AdventureObjects[i].Trigger(t);
                    }
                }
                EnableTrigger(t);
            }
            else if (o is TargetTrigger)
            {
                StateMachine target = (o as TargetTrigger).Target;
                target.Trigger((o as TargetTrigger).Trigger);
                EnableTrigger( (o as TargetTrigger).Trigger);
            }
            else if (o is StateTrigger)
            {
                StateMachine target = (o as StateTrigger).Target;
                target.SetState((o as StateTrigger).State);
            }
        }
        
        insideLoop = false;
    }
    #endregion

    //---------------------------------------------------------Reflection
    
    public StateMachineReflection GetMachineStateReflection(StateMachine machine)
    {
        // Builds a StateMachineReflection once per concrete type and reuses it for each later
        // machine of that type.
        StateMachineReflection reflection = null;
        
        if (!Reflections.TryGetValue(machine.GetType(), out reflection))
        {
            if (Debugger.AdventureManagerDebugger)
            {
                UnityEngine.Debug.Log("Creating reflection for " + machine.GetType().Name);
            }
            reflection = new StateMachineReflection(machine.GetType());
            Reflections.Add(machine.GetType(), reflection);
        }
        
        return reflection;
    }
    
    //---------------------------------------------------------Adventure Items	

    public void EnterLocation(Location location)
    {
        // Two checks run first on any location. E2_ZalacznikTask re-checks its trigger until
        // Verb_E2_ZdobylemZalaczniki has fired. Verb_E5_MagnesTask_Start fires when TriggerKostium
        // of E6_ZdemaskowacBurmistrzaTask reaches 6: a value of 5 does nothing, and 6 fires it
        // once, since its bit is then set.
        if (!TriggerEnabled(AdventureTrigger.Verb_E2_ZdobylemZalaczniki))
        {
            (FindItem(AdventureItemType.E2_ZalacznikTask) as E2_ZalacznikTask).CheckTrigger();
        }
        
        if (!TriggerEnabled(AdventureTrigger.Verb_E5_MagnesTask_Start) && 
            (Instance.FindItem(AdventureItemType.E6_ZdemaskowacBurmistrzaTask) as E6_ZdemaskowacBurmistrzaTask).TriggerKostium >= 6)
        {
            Instance.Trigger(AdventureTrigger.Verb_E5_MagnesTask_Start);
        }
                         
        
        object[] ev = new object[] { location };
        enteringLocation = true;
        for (int i = 0; i < CurrentScene.AdventureItems.Length; i++) 
        {
            BaseAdventureItem o = AdventureObjects[(int)CurrentScene.AdventureItems[i]];
            // A scene can list item types whose slot is null; these are logged and skipped.
            if (o == null)
            {
				if (Debugger.AdventureManagerDebugger)
				{
					UnityEngine.Debug.Log("Enterlocation item is NULL " + CurrentScene.AdventureItems[i] + " : " + (int)CurrentScene.AdventureItems[i]);
				}
				continue;
			}
			if (Debugger.AdventureManagerDebugger)
			{
				UnityEngine.Debug.Log("Enter #" + i + ": " + o.Item);
			}
            o.ManagerScript = Instance;
            o.CutsceneScript = CutsceneManager.Instance;
            o.ExecuteVerb(AdventureVerb.EnterLocation, ev);
        }	

        enteringLocation = false;
        // Head tracking is set up once after all items have entered.
        UpdateHeadLook();
    }

    /// <summary>
    /// Sends LeaveLocation to the same scene items and clears their manager and cutscene references
    /// before the verb runs, so handlers cannot reach either through the item.
    /// </summary>
    public void LeaveLocation(Location location)
    {
        object[] ev = new object[] { location };

        for (int i = 0; i < CurrentScene.AdventureItems.Length; i++)
        {
            BaseAdventureItem o = AdventureObjects[(int)CurrentScene.AdventureItems[i]];
            if (o == null) continue;

            if (Debugger.AdventureManagerDebugger)
            {
                UnityEngine.Debug.Log("Leave #" + i + ": " + o.Item);
            }
            o.ManagerScript = null;
            o.CutsceneScript = null;
            o.ExecuteVerb(AdventureVerb.LeaveLocation, ev);
        }	
    }

    /// <summary>
    /// Direct slot lookup by enum value; the typed variants below return null when the object is of
    /// another class.
    /// </summary>
    public BaseAdventureItem GetBaseAdventureItem(AdventureItemType item)
    {
        return AdventureObjects[(int)item];
    }

    public AdventureItem GetAdventureItem(AdventureItemType item)
    {
        return GetBaseAdventureItem(item) as AdventureItem;
    }

    public AdventureNPC GetAdventureNPC(AdventureItemType item)
    {
        return GetBaseAdventureItem(item) as AdventureNPC;
    }

    public AdventureTask GetAdventureTask(AdventureItemType item)
    {
        return GetBaseAdventureItem(item) as AdventureTask;
    }

    public T GetAdventureObject<T>(AdventureItemType item) where T:class
    {
        return FindItem(item) as T;
    }

    public BaseAdventureItem FindItem(AdventureItemType item)
    {
        return AdventureObjects[(int)item];
    }

    /// <summary>
    /// Returns false both for a different state and for a missing item.
    /// </summary>
    public bool CheckItemState(AdventureItemType item, AdventureState state)
    {
        BaseAdventureItem o = FindItem(item);
        if (o != null)
        {
            return o.CurrentState == state;
        }
        if (Debugger.AdventureManagerDebugger)
        {
            UnityEngine.Debug.Log("[AdventureManager::CheckState] Item not found " + item);
        }
        return false;
    }

    public void Use(BaseAdventureItem item, ObserverCollider source)
    {
        if (Debugger.AdventureManagerDebugger)
        {
            UnityEngine.Debug.Log("[Use] " + item.Item);
        }
        item.ExecuteVerb(AdventureVerb.Use, new object[] { new VerbEventArgs(AdventureVerb.Use, source) });
    }

    /// <summary>
    /// Plays the scene's default refusal when the item's handler reports that it did not handle the
    /// combination.
    /// </summary>
    public void UseWith(BaseAdventureItem item, ObserverCollider col, BaseAdventureItem useWith)
    {
        if (Debugger.AdventureManagerDebugger)
        {
            UnityEngine.Debug.Log("[UseWith] " + item.Item + " :: " + useWith.Item);
        }
        if (!item.ExecuteVerb(AdventureVerb.UseWith, new object[] { new VerbEventArgs(AdventureVerb.UseWith, col, useWith as AdventureItem) } ))
        {
            CurrentScene.PlayDefaultNoCanDo();
        }
    }

    public void InventoryUseWith(AdventureItemType item, AdventureItemType useWith)
    {
        InventoryUseWith((AdventureItem)FindItem(item), (AdventureItem)FindItem(useWith));
    }

    /// <summary>
    /// Both items get the verb, each with the other as argument; |= runs both calls, and the
    /// default can't-mix response plays only if neither handled it.
    /// </summary>
    public void InventoryUseWith(AdventureItem item, AdventureItem useWith)
    {
        if (Debugger.AdventureManagerDebugger)
        {
            UnityEngine.Debug.Log("[InventoryUseWith] " + item.Item + " :: " + useWith.Item);
        }

        bool fc = false;
        fc |= item.ExecuteVerb(AdventureVerb.InventoryUseWith, new object[] { new VerbEventArgs(AdventureVerb.InventoryUseWith, null, useWith) });
        fc |= useWith.ExecuteVerb(AdventureVerb.InventoryUseWith, new object[] { new VerbEventArgs(AdventureVerb.InventoryUseWith, null, item) });
        if (!fc)
        {
            CurrentScene.PlayDefaultCantMix();
        }
    }

    /// <summary>
    /// Makes each NPC listed by the scene other than the hero track the hero's head; does nothing
    /// while entering a location or when no hero is bound.
    /// </summary>
    public void UpdateHeadLook()
    {
        if (enteringLocation || CurrentHero == null)
            return;

        for (int i = 0; i < CurrentScene.AdventureItems.Length; i++)
        {
            AdventureNPC npc = GetAdventureNPC(CurrentScene.AdventureItems[i]);
            if (npc != null && npc != CurrentHero)
            {
                npc.EnableHeadController(CurrentHero.NPCObject.transform);
            }
            else if (npc != null && CurrentHero == null)
            { 
                npc.DisableHeadController();
            }
        }
    }

    /// <summary>
    /// Returns false, with a warning, when the id does not resolve to an AdventureTask.
    /// </summary>
    public bool IsTaskActive(AdventureItemType task)
    {
        AdventureTask t = GetAdventureTask(task);
        if (t != null)
        {
            return t.IsActive;
        }
        if (Debugger.AdventureManagerDebugger)
        {
            UnityEngine.Debug.LogWarning("Task " + task + " cannot be found!");
        }
        return false;
    }

    public bool IsLocationAvailable(Location loc)
    { 
        return LocationsAvailability[(int)loc];
    }

    public void SetLocationAvailability(Location loc, bool available)
    {
        LocationsAvailability[(int)loc] = available;
    }

	protected Location fadeLocation;
	/// <summary>
	/// Zeroes DragObserver's masks so no input reaches the scene during the fade. It fades out,
	/// following the hero's skinned mesh if a hero is bound, and changes location when the fade
	/// reports Finished.
	/// </summary>
	public void SetLocationWithFadeout(Location location)
	{
        DragObserver.Instance.LayerMask = 0;
        DragObserver.Instance.GUILayer = 0;
        DragObserver.Instance.PathMask = 0;
		fadeLocation = location;
		if (CurrentHero != null)
		{
			CurrentScene.FadeEffectScript.EnableFollow(CurrentHero.NPCObject.GetComponentInChildren<SkinnedMeshRenderer>(), FadeType.FadeOut);
		}
		CurrentScene.FadeEffectScript.Finished += OnFadeFinished;
		CurrentScene.FadeEffectScript.FadeOut();
	}

	void OnFadeFinished(FadeEffect fade)
	{
		// Unhooks itself first so a later fade does not trigger another location change;
		// ClearMelrinoScene is set before SetLocation loads GameConfig.MelrinoScene.
		CurrentScene.FadeEffectScript.Finished -= OnFadeFinished;
        ClearMelrinoScene = true;
		SetLocation(fadeLocation);
	}
	public static bool ClearMelrinoScene = false;
	
	/// <summary>
	/// Leaves the current scene and loads GameConfig.MelrinoScene, naming the next scene through
	/// the LoadScenePrefs key. With a scene bound, it saves the inventory UI state, sends
	/// LeaveLocation, empties the trigger queue, resumes from pause and drops the scene references.
	/// It does nothing while a level load is already in progress.
	/// </summary>
	public void SetLocation(Location location)
	{
		if (Application.isLoadingLevel)
		{
			if (Debugger.CutsceneDebugger)
			{
				UnityEngine.Debug.LogWarning("SetLocation after Application.LoadLevel");
			}
			return;
		}
		
		if (CurrentScene != null)
		{
			if (GameUI != null)
			{
				// Carried across the scene change and written into saves; StartGame resets both.
				UIWasVisible = !(GameUI.UIState == GameUIState.Hiding || GameUI.UIState == GameUIState.Hidden);
				UIStart = GameUI.StartItem;
			}
			LeaveLocation(CurrentLocation);
			PrevLocation = CurrentLocation;
			
			GameUI = null;
			triggerQueue.Clear();
			insideLoop = false;	
			Focused = null;
			
            // If paused, Resume restores Time.timeScale to 1 and unlocks the scene while its
            // references still exist.
            Resume();
			CurrentScene = null;
			CurrentHero = null;
			CurrentWalker = null;
			
			// The requested location. ContiueAdventure later replaces it with the opened scene's
			// SceneLocation, except in the Loading path, which keeps this value.
			CurrentLocation = location;
			HintTransform = null;
			HintPrefabs = null;
			UsePrefabs = null;
			Swiat2D = null;
			Swiat3D = null;
			Cam2D = null;
			CutsceneScript = null;
			HintTransform = null;
			CutsceneManager.LeaveLocation();
			DragObserver.LeaveLocation();
			SubtitlesManager.LeaveLocation();
			TutorialView.LeaveLocation();
			leaveTime = Time.time;
			// Clearing the static field makes the next Instance read look the object up again; the
			// GameObject itself survives through DontDestroyOnLoad.
			instance = null;
		}
		else 
		{
			// With no bound scene there is nothing to leave, and the previous location is recorded
			// as Menu.
			PrevLocation = Location.Menu;
			CurrentLocation = location;
		}
		
		// Every transition goes through the Melrino scene, which reads the LoadScenePrefs key to
		// learn which scene to open next.
		if (CurrentLocation == Location.PlayMovieScene)
		{
			// For example, Movies.Wysypisko with Polish gives "PlayMovieSceneWysypiskoPL".
			PlayerPrefs.SetString(GameConfig.LoadScenePrefs, GetMovieSceneName(MovieIndex, GameConfig.Language));
			Application.LoadLevel(GameConfig.MelrinoScene);	// special scene which waits for plugin to load
		}
		else
		{
			PlayerPrefs.SetString(GameConfig.LoadScenePrefs, LoadingScene);
			Application.LoadLevel(GameConfig.MelrinoScene);
		}
		
		// Asks Unity to free assets no longer referenced, after the scene references above were
		// dropped.
		Resources.UnloadUnusedAssets();
	}
	
	
	//---------------------------- Lock & Unlock ------------------
	bool isLocked = false;
	public bool IsLocked 
	{
		get 
		{
			return isLocked;
		}
	}
	
	/// <summary>
	/// NPCs whose idle state LockScene turned off; UnlockScene turns idle back on only for these,
	/// so NPCs that were already idle-disabled stay that way.
	/// </summary>
	List<AdventureNPC> lockedNPCs = new List<AdventureNPC>();
    public Location MovieBackLocation = Location.Wysypisko;
    /// <summary>
    /// Reported by Device when forceDefaultDevice is set.
    /// </summary>
    public RuntimePlatform DefaultPlatform = RuntimePlatform.IPhonePlayer;

	/// <summary>
	/// Locks the scene object and suspends idle and head tracking of its NPCs; a second call before
	/// UnlockScene is refused. The locked flag is set even without a scene, and UnlockScene then
	/// only clears it.
	/// </summary>
	public void LockScene()
	{
		if (isLocked)
		{
			if (Debugger.AdventureManagerDebugger)
			{
				UnityEngine.Debug.LogWarning("Scene already locked");
			}
			return;
		}
		
		if (CurrentScene != null)
		{
			CurrentScene.LockScene();
			AdventureItemType[] items = Instance.CurrentScene.AdventureItems;
			for (int i = 0; i < items.Length; i++) 
			{
				AdventureNPC npc = Instance.GetAdventureObject<AdventureNPC>(items[i]);
				if (npc != null && npc.ItemType == ObjectType.NPC && npc.EnableIdle == true)
				{
					npc.EnableIdle = false;
					npc.Searcher.DisableHeadController();
					lockedNPCs.Add(npc);
				}
			}
		}
		
		isLocked = true;
	}
	
	public void UnlockScene()
	{
		if (!isLocked)
		{
			return;
		}
		
		if (CurrentScene != null)
		{
			for (int i = 0; i < lockedNPCs.Count; i++)
			{
				lockedNPCs[i].EnableIdle = true;
				if (lockedNPCs[i].Searcher != null)
				{
					lockedNPCs[i].Searcher.ResumeHeadController();
				}
			}
			lockedNPCs.Clear();
		
			CurrentScene.UnlockScene();
		}
		
		isLocked = false;
	}
	
	//------------------ SAVING GAME ------------------

	public void QuickSaveGUI()
	{
		// Shows the scene's save gizmo when it has one, then saves to slot 0 as QuickSave does.
		if (CurrentScene != null && CurrentScene.QuickSaveGizmo != null) 
		{
			CurrentScene.QuickSaveGizmo.Show();
		}
		
		QuickSave();
	}
	
	//------------------ SAVING GAME ------------------

	public void QuickSave()
	{
		if (Debugger.AdventureManagerDebugger)	
		{
			UnityEngine.Debug.Log("QuickSave");
		}
		SaveGame(0);	
	}
	
	/// <summary>
	/// Stores the in-memory save under the slot 0 key, the same key QuickSave writes, so it
	/// replaces that save; does nothing if MemorySave has never run.
	/// </summary>
	public void CommitMemorySave()
	{
		if (memorySaveStream == null)
		{
			return;
		}
		string result = Convert.ToBase64String(memorySaveStream.ToArray());					
		PlayerPrefs.SetString(GetSaveGamePathName(0, false), result);
		if (Debugger.AdventureManagerDebugger)
		{
			UnityEngine.Debug.Log("GAME SAVED " + result.Length + " : " + memorySaveStream.Position);
		}
		
	}

	/// <summary>
	/// Slot -1 saves to memory only; any other slot is encoded and stored in PlayerPrefs under its
	/// slot key.
	/// </summary>
	public void SaveGame(int slot)
	{
		if (slot == -1)
		{
			MemorySave();
		}
		else
		{
			PlayerPrefsSaveGame(GetSaveGamePathName(slot, false));
		}
	}


	public string GetSaveGamePathName(int slot)
	{
		return GetSaveGamePathName(slot, false);
	}
	
	/// <summary>
	/// For example, slot 3 gives the key "slot3"; IsSlotOccupied and LoadGame build the same string
	/// by concatenation.
	/// </summary>
	private String GetSaveGamePathName(int slot, bool createDir)
	{
		return String.Format("slot{0}", slot);
	}
	
	private void DiskSaveGame(int slot)
	{
		DiskSaveGame(GetSaveGamePathName(slot, true));
	}
	
	/// <summary>
	/// Writes the same record as SaveGame(writer) to a file at pathName; if the file cannot be
	/// created, it only logs and returns.
	/// </summary>
	public void DiskSaveGame(String pathName)
	{	
		GameBinaryWriter writer = null;
		try 
		{
			Stream fileStream = File.Create(pathName);
			writer = new GameBinaryWriter(fileStream);
		} 
		catch (Exception e) 
		{
			UnityEngine.Debug.LogWarning("Error writing save game " + e.ToString());
		}

		if (writer == null) 
		{	
			return;
		}
		
		SaveGame(writer);
		writer.Close();
	}
	
	/// <summary>
	/// Each call replaces the previous in-memory save with a new stream.
	/// </summary>
	public void MemorySave()
	{
		memorySaveStream = new System.IO.MemoryStream();
		GameBinaryWriter writer = new GameBinaryWriter(memorySaveStream);
		
		SaveGame(writer);
		
		writer.Close();
	}
	
	/// <summary>
	/// PlayerPrefs stores text, so the binary record is Base64-encoded before storing.
	/// </summary>
	public void PlayerPrefsSaveGame(string name)
	{
		MemoryStream saveStream = new MemoryStream();
		GameBinaryWriter writer = new GameBinaryWriter(saveStream);
		
		SaveGame(writer);
		string result = Convert.ToBase64String(saveStream.ToArray());
		PlayerPrefs.SetString(name, result);
		if (Debugger.AdventureManagerDebugger)
		{
			UnityEngine.Debug.Log("GAME SAVED " + result.Length + " : " + saveStream.Position);
		}
	}
	

	/// <summary>
	/// Record layout, which LoadGame and LoadGameNow read back in this order: version, location,
	/// episode, UTC file time, previous location, two map flags, location bits, trigger bits, scene
	/// block, slot count with an item id and its data or -1 per slot, carried item ids, Lupa rows
	/// and counters, Sortownia level, frame flag, three frames, UI visibility and start item. A new
	/// field goes at the same position on both sides.
	/// </summary>
	private void SaveGame(GameBinaryWriter writer)
	{	
		writer.Write(AdventureManager.GameVersion);
		writer.Write((int)CurrentLocation);
		writer.Write((int)CurrentEpisode);
		
		// saved time
		writer.Write(System.DateTime.UtcNow.ToFileTimeUtc());
		writer.Write((int)PrevLocation);
	
		writer.Write(IsMapAvailable);
		writer.Write(IsMapVisible);
		writer.Write(LocationsAvailability);
		writer.Write(EnabledTriggers);
		
		// CurrentScene must be bound here, and its Load must read exactly what its Write produces.
		CurrentScene.Write(writer);
		
		writer.Write(AdventureObjects.Length);	// items count
		
		if (Debugger.AdventureManagerDebugger)
		{
			UnityEngine.Debug.Log("SAVED OBJECTS " + AdventureObjects.Length);
		}
        
		for (int i = 0; i < AdventureObjects.Length; i++)
		{
		    
			if (AdventureObjects[i] != null)
			{
				if (Debugger.AdventureManagerDebugger)
				{
					UnityEngine.Debug.Log(AdventureObjects[i].GetType().FullName);
				}
				writer.Write((int)AdventureObjects[i].Item);
				AdventureObjects[i].Write(writer);
			}
			else
			{
				// -1 marks an empty slot, so the loader keeps slot positions aligned.
				writer.Write((int)(-1));
			}
		}	
		
		// write carried items
		writer.Write(CarriedItems.Count);	
		for (int i = 0; i < CarriedItems.Count; i++)
		{
			writer.Write((int)CarriedItems[i].Item);
		}
		
		writer.Write(lupaFoundDetails.Length);
		for (int i = 0; i < lupaFoundDetails.Length; i++)
		{
		    writer.Write(lupaFoundDetails[i]);
		}
		
		writer.Write(lupaTriggersValue);
		
		writer.Write(sortowniaLevel);
		writer.Write(mFrameChanged);
		writer.Write(mBudynFrame);
		writer.Write(mLeweOkoFrame);
		writer.Write(mPraweOkoFrame);
		
		// Refreshes the UI values from the live GameUI before writing them.
		if (GameUI != null)
		{
			UIWasVisible = !(GameUI.UIState == GameUIState.Hiding || GameUI.UIState == GameUIState.Hidden);
			UIStart = GameUI.StartItem;
		}
		writer.Write(UIWasVisible);
		writer.Write(UIStart);
	}
	
	//------------------ LOADING GAME ------------------

	public bool CanLoadFormMemory()
	{
		return memorySaveStream != null;	
	}
	
	/// <summary>
	/// Checks the same "slot" plus number key that saving uses.
	/// </summary>
	public bool IsSlotOccupied(int slot)
	{
		return UnityEngine.PlayerPrefs.HasKey("slot" + slot);
	}
	
	/// <summary>
	/// Set by the load paths and kept open across the scene change until ContiueLoadGame has read
	/// and closed it.
	/// </summary>
	GameBinaryReader currentReader;
	
	public void QuickLoad()
	{
		LoadGame(0);
	}
	
	/// <summary>
	/// Slot -1 reads the in-memory save; other slots decode the PlayerPrefs string.
	/// </summary>
	public void LoadGame(int slot)
	{
		if (slot == -1) 
		{
			MemoryLoad();
		}
		else
		{
			PlayerPrefsLoadGame("slot" + slot);
		}
	}
	
	public void MemoryLoad()
	{
		currentReader = new GameBinaryReader(memorySaveStream);
		LoadGame(currentReader);
	}
	
	public void DiskLoadGame(int slot)
	{
		DiskLoadGame(GetSaveGamePathName(slot));
	}
	
	/// <summary>
	/// If the file cannot be opened, it is deleted when it exists and the game returns to the menu.
	/// </summary>
	private void DiskLoadGame(String path)
	{	
		try 
		{
			Stream fileStream = File.Open(path, FileMode.Open);
			currentReader = new GameBinaryReader(fileStream);
		} 
		catch (Exception e) 
		{
			UnityEngine.Debug.LogWarning("Error reading save game " + e.ToString());
			if (File.Exists(path))
			{
				File.Delete(path);
			}
			SetLocation(Location.Menu);
			return;
		}
		if (currentReader == null) 
		{
			throw new UnityEngine.UnityException("Loadgame error");
		}
		LoadGame(currentReader);
	}
	
	/// <summary>
	/// Only decoding, the header read and the scene switch run inside this try, and a failure there
	/// deletes the key and returns to the menu; the rest of the record is read later by
	/// LoadGameNow, outside it.
	/// </summary>
	public void PlayerPrefsLoadGame(string name)
	{
		try 
		{
			byte[] data = Convert.FromBase64String(PlayerPrefs.GetString(name));
			MemoryStream loadStream = new MemoryStream(data);
			currentReader = new GameBinaryReader(loadStream);
			LoadGame(currentReader);
		} 
		catch (Exception e) 
		{
			UnityEngine.Debug.LogWarning("Error loadind save game " + e.ToString());
			PlayerPrefs.DeleteKey(name);
			SetLocation(Location.Menu);
		}
	}
	
	/// <summary>
	/// Reads only the version and the saved location, marks the state Loading and switches scenes,
	/// leaving currentReader positioned at the episode field for ContiueLoadGame.
	/// </summary>
	private void LoadGame(GameBinaryReader reader)
	{
        var version = reader.ReadInt32();
        var nextScene = (Location)reader.ReadInt32();
        
        CurrentState = ManagerState.Loading;
        SetLocation(nextScene);
	}

    /// <summary>
    /// Reads the rest of the record in SaveGame's order, from the episode on; the saved time is
    /// read only to advance the stream. Items are rebuilt through their load constructors, and
    /// carried items are resolved by id after the whole table exists.
    /// </summary>
    private void LoadGameNow(GameBinaryReader reader)
    {
        CurrentEpisode = (Episode)reader.ReadInt32();
        
        reader.ReadInt64();
        
        PrevLocation = (Location)reader.ReadInt32();
        isMapAvailable = reader.ReadBoolean();
        IsMapVisible = reader.ReadBoolean();
        LocationsAvailability = reader.ReadBitArray();
        EnabledTriggers = reader.ReadBitArray();

        CurrentScene.Load(reader);
        int objectsNum = reader.ReadInt32();
        
        if (Debugger.AdventureManagerDebugger)
        {
            UnityEngine.Debug.Log("LOADED ITEMS " + objectsNum);
        }
        // The array size comes from the save, and entry i is filled from the i-th saved slot, so
        // positions match those the saved table had.
        AdventureObjects = new BaseAdventureItem[objectsNum];
        for (int i = 0; i < AdventureObjects.Length; i++)
        {
            int arrayIndex = reader.ReadInt32();
            if (arrayIndex < 0)
            {
                AdventureObjects[i] = null;
            }
            else
            {
                AdventureObjects[i] = LoadAdventureObject(reader, (AdventureItemType)arrayIndex);
            }
        }
        
        objectsNum = reader.ReadInt32();
        CarriedItems = new List<AdventureItem>();
        for (int i = 0; i < objectsNum; i++) 
        {
            AdventureItemType itemType = (AdventureItemType)reader.ReadInt32();
            // FindItem must run after the loop above, because it reads the rebuilt
            // AdventureObjects.
            CarriedItems.Add(FindItem(itemType) as AdventureItem);
        }

        objectsNum = reader.ReadInt32();
        lupaFoundDetails = new bool[objectsNum][];
        for (int i = 0; i < objectsNum; i++)
        {
            lupaFoundDetails[i] = reader.ReadBooleanArray();
        }
        
        lupaTriggersValue = reader.ReadIntArray();
        
        sortowniaLevel = reader.ReadInt32();
        mFrameChanged = reader.ReadBoolean();
        mBudynFrame = reader.ReadInt32();
        mLeweOkoFrame = reader.ReadInt32();
        mPraweOkoFrame = reader.ReadInt32();
        
        UIWasVisible = reader.ReadBoolean();
        UIStart = reader.ReadInt32();
    }

    /// <summary>
    /// The class's GameBinaryReader constructor reads its own data from the stream's current
    /// position; AdventureTypes must have an entry for the saved id.
    /// </summary>
    private BaseAdventureItem LoadAdventureObject(GameBinaryReader reader, AdventureItemType itemType)
    {
        if (Debugger.AdventureManagerDebugger)
        {
            UnityEngine.Debug.Log("Loading " + itemType);
        }
        System.Reflection.ConstructorInfo loadConstructor = AdventureTypes[(int)itemType].Type.GetConstructor(new Type[] { typeof(GameBinaryReader) });
        BaseAdventureItem newItem = loadConstructor.Invoke(new System.Object[] { reader }) as BaseAdventureItem;
        return newItem;
    }

    /// <summary>
    /// Spawns the UsePrefabs entry for hintType, using the same 0 to 2 order as HintUse, HintTalk
    /// and HintDoors, at pos under Swiat2D, then subtracts 5 from its local z.
    /// </summary>
    public void InstantiateTouch(Vector3 pos, int hintType)
    {
        GameObject touch = Instantiate(UsePrefabs[hintType], pos, Quaternion.identity) as GameObject;
        touch.transform.parent = Swiat2D.transform;
        Vector3 newPos = touch.transform.localPosition;
        newPos.z -= 5;
        touch.transform.localPosition = newPos;
    }

    #region Tiredness / idle

    /// <summary>
    /// Schedules EnterHeroIdle three seconds later through MonoBehaviour.Invoke; if no hero is
    /// bound by then, nothing plays.
    /// </summary>
    public void EnableHeroIdle()
    {
        Invoke("EnterHeroIdle", 3f);
    }

    /// <summary>
    /// A value of -1 means there is no idle sub-cutscene to stop; this class only reads the value.
    /// </summary>
    public void DisableHeroIdle()
    {
        if (playingHeroIdle >= 0)
            CutsceneScript.StopSubCutscene(playingHeroIdle);
    }

    public int playingHeroIdle = -1;

    void EnterHeroIdle()
    {
        if (CurrentHero != null)
        {
            CurrentHero.PlayHeroIdle();
        }
    }
    #endregion

    /// <summary>
    /// Maps an NPC item type to its model resource name; several types share one model, as the six
    /// Lucinda types all load "lucinda". Unlisted types throw.
    /// </summary>
    private string GetNPCPrefabName(AdventureItemType npcType)
    {
        switch(npcType)
        {
            case AdventureItemType.Kretes:
                return "kretes";
            case AdventureItemType.Reksio:
                return "reksio";
            case AdventureItemType.LucindaWy:
            case AdventureItemType.WiezienieLucinda:
            case AdventureItemType.WysypiskoLucinda:
            case AdventureItemType.LucindaPSB:
            case AdventureItemType.LucindaRynek:
            case AdventureItemType.LucindaFarma:
                return "lucinda";
            case AdventureItemType.WiezienieStraznik1:
            case AdventureItemType.WiezienieStraznik2:
            case AdventureItemType.Straznik1Wy:
            case AdventureItemType.Straznik2Wy:
            case AdventureItemType.Straznik1PSB:
            case AdventureItemType.StraznikRO:
                return "straznik";
            case AdventureItemType.Alfredo:
            case AdventureItemType.AlfredoWy:
            case AdventureItemType.AlfredoRO:
                return "alfredo";
            case AdventureItemType.Fernando:
            case AdventureItemType.FernandoRO:
            case AdventureItemType.FernandoWy:
            case AdventureItemType.FernandoPSB:
                return "fernando";
            case AdventureItemType.WiezienieKopacz1:
                return "kopacz_pracujacy_wiezienie";
            case AdventureItemType.Kopacz1:
                return "kopacz_pracujacy";
            case AdventureItemType.Kopacz2:
                return "kopacz_obserwujacy";
            case AdventureItemType.BiancaRynek:
                return "bianca";
            case AdventureItemType.RamonRynek:
                return "ramon";
            case AdventureItemType.SergioRynek:
                return "sergio";
            case AdventureItemType.Santiago:
                return "santiago";

            case AdventureItemType.Burmistrz:
                return "burmistrz";

            case AdventureItemType.Pingiel:
                return "pingiel";
                
            case AdventureItemType.Krolewna:
                return "krolewna";
                
            case AdventureItemType.Kogut:
                return "kogut";
                
            case AdventureItemType.Manuel:
                return "manuel";
                
            case AdventureItemType.DJKosiarz:
                return "kosiarz";
                
            case AdventureItemType.Xavier:
                return "xawier";

            case AdventureItemType.StraznikSzczur:
                return "szczur";

            case AdventureItemType.KrolKretow:
                return "krolkretow";
                
        }

        throw new UnityEngine.UnityException("Unknown npc type " + npcType);
    }

    /// <summary>
    /// Loads the model named by GetNPCPrefabName through GameConfig.GetModelResourcePath and places
    /// it at the pose of scene object startSceneObject. The instance is named after the model and
    /// parented under Swiat3D; a missing model throws.
    /// </summary>
    public GameObject InstantiateNPC(AdventureItemType npcType, int startSceneObject)
    {
        if (Debugger.AdventureManagerDebugger)
        {
            UnityEngine.Debug.Log("Instantiate " + npcType);
        }
        
        GameObject sceneObject = CurrentScene.SceneObjects[startSceneObject];
        string str = GetNPCPrefabName(npcType);

        UnityEngine.Object model = Resources.Load(GameConfig.GetModelResourcePath(str));
        if (model == null)
        {
            throw new UnityException("Cannot load " + npcType + " prefab, " + GameConfig.GetModelResourcePath(GetNPCPrefabName(npcType)));
        }
        GameObject npc = Instantiate(model, sceneObject.transform.position, sceneObject.transform.rotation) as GameObject;
        npc.name = str;
        npc.transform.parent = Swiat3D.transform;
        return npc;
    }

    /// <summary>
    /// Instantiates the notes UI prefab from a fixed resource path.
    /// </summary>
    public GameObject CreateNotes()
    {
        string path = "Prefabs_PC/notesUI_EN";
        
        Object notesPrefab = Resources.Load(path) as Object;
        return Instantiate(notesPrefab) as GameObject;
    }

    private UnityEngine.GUISkin skinPrefab;

    /// <summary>
    /// Loaded on first request and cached in skinPrefab.
    /// </summary>
    public UnityEngine.GUISkin LoadSubtitlesSkin()
    {
        if (skinPrefab == null)
        {
            skinPrefab = Resources.Load("FontsPC/subSkin", typeof(GUISkin)) as GUISkin;
        }
        return skinPrefab;
    }

    /// <summary>
    /// English loads the EN folder; every other language falls back to PL.
    /// </summary>
    public LanguageTextAsset LoadMessages()
    {
		string path = @"Messages/" + (GameConfig.Language == SystemLanguage.English ? "EN" : "PL") + "/messages";
		
		return Resources.Load(path, typeof(LanguageTextAsset)) as LanguageTextAsset;
    }

    /// <summary>
    /// For example, subName "Intro" with English subtitles loads SubtitlesResourcesPath +
    /// "IntroSpeech/Intro_EN"; other languages drop the "_EN" suffix.
    /// </summary>
    public SubtitlesAsset LoadSubtitles(string subName)
    {
		string lang = String.Empty;
		
		if (GameConfig.SubtitlesLanguage == SystemLanguage.English) 
		{
			lang = subName + "_EN";
		}
		else 
		{
			lang = subName;
		}
		
        string path = GameConfig.SubtitlesResourcesPath + subName + "Speech/" + lang;
        if (Debugger.AdventureManagerDebugger)
        {
            UnityEngine.Debug.Log(path);
        }
        return Resources.Load(path, typeof(SubtitlesAsset)) as SubtitlesAsset;
    }

    public void ReloadSpeechLang()
    {
        SoundSystem.Instance.InitializeAssets();
    }

    public void ReloadSubtitlesLang()
    {
        SubtitlesManager.Instance.LoadSubtitlesFromSound(null);
    }

	/// <summary>
	/// Polish maps to PL and every other language to EN, the reverse of LoadMessages' fallback.
	/// </summary>
	public static string GetMovieSceneName(Movies movie, SystemLanguage lang)
	{
		string movieStr = movie.ToString();
		string langStr = lang == SystemLanguage.Polish ? "PL" : "EN";
		return "PlayMovieScene" + movieStr + langStr;
	}
	

    public void ReloadMessages()
    {
        Messages = LoadMessages();
    }

    /// <summary>
    /// Destroys the manager object and has GameConfig.MelrinoScene open the main menu scene next.
    /// </summary>
    public static void QuitToMenu()
    {
        UnityEngine.Object.Destroy(Instance.gameObject);
        PlayerPrefs.SetString(GameConfig.LoadScenePrefs, GameConfig.MainMenuScene);
        Application.LoadLevel(GameConfig.MelrinoScene);       
    }
 
    public bool ContainsItemUI(AdventureItemType item)
    {
        AdventureItem it = FindItem(item) as AdventureItem;
        return CarriedItems.Contains(it);
    }

    public void AddItemUI(AdventureItemType item)
    {
        AddItemUI(item, UIOperationOptions.FullGUI);
    }

    /// <summary>
    /// Adds the item to CarriedItems once, then notifies GameUI even when it was already carried.
    /// </summary>
    public void AddItemUI(AdventureItemType item, UIOperationOptions options)
    {
        AdventureItem adventureItem = FindItem(item) as AdventureItem;

        if (!CarriedItems.Contains(adventureItem))
        {
            CarriedItems.Add(adventureItem);
        }
        if (GameUI != null)
        {
            GameUI.AddItem(adventureItem, options);
        }
    }

    public void RemoveItemUI(AdventureItemType item)
    {
        RemoveItemUI(item, UIOperationOptions.FullGUI);
    }
    
    /// <summary>
    /// Removes the item from the carried list and from the UI; RemoveItemFromMix below does only
    /// the list part.
    /// </summary>
    public void RemoveItemUI(AdventureItemType item, UIOperationOptions options)
    {
        AdventureItem adventureItem = FindItem(item) as AdventureItem;
        if (CarriedItems.Contains(adventureItem))
        {
            CarriedItems.Remove(adventureItem);
        }
        else
        {
            if (Debugger.GameUIDebugger)
            {
                UnityEngine.Debug.LogWarning("Item " + item + " not found in carried items");
            }

        }
        
        if (GameUI != null)
        {
            GameUI.RemoveItem(adventureItem, options);
        }
    }

    public void RemoveItemFromMix(AdventureItemType item)
    {
        AdventureItem adventureItem = FindItem(item) as AdventureItem;
        if (CarriedItems.Contains(adventureItem))
        {
            CarriedItems.Remove(adventureItem);
        }
        else
        {
            if (Debugger.GameUIDebugger)
            {
                UnityEngine.Debug.LogWarning("Item " + item + " not found in carried items");
            }

        }
    }

    public void UpdateMapVisiblity()
    {
        if (GameUI != null)
        {
            GameUI.SetMapAvailable(isMapAvailable && isMapVisible);
        }
    }

	public void ClearItems()
	{
		CarriedItems.Clear();
	}
	
	public void DebugLogCarriedItems()
	{
		Debug.Log ("------- CARRIED ITEMS -------- " + CarriedItems.Count);
		for (int i = 0; i < CarriedItems.Count; i++)
		{
			Debug.Log (CarriedItems[i].Item);
		}
	}
	
	public void UpdateItemUI(AdventureItemType item)
	{
		UpdateItemUI(item, UIOperationOptions.FullGUI);
	}

    /// <summary>
    /// Unlike AddItemUI, throws when the id does not resolve to an AdventureItem; otherwise it adds
    /// the item if missing and refreshes it in GameUI.
    /// </summary>
    public void UpdateItemUI(AdventureItemType item, UIOperationOptions options)
    {
        AdventureItem adventureItem = FindItem(item) as AdventureItem;
        if (adventureItem == null)
        {
            throw new UnityEngine.UnityException("No such item " + item);
        }

        if (!CarriedItems.Contains(adventureItem))
        {
            CarriedItems.Add(adventureItem);
        }

        if (GameUI != null)
        {
            GameUI.UpdateItem(adventureItem, options);
        }
    }

    /// <summary>
    /// Recursively applies the layer to the object and all its descendants.
    /// </summary>
    public static void SetLayer(GameObject go, int layer)
    { 
        go.layer = layer;
        foreach (Transform child in go.transform)
        { 
            SetLayer(child.gameObject, layer);
        }
    }

    public class Helpers
    {
        private void DumpHashtable(Hashtable table)
        {
            UnityEngine.Debug.Log("-------------");
            foreach (object o in table.Keys)
            { 
                UnityEngine.Debug.Log(o + " :: " + table[o]);
            }
        }
    }
}
