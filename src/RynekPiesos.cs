/*
 * Market square item registered for AdventureItemType.RynekPiesos. It becomes ItemSpawned when
 * episode 2 starts and ItemTaken on Verb_RynekPiesosTake. Entering a location runs InitItem only
 * when that location is the item's own, while leaving any location detaches and cleans the object.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.RynekPiesos)]
public class RynekPiesos : AdventureItem
{

	#region Ctor
	public RynekPiesos() : base(Location.Rynek, AdventureItemType.RynekPiesos, ObjectType.Item, AdventureItemFlags.CanHighlight, null) { }
	public RynekPiesos(GameBinaryReader reader) : base(reader) { }
	#endregion
	
	#region Writer
	public override void Write(GameBinaryWriter writer)
	{
		base.Write(writer);
	}
	#endregion
	
	#region Trigger
    /// <summary>
    /// Each attribute lists one allowed move in the order from-state, trigger, to-state.
    /// </summary>
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_RynekPiesosTake, AdventureState.ItemTaken)]
	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
	public void ItemAllowedTransitions(StateEventArgs args){}
	#endregion
	
	#region State
	[State(AdventureState.ItemTaken, StateMode.Enter)]
	public void ItemTaken(StateEventArgs args)
	{
        
	}
	#endregion
	
	#region Verbs
	[Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
	public void PerformVerb(VerbEventArgs args){}
	#endregion
	
	#region Location
	[Verb( AdventureVerb.EnterLocation, AdventureState.Any )]
	public void EnterLocation( Location location )
	{
		if( location == ItemLocation )
			InitItem();
	}
	
	private void InitItem()
	{
		
	}
	
	[Verb( AdventureVerb.LeaveLocation, AdventureState.Any )]
	public void LeaveLocation( Location location )
	{
		DetachObject();
		CleanObject();
	}
	#endregion
}
