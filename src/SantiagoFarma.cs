/*
 * Santiago sits in his chair at the farm from episode 2 on and stops the hero at the doors until
 * his first talk. On entry his object runs the SantiagoBehaviour that dozes him off and wakes him
 * up; leaving stops it.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.Santiago)]
public class SantiagoFarma : AdventureNPC
{
	/// <summary>
	/// InitItem sets this from the scene object and LeaveLocation clears it. Write does not save
	/// it, so InitItem finds it again on each entry.
	/// </summary>
	private SantiagoBehaviour behaviour;

	public SantiagoFarma()
		: base(Location.Farma, AdventureItemType.Santiago, ObjectType.NPC, NPCFlags.HasAnimations | NPCFlags.Clickable)
	{
	}

	public SantiagoFarma(GameBinaryReader reader)
		: base(reader)
	{
	}

	public override void Write(GameBinaryWriter writer)
	{
		base.Write(writer);
	}

	/// <summary>
	/// The method body is empty; the attributes alone define the states. ItemNotSpawnedYet becomes
	/// NPCSpawned on StartEpisode2, and NPCSpawned becomes NPCTalk1Finished on Verb_SantiagoTalk1.
	/// </summary>
	[Trigger(AdventureState.ItemNotSpawnedYet,	AdventureTrigger.StartEpisode2,			AdventureState.NPCSpawned)]
	[Trigger(AdventureState.NPCSpawned,			AdventureTrigger.Verb_SantiagoTalk1,	AdventureState.NPCTalk1Finished)]
	public void AvailableTransitions(StateEventArgs args)
	{
	}

	/// <summary>
	/// This is bound to NPCSpawned only, so once the state moves on to NPCTalk1Finished this
	/// handler no longer answers Use.
	/// </summary>
	[Verb(AdventureVerb.Use, AdventureState.NPCSpawned)]
	public void Talk1(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(FarmaConsts.Cutscenes.santiago_talk_1);
	}

	[Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
	public void EnterLocation(Location location)
	{
		// Before episode 2 the state is still ItemNotSpawnedYet, so no object is made.
		if (location == ItemLocation && CurrentState != AdventureState.ItemNotSpawnedYet)
		{
			InitItem();
		}
	}

	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation(Location location)
	{
		if (behaviour != null)
		{
			behaviour.StopSantiagoBeh();
			behaviour = null;
		}
		DetachObject();
		CleanObject();
	}

	private void InitItem()
	{
		// An object already in the SantiagoObject slot is reused; otherwise one is made at
		// santiagoStart and stored in that slot.
		GameObject obj = ManagerScript.CurrentScene.SceneObjects[FarmaConsts.Objects.SantiagoObject];
		if (obj == null)
		{
			obj = ManagerScript.InstantiateNPC(Item, FarmaConsts.Objects.santiagoStart);
			ManagerScript.CurrentScene.SceneObjects[FarmaConsts.Objects.SantiagoObject] = obj;
		}
		// InitComponents must run before NPCAnimation is used on the next lines.
		InitComponents(obj);
		NPCAnimation[SantiagoAnimations.idle].wrapMode = WrapMode.Loop;
		NPCAnimation[SantiagoAnimations.spi].wrapMode = WrapMode.Loop;
		// talk is additive on layer 2 and loops, so it plays over idle or spi instead of replacing
		// them.
		NPCAnimation[SantiagoAnimations.talk].blendMode = AnimationBlendMode.Additive;
		NPCAnimation[SantiagoAnimations.talk].wrapMode = WrapMode.Loop;
		NPCAnimation[SantiagoAnimations.talk].layer = 2;
		NPCAnimation.Play(SantiagoAnimations.idle);
		AttachObject();
		behaviour = obj.GetComponent<SantiagoBehaviour>();
		if (behaviour != null)
		{
			behaviour.StartSantiagoBeh(false);
		}
	}
}
