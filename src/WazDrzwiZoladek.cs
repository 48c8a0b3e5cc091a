/// <summary>
/// Door that opens when the tentacle puzzle completes: the Verb_MackiGotowe trigger fired by
/// MackiRuchome.CheckAllOpen moves it to ItemReady, whose entry handler queues the LastMackaOpened
/// cutscene. Before that, Use refuses; afterwards it plays DrzwiZoladekPrzejdz, with the refusal as
/// the fallback on BadSurface.
/// </summary>
[AdventureItem(AdventureItemType.WazDrzwiZoladek)]
public class WazDrzwiZoladek : AdventureItem
{
    public WazDrzwiZoladek() : base(Location.WnetrzeWeza, AdventureItemType.WazDrzwiZoladek, ObjectType.Item, AdventureItemFlags.CanHighlight, null)
    {
        HintGizmo = AdventureManager.HintDoors;
    }

    public WazDrzwiZoladek(GameBinaryReader reader) : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    /// <summary>
    /// Shares Verb_MackiGotowe with MackiRuchome, so both items change state on the same trigger.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode4, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_MackiGotowe, AdventureState.ItemReady)]
    

    public void AvailableTransitions(StateEventArgs args)
    {
    }


    [State(AdventureState.ItemReady, StateMode.Enter)]
      public void PlayCutscene(StateEventArgs args)
    {
        // Set before the cutscene is queued; this runs once per entry into ItemReady.
        CutsceneScript.GlobalBreakLock = true;
        CutsceneScript.QueueCutscene(WWConsts.Cutscenes.LastMackaOpened);
    }

        [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
        public void Spawned_Use(VerbEventArgs args)
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
        }

        [Verb(AdventureVerb.Use, AdventureState.ItemReady)]
        public void Ready_Use(VerbEventArgs args)
        {
            if (CutsceneScript.PlayCutsceneOnce(WWConsts.Cutscenes.DrzwiZoladekPrzejdz) == CutsceneStatus.BadSurface)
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
        // Attached in every state, so it is clickable both before and after opening.
        AddGraphicsObjects(ManagerScript.CurrentScene.Colliders[WWConsts.Colliders.WazDrzwiZoladek]);
        AttachObject();
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();
    }
}
