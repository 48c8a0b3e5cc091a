/*
 * Handles the Rynek door, which has two colliders. Use picks a cutscene from the collider that was
 * clicked and tries the other door's cutscene when the first reports BadSurface. UseWith always
 * answers KretesNoCanDo. On entering Rynek, lights are switched off according to which walker is
 * active, then both colliders are bound and the door is attached.
 */
using System;
using UnityEngine;

/// <summary>
/// drzwi w Rynku
/// </summary>
[AdventureItem(AdventureItemType.DrzwiRynek)]
public class DrzwiRynek : AdventureItem
{
	public DrzwiRynek() : base(
	    ItemLocation: Location.Rynek,
        Item: AdventureItemType.DrzwiRynek,
        Type: ObjectType.Item,
        Flags: AdventureItemFlags.CanHighlight)
	{
		// Uses the shared door hint gizmo, placed 32 units back along z.
		HintGizmo = AdventureManager.HintDoors;
		HintUILocalPositionDelta = new Vector3( 0f, 0f, -32f );
	}
	
	public DrzwiRynek( GameBinaryReader reader ) :
		base( reader )
	{
	}
	
	public override void Write( GameBinaryWriter writer )
	{
		base.Write( writer );
	}
	
	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
    public void AvailableTransitions(StateEventArgs args)
    {
	}
	
    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void PerformVerb(VerbEventArgs args)
    {
        // Example: clicking drzwi_1 plays drzwi_1 and stops there, unless the status is
        // BadSurface, in which case it tries drzwi_2. Any other source takes the mirrored path,
        // starting with drzwi_2.
        if(args.Source == ManagerScript.CurrentScene.Colliders[RynekConsts.Colliders.drzwi_1]){
			if(CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.drzwi_1) == CutsceneStatus.BadSurface)
			{
				CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.drzwi_2);
			}else
			{
				return;
			}
		}else 
		if(CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.drzwi_2) == CutsceneStatus.BadSurface)
		{
			CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.drzwi_1);
		}else
		{
			return;
		}
    }
    
    [Verb(AdventureVerb.UseWith, AdventureState.ItemSpawned)]
    public void PerformUseWith(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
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
        // IndexOf returns 0 only for the first walker, which turns off light2. Any other index,
        // including -1 when the walker is absent from the array, turns off light1a and light1b
        // instead.
        if(System.Array.IndexOf<NodeWalker>(ManagerScript.CurrentScene.Walkers, ManagerScript.CurrentWalker) == 0)
        {
            ManagerScript.CurrentScene.SceneObjects[RynekConsts.Objects.light2].SetActiveRecursively(false);
        }else
        {
            ManagerScript.CurrentScene.SceneObjects[RynekConsts.Objects.light1a].SetActiveRecursively(false);
            ManagerScript.CurrentScene.SceneObjects[RynekConsts.Objects.light1b].SetActiveRecursively(false);
        }
        
        // Binding both colliders lets either door part highlight and receive Use.
        AddGraphicsObjects(
                ManagerScript.CurrentScene.Colliders[RynekConsts.Colliders.drzwi_1],
                ManagerScript.CurrentScene.Colliders[RynekConsts.Colliders.drzwi_2]
                );
        
        AttachObject();
    }
	
	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation( Location location )
    {
		DetachObject();
        CleanObject();
    }
}
