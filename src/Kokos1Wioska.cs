/// <summary>
/// Handles the first coconut in Wioska. It is taken on Verb_Kokos1WioskaTake and used up on
/// Verb_Kokos1WioskaUse. That same use trigger is one of the two that advance PurchawaWioska from
/// ItemSpawned to ItemMixed and then to ItemReady. InitItem switches between the coconut's own
/// collider object and the kokosPurchawa1 object to match the current state.
/// </summary>
[AdventureItem(AdventureItemType.Kokos1Wioska)]
public class Kokos1Wioska : AdventureItem
{
	private UnityEngine.GameObject kokos1;
	private UnityEngine.GameObject kokosPurchawa1;
	
	public Kokos1Wioska() : base(Location.Wioska, AdventureItemType.Kokos1Wioska, ObjectType.Item, AdventureItemFlags.CanHighlight, new int[]{46})
	{
	}
	
	public Kokos1Wioska(GameBinaryReader reader) : base (reader)
	{}

	public override void Write(GameBinaryWriter writer)
	{
		base.Write(writer);
	}

    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode4, AdventureState.ItemSpawned)]
    public void ItemAllowedTransitions (StateEventArgs args)
    {
    }

    [Trigger(AdventureState.ItemTaken, AdventureTrigger.Verb_Kokos1WioskaUse, AdventureState.ItemFinished)]
    public void UseKokos(StateEventArgs args)
    {
    }

	[Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Kokos1WioskaTake, AdventureState.ItemTaken)]
	public void TakeKokos(StateEventArgs args)
	{
	}
	
	[State(AdventureState.ItemSpawned, StateMode.Enter)]
	public void SpawnItem(StateEventArgs args)
	{
	}

	[Verb (AdventureVerb.Use, AdventureState.ItemSpawned)]
	public void PerformVerb(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(WioskaConsts.Cutscenes.kokos1_take);	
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
		kokos1=ManagerScript.CurrentScene.Colliders[WioskaConsts.Colliders.kokos1].gameObject;
		kokosPurchawa1=ManagerScript.CurrentScene.SceneObjects[WioskaConsts.Objects.kokosPurchawa1];
		// In ItemSpawned the coconut is clickable and kokosPurchawa1 is hidden. In ItemTaken both
		// are hidden. Every other state shows kokosPurchawa1 and hides the coconut. For example,
		// after Verb_Kokos1WioskaUse the state is ItemFinished, so entering the village shows
		// kokosPurchawa1 and keeps kokos1 hidden. ItemNotSpawnedYet also takes this last branch.
		if(CurrentState == AdventureState.ItemSpawned)
		{
			kokosPurchawa1.SetActiveRecursively(false);
     		AddGraphicsObjects(new ObserverCollider[]{ManagerScript.CurrentScene.Colliders[WioskaConsts.Colliders.kokos1]});
            AttachObject();
		}
		else if(CurrentState == AdventureState.ItemTaken)
		{
			kokos1.SetActiveRecursively(false);
			kokosPurchawa1.SetActiveRecursively(false);
		}
		else
		{
			kokosPurchawa1.SetActiveRecursively(true);
			kokos1.SetActiveRecursively(false);
		}
	}

	[Verb (AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation (Location location)
	{
		// Both references are dropped on any location change, and InitItem looks them up again on
		// the next village entry.
		kokos1=null;
		kokosPurchawa1=null;
        DetachObject();
        CleanObject();
	}
}
