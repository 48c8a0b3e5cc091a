/*
 * A torture-device prop that plays tortury_use when used in any state. It spawns at StartEpisode2
 * and has no later transition here. Each entry to its room registers two colliders, tortury0 and
 * tortury1, as one item and attaches it. Leaving detaches and cleans it. It is the only item in
 * the room built with the UpHalfY flag.
 */
using System.Linq;
using UnityEngine;

[AdventureItem(AdventureItemType.TorturyPiwnica2)]
public class TorturyPiwnica2 : AdventureItem
{
    public TorturyPiwnica2()
        : base(Location.PiwnicaKretesa2, AdventureItemType.TorturyPiwnica2, ObjectType.Item, AdventureItemFlags.CanHighlight | AdventureItemFlags.UpHalfY)
    {
    }

    public TorturyPiwnica2(GameBinaryReader reader)
        : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);

    }

    /// <summary>
    /// Registered for AdventureState.Any, so Use works even outside ItemSpawned, unlike the other
    /// props.
    /// </summary>
    [Verb(AdventureVerb.Use, AdventureState.Any)]
    public void Use(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(Piwnica2Consts.Cutscenes.tortury_use);
    }


    /// <summary>
    /// The empty handler carries the spawn transition and also runs on entering ItemSpawned.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
    [State(AdventureState.ItemSpawned, StateMode.Enter)]
    public void Epsiode(StateEventArgs args)
    {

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
        // Both colliders belong to one item, so either part responds to the same verbs.
        AddGraphicsObjects(new ObserverCollider[] 
        {
            ManagerScript.CurrentScene.Colliders[Piwnica2Consts.Colliders.tortury0], 
            ManagerScript.CurrentScene.Colliders[Piwnica2Consts.Colliders.tortury1]
        });
        AttachObject();
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        // Runs for any location left.
        DetachObject();
        CleanObject();
    }
}
