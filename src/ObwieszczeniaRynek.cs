/*
 * Defines the state flow for the ObwieszczeniaRynek item. StartEpisode5 spawns it, and
 * Verb_E5_Obwieszczenie_First moves it from ItemSpawned to ItemUsed. Use handlers are bound
 * separately for ItemSpawned and ItemUsed, UseWith is bound for every state, and the location
 * handlers follow the usual enter and leave pattern.
 */
using System;
using UnityEngine;

/// <summary>
/// Obwieszczenia Rynek
/// </summary>
[AdventureItem(AdventureItemType.ObwieszczeniaRynek)]
public class ObwieszczeniaRynek : AdventureItem
{
    public ObwieszczeniaRynek() : base(
        ItemLocation: Location.Rynek,
        Item: AdventureItemType.ObwieszczeniaRynek,
        Type: ObjectType.Item,
        Flags: AdventureItemFlags.CanHighlight)
    {
	}
    
	public ObwieszczeniaRynek( GameBinaryReader reader ) :
		base( reader )
	{
	}
	
	public override void Write( GameBinaryWriter writer )
	{
		// No persisted fields are added, so serialisation is left entirely to the base.
		base.Write( writer );
	}
    /********/
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode5, AdventureState.ItemSpawned)]
    [State(AdventureState.ItemSpawned, StateMode.Enter)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_E5_Obwieszczenie_First, AdventureState.ItemUsed)]
    public void Epsiode2(StateEventArgs args)
    {
		
	}
     
    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void PerformVerb(VerbEventArgs args)
    {
        
    }
    
    [Verb(AdventureVerb.Use, AdventureState.ItemUsed)]
    public void PerformVerb1(VerbEventArgs args)
    {
    }
    
    /// <summary>
    /// Bound with AdventureState.Any, so it applies in ItemNotSpawnedYet, ItemSpawned and ItemUsed
    /// alike.
    /// </summary>
    [Verb(AdventureVerb.UseWith, AdventureState.Any)]
    public void PerformUseWith(VerbEventArgs args)
    {
    }

    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation( Location location )
    {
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
