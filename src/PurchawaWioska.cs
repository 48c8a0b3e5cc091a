/// <summary>
/// Tracks the puffball in Wioska as a two-ingredient combination. Using either coconut on it
/// advances it one step, and after two steps it can be taken. Handing it over on
/// Verb_PurchawaWioskaGive finishes it. That same trigger finishes the Krolewna task and unlocks
/// GrotaWioska. The verbs pick cutscenes by state and by which coconut is used, and InitItem keeps
/// it clickable only until it is taken.
/// </summary>
[AdventureItem(AdventureItemType.PurchawaWioska)]
public class PurchawaWioska : AdventureItem
{	
	public PurchawaWioska() : base(Location.Wioska, AdventureItemType.PurchawaWioska, ObjectType.Item,
                                    AdventureItemFlags.CanHighlight, new int[]{64})
	{}
	
	public PurchawaWioska(GameBinaryReader reader) : base (reader)
	{}

	public override void Write(GameBinaryWriter writer)
	{
		base.Write(writer);
	}

    /// <summary>
    /// Both coconut triggers are accepted at both steps, so order does not matter. For example,
    /// Verb_Kokos2WioskaUse moves ItemSpawned to ItemMixed, and Verb_Kokos1WioskaUse then moves
    /// ItemMixed to ItemReady. Two uses of the same trigger would also pass both steps.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode4, AdventureState.ItemSpawned)]
	
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Kokos1WioskaUse, AdventureState.ItemMixed)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Kokos2WioskaUse, AdventureState.ItemMixed)]
    
    [Trigger(AdventureState.ItemMixed, AdventureTrigger.Verb_Kokos1WioskaUse, AdventureState.ItemReady)]
    [Trigger(AdventureState.ItemMixed, AdventureTrigger.Verb_Kokos2WioskaUse, AdventureState.ItemReady)]
	
	[Trigger(AdventureState.ItemReady, AdventureTrigger.Verb_PurchawaWioskaTake, AdventureState.ItemTaken)]
    
    [Trigger(AdventureState.ItemTaken, AdventureTrigger.Verb_PurchawaWioskaGive, AdventureState.ItemFinished)]
    public void ItemAllowedTransitions (StateEventArgs args)
    {
    }
    
	/// <summary>
	/// ItemSpawned and ItemMixed both play purchawa_use. Only ItemReady plays purchawa_take.
	/// </summary>
	[Verb (AdventureVerb.Use, AdventureState.ItemSpawned)]
	public void Use1(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(WioskaConsts.Cutscenes.purchawa_use);	
	}
    
     [Verb (AdventureVerb.Use, AdventureState.ItemMixed)]
	public void Use2(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(WioskaConsts.Cutscenes.purchawa_use);	
	}

     [Verb (AdventureVerb.Use, AdventureState.ItemReady)]
	public void Use3(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(WioskaConsts.Cutscenes.purchawa_take);	
	}
	
	[Verb (AdventureVerb.UseWith, AdventureState.ItemSpawned)]
	public void UseWith1(VerbEventArgs args)
	{
		// Each coconut type gets its own cutscene, and any other item is refused. UseWith2 does
		// the same dispatch in ItemMixed.
		if(args.UseWith.Item == AdventureItemType.Kokos1Wioska)
		{
			CutsceneScript.PlayCutsceneOnce(WioskaConsts.Cutscenes.kokos1_use);
		}
		else if (args.UseWith.Item == AdventureItemType.Kokos2Wioska)
		{
           	CutsceneScript.PlayCutsceneOnce(WioskaConsts.Cutscenes.kokos2_use);
		}
		else
		{
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
		}
	}
	
	[Verb (AdventureVerb.UseWith, AdventureState.ItemMixed)]
	public void UseWith2(VerbEventArgs args)
	{
		if(args.UseWith.Item == AdventureItemType.Kokos1Wioska)
		{
			CutsceneScript.PlayCutsceneOnce(WioskaConsts.Cutscenes.kokos1_use);
		}
		else if (args.UseWith.Item == AdventureItemType.Kokos2Wioska)
		{
           	CutsceneScript.PlayCutsceneOnce(WioskaConsts.Cutscenes.kokos2_use);
		}
		else
		{
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
		}
	}
    
	/// <summary>
	/// Once the state is ItemReady, every item is refused, coconuts included.
	/// </summary>
	[Verb (AdventureVerb.UseWith, AdventureState.ItemReady)]
	public void UseWith3(VerbEventArgs args)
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
		// ItemSpawned, ItemMixed and ItemReady all register the same collider. ItemTaken and
		// ItemFinished register nothing and hide nothing.
		if(CurrentState == AdventureState.ItemSpawned)
		{
     		AddGraphicsObjects(new ObserverCollider[]{ManagerScript.CurrentScene.Colliders[WioskaConsts.Colliders.purchawa]});
            AttachObject();
		}
		else if(CurrentState == AdventureState.ItemMixed)
		{
     		AddGraphicsObjects(new ObserverCollider[]{ManagerScript.CurrentScene.Colliders[WioskaConsts.Colliders.purchawa]});
            AttachObject();
		}
		else if (CurrentState == AdventureState.ItemReady)
		{
     		AddGraphicsObjects(new ObserverCollider[]{ManagerScript.CurrentScene.Colliders[WioskaConsts.Colliders.purchawa]});
            AttachObject();
		}
		else if (CurrentState == AdventureState.ItemFinished)
		{}
		else if (CurrentState == AdventureState.ItemTaken)
		{}
	}

	[Verb (AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation (Location location)
	{
        DetachObject();
        CleanObject();
	}
}
