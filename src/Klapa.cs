/*
 * Tracks the junkyard hatch state. Starting Episode 2 or 3 spawns it, and finishing the Episode 3
 * chute task moves it to ready. In the spawned state Use plays the hatch cutscene. Leaving
 * detaches and cleans it.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.Klapa)]
public class Klapa : AdventureItem
{
	#region Constructor
	public Klapa()
		: base(Location.Wysypisko, AdventureItemType.Klapa, ObjectType.Item, AdventureItemFlags.CanHighlight)
	{
	}

	public Klapa(GameBinaryReader reader)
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
	/// Either episode start spawns it from ItemNotSpawnedYet. Only Verb_E3_OtworzycZsypTask_Done
	/// moves it on to ItemReady.
	/// </summary>
	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.ItemSpawned)]
	[Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_E3_OtworzycZsypTask_Done, AdventureState.ItemReady)]
	public void ItemAllowedTransitions(StateEventArgs args)
	{
	}
	#endregion

	#region Verbs
	/// <summary>
	/// Once the hatch reaches ItemReady, no Use verb here matches, so the cutscene plays only in
	/// ItemSpawned.
	/// </summary>
	[Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
	public void PerformVerb(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.klapa_use);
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

	}

	private void SetItemState()
	{
	}

	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation(Location location)
	{
		// Runs in every state, like the leave handlers of the other junkyard items.
		DetachObject();
		CleanObject();
	}
	#endregion 
}
