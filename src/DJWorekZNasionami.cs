/*
 * Places the DJWorekZNasionami collider in the scene from the start of episode 5. Use plays the
 * take cutscene. When Verb_DJWorekZNasionami_Take moves the item to ItemFinished, the collider is
 * hidden for good. InitItem hides it again on every later entry, so the scene follows the saved
 * state. DJTrawnik checks for this item type in its UseWith handler.
 */
using System.Linq;
using UnityEngine;

[AdventureItem(AdventureItemType.DJWorekZNasionami)]
public class DJWorekZNasionami: AdventureItem
{
	public DJWorekZNasionami()
			: base(Location.DnoJeziora, AdventureItemType.DJWorekZNasionami, ObjectType.Item,
				AdventureItemFlags.CanHighlight, new int[] { 53 })
	{
	}

	public DJWorekZNasionami(GameBinaryReader reader)
			: base(reader)
	{
	}

	public override void Write(GameBinaryWriter writer)
	{
		base.Write(writer);
	}

	[Trigger(AdventureState.ItemNotSpawnedYet,			AdventureTrigger.StartEpisode5,								AdventureState.ItemSpawned)]

	[Trigger(AdventureState.ItemSpawned,				AdventureTrigger.Verb_DJWorekZNasionami_Take,				AdventureState.ItemFinished)]

	public void AvailableTransitions(StateEventArgs args)
	{
	}

	[Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
	public void Spawned(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(DnoJezioraConsts.Cutscenes.epizod5_worekznasionami_take);
	}

	/// <summary>
	/// Hides the collider at the moment the take trigger fires; InitItem covers loads and later
	/// visits.
	/// </summary>
	[State(AdventureState.ItemFinished, StateMode.Enter)]
	public void LupaTaken(StateEventArgs args)
	{
		ManagerScript.CurrentScene.Colliders[DnoJezioraConsts.Colliders.WorekZNasionami].gameObject.SetActiveRecursively(false);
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
		AddGraphicsObjects(ManagerScript.CurrentScene.Colliders[DnoJezioraConsts.Colliders.WorekZNasionami]);
		AttachObject();

		// Only ItemFinished needs restoring; in ItemSpawned the collider stays as the scene has
		// it.
		switch (CurrentState)
		{
			case AdventureState.ItemFinished:
				ManagerScript.CurrentScene.Colliders[DnoJezioraConsts.Colliders.WorekZNasionami].gameObject.SetActiveRecursively(false);
				break;
		}
	}

	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation(Location location)
	{
		DetachObject();
		CleanObject();
	}
}
