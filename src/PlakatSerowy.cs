/*
 * Makes the PlakatSerowy item usable in Rynek while it is in ItemSpawned; Use then plays
 * epizod2_ramon_plakat_serowy_take. On entering Rynek in that state, the plakat2 collider is bound
 * and attached and the item is put on layer 12. In any other state, that collider's object is
 * deactivated instead.
 */
using System;
using UnityEngine;

/// <summary>
/// Plakat serowy
/// </summary>
[AdventureItem(AdventureItemType.PlakatSerowy)]
public class PlakatSerowy : AdventureItem
{
    GameObject plakat1;
    
	public PlakatSerowy() : base(
    	ItemLocation: Location.Rynek,
    	Item: AdventureItemType.PlakatSerowy,
        Type: ObjectType.Item,
        Flags: AdventureItemFlags.CanHighlight,
        Layers: new int[]{18})
	{
	}
	
	public PlakatSerowy( GameBinaryReader reader ) :
		base( reader )
	{
	}
	
	public override void Write( GameBinaryWriter writer )
	{
		base.Write( writer );
	}
    
    /********/
    
    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void PerformVerb(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.epizod2_ramon_plakat_serowy_take);
        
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
        // The object comes from the plakat2 collider and is cached before the state check, so the
        // hide branch can use it.
        plakat1 = ManagerScript.CurrentScene.Colliders[RynekConsts.Colliders.plakat2].gameObject;
        
        if(CurrentState == AdventureState.ItemSpawned)
		{
			AddGraphicsObjects(
                ManagerScript.CurrentScene.Colliders[RynekConsts.Colliders.plakat2]
                );
			AttachObject();
			
			// The layer is set after attaching, and only in the spawned branch.
			SetLayer(12);
		}else
		{
		    // Every non-spawned state hides the object, including states reached before the item
		    // ever spawns.
		    plakat1.SetActiveRecursively(false);
		}
    }
	
	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation( Location location )
    {
		DetachObject();
        CleanObject();
    }
}
