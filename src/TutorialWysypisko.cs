/*
 * Declares a tutorial item for Wysypisko that moves from ItemNotSpawnedYet to ItemSpawned on
 * StartEpisode2. It has no Use handler and changes no scene objects. Leaving the location detaches
 * and cleans it like the other items.
 */
using UnityEngine;

/// <summary>
/// Custom item class for tutorial w Wysypisko.
/// </summary>
[AdventureItemAttribute(AdventureItemType.TutorialWysypisko)]
public class TutorialWysypisko : AdventureItem
{
	/// <summary>
	/// Initializes a new instance of the <see cref="TutorialWysypisko"/> class.
	/// </summary>
	public TutorialWysypisko()
		: base(Location.Wysypisko, AdventureItemType.TutorialWysypisko, ObjectType.Item, AdventureItemFlags.CanHighlight, null)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="TutorialWysypisko"/> class.
	/// </summary>
	/// <param name="reader">Reader.</param>
	public TutorialWysypisko(GameBinaryReader reader)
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
	/// This is the only transition the class declares. Once spawned, it has no trigger of its own
	/// that moves it on.
	/// </summary>
	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
	public void Epsiode(StateEventArgs args) {}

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
		// Same teardown as every item here, run in any state.
		DetachObject();
		CleanObject();
	}
	#endregion
}
