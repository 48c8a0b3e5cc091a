/*
 * Declares the Wysypisko exit item, which moves from ItemNotSpawnedYet to ItemSpawned on
 * StartEpisode2. It changes no scene objects and has no Use handler. Leaving the location runs the
 * usual detach and clean teardown.
 */
using UnityEngine;

/// <summary>
/// Custom item class for wyjscie do Wysypiska.
/// </summary>
[AdventureItemAttribute(AdventureItemType.WyjscieWysypisko)]
public class WyjscieWysypisko : AdventureItem
{
	/// <summary>
	/// Initializes a new instance of the <see cref="WyjscieWysypisko"/> class.
	/// </summary>
	public WyjscieWysypisko()
		: base(Location.Wysypisko, AdventureItemType.WyjscieWysypisko, ObjectType.Item, AdventureItemFlags.CanHighlight, null)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="WyjscieWysypisko"/> class.
	/// </summary>
	/// <param name="reader">Reader.</param>
	public WyjscieWysypisko(GameBinaryReader reader)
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

	/// <summary>
	/// The only state move declared, so nothing in this class takes the item past ItemSpawned.
	/// </summary>
	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
	public void ItemAllowedTransitions(StateEventArgs args) {}

	[Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
	public void EnterLocation(Location location)
	{
		if(location == this.ItemLocation) InitItem();
	}

	private void InitItem()
	{
	}

	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation(Location location)
	{
		// Runs in any state; entering the location registers nothing for this item.
		DetachObject();
		CleanObject();
	}
	#endregion
}
