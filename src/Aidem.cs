/*
 * Makes the Aidem item interactive in Rynek once StartEpisode2 has spawned it. While it is
 * spawned, Use plays the aidem cutscene and falls back to KretesNoCanDo when that cutscene reports
 * BadSurface. On entering Rynek in the spawned state, the aidem collider is bound as its graphics
 * and the item is attached. Leaving detaches and cleans up in every state.
 */
using System;
using UnityEngine;

/// <summary>
/// item idem
/// </summary>
[AdventureItem(AdventureItemType.Aidem)]
public class Aidem : AdventureItem
{
    public Aidem() : base(
        ItemLocation: Location.Rynek,
        Item: AdventureItemType.Aidem,
        Type: ObjectType.Item,
        Flags: AdventureItemFlags.CanHighlight |
                AdventureItemFlags.UpHalfY)
	{
		// Offsets the hint UI 4 units along x and 1 unit down.
		HintUILocalPositionDelta = new Vector3( 4f, -1f, 0f );
	}
	
	public Aidem( GameBinaryReader reader ) :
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

    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void PerformVerb(VerbEventArgs args)
    {
        // BadSurface is the only status that triggers the fallback. Any other result ends the
        // action with the aidem cutscene.
        if(CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.aidem) == CutsceneStatus.BadSurface)
		{
			CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
		}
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
        // In any other state nothing is bound or attached, so the item stays non-interactive for
        // this visit.
        if(CurrentState == AdventureState.ItemSpawned)
		{
			AddGraphicsObjects(
                ManagerScript.CurrentScene.Colliders[RynekConsts.Colliders.aidem]
                );
			AttachObject();
		}
    }
	
	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation( Location location )
    {
		DetachObject();
        CleanObject();
    }
}
