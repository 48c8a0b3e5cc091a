/*
 * Builds Lucinda's NPC in the current scene. InitNPC takes her object from a SceneObjects slot, or
 * instantiates her at a start position and stores her in that slot, then sets up her clips and
 * attaches her.
 */
#region

using UnityEngine;

#endregion

/// <summary>
/// Lucinda, the NPC who follows the hero through the locations.
/// </summary>
public class LucindaBase : AdventureNPC
{
	public LucindaBase(Location location, AdventureItemType item)
		: base(location, item, ObjectType.NPC, NPCFlags.HasAnimations | NPCFlags.Clickable)
	{
	}

	public LucindaBase(GameBinaryReader reader)
		: base(reader)
	{
	}

	public override void Write(GameBinaryWriter writer)
	{
		base.Write(writer);
	}

	public void InitNPC(int objectIdx, int startPosIdx)
	{
		GameObject obj = null;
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
		// Higher layers win, so walk (-1) overrides idle (-2) and przeszkadzajka (1) overrides
		// both. Talk is additive on layer 2, so it plays on top of whichever body clip runs.
		NPCAnimation[LucindaAnimations.Idle].wrapMode = WrapMode.Loop;
		NPCAnimation[LucindaAnimations.Idle].layer = -2;
		NPCAnimation[LucindaAnimations.Walk].wrapMode = WrapMode.Loop;
		NPCAnimation[LucindaAnimations.Walk].layer = -1;
		NPCAnimation[LucindaAnimations.Talk].blendMode = AnimationBlendMode.Additive;
		NPCAnimation[LucindaAnimations.Talk].wrapMode = WrapMode.Loop;
		NPCAnimation[LucindaAnimations.Talk].layer = 2;
		NPCAnimation[LucindaAnimations.Przeszkadzajka].layer = 1;
		NPCAnimation.Play(LucindaAnimations.Idle);
		AttachObject();
	}
}
