/// <summary>
/// Makes the portrait a clickable item that appears only from episode 5 and then alternates between
/// two Use cutscenes. Its collider is taken from the scene on entry, and before episode 5 that
/// collider is deactivated instead of registered.
/// </summary>
[AdventureItem(AdventureItemType.PortretSiedzibaWnetrze)]
public class PortretSiedzibaWnetrze : AdventureItem
{
	public PortretSiedzibaWnetrze() : base(Location.SiedzibaBurmistrza, AdventureItemType.PortretSiedzibaWnetrze, ObjectType.Item, AdventureItemFlags.CanHighlight)
	{}
	
	public PortretSiedzibaWnetrze(GameBinaryReader reader) : base(reader)
	{}
	
	public override void Write(GameBinaryWriter writer)
	{
		base.Write(writer);
	}
	
	#region states and transitions
	
	/// <summary>
	/// Verb_PortretUse toggles between ItemReady and ItemUsed, so each time it fires the next Use
	/// plays the other cutscene: portret_use1, then portret_use2, then portret_use1 again.
	/// </summary>
	[Trigger(AdventureState.ItemNotSpawnedYet,   AdventureTrigger.StartEpisode5,         AdventureState.ItemReady)]
	[Trigger(AdventureState.ItemReady,           AdventureTrigger.Verb_PortretUse,       AdventureState.ItemUsed)]
	[Trigger(AdventureState.ItemUsed,            AdventureTrigger.Verb_PortretUse,       AdventureState.ItemReady)]
	public void ItemAllowedTransitions(StateEventArgs args)
	{}
	
	#endregion
	
	
	#region verb methods
	
	[Verb(AdventureVerb.Use, AdventureState.ItemReady)] 
	public void Use1(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(SiedzibaConsts.Cutscenes.portret_use1);
	}
	
	[Verb(AdventureVerb.Use, AdventureState.ItemUsed)] 
	public void Use2(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(SiedzibaConsts.Cutscenes.portret_use2);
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
		if (CurrentState == AdventureState.ItemNotSpawnedYet)
		{
			// SetActiveRecursively(false) switches off the collider's object and all its children
			// for this visit; the item is neither registered nor attached.
			ManagerScript.CurrentScene.Colliders[SiedzibaConsts.Colliders.portret].gameObject.SetActiveRecursively(false);
		}
		else
		{
			// From episode 5 on, in both ItemReady and ItemUsed, this same collider becomes the
			// item's clickable area.
			AddGraphicsObjects(new ObserverCollider[] {ManagerScript.CurrentScene.Colliders[SiedzibaConsts.Colliders.portret]});
			
			AttachObject();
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
