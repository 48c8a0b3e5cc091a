/// <summary>
/// Handles the chute exit in Wioska. It becomes clickable when StartEpisode4 moves it to
/// ItemSpawned, and using it plays the wyjscie_do_zsypu cutscene. It uses the same HintDoors gizmo
/// as the cave gate.
/// </summary>
[AdventureItem(AdventureItemType.ZsypWioska)]
public class ZsypWioska : AdventureItem
{	
	public ZsypWioska() : base(Location.Wioska, AdventureItemType.ZsypWioska, ObjectType.Item,
								AdventureItemFlags.CanHighlight, null)
	{
		HintGizmo=AdventureManager.HintDoors;
	}
	
	public ZsypWioska(GameBinaryReader reader) : base (reader)
	{}

	public override void Write(GameBinaryWriter writer)
	{
		base.Write(writer);
	}

    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode4, AdventureState.ItemSpawned)]
    public void ItemAllowedTransitions (StateEventArgs args)
    {
    }

	[Verb (AdventureVerb.Use, AdventureState.ItemSpawned)]
	public void PerformVerb(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(WioskaConsts.Cutscenes.wyjscie_do_zsypu);	
	}
      
	/// <summary>
	/// UseWith is bound only to ItemSpawned, so no handler here covers other states.
	/// </summary>
	[Verb (AdventureVerb.UseWith, AdventureState.ItemSpawned)]
	public void DontUseWith(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
	}
	
   	[Verb (AdventureVerb.EnterLocation, AdventureState.Any)]
	public void EnterLocation (Location location)
	{
		if(location == ItemLocation)
		{
			InitItem();
		}
	}
	
	private void InitItem()
	{
		// Only ItemSpawned registers the collider, so before StartEpisode4 the chute is neither
		// registered nor attached.
		if(CurrentState == AdventureState.ItemSpawned)
		{
     		AddGraphicsObjects(new ObserverCollider[]{ManagerScript.CurrentScene.Colliders[WioskaConsts.Colliders.zsypWioska]});
            AttachObject();
		}
	}

	[Verb (AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation (Location location)
	{
        DetachObject();
        CleanObject();
	}
}
