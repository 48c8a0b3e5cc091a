/*
 * Manages the Burak item and its scene object in Rynek. It spawns at the start of episode 2 or 3.
 * From ItemSpawned, Verb_RynekDostalemBuraka moves it to ItemTaken and hides the object, while
 * Verb_RynekLucindaDostalaBuraka moves it to Rynek_BurakPodpieczetowanyZiemniakiem instead.
 * Entering Rynek caches the object, binds the buraki collider, attaches in every state, and hides
 * the object when it is taken. Leaving clears the cached reference before detaching.
 */
using System;
using UnityEngine;

/// <summary>
///  item Burak
/// </summary>
[AdventureItem(AdventureItemType.Burak)]
public class Burak : AdventureItem
{
    GameObject burak;
    
    public Burak() : base(
        ItemLocation: Location.Rynek,
        Item: AdventureItemType.Burak,
        Type: ObjectType.Item,
        Flags: AdventureItemFlags.CanHighlight,
        Layers: new int[]{16})
    {
	}
    
	public Burak( GameBinaryReader reader ) :
		base( reader )
	{
	}
	
	public override void Write( GameBinaryWriter writer )
	{
		base.Write( writer );
	}
	  
    /********/
    
	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_RynekLucindaDostalaBuraka, AdventureState.Rynek_BurakPodpieczetowanyZiemniakiem)]
    public void ItemAllowedTransitions(StateEventArgs args)
    {
    }
    
    /// <summary>
    /// The object is hidden at the moment of the transition. InitItem repeats the hide on every
    /// later entry while the state stays ItemTaken.
    /// </summary>
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_RynekDostalemBuraka, AdventureState.ItemTaken)]
    public void ItemTaken(StateEventArgs args)
    {
        burak.SetActiveRecursively(false);
    }
   
	[Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void PerformVerb(VerbEventArgs args)
    {
		// Use reacts only in ItemSpawned. After either outgoing transition, no Use handler is
		// bound here.
		CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.epizod2_burak_talk_1);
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
        burak = ManagerScript.CurrentScene.SceneObjects[RynekConsts.Objects.burakObject];
        AddGraphicsObjects(
            ManagerScript.CurrentScene.Colliders[RynekConsts.Colliders.buraki]
            );
        
        // Unlike items that attach only when spawned, Burak attaches in every state, including
        // ItemTaken and the Lucinda state.
        AttachObject();
        
        if(CurrentState == AdventureState.ItemTaken)
        {
            burak.SetActiveRecursively(false);
        }
    }
	
	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation( Location location )
    {
        // Drops the cached object together with the detach, so a later entry must look it up
        // again.
        burak = null;
		DetachObject();
        CleanObject();
    }
}
