/*
 * A grain item in the room, starting with inventory frame 32. It spawns at StartEpisode2 and moves
 * to ItemTaken on Verb_ZiarnoPiwnica2Take, which hides its collider object. Each room entry looks
 * that object up again. It is registered and attached only in ItemSpawned and hidden in ItemTaken.
 * Leaving clears the reference and detaches the item.
 */
using System.Linq;
using UnityEngine;

[AdventureItem(AdventureItemType.ZiarnoPiwnica2)]
public class ZiarnoPiwnica2 : AdventureItem
{
    /// <summary>
    /// Set by InitItem and nulled by LeaveLocation. HideZiarno dereferences it, so the take trigger
    /// depends on the room having been entered.
    /// </summary>
    GameObject ziarno;

    public ZiarnoPiwnica2()
        : base(Location.PiwnicaKretesa2, AdventureItemType.ZiarnoPiwnica2, ObjectType.Item, AdventureItemFlags.CanHighlight, new int[] { 32 })
    {
    }

    public ZiarnoPiwnica2(GameBinaryReader reader)
        : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);

    }

    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_ZiarnoPiwnica2Take, AdventureState.ItemTaken)]
    public void HideZiarno(StateEventArgs args)
    {
        // Hides the grain in the room when it moves to the inventory.
        ziarno.SetActiveRecursively(false);
    }

    [State(AdventureState.ItemSpawned, StateMode.Enter)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
    public void Epsiode(StateEventArgs args)
    {

    }

    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void Use1(VerbEventArgs args)
    {
        // Plays the take scene. The state changes only when the take trigger fires.
        CutsceneScript.PlayCutsceneOnce(Piwnica2Consts.Cutscenes.ziarno_take);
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
        // Looked up on every entry because the collider belongs to the scene that is loaded now.
        ziarno = ManagerScript.CurrentScene.Colliders[Piwnica2Consts.Colliders.ziarno].gameObject;

        // ItemSpawned attaches the grain. ItemTaken hides it. ItemFinished and any other state
        // change nothing.
        if (CurrentState == AdventureState.ItemSpawned)
        {
            AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[Piwnica2Consts.Colliders.ziarno] });
            AttachObject();
        }
        else if (CurrentState == AdventureState.ItemTaken)
        {
            ziarno.SetActiveRecursively(false);
        }
        else if (CurrentState == AdventureState.ItemFinished)
        {
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        // Drops the reference before detaching, pairing with the lookup in InitItem.
        ziarno = null;
        DetachObject();
        CleanObject();
    }
}
