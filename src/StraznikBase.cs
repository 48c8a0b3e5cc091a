/*
 * A guard NPC's setup. InitNPC reuses the object already in the scene slot, or creates one and
 * stores it there. It then sets the layers and wrap modes of the four clips, starts idle and, if
 * asked, adds a threatening ambient cutscene.
 */
#region

using UnityEngine;

#endregion

/// <summary>
/// A guard NPC, which can also register an ambient idle cutscene that threatens.
/// </summary>
public class StraznikBase : AdventureNPC
{
	public StraznikBase(Location location, AdventureItemType item)
		: base(location, item, ObjectType.NPC, NPCFlags.HasAnimations | NPCFlags.Clickable)
	{
	}

	public StraznikBase(GameBinaryReader reader)
		: base(reader)
	{
	}

	public override void Write(GameBinaryWriter writer)
	{
		base.Write(writer);
	}

	/// <summary>
	/// idleCutsceneId registers the Grozi ambient cutscene under that id; zero or below skips it.
	/// </summary>
	public void InitNPC(int objectIdx, int startPosIdx, int idleCutsceneId)
	{
		GameObject obj = null;
		// A null slot means the guard has no object yet; storing the new one there makes a later
		// InitNPC with the same objectIdx reuse it rather than create a second guard.
		if (ManagerScript.CurrentScene.SceneObjects[objectIdx] == null)
		{
			obj = ManagerScript.InstantiateNPC(Item, startPosIdx);
			ManagerScript.CurrentScene.SceneObjects[objectIdx] = obj;
		}
		else
		{
			obj = ManagerScript.CurrentScene.SceneObjects[objectIdx];
		}

		InitComponents(obj);
		// Idle and walk loop on negative layers, so grozi on layer 1 and the additive talk on
		// layer 2 play over them; in Unity the higher layers take weight first.
		NPCAnimation[StraznikAnimations.Idle].wrapMode = WrapMode.Loop;
		NPCAnimation[StraznikAnimations.Idle].layer = -2;
		NPCAnimation[StraznikAnimations.Walk].wrapMode = WrapMode.Loop;
		NPCAnimation[StraznikAnimations.Walk].layer = -1;
		NPCAnimation[StraznikAnimations.Talk].blendMode = AnimationBlendMode.Additive;
		NPCAnimation[StraznikAnimations.Talk].wrapMode = WrapMode.Loop;
		NPCAnimation[StraznikAnimations.Talk].layer = 2;
		NPCAnimation[StraznikAnimations.Grozi].layer = 1;
		NPCAnimation.Play(StraznikAnimations.Idle);
		AttachObject();

		// Both conditions must hold: an id of zero or below skips the cutscene even when
		// HasIdleBehaviour is set, and EnableIdle is only set when the cutscene was added.
		if (HasIdleBehaviour && idleCutsceneId > 0)
		{
			ManagerScript.CutsceneScript.AddCutscenes(
				new RootCutscene(idleCutsceneId, CutsceneFlags.AmbientCutscene,
					new ActorAnimation(new AnimationClipInfo(Item, StraznikAnimations.Grozi))));
			EnableIdle = true;
		}
	}
}
