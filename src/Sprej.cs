/*
 * Keeps a pickable item in Wysypisko. Verb_E3_BinacaMowiOSprayu spawns it and Verb_SprejUse moves
 * it to ItemTaken. While the item is spawned, Use plays sprej_take and UseWith plays the generic
 * KretesNoCanDo cutscene. On entering the location the collider is attached only in ItemSpawned
 * and hidden in every other state. Entering ItemTaken hides it at once, but only when the player
 * is in this location.
 */
using UnityEngine;

/// <summary>
/// Custom item class for sprej.
/// </summary>
[AdventureItemAttribute(AdventureItemType.Sprej)]
public class Sprej : AdventureItem
{
	private GameObject sprej;

	/// <summary>
	/// Initializes a new instance of the <see cref="Sprej"/> class.
	/// </summary>
	public Sprej()
		: base(Location.Wysypisko, AdventureItemType.Sprej, ObjectType.Item, AdventureItemFlags.CanHighlight, new int[1])
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="Sprej"/> class.
	/// </summary>
	/// <param name="reader">Reader.</param>
	public Sprej(GameBinaryReader reader)
		: base(reader)
	{
	}

	/// <summary>
	/// Writes the saved game.
	/// </summary>
	/// <param name="writer">Writer.</param>
	public override void Write(GameBinaryWriter writer)
	{
		base.Write(writer);
	}
	#region callbacks

	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.Verb_E3_BinacaMowiOSprayu, AdventureState.ItemSpawned)]
	[Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_SprejUse, AdventureState.ItemTaken)]
	public void Epsiode2(StateEventArgs args) {}

	[State(AdventureState.ItemTaken, StateMode.Enter)]
	public void SprejTaken(StateEventArgs args)
	{
		// This guard is needed because Colliders belongs to the currently loaded scene. If the
		// state changes while the player is elsewhere, InitItem hides the object on the next entry
		// instead.
		if(AdventureManager.Instance.CurrentLocation == this.ItemLocation)
		{
			ManagerScript.CurrentScene.Colliders[WysypiskoConsts.Colliders.sprej].gameObject.SetActiveRecursively(false);
		}
		
	}
	[Verb(AdventureVerb.UseWith, AdventureState.ItemSpawned)]
	public void UseWith(AdventureItem item)
	{
		CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
	}

	[Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
	public void PerformVerb(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.sprej_take);
	}

	[Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
	public void EnterLocation(Location location)
	{
		if(location == this.ItemLocation) InitItem();
	}

	private void InitItem()
	{
		this.sprej = ManagerScript.CurrentScene.Colliders[WysypiskoConsts.Colliders.sprej].gameObject;
		// Both before spawning and after being taken the object is hidden, so only ItemSpawned
		// leaves it clickable.
		if(this.CurrentState == AdventureState.ItemSpawned)
		{
			this.AddGraphicsObjects(new ObserverCollider[]{ManagerScript.CurrentScene.Colliders[WysypiskoConsts.Colliders.sprej]});
			AttachObject();
		}
		else
		{
			this.sprej.SetActiveRecursively(false);
		}
	}

	private void SetItemState()
	{
	}

	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation(Location location)
	{
		// Runs in any state, including ItemTaken, where InitItem attached nothing.
		DetachObject();
		CleanObject();
	}
	#endregion
}
