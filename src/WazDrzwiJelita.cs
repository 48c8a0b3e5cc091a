/// <summary>
/// Door that refuses passage until Verb_LiverGameFinished moves it to ItemFinished, after which Use
/// plays the DrzwiJelitaPrzejdz cutscene. It is attached on every entry regardless of state, so it
/// stays clickable even before it opens.
/// </summary>
[AdventureItem(AdventureItemType.WazDrzwiJelita)]
public class WazDrzwiJelita : AdventureItem
{
    public WazDrzwiJelita() : base(Location.WnetrzeWeza, AdventureItemType.WazDrzwiJelita, ObjectType.Item, AdventureItemFlags.CanHighlight, null)
    {
        // Uses the door hint marker instead of the default one.
        HintGizmo = AdventureManager.HintDoors;
    }

    public WazDrzwiJelita(GameBinaryReader reader) : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode4, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_LiverGameFinished, AdventureState.ItemFinished)]

    public void AvailableTransitions(StateEventArgs args)
    {
    }

        [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void Spawned_Use(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
    }

        [Verb(AdventureVerb.Use, AdventureState.ItemFinished)]
        public void Ready_Use(VerbEventArgs args)
        {
            // A BadSurface result from the passage cutscene falls back to the refusal.
            if (CutsceneScript.PlayCutsceneOnce(WWConsts.Cutscenes.DrzwiJelitaPrzejdz) == CutsceneStatus.BadSurface)
            {
                CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
            }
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
        // No state check: the door is attached in every state, including ItemNotSpawnedYet.
        AddGraphicsObjects(ManagerScript.CurrentScene.Colliders[WWConsts.Colliders.WazDrzwiJelita]);
        AttachObject();
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();
    }
}
