/*
 * Shows or hides the bataty scene object according to the item state. The item spawns on either
 * Verb_E2_FarmaTask_Done or StartEpisode3. On each entry to Rynek, InitItem caches the object and
 * deactivates it unless the state is ItemSpawned. Entering ItemSpawned later reactivates it, but
 * only while the current location is Rynek. Use and UseWith are bound in the spawned state with no
 * action.
 */
using System;
using UnityEngine;

/// <summary>
/// Bataty Ramona
/// </summary>
[AdventureItem(AdventureItemType.BatatyRamona)]
public class BatatyRamona : AdventureItem
{
    /// <summary>
    /// Set by InitItem on each entry to Rynek; BatatyShow uses it only while the current location
    /// is Rynek.
    /// </summary>
    GameObject bataty;
    
    public BatatyRamona() : base(
	      ItemLocation: Location.Rynek, Item: AdventureItemType.BatatyRamona, Type: ObjectType.Item, Flags: AdventureItemFlags.CanHighlight)
    {
	}
    
	public BatatyRamona( GameBinaryReader reader ) :
		base( reader )
	{
	}
	
	public override void Write( GameBinaryWriter writer )
	{
		base.Write( writer );
	}
     
	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.Verb_E2_FarmaTask_Done, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.ItemSpawned)]
    public void Epsiode2(StateEventArgs args)
    {
    }
	
	[State(AdventureState.ItemSpawned, StateMode.Enter)]
    public void BatatyShow(StateEventArgs args)
    {
        // If the transition happens elsewhere, the object is left alone. The next entry to Rynek
        // then sees ItemSpawned and skips the hide.
        if(AdventureManager.Instance.CurrentLocation == Location.Rynek)
        {
            bataty.SetActiveRecursively(true);
        }
    }
    
    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void PerformVerb(VerbEventArgs args)
    {
    }
    
    [Verb(AdventureVerb.UseWith, AdventureState.ItemSpawned)]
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
        bataty = ManagerScript.CurrentScene.SceneObjects[RynekConsts.Objects.bataty];
        
        // The spawned branch changes nothing, so the object keeps the activation it has in the
        // scene.
        if(CurrentState == AdventureState.ItemSpawned)
        {
        }else
        {
            bataty.SetActiveRecursively(false);
        }
    }
	
	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation( Location location )
    {
		DetachObject();
        CleanObject();
    }
}
