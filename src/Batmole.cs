/// <summary>
/// Puts the Batmole collider into the prison scene and answers two verbs: Use plays its talk
/// cutscene and UseWith plays the shared refusal cutscene. Either the episode 2 start or the
/// episode 3 start moves it from not spawned to spawned, and both verb handlers act only in the
/// spawned state.
/// </summary>
[AdventureItem(AdventureItemType.WiBatmole)]
public class Batmole : AdventureItem
{
    public Batmole()
        : base(Location.Wiezienie, AdventureItemType.WiBatmole, ObjectType.Item, AdventureItemFlags.CanHighlight, null)
    {
        this.HintGizmo = AdventureManager.HintTalk;
    }

    public Batmole(GameBinaryReader reader)
        : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.ItemSpawned)]
    public void AvailableTransitions(StateEventArgs args)
    { }

    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void Spawned_Use(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(WiezienieConsts.Cutscenes.batmole_talk1);
    }
    [Verb(AdventureVerb.UseWith, AdventureState.ItemSpawned)]
    public void Spawned_UseWith(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
    }

    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        // Enter events for other locations are ignored. Here the collider is attached in every
        // state, including before the item has spawned.
        if (location != this.ItemLocation)
            return;

        this.AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[WiezienieConsts.Colliders.BatMole] });

        this.AttachObject();
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        // Runs for whichever location is left, not only this one; detach comes before clean.
        this.DetachObject();
        this.CleanObject();
    }
}
