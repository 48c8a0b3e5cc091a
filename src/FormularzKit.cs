/// <summary>
/// Declares FormularzKit, which starts unspawned and becomes spawned when episode 2 starts. In that
/// state Use and UseWith both play only the shared refusal cutscene. It is built with default flags
/// rather than the highlight flag the other prison items pass. Leaving any location detaches and
/// then cleans it.
/// </summary>
[AdventureItem(AdventureItemType.FormularzKit)]
public class FormularzKit : AdventureItem
{
    public FormularzKit()
        : base(Location.Wiezienie, AdventureItemType.FormularzKit, ObjectType.Item, AdventureItemFlags.Default, 12)
    {
    }

    public FormularzKit(GameBinaryReader reader)
        : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
    public void AvailableTransitions(StateEventArgs args)
    { }

    [Verb(AdventureVerb.UseWith, AdventureState.ItemSpawned)]
    public void Spawned_UseWith(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
    }
    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void Spawned_Use(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
    }

    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        this.DetachObject();
        this.CleanObject();
    }
}
