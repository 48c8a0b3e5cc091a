/// <summary>
/// Moves Kamien through three states: not spawned, spawned by Verb_ROAlfredoFernandoTalk4, and
/// taken by Verb_KamienUse. While it is spawned, Use plays the take cutscene and UseWith the
/// refusal. Entering the taken state hides the main graphics object, and on later visits InitItem
/// switches the collider off instead of attaching it. PlayMovieAresztowanie fires
/// Verb_E3_RuchOporuPojmany, which OknaWiezienie checks when it picks a window dialogue, and then
/// moves the game to the movie scene.
/// </summary>
[AdventureItem(AdventureItemType.Kamien)]
public class Kamien : AdventureItem
{
    public Kamien()
        : base(Location.Wiezienie, AdventureItemType.Kamien, ObjectType.Item, AdventureItemFlags.CanHighlight, 6)
    {
    }

    public Kamien(GameBinaryReader reader)
        : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }


    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_KamienUse, AdventureState.ItemTaken)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.Verb_ROAlfredoFernandoTalk4, AdventureState.ItemSpawned)]
    public void AvailableTransitions(StateEventArgs args)
    { }

    [State(AdventureState.ItemTaken, StateMode.Enter)]
    public void ItemTaken(StateEventArgs args)
    {
        // Hides the object at the moment it is taken; on re-entry the else branch of InitItem
        // keeps it hidden.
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
        CutsceneScript.PlayCutsceneOnce(WiezienieConsts.Cutscenes.KamienTake);
    }

    public void PlayMovieAresztowanie()
    {
        ManagerScript.Trigger(AdventureTrigger.Verb_E3_RuchOporuPojmany);
        // Both movie values are set before SetLocation, so they are already in place when the
        // switch to the movie scene happens.
        ManagerScript.MovieIndex = Movies.Aresztowanie;
        ManagerScript.MovieBackLocation = Location.Wiezienie;
        ManagerScript.SetLocation(Location.PlayMovieScene);
    }

    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        if (location == this.ItemLocation)
        {
            this.InitItem();
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        this.DetachObject();
        this.CleanObject();
    }

    private void InitItem()
    {
        if (this.CurrentState == AdventureState.ItemSpawned)
        {
            this.AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[WiezienieConsts.Colliders.Kamien] });

            this.AttachObject();
        }
        else
        {
            // Covers both the not yet spawned and the taken states, so the scene's stone is
            // visible and clickable only while it is spawned.
            ManagerScript.CurrentScene.Colliders[WiezienieConsts.Colliders.Kamien].gameObject.SetActiveRecursively(false);
        }
    }
}
