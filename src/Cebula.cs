/*
 * Handles the Cebula item in Rynek. It spawns at StartEpisode2. While it is spawned, Use plays
 * cebula_take and falls back to KretesNoCanDo on BadSurface. Verb_CebulaTake moves it to
 * ItemTaken, and the state-enter handler for ItemTaken hides the object. On entering Rynek, the
 * collider is bound and attached only in ItemSpawned; in every other state the object is
 * deactivated.
 */
using System;
using UnityEngine;

/// <summary>
///  item Cebula
/// </summary>
[AdventureItem(AdventureItemType.Cebula)]
public class Cebula : AdventureItem
{
    GameObject cebula;
    
    public Cebula() : base(
        ItemLocation: Location.Rynek,
        Item: AdventureItemType.Cebula,
        Type: ObjectType.Item,
        Flags: AdventureItemFlags.CanHighlight |
                AdventureItemFlags.UpHalfY,
        Layers: new int[]{15})
	{
	}
    
	public Cebula( GameBinaryReader reader ) :
		base( reader )
	{
	}
	
	public override void Write( GameBinaryWriter writer )
	{
		base.Write( writer );
	}
    
    /********/
    
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_CebulaTake, AdventureState.ItemTaken)]
    public void ItemAllowedTransitions(StateEventArgs args)
    {
    }
    
	/// <summary>
	/// Runs whenever ItemTaken is entered, whichever trigger caused the change. It relies on cebula
	/// having been cached by InitItem.
	/// </summary>
	[State(AdventureState.ItemTaken, StateMode.Enter)]
    public void ItemTaken(StateEventArgs args)
    {
        cebula.SetActiveRecursively(false);
    }
    
    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void PerformVerb(VerbEventArgs args)
    {
        if(CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.cebula_take) == CutsceneStatus.BadSurface)
		{
			CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
		}
    }
    
    /********/
    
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
        // The object is taken from the collider itself and cached before the state check, so both
        // branches and the ItemTaken handler can use it.
        cebula = ManagerScript.CurrentScene.Colliders[RynekConsts.Colliders.cebula].gameObject;
		
        if(CurrentState == AdventureState.ItemSpawned)
		{
			AddGraphicsObjects(
                ManagerScript.CurrentScene.Colliders[RynekConsts.Colliders.cebula]
                );
			AttachObject();
		}else
		{
		    // This covers ItemNotSpawnedYet as well as ItemTaken, so the object is hidden both
		    // before episode 2 and after pickup.
		    cebula.SetActiveRecursively(false);
		}
    }
	
	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation( Location location )
    {
		DetachObject();
        CleanObject();
    }
}
