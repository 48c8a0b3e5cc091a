/*
 * Walks an AdventureNPC as a cutscene. Start looks the NPC up, listens for its searcher's
 * DestinationReached and starts the walk, either along a node path or toward a scene object. The
 * event ends the cutscene, while Stop and FastForward detach the handler and halt the NPC
 * themselves.
 */
using UnityEngine;

/// <summary>
/// Walks an NPC as its NPCWalkInfo says and ends when the NPC reaches the destination. Fast
/// forward puts the NPC at the destination at once.
/// </summary>
public class NPCMoveCutscene : Cutscene
{
	public AdventureItemType NPC;
	public NPCWalkInfo WalkInfo;

	private AdventureNPC npc;

	public NPCMoveCutscene(AdventureItemType npc, NPCWalkInfo walkInfo)
		: this(npc, CutsceneFlags.Default, walkInfo)
	{
	}

	/// <summary>
	/// The id is always -1.
	/// </summary>
	public NPCMoveCutscene(AdventureItemType npc, CutsceneFlags flags, NPCWalkInfo walkInfo)
		: base(-1, flags)
	{
		NPC = npc;
		WalkInfo = walkInfo;
	}

	public override void Start()
	{
		base.Start();
		npc = AdventureManager.Instance.GetAdventureNPC(NPC);
		// The handler is subscribed before the walk starts, so an arrival reported during Move
		// still ends the cutscene.
		npc.Searcher.DestinationReached += OnDestinationReached;
		if (WalkInfo.Path != null)
		{
			npc.Move(WalkInfo.Path, WalkInfo.AnimIndex);
		}
		else
		{
			GameObject[] objects = AdventureManager.Instance.CurrentScene.SceneObjects;
			npc.Move(objects[WalkInfo.TargetObject].transform.position, objects[WalkInfo.LookAtObject].transform.position, false, WalkInfo.AnimIndex);
		}
	}

	private void OnDestinationReached()
	{
		// Unsubscribing here keeps later walks of the same NPC from reaching this finished
		// cutscene.
		npc.Searcher.DestinationReached -= OnDestinationReached;
		IsPlaying = false;
	}

	public override void Stop()
	{
		if (IsPlaying)
		{
			npc.Searcher.DestinationReached -= OnDestinationReached;
			npc.Stop();
		}
		base.Stop();
	}

	public override void FastForward()
	{
		if (IsPlaying)
		{
			npc.Searcher.DestinationReached -= OnDestinationReached;
			npc.Stop();
			npc.NPCObject.transform.position = Destination();
		}
		base.FastForward();
	}

	private Vector3 Destination()
	{
		if (WalkInfo.Path != null)
		{
			// A path ends at its last node, and Path holds Node items.
			return (WalkInfo.Path[WalkInfo.Path.Count - 1] as Node).transform.position;
		}
		return AdventureManager.Instance.CurrentScene.SceneObjects[WalkInfo.TargetObject].transform.position;
	}
}
