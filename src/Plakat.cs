/// <summary>
/// Makes Plakat available from the start of episode 2 and lets it be taken once Verb_PlakatUse
/// fires. While it is spawned, Use plays the take cutscene and UseWith the refusal. Taking it hides
/// the main graphics object at once. On later entries InitItem switches the scene collider off
/// instead of attaching it, so the object stays hidden.
/// </summary>
[AdventureItem(AdventureItemType.Plakat)]
public class Plakat : AdventureItem
{
    public Plakat()
        : base(Location.Wiezienie, AdventureItemType.Plakat, ObjectType.Item, AdventureItemFlags.CanHighlight, 7)
    {
    }

    public Plakat(GameBinaryReader reader)
        : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_PlakatUse, AdventureState.ItemTaken)]
    public void AvailableTransitions(StateEventArgs args)
    { }

    [State(AdventureState.ItemTaken, StateMode.Enter)]
    public void ItemTaken(StateEventArgs args)
    {
        // Hides the object immediately; visits after taking are handled by the else branch of
        // InitItem.
        this.MainGrahicsObject.gameObject.SetActiveRecursively(false);
    }

    [Verb(AdventureVerb.UseWith, AdventureState.ItemSpawned)]
    public void Spawned_UseWith(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
    }
    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void Spawned_Use(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(WiezienieConsts.Cutscenes.PlakatTake);
    }

    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        if (location == this.ItemLocation)
        {
            this.InitItem();
        }
    }

    private void InitItem()
    {
        // Only the spawned state attaches the collider.
        if (this.CurrentState == AdventureState.ItemSpawned)
        {
            this.AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[WiezienieConsts.Colliders.Plakat] });

            this.AttachObject();
        }
        else
        {
            // Covers both the state before episode 2 and the taken state, so the poster is visible
            // and clickable only while it is spawned.
            ManagerScript.CurrentScene.Colliders[WiezienieConsts.Colliders.Plakat].gameObject.SetActiveRecursively(false);
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        // Runs for any location left; detach comes before clean.
        this.DetachObject();
        this.CleanObject();
    }
}
