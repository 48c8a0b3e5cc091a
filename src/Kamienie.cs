/*
 * Makes the junkyard stones clickable. Starting Episode 2 spawns them, and in that state Use plays
 * their cutscene. On every entry the stones collider is attached whatever the state, and leaving
 * detaches and cleans it.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.Kamienie)]
public class Kamienie : AdventureItem
{
	#region Constructor
	public Kamienie()
		: base(Location.Wysypisko, AdventureItemType.Kamienie, ObjectType.Item, AdventureItemFlags.CanHighlight, 12)
	{
	}

	public Kamienie(GameBinaryReader reader)
		: base(reader)
	{
	}

	public override void Write(GameBinaryWriter writer)
	{
		//Tell the super class to write
		base.Write(writer);
	}
	#endregion

	#region Transitions
	/// <summary>
	/// The only transition: from not spawned to spawned when Episode 2 starts.
	/// </summary>
	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
	public void ItemAllowedTransitions(StateEventArgs args)
	{
	}
	#endregion

	#region Verbs
	/// <summary>
	/// Use is bound only to ItemSpawned, so before Episode 2 the stones do nothing on click.
	/// </summary>
	[Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
	public void PerformVerb(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.kamienie_use);
	}

	[Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
	public void EnterLocation(Location location)
	{
		if (location == ItemLocation)
		{
			InitItem();
		}
	}

	private void InitItem()
	{
		// Attached in every state, since no later state is declared that would hide them.
		this.AddGraphicsObjects(new ObserverCollider[]{ManagerScript.CurrentScene.Colliders[WysypiskoConsts.Colliders.kamienie]});
		this.AttachObject();
	}

	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation(Location location)
	{
		DetachObject();
		CleanObject();
	}
	#endregion 
}
