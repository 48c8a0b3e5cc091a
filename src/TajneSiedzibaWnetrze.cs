using UnityEngine;

/// <summary>
/// Controls a secret exit that exists only from episode 5; using it plays the wyjscie_e5 cutscene.
/// On entry it fetches the tajne_wyjscie collider, the same one WyjscieSiedzibaWnetrze uses in its
/// finished state, and then either registers it or switches it off.
/// </summary>
[AdventureItem(AdventureItemType.TajneSiedzibaWnetrze)]
public class TajneSiedzibaWnetrze : AdventureItem
{
	private GameObject wyjscie;
	
	public TajneSiedzibaWnetrze() : base(Location.SiedzibaBurmistrza, AdventureItemType.TajneSiedzibaWnetrze, ObjectType.Item)
	{
		// Shows the door hint gizmo; unlike the other items here, it passes no CanHighlight flag.
		HintGizmo = AdventureManager.HintDoors;
	}
	
	public TajneSiedzibaWnetrze(GameBinaryReader reader) : base(reader)
	{}
	
	public override void Write(GameBinaryWriter writer)
	{
		base.Write(writer);
	}
	
	#region states and transitions
	
	[Trigger(AdventureState.ItemNotSpawnedYet,   AdventureTrigger.StartEpisode5,         AdventureState.ItemSpawned)]

	public void ItemAllowedTransitions(StateEventArgs args)
	{}
	
	#endregion
	
	
	#region verb methods
	
	[Verb(AdventureVerb.Use, AdventureState.ItemSpawned)] 
	public void Use(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(SiedzibaConsts.Cutscenes.wyjscie_e5);
	}
		
	#endregion
	
	
	#region enter/leave location methods
	
    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        if (location == ItemLocation)
        {
			InitItem();
        }
    }
    private void InitItem()
	{
		// Fetched again on each entry from the current scene's collider table, before the state
		// check.
		wyjscie = ManagerScript.CurrentScene.Colliders[SiedzibaConsts.Colliders.tajne_wyjscie].gameObject;
		if (CurrentState == AdventureState.ItemSpawned)
		{
			AddGraphicsObjects(new ObserverCollider[] {ManagerScript.CurrentScene.Colliders[SiedzibaConsts.Colliders.tajne_wyjscie]});
			
			AttachObject();
		}
		else
		{
			// Before episode 5, the collider's object and its children are switched off for this
			// visit.
			wyjscie.SetActiveRecursively(false);
		}
	}

  	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation(Location location)
	{
		DetachObject();
		CleanObject();
	}
	
	#endregion
}
