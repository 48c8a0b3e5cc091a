using UnityEngine;

/// <summary>
/// Controls the room's exit door through three states. In episode 2 it only refuses; after
/// Verb_BurmistrzAparatUse it plays wyjscie_e2; once episode 5 starts from ItemReady, it plays
/// wyjscie_e5 through the secret exit collider instead. On entry both exit colliders are looked up
/// and one becomes the clickable area; on leaving, both references are dropped.
/// </summary>
[AdventureItem(AdventureItemType.WyjscieSiedzibaWnetrze)]
public class WyjscieSiedzibaWnetrze : AdventureItem
{
	private ObserverCollider wyjscie_zwykle;
	private ObserverCollider wyjscie_tajne;
	
	public WyjscieSiedzibaWnetrze() : base(Location.SiedzibaBurmistrza, AdventureItemType.WyjscieSiedzibaWnetrze, ObjectType.Item, AdventureItemFlags.CanHighlight)
	{
		HintGizmo = AdventureManager.HintDoors;
		HintUILocalPositionDelta = new Vector3(15.875f, -9f, -183f);
	}
	
	public WyjscieSiedzibaWnetrze(GameBinaryReader reader) : base(reader)
	{}
	
	public override void Write(GameBinaryWriter writer)
	{
		base.Write(writer);
	}
	
	#region states and transitions
	
	/// <summary>
	/// ItemFinished is reachable only from ItemReady, so the Aparat trigger has to come before
	/// StartEpisode5 for the secret exit to be used here.
	/// </summary>
	[Trigger(AdventureState.ItemNotSpawnedYet,   AdventureTrigger.StartEpisode2,          AdventureState.ItemSpawned)]
	[Trigger(AdventureState.ItemReady,           AdventureTrigger.StartEpisode5,          AdventureState.ItemFinished)]
	[Trigger(AdventureState.ItemSpawned,         AdventureTrigger.Verb_BurmistrzAparatUse, AdventureState.ItemReady)]

	public void ItemAllowedTransitions(StateEventArgs args)
	{}
	
	#endregion
	
	
	#region verb methods

	[Verb(AdventureVerb.Use, AdventureState.ItemSpawned)] 
	public void WyjscieDisable(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
	}

	/// <summary>
	/// UseWith is refused in every state, whatever item is offered.
	/// </summary>
	[Verb(AdventureVerb.UseWith, AdventureState.Any)] 
	public void WyjscieDisableUseWith(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
	}
	
	[Verb(AdventureVerb.Use, AdventureState.ItemReady)] 
	public void WyjscieEnable(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(SiedzibaConsts.Cutscenes.wyjscie_e2);
	}
	
	[Verb(AdventureVerb.Use, AdventureState.ItemFinished)] 
	public void WyjscieTajneEnable(VerbEventArgs args)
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
		wyjscie_tajne = ManagerScript.CurrentScene.Colliders[SiedzibaConsts.Colliders.tajne_wyjscie];
		wyjscie_zwykle = ManagerScript.CurrentScene.Colliders[SiedzibaConsts.Colliders.wyjscie];
		// In ItemNotSpawnedYet none of the branches match, so nothing is registered or attached.
		if (CurrentState == AdventureState.ItemSpawned)
		{
			AddGraphicsObjects(new ObserverCollider[] {wyjscie_zwykle});
			
			AttachObject();
		}
		else if (CurrentState == AdventureState.ItemFinished)
		{
			// The ordinary exit collider is disabled and the secret exit collider is registered in
			// its place.
			wyjscie_zwykle.enabled = false;
			AddGraphicsObjects(new ObserverCollider[] {wyjscie_tajne});
			
			AttachObject();
		}
		else if (CurrentState == AdventureState.ItemReady)
		{
			AddGraphicsObjects(new ObserverCollider[] {wyjscie_zwykle});
			
			AttachObject();
		}
	}
	
  	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation(Location location)
	{
		// Clearing both references means the item holds no collider from this room after it is
		// left.
		wyjscie_tajne = null;
		wyjscie_zwykle = null;
		DetachObject();
		CleanObject();
	}
	
	#endregion
}
