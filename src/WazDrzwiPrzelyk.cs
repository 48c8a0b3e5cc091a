/// <summary>
/// Door that can be passed as soon as episode 4 spawns it: Use plays the DrzwiPrzelykPrzejdz
/// cutscene, falling back to the refusal on BadSurface. It has no later states and is attached only
/// while in ItemSpawned.
/// </summary>
[AdventureItem(AdventureItemType.WazDrzwiPrzelyk)]
public class WazDrzwiPrzelyk : AdventureItem
{
    public WazDrzwiPrzelyk() : base(Location.WnetrzeWeza, AdventureItemType.WazDrzwiPrzelyk, ObjectType.Item, AdventureItemFlags.CanHighlight, null)
    {
        HintGizmo = AdventureManager.HintDoors;
    }

    public WazDrzwiPrzelyk(GameBinaryReader reader) : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode4, AdventureState.ItemSpawned)]

    public void AvailableTransitions(StateEventArgs args)
    {
    }

        [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
        public void Spawned_Use(VerbEventArgs args)
        {
            // BadSurface means the cutscene did not start, so the refusal is shown instead.
            if (CutsceneScript.PlayCutsceneOnce(WWConsts.Cutscenes.DrzwiPrzelykPrzejdz) == CutsceneStatus.BadSurface)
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
        // Before episode 4 spawns it, nothing is attached on entry.
        if (CurrentState == AdventureState.ItemSpawned)
        {
            AddGraphicsObjects(ManagerScript.CurrentScene.Colliders[WWConsts.Colliders.WazDrzwiPrzelyk]);
            AttachObject();
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();
    }
}
