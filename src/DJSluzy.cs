/*
 * Makes the DJSluzy collider a highlightable item once StartEpisode5 spawns it. Every Use then
 * plays the same talk cutscene. No other state change is declared, so the item stays in
 * ItemSpawned and repeats that reply.
 */
using System.Linq;
using UnityEngine;

[AdventureItem(AdventureItemType.DJSluzy)]
public class DJSluzy : AdventureItem
{
	public DJSluzy()
			: base(Location.DnoJeziora, AdventureItemType.DJSluzy, ObjectType.Item,
				AdventureItemFlags.CanHighlight, null)
	{
	}

	public DJSluzy(GameBinaryReader reader)
			: base(reader)
	{
	}

	public override void Write(GameBinaryWriter writer)
	{
		base.Write(writer);
	}

	[Trigger(AdventureState.ItemNotSpawnedYet,			AdventureTrigger.StartEpisode5,					AdventureState.ItemSpawned)]

	public void AvailableTransitions(StateEventArgs args)
	{
	}

	/// <summary>
	/// Matches only in ItemSpawned, so before StartEpisode5 no Use handler in this class applies.
	/// </summary>
	[Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
	public void Spawned(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(DnoJezioraConsts.Cutscenes.epizod5_sluzy_talk_1);
	}

	[Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
	public void EnterLocation(Location location)
	{
		if (location == ItemLocation)
		{
			InitItem();
		}
	}

	void InitItem()
	{
		AddGraphicsObjects(ManagerScript.CurrentScene.Colliders[DnoJezioraConsts.Colliders.Sluzy]);
		AttachObject();
	}

	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation(Location location)
	{
		DetachObject();
		CleanObject();
	}
}
