/*
 * Manages the junkyard poster pickup. Starting Episode 2 spawns it, and using it plays a take
 * cutscene whose trigger moves it to ItemTaken, where the cached scene object is hidden. If
 * Episode 3 starts before the poster was ever spawned, it goes straight to ItemFinished and is
 * never shown. On entry the collider is attached only while spawned. Leaving drops the cached
 * reference.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.PlakatWysypisko)]
public class PlakatWysypisko : AdventureItem
{
	/// <summary>
	/// Set on entry and cleared on leave, so it is only valid while the player is in this location.
	/// </summary>
	private GameObject plakat;

	#region Constructor
	public PlakatWysypisko()
		: base(Location.Wysypisko, AdventureItemType.PlakatWysypisko, ObjectType.Item, AdventureItemFlags.CanHighlight, 1)
	{
	}

	public PlakatWysypisko(GameBinaryReader reader)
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
	/// Episode 3 start finishes the poster only from ItemNotSpawnedYet. A poster already spawned in
	/// Episode 2 keeps its state.
	/// </summary>
	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2,AdventureState.ItemSpawned)]
	[Trigger(AdventureState.ItemSpawned,AdventureTrigger.Verb_PlakatWysypiskoUse,AdventureState.ItemTaken)]
	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.ItemFinished)]
	public void ItemAllowedTransitions(StateEventArgs args)
	{
	}
	#endregion

	#region Verbs

	[State(AdventureState.ItemTaken, StateMode.Enter)]
	public void PlakatTaken(StateEventArgs args)
	{
		// Relies on the reference cached by InitItem during the current visit.
		plakat.SetActiveRecursively(false);
	}
	[Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
	public void PerformVerb(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.plakat_take);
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
		plakat = ManagerScript.CurrentScene.Colliders[WysypiskoConsts.Colliders.plakat].gameObject;

		// Only a spawned poster gets its collider attached. Taken and finished posters are
		// deactivated instead.
		if (CurrentState == AdventureState.ItemSpawned)
		{
			this.AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[WysypiskoConsts.Colliders.plakat] });
			this.AttachObject();
		}
		else
		{
			plakat.SetActiveRecursively(false);
		}
	}

	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation(Location location)
	{
		// Clears the cached reference before detaching, so no handler keeps a stale scene object
		// after leaving.
		plakat = null;
		DetachObject();
		CleanObject();
	}
	#endregion 
}
