/// <summary>
/// Makes the room's painting a clickable item whose Use cutscene depends on its state: obraz_use1
/// after episode 2, obraz_use2 once episode 5 starts, and obraz_use3 after the Verb_DJPomnik_Talk1
/// trigger. Its clickable area is an existing scene collider, registered on each entry.
/// </summary>
[AdventureItem(AdventureItemType.ObrazSiedzibaWnetrze)]
public class ObrazSiedzibaWnetrze : AdventureItem
{
	public ObrazSiedzibaWnetrze() : base(Location.SiedzibaBurmistrza, AdventureItemType.ObrazSiedzibaWnetrze, ObjectType.Item, AdventureItemFlags.CanHighlight)
	{}
	
	public ObrazSiedzibaWnetrze(GameBinaryReader reader) : base(reader)
	{}
	
	public override void Write(GameBinaryWriter writer)
	{
		base.Write(writer);
	}
	
	#region states and transitions
	
	/// <summary>
	/// StartEpisode5 reaches ItemUsed from both ItemNotSpawnedYet and ItemSpawned, so the item need
	/// not have been spawned in episode 2.
	/// </summary>
	[Trigger(AdventureState.ItemNotSpawnedYet,   AdventureTrigger.StartEpisode2,         AdventureState.ItemSpawned)]
	[Trigger(AdventureState.ItemNotSpawnedYet,   AdventureTrigger.StartEpisode5,         AdventureState.ItemUsed)]
	[Trigger(AdventureState.ItemSpawned,         AdventureTrigger.StartEpisode5,         AdventureState.ItemUsed)]
	[Trigger(AdventureState.ItemUsed,            AdventureTrigger.Verb_DJPomnik_Talk1,   AdventureState.ItemFinished)]
	public void ItemAllowedTransitions(StateEventArgs args)
	{}
	
	#endregion
	
	
	#region verb methods
	
	[Verb(AdventureVerb.Use, AdventureState.ItemSpawned)] 
	public void Use1(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(SiedzibaConsts.Cutscenes.obraz_use1);
	}
	
	[Verb(AdventureVerb.Use, AdventureState.ItemUsed)] 
	public void Use2(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(SiedzibaConsts.Cutscenes.obraz_use2);
	}

	[Verb(AdventureVerb.Use, AdventureState.ItemFinished)] 
	public void Use3(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(SiedzibaConsts.Cutscenes.obraz_use3);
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
		// The collider is registered and attached in every state, including ItemNotSpawnedYet,
		// where no Use handler is declared.
		AddGraphicsObjects(new ObserverCollider[] {ManagerScript.CurrentScene.Colliders[SiedzibaConsts.Colliders.obraz]});
		
		AttachObject();
	}

  	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation(Location location)
	{
		// Reverses the attach done on entry; it runs for any location left.
		DetachObject();
		CleanObject();
	}
	
	#endregion
}
