using UnityEngine;

/// <summary>
/// A hero the player walks. On entering a location whose scene holds his object (named after
/// him, in lower case), he takes it, stands on the first walk path and takes the controls.
/// </summary>
public class HeroBase : AdventureNPC
{
	public HeroBase(AdventureItemType item)
		: base(Location.Any, item, ObjectType.Hero | ObjectType.NPC, NPCFlags.HasAnimations | NPCFlags.Clickable)
	{
	}

	public HeroBase(GameBinaryReader reader)
		: base(reader)
	{
	}

	public override void Write(GameBinaryWriter writer)
	{
		base.Write(writer);
	}

	[Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
	public void EnterLocation(Location location)
	{
		GameObject obj = GameObject.Find(Item.ToString().ToLower());
		if (obj == null)
		{
			return;
		}
		InitComponents(obj);
		AttachObject();
		Teleport(0);
		ConnectNPC(true);
	}

	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation(Location location)
	{
		DetachObject();
		CleanObject();
	}
}
