/*
 * Tracks the okno scene object for the OkienkoNr2 item. The item spawns at StartEpisode2.
 * Verb_RynekOtwarcieOkna then moves it from ItemSpawned to ItemHidden, and
 * Verb_E2_FormularzKitTask_Done moves it from ItemHidden to ItemFinished. The trigger methods do
 * nothing themselves. On each entry to Rynek, InitItem deactivates the object only in ItemHidden.
 */
using System;
using UnityEngine;

/// <summary>
/// okienko nr2 Rynek
/// </summary>
[AdventureItem(AdventureItemType.OkienkoNr2)]
public class OkienkoNr2 : AdventureItem
{
    GameObject okno;
	
	public OkienkoNr2() : base(
        ItemLocation: Location.Rynek,
        Item: AdventureItemType.OkienkoNr2,
        Type: ObjectType.Item,
        Flags: AdventureItemFlags.CanHighlight)
	{
	}
	
	public OkienkoNr2( GameBinaryReader reader ) :
		base( reader )
	{
	}
	
	public override void Write( GameBinaryWriter writer )
	{
		base.Write( writer );
	}
	
	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
    public void Epsiode2(StateEventArgs args)
    {
		
	}
	
	/// <summary>
	/// Accepted only from ItemHidden, so the task completion has no effect before
	/// Verb_RynekOtwarcieOkna has fired.
	/// </summary>
	[Trigger(AdventureState.ItemHidden, AdventureTrigger.Verb_E2_FormularzKitTask_Done, AdventureState.ItemFinished)]
	public void CloseWindow(StateEventArgs args)
	{
	}
	
	[Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_RynekOtwarcieOkna, AdventureState.ItemHidden)]
	public void OpenWindow(StateEventArgs args)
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
        // Looked up again on every entry, so the reference always matches the current scene's
        // object.
        okno = ManagerScript.CurrentScene.SceneObjects[RynekConsts.Objects.oknoObject];
        
        // Only ItemHidden hides the object. In ItemSpawned and ItemFinished nothing touches it, so
        // it keeps its scene activation.
        if(CurrentState == AdventureState.ItemHidden)
		{
			okno.SetActiveRecursively(false);
		}else if(CurrentState == AdventureState.ItemSpawned)
        {
		}
    }
	
	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation( Location location )
    {
		DetachObject();
        CleanObject();
    }
}
