/*
 * Declares the Legitymacja item for Rynek with save and load support, a StartEpisode2 transition
 * from ItemNotSpawnedYet to ItemSpawned, and location enter and leave handlers. Leaving any
 * location detaches and cleans up.
 */
using System;
using UnityEngine;

/// <summary>
/// item Lagitymacja
/// </summary>
[AdventureItem(AdventureItemType.Legitymacja)]
public class Legitymacja : AdventureItem
{
    public Legitymacja() : base(
        ItemLocation: Location.Rynek,
        Item: AdventureItemType.Legitymacja,
        Type: ObjectType.Item,
        Flags: AdventureItemFlags.CanHighlight,
        Layers: new int[]{17})
	{
	}
    
	/// <summary>
	/// Restores saved state through the base. Write forwards only to the base, so the read and
	/// write paths carry the same data.
	/// </summary>
	public Legitymacja( GameBinaryReader reader ) :
		base( reader )
	{
		
	}
	
	public override void Write( GameBinaryWriter writer )
	{
		base.Write( writer );
	}
	
	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
    public void ItemAllowedTransitions(StateEventArgs args)
    {
	}
    
    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation( Location location )
    {
        // Setup runs only for the item's own location, Rynek.
        if( location == ItemLocation )
        {
            InitItem();
        }
    }
    
    private void InitItem()
    {
	}
	
	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation( Location location )
    {
		DetachObject();
        CleanObject();
    }
}
