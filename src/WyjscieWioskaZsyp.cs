/*
 * WyjscieWioskaZsyp is the exit item of Zsyp; using it plays the cutscene that leads out. Its only
 * transition spawns it on StartEpisode4. It takes the door hint gizmo in its parameterless
 * constructor. On entering Zsyp, InitItem registers and attaches its collider, and LeaveLocation
 * detaches it.
 */
using System.Linq;

[AdventureItemAttribute(AdventureItemType.WyjscieZeZsypu)]
public class WyjscieWioskaZsyp : AdventureItem
{
    public WyjscieWioskaZsyp()
        : base(
            Location.Zsyp,
            AdventureItemType.WyjscieZeZsypu,
            ObjectType.Item,
            AdventureItemFlags.CanHighlight,
            null
            )
    {
        // Set only by this constructor; an item read from a save gets whatever the base reader
        // sets.
        this.HintGizmo = AdventureManager.HintDoors;
    }

    public WyjscieWioskaZsyp(GameBinaryReader reader)
        : base(reader)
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
    public void First(VerbEventArgs args)
    {
        // The cutscene plays only when the exit is clicked in ItemSpawned.
        CutsceneManager.Instance.PlayCutsceneOnce(ZsypConsts.Cutscenes.wyjscie_do_wioski);
    }

    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        if (location == ItemLocation)
            InitItem();
    }

    private void InitItem()
    {
        // Because the state is set to ItemSpawned on every entry, even an item still in
        // ItemNotSpawnedYet becomes clickable, and the check below always passes.
        CurrentState = AdventureState.ItemSpawned;
        if (CurrentState == AdventureState.ItemSpawned)
        {
            this.AddGraphicsObjects(new ObserverCollider[] {ManagerScript.CurrentScene.Colliders[ZsypConsts.Colliders.wyjscie] });
            this.AttachObject();
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        // The exit keeps no GameObject fields, so leaving only detaches and cleans the item.
        DetachObject();
        CleanObject();
    }
}
