/*
 * A scenery prop that spawns at StartEpisode2 and plays rudolf_use when used while spawned. No
 * trigger in this class moves it past ItemSpawned. Each entry to the room registers the rudolf
 * collider and attaches the item regardless of state. Leaving detaches and cleans it.
 */
using System.Linq;
using UnityEngine;

[AdventureItem(AdventureItemType.RudolfPiwnica2)]
public class RudolfPiwnica2 : AdventureItem
{
    public RudolfPiwnica2()
        : base(Location.PiwnicaKretesa2, AdventureItemType.RudolfPiwnica2, ObjectType.Item, AdventureItemFlags.CanHighlight)
    {
    }

    public RudolfPiwnica2(GameBinaryReader reader)
        : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);

    }

    /// <summary>
    /// The empty body exists only to carry the StartEpisode2 transition attribute.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
    public void Epsiode(StateEventArgs args)
    {
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void Use(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(Piwnica2Consts.Cutscenes.rudolf_use);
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
        // No state check, so the prop is attached on every entry, even before it has spawned.
        AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[Piwnica2Consts.Colliders.rudolf] });
        AttachObject();
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        // Runs for any location left, pairing with the attach in InitItem.
        DetachObject();
        CleanObject();
    }
}
