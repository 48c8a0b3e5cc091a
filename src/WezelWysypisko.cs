/*
 * Shows or hides the broken-junction scene object in Wysypisko according to item state.
 * StartEpisode2 spawns the item and Verb_E3_RuchOporuPojmany finishes it. On entering the
 * location, rozbityWezel is hidden while the item is spawned and shown in every other state, both
 * before spawning and after finishing. No collider is registered, and the class has no Use
 * handler.
 */
using UnityEngine;

/// <summary>
/// Custom item class for Wezel w Wysypisko.
/// </summary>
[AdventureItemAttribute(AdventureItemType.WezelWysypisko)]
public class WezelWysypisko : AdventureItem
{
	/// <summary>
	/// Initializes a new instance of the <see cref="WezelWysypisko"/> class.
	/// </summary>
	public WezelWysypisko()
		: base(Location.Wysypisko, AdventureItemType.WezelWysypisko, ObjectType.Item, AdventureItemFlags.CanHighlight, null)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="WezelWysypisko"/> class.
	/// </summary>
	/// <param name="reader">Reader.</param>
	public WezelWysypisko(GameBinaryReader reader)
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

	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
	[Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_E3_RuchOporuPojmany, AdventureState.ItemFinished)]
	public void ItemAllowedTransitions(StateEventArgs args) {}

	[Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
	public void EnterLocation(Location location)
	{
		if(location == this.ItemLocation) InitItem();
	}

	private void InitItem()
	{
		// For example, ItemSpawned deactivates rozbityWezel and its children, while
		// ItemNotSpawnedYet or ItemFinished activate them.
		if(this.CurrentState == AdventureState.ItemSpawned)
		{
			// SceneObjects entries are used directly as game objects, unlike Colliders entries,
			// which need .gameObject.
			ManagerScript.CurrentScene.SceneObjects[WysypiskoConsts.Objects.rozbityWezel].SetActiveRecursively(false);
		}
		else
		{
			ManagerScript.CurrentScene.SceneObjects[WysypiskoConsts.Objects.rozbityWezel].SetActiveRecursively(true);
		}
	}

	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation(Location location)
	{
		DetachObject();
		CleanObject();
	}
	#endregion
}
