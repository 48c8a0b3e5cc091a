/// <summary>
/// Handles the second coconut in Wioska with the same states and scene swaps as Kokos1Wioska,
/// through kokos2 and kokosPurchawa2. Its use trigger, Verb_Kokos2WioskaUse, moves this coconut
/// from ItemTaken to ItemFinished. PurchawaWioska also accepts that trigger for both of its coconut
/// steps.
/// </summary>
[AdventureItem(AdventureItemType.Kokos2Wioska)]
public class Kokos2Wioska : AdventureItem
{
	private UnityEngine.GameObject kokos2;
	private UnityEngine.GameObject kokosPurchawa2;
	
	public Kokos2Wioska() : base(Location.Wioska, AdventureItemType.Kokos2Wioska, ObjectType.Item, AdventureItemFlags.CanHighlight, new int[]{46})
	{
	}
	
	public Kokos2Wioska(GameBinaryReader reader) : base (reader)
	{}

	public override void Write(GameBinaryWriter writer)
	{
		base.Write(writer);
	}

    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode4, AdventureState.ItemSpawned)]
    public void ItemAllowedTransitions (StateEventArgs args)
    {
    }

    /// <summary>
    /// Firing Verb_Kokos2WioskaUse also moves PurchawaWioska forward one step, from ItemSpawned to
    /// ItemMixed or from ItemMixed to ItemReady.
    /// </summary>
    [Trigger(AdventureState.ItemTaken, AdventureTrigger.Verb_Kokos2WioskaUse, AdventureState.ItemFinished)]
    public void UseKokos(StateEventArgs args)
    {
    }

	[Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Kokos2WioskaTake, AdventureState.ItemTaken)]
	public void TakeKokos(StateEventArgs args)
	{
	}
	
	[Verb (AdventureVerb.Use, AdventureState.ItemSpawned)]
	public void PerformVerb(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(WioskaConsts.Cutscenes.kokos2_take);	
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
		kokos2=ManagerScript.CurrentScene.Colliders[WioskaConsts.Colliders.kokos2].gameObject;
		kokosPurchawa2=ManagerScript.CurrentScene.SceneObjects[WioskaConsts.Objects.kokosPurchawa2];
		// In ItemSpawned only the coconut is clickable. In ItemTaken nothing is shown. In
		// ItemFinished, and in any other state including ItemNotSpawnedYet, only kokosPurchawa2 is
		// shown.
		if(CurrentState == AdventureState.ItemSpawned)
		{
			kokosPurchawa2.SetActiveRecursively(false);
     		AddGraphicsObjects(new ObserverCollider[]{ManagerScript.CurrentScene.Colliders[WioskaConsts.Colliders.kokos2]});
            AttachObject();
		}
		else if(CurrentState == AdventureState.ItemTaken)
		{
			kokosPurchawa2.SetActiveRecursively(false);
			kokos2.SetActiveRecursively(false);
		}
		else
		{
			kokosPurchawa2.SetActiveRecursively(true);
			kokos2.SetActiveRecursively(false);
		}
	}

	[Verb (AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation (Location location)
	{
		// This handler runs for every location, so stale references never carry over into another
		// scene.
		kokos2=null;
		kokosPurchawa2=null;
        DetachObject();
        CleanObject();
	}
}
