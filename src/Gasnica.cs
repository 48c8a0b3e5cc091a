/*
 * Extinguisher item at GniazdoSzczurow that appears when episode 2 or 6 starts and plays its own
 * cutscene when used. Its collider is attached on entering the location and released on leaving,
 * and only the base state is saved.
 */
using System.Linq;

[AdventureItemAttribute(AdventureItemType.Gasnica)]
public class Gasnica : AdventureItem
{
    public Gasnica()
        : base(Location.GniazdoSzczurow, AdventureItemType.Gasnica, ObjectType.Item, AdventureItemFlags.CanHighlight, null)
    {

    }

    public Gasnica(GameBinaryReader reader) : base(reader) { }
    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode6, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
    public void AvailableTransitions(StateEventArgs args) { }

    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void PerformVerb(VerbEventArgs args)
    {
        // When the cutscene call returns BadSurface, the refusal cutscene plays instead.
        if (CutsceneScript.PlayCutsceneOnce(GniazdoSzczurowConsts.Cutscenes.gasnica) == CutsceneStatus.BadSurface)
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
        }
    }

    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        if (location == this.ItemLocation)
            InitItem();
    }

    private void InitItem()
    {
        // Attached in every state, since no state check guards this step.
        AddGraphicsObjects(ManagerScript.CurrentScene.Colliders[GniazdoSzczurowConsts.Colliders.gasnica]);
        AttachObject();
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();
    }
}
