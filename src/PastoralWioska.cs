/// <summary>
/// Handles the crosier item in Wioska. It stays unspawned after StartEpisode4 and becomes takeable
/// only when Verb_PuszkaUse fires. Verb_PuszkaUse is the same trigger that moves KrolewnaWioska
/// from ItemMixed to ItemFinished. The crosier then finishes on Verb_PastoralZsypUse.
/// </summary>
[AdventureItem(AdventureItemType.PastoralWioska)]
public class PastoralWioska : AdventureItem
{	
	public PastoralWioska() : base(Location.Wioska, AdventureItemType.PastoralWioska, ObjectType.Item,
								AdventureItemFlags.CanHighlight, new int[]{45})
	{}
	
	public PastoralWioska(GameBinaryReader reader) : base (reader)
	{}

	public override void Write(GameBinaryWriter writer)
	{
		base.Write(writer);
	}

    /// <summary>
    /// The StartEpisode4 entry leads back to ItemNotSpawnedYet, so starting the episode leaves the
    /// crosier unspawned.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode4, AdventureState.ItemNotSpawnedYet)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.Verb_PuszkaUse, AdventureState.ItemSpawned)]
	[Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_PastoralWioskaTake, AdventureState.ItemTaken)]
    [Trigger(AdventureState.ItemTaken, AdventureTrigger.Verb_PastoralZsypUse, AdventureState.ItemFinished)]
    
    public void ItemAllowedTransitions (StateEventArgs args)
    {
    }

	[Verb (AdventureVerb.Use, AdventureState.ItemSpawned)]
	public void PerformVerb(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(WioskaConsts.Cutscenes.pastoral_take);	
	}

    /// <summary>
    /// Using the crosier before it has spawned plays the refusal cutscene instead of pastoral_take.
    /// </summary>
    [Verb (AdventureVerb.Use, AdventureState.ItemNotSpawnedYet)]
    public void Use0(VerbEventArgs args)
    {
		CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);	
    }
    
	[Verb (AdventureVerb.UseWith, AdventureState.Any)]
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
		// Every state except ItemTaken and ItemFinished registers the collider, so the crosier is
		// clickable in ItemNotSpawnedYet, where Use0 answers. ItemTaken and ItemFinished hide the
		// collider's object instead.
		if(CurrentState != AdventureState.ItemTaken && CurrentState != AdventureState.ItemFinished)
		{
     		AddGraphicsObjects(new ObserverCollider[]{ManagerScript.CurrentScene.Colliders[WioskaConsts.Colliders.pastoral]});
            AttachObject();
		}
		else
		{
			ManagerScript.CurrentScene.Colliders[WioskaConsts.Colliders.pastoral].gameObject.SetActiveRecursively(false);
		}
	}

	[Verb (AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation (Location location)
	{
        DetachObject();
        CleanObject();
	}
}
