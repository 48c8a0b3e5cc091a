/// <summary>
/// Spawns Saperka on the same Verb_ROAlfredoFernandoTalk4 trigger as Kamien, so both appear in the
/// prison together, and moves it to taken on Verb_SaperkaUse. While it is spawned, Use plays the
/// take cutscene and UseWith the refusal. Entering the taken state deactivates the item through
/// SetActive. Later visits keep it hidden, because InitItem switches its collider off in every
/// state except spawned.
/// </summary>
[AdventureItem(AdventureItemType.Saperka)]
public class Saperka : AdventureItem
{
    public Saperka()
        : base(Location.Wiezienie, AdventureItemType.Saperka, ObjectType.Item, AdventureItemFlags.CanHighlight, 5)
    {
    }

    public Saperka(GameBinaryReader reader)
        : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.Verb_ROAlfredoFernandoTalk4, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_SaperkaUse, AdventureState.ItemTaken)]
    public void AvailableTransitions(StateEventArgs args)
    { }

    [State(AdventureState.ItemTaken, StateMode.Enter)]
    public void ItemTaken(StateEventArgs args)
    {
        // Uses the item's own SetActive here, whereas Kamien and Plakat deactivate
        // MainGrahicsObject directly.
        this.SetActive(false);
    }

    [Verb(AdventureVerb.UseWith, AdventureState.ItemSpawned)]
    public void Spawned_UseWith(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
    }
    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void Spawned_Use(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(WiezienieConsts.Cutscenes.SaperkaTake);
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
        if (this.CurrentState == AdventureState.ItemSpawned)
        {
            this.AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[WiezienieConsts.Colliders.Saperka] });

            this.AttachObject();
        }
        else
        {
            // Covers both the not yet spawned and the taken states.
            ManagerScript.CurrentScene.Colliders[WiezienieConsts.Colliders.Saperka].gameObject.SetActiveRecursively(false);
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        this.DetachObject();
        this.CleanObject();
    }
}
