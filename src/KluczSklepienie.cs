/*
 * Tracks KluczSklepienie: it is spawned on StartEpisode5, taken on Verb_KluczSklepienieTake and
 * finished on Verb_KluczSklepienieUse. That last trigger also moves DrzwiSklepienie from
 * ItemSpawned to ItemReady. On entering the room the item registers no collider of its own, and
 * LeaveLocation only detaches and cleans up.
 */
using UnityEngine;

[AdventureItemAttribute(AdventureItemType.KluczSklepienie)]
public class KluczSklepienie : AdventureItem
{

	/// <summary>
	/// Passes an extra int array to the base constructor, in the same way ZdjecieSklepienie does.
	/// </summary>
	public KluczSklepienie()
		: base(Location.Sklepienie, AdventureItemType.KluczSklepienie, ObjectType.Item, AdventureItemFlags.CanHighlight, new int[]{ 56 })
    {

    }

	public KluczSklepienie(GameBinaryReader reader)
        : base(reader)
    {

    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }
	
	[Trigger(AdventureState.ItemTaken, AdventureTrigger.Verb_KluczSklepienieUse, AdventureState.ItemFinished)]
	[Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_KluczSklepienieTake, AdventureState.ItemTaken)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode5, AdventureState.ItemSpawned)]
    public void ItemAllowedTransitions(StateEventArgs args)
    {
    }

    [State(AdventureState.ItemSpawned, StateMode.Enter)]
    public void SpawnItem(StateEventArgs args)
    {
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

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();
    }
}
