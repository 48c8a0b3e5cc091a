/// <summary>
/// Pickup whose taking also completes a task elsewhere: entering ItemTaken fires
/// Verb_E3_PuszkaZeZdjeciamiTask_Done and switches off its collider. Use only plays the PudelkoTake
/// cutscene; the Verb_PudelkoUse trigger that takes it is not fired here. WazExit reads this item's
/// ItemTaken state to decide whether the exit works.
/// </summary>
[AdventureItem(AdventureItemType.Pudelko)]
public class Pudelko : AdventureItem
{
    public Pudelko() : base(Location.WnetrzeWeza, AdventureItemType.Pudelko, ObjectType.Item, AdventureItemFlags.CanHighlight, 65)
    {
    }

    public Pudelko(GameBinaryReader reader) : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode4, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_PudelkoUse, AdventureState.ItemTaken)]
    public void ItemAllowedTransitions(StateEventArgs args)
    {
    }

    [State(AdventureState.ItemTaken, StateMode.Enter)]
    public void ItemTaken(StateEventArgs args)
    {
        // Fired before the collider is hidden, on each entry to ItemTaken.
        ManagerScript.Trigger(AdventureTrigger.Verb_E3_PuszkaZeZdjeciamiTask_Done);

        ManagerScript.CurrentScene.Colliders[WWConsts.Colliders.Pudelko].gameObject.SetActiveRecursively(false);
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void PerformVerb(VerbEventArgs args)
    {
        CutsceneManager.Instance.PlayCutsceneOnce(WWConsts.Cutscenes.PudelkoTake);
    }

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
        // Outside ItemSpawned the collider is hidden, keeping the item gone after a reload.
        if (CurrentState == AdventureState.ItemSpawned)
        {
            AddGraphicsObjects(ManagerScript.CurrentScene.Colliders[WWConsts.Colliders.Pudelko]);
            AttachObject();
        }
        else
        {
            ManagerScript.CurrentScene.Colliders[WWConsts.Colliders.Pudelko].gameObject.SetActiveRecursively(false);
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();
    }
}
