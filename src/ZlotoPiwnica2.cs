/*
 * A gold prop that spawns at StartEpisode2 and plays zloto_use when used while spawned. This class
 * has no later state for it. Each entry to its room registers the zloto collider and attaches it
 * regardless of state. Leaving any location detaches and cleans it.
 */
using System.Linq;
using UnityEngine;

[AdventureItem(AdventureItemType.ZlotoPiwnica2)]
public class ZlotoPiwnica2 : AdventureItem
{
    public ZlotoPiwnica2()
        : base(Location.PiwnicaKretesa2, AdventureItemType.ZlotoPiwnica2, ObjectType.Item, AdventureItemFlags.CanHighlight)
    {
    }

    public ZlotoPiwnica2(GameBinaryReader reader)
        : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);

    }


    /// <summary>
    /// The empty handler carries the spawn transition and also runs on entering ItemSpawned.
    /// </summary>
    [State(AdventureState.ItemSpawned, StateMode.Enter)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
    public void Epsiode(StateEventArgs args)
    {

    }

    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void Use(VerbEventArgs args)
    {
        // Plays a scene only, and the state stays ItemSpawned.
        CutsceneScript.PlayCutsceneOnce(Piwnica2Consts.Cutscenes.zloto_use);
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
        // No state check before attaching. This holds only because the item never leaves
        // ItemSpawned here.
        AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[Piwnica2Consts.Colliders.zloto] });
        AttachObject();
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        // Runs on leaving any location, undoing the attach in InitItem.
        DetachObject();
        CleanObject();
    }
}
