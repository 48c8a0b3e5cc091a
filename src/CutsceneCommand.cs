/*
 * A CutsceneCommandGroup step runs its CutsceneCommands in order in Start and passes itself as the
 * owner. Execute switches on Type, casts Args by position and acts through
 * AdventureManager.Instance. SetBreak and EnableFastForward write to the owner's Root, so the
 * group must be linked into a tree before it starts.
 */
using UnityEngine;

public enum CutsceneCommandType
{
	SetBreak,
	EnableFastForward,
	TriggerEvent,
	SetLocation,
	PlayAnimation,
	QuickSave,
	RemoveItemUI,
	UpdateItemUI,
	BounceHintUI,
	BounceTaskUIFirst,
	TeleportNPC,
	SetCameraFollow,
	IgnoreWalkSurfaceCollision,
	EnableFootstepsGfx,
	EnableFadeFollow
}

/// <summary>
/// One instant action of a cutscene; the arguments follow the command type:
/// SetBreak/EnableFastForward (bool), TriggerEvent (AdventureTrigger), SetLocation (Location),
/// PlayAnimation (Animation, clip), RemoveItemUI (item), UpdateItemUI (item[, options]),
/// TeleportNPC (npc, walker, scene object), SetCameraFollow (scene object, immediately),
/// IgnoreWalkSurfaceCollision (npc, walker, ignore), EnableFootstepsGfx (npc, show),
/// EnableFadeFollow (npc).
/// </summary>
public class CutsceneCommand
{
	public CutsceneCommandType Type;
	/// <summary>
	/// Read by position, with types depending on Type; a wrong type or too few arguments makes the
	/// cast or index throw.
	/// </summary>
	public object[] Args;

	public CutsceneCommand(CutsceneCommandType type, params object[] args)
	{
		Type = type;
		Args = args;
	}

	public void Execute(Cutscene owner)
	{
		AdventureManager manager = AdventureManager.Instance;
		switch (Type)
		{
		case CutsceneCommandType.SetBreak:
			// Changes the whole playing root, which CutsceneManager.CannotBreakCurrent reads.
			owner.Root.CanStop = (bool)Args[0];
			break;
		case CutsceneCommandType.EnableFastForward:
			owner.Root.AllowFastForward = (bool)Args[0];
			break;
		case CutsceneCommandType.TriggerEvent:
			manager.Trigger((AdventureTrigger)Args[0]);
			break;
		case CutsceneCommandType.SetLocation:
			manager.SetLocationWithFadeout((Location)Args[0]);
			break;
		case CutsceneCommandType.PlayAnimation:
			((Animation)Args[0]).Play((string)Args[1]);
			break;
		case CutsceneCommandType.QuickSave:
			manager.QuickSave();
			break;
		case CutsceneCommandType.RemoveItemUI:
			manager.RemoveItemUI((AdventureItemType)Args[0]);
			break;
		case CutsceneCommandType.UpdateItemUI:
			// Without a second argument the item's UI is updated with FullGUI.
			manager.UpdateItemUI((AdventureItemType)Args[0], Args.Length > 1 ? (UIOperationOptions)Args[1] : UIOperationOptions.FullGUI);
			break;
		case CutsceneCommandType.BounceHintUI:
			manager.GameUI.BounceHintUI();
			break;
		case CutsceneCommandType.BounceTaskUIFirst:
			manager.GameUI.BounceTaskUIFirst();
			break;
		case CutsceneCommandType.TeleportNPC:
			// Args[1] picks the walker; Args[2] indexes the current scene's SceneObjects, whose
			// world position is the target.
			manager.GetAdventureNPC((AdventureItemType)Args[0]).Teleport((int)Args[1], manager.CurrentScene.SceneObjects[(int)Args[2]].transform.position);
			break;
		case CutsceneCommandType.SetCameraFollow:
			manager.Cam2D.SetCameraFollowTarget(manager.CurrentScene.SceneObjects[(int)Args[0]].transform, (bool)Args[1]);
			break;
		case CutsceneCommandType.IgnoreWalkSurfaceCollision:
			// The last argument is read, so it works with or without the walker argument; ignore
			// true gives StopOnWallHit false.
			manager.GetAdventureNPC((AdventureItemType)Args[0]).Searcher.StopOnWallHit = !(bool)Args[Args.Length - 1];
			break;
		case CutsceneCommandType.EnableFootstepsGfx:
			manager.GetAdventureNPC((AdventureItemType)Args[0]).ShowFootsteps = (bool)Args[1];
			break;
		case CutsceneCommandType.EnableFadeFollow:
			// The fade follows the first SkinnedMeshRenderer found under the NPC's object.
			manager.CurrentScene.FadeEffectScript.EnableFollow(manager.GetAdventureNPC((AdventureItemType)Args[0]).NPCObject.GetComponentInChildren<SkinnedMeshRenderer>(), FadeType.FadeIn);
			break;
		}
	}
}

/// <summary>
/// A cutscene step that runs its commands in order when it starts and ends at once.
/// </summary>
public class CutsceneCommandGroup : Cutscene
{
	public CutsceneCommand[] Commands;

	public CutsceneCommandGroup(params CutsceneCommand[] commands) : this(CutsceneFlags.Default, commands)
	{
	}

	/// <summary>
	/// Every command group has id -1.
	/// </summary>
	public CutsceneCommandGroup(CutsceneFlags flags, params CutsceneCommand[] commands) : base(-1, flags)
	{
		Commands = commands;
	}

	public override void Start()
	{
		base.Start();
		for (int i = 0; i < Commands.Length; i++)
		{
			Commands[i].Execute(this);
		}
		// The step ends in the frame it starts, so its group sees Update return false at once.
		IsPlaying = false;
	}
}
