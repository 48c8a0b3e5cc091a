/*
 * A scenery prop that spawns at StartEpisode2 and plays spodek_use when used while spawned.
 * Nothing here moves it to a later state. Each entry to its room registers the spodek collider and
 * attaches it regardless of state. Leaving any location detaches and cleans it.
 */
using System.Linq;
using UnityEngine;

[AdventureItem(AdventureItemType.SpodekPiwnica2)]
public class SpodekPiwnica2 : AdventureItem
{
    public SpodekPiwnica2()
        : base(Location.PiwnicaKretesa2, AdventureItemType.SpodekPiwnica2, ObjectType.Item, AdventureItemFlags.CanHighlight)
    {
    }

    public SpodekPiwnica2(GameBinaryReader reader)
        : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);

    }

    /// <summary>
    /// The body is empty. The attribute alone declares the spawn transition.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
    public void Epsiode2(StateEventArgs args)
    {
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void Use(VerbEventArgs args)
    {
        // Plays a scene only and leaves the state unchanged.
        CutsceneScript.PlayCutsceneOnce(Piwnica2Consts.Cutscenes.spodek_use);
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
        // Attaches without checking state, unlike the items whose looks change.
        AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[Piwnica2Consts.Colliders.spodek] });
        AttachObject();
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        // Runs on leaving any location.
        DetachObject();
        CleanObject();
    }
}
