/// <summary>
/// Registers DrzwiWiezienie as an item that becomes spawned when episode 2 starts, then answers Use
/// with its own talk cutscene and UseWith with the shared refusal. On entering the prison, InitItem
/// attaches the WiezienieDrzwi collider only in the spawned state. Otherwise it switches that
/// collider's game object off, so the object is neither shown nor clickable before the episode
/// begins.
/// </summary>
[AdventureItem(AdventureItemType.DrzwiWiezienie)]
public class DrzwiWiezienie : AdventureItem
{
    public DrzwiWiezienie()
        : base(Location.Wiezienie, AdventureItemType.DrzwiWiezienie, ObjectType.Item, AdventureItemFlags.CanHighlight, null)
    {
        this.HintGizmo = AdventureManager.HintDoors;
    }

    public DrzwiWiezienie(GameBinaryReader reader)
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
        CutsceneScript.PlayCutsceneOnce(WiezienieConsts.Cutscenes.DrzwiTalk);
    }

    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        // Enter events for other places are ignored, so the scene's collider table is read only
        // while the prison is the current scene.
        if (location == this.ItemLocation)
        {
            this.InitItem();
        }
    }

    private void InitItem()
    {
        if (this.CurrentState == AdventureState.ItemSpawned)
        {
            this.AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[WiezienieConsts.Colliders.WiezienieDrzwi] });

            this.AttachObject();
        }
        else
        {
            ManagerScript.CurrentScene.Colliders[WiezienieConsts.Colliders.WiezienieDrzwi].gameObject.SetActiveRecursively(false);
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        // Runs on every leave event, whatever the location; detach comes before clean.
        this.DetachObject();
        this.CleanObject();
    }
}
