/// <summary>
/// Scene exit gated on another item: Use while spawned plays the WazExit cutscene only when Pudelko
/// is in ItemTaken. It plays the refusal otherwise, or when the cutscene reports BadSurface. The
/// exit has no state beyond spawning and attaches no graphics object on entry.
/// </summary>
[AdventureItem(AdventureItemType.WazExit)]
public class WazExit : AdventureItem
{
    public WazExit() : base(Location.WnetrzeWeza, AdventureItemType.WazExit, ObjectType.Item, AdventureItemFlags.CanHighlight, null)
    {
    }

    public WazExit(GameBinaryReader reader) : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode4, AdventureState.ItemSpawned)]
    public void ItemAllowedTransitions(StateEventArgs args)
    {
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void PerformVerb(VerbEventArgs args)
    {
        // Reads Pudelko's state through the manager, since this item's own state does not change
        // after spawning.
        if (AdventureManager.Instance.CheckItemState(AdventureItemType.Pudelko, AdventureState.ItemTaken))
        {
            if (CutsceneScript.PlayCutsceneOnce(WWConsts.Cutscenes.WazExit) == CutsceneStatus.BadSurface)
            {
                CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
            }
        }
        else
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
        if (CurrentState == AdventureState.ItemSpawned)
        {
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        // Called in every state even though InitItem attaches nothing.
        DetachObject();
        CleanObject();
    }
}
