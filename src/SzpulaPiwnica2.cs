/*
 * A spool that is taken from the room and then combined with the bike. It has two scene objects:
 * the spool's collider object for the loose spool, and the rowerSzpula animation object for the
 * spool on the bike. These are looked up on each room entry and dropped on leaving. The take
 * trigger hides the first object, and the bike trigger, Verb_RowerSzpulaPiwnica2Mix, shows the
 * second. The rope item also listens for that same trigger. Its inventory frame array starts as {
 * 35 }.
 */
using System.Linq;
using UnityEngine;

[AdventureItem(AdventureItemType.SzpulaPiwnica2)]
public class SzpulaPiwnica2 : AdventureItem
{
    /// <summary>
    /// Set by InitItem and nulled by LeaveLocation. TakeSzpula and MixRowerSzpula use them, so
    /// those triggers depend on the room having been entered.
    /// </summary>
    GameObject szpulaFirst, szpulaSecond;
    public SzpulaPiwnica2()
        : base(Location.PiwnicaKretesa2, AdventureItemType.SzpulaPiwnica2, ObjectType.Item, AdventureItemFlags.CanHighlight, new int[] { 35 })
    {
    }

    public SzpulaPiwnica2(GameBinaryReader reader)
        : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);

    }

    /// <summary>
    /// The empty handler carries the spawn transition, and the handler also runs whenever
    /// ItemSpawned is entered.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
    [State(AdventureState.ItemSpawned, StateMode.Enter)]
    public void Epsiode(StateEventArgs args)
    {

    }

    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_SzpulaPiwnica2Take, AdventureState.ItemTaken)]
    public void TakeSzpula(StateEventArgs args)
    {
        // Hides the loose spool as it moves to the inventory.
        szpulaFirst.SetActiveRecursively(false);
    }

    [Trigger(AdventureState.ItemTaken, AdventureTrigger.Verb_RowerSzpulaPiwnica2Mix, AdventureState.ItemFinished)]
    public void MixRowerSzpula(StateEventArgs args)
    {
        // Shows the spool on the bike. InitItem keeps this on later entries in ItemFinished.
        szpulaSecond.SetActiveRecursively(true);
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void Use(VerbEventArgs args)
    {
        // Plays the take scene. The move to ItemTaken comes from the Verb_SzpulaPiwnica2Take
        // trigger.
        CutsceneScript.PlayCutsceneOnce(Piwnica2Consts.Cutscenes.szpula_take);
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
        // Both objects are looked up before the state check because every branch below uses at
        // least one of them.
        szpulaFirst = ManagerScript.CurrentScene.Colliders[Piwnica2Consts.Colliders.szpula].gameObject;
        szpulaSecond = ManagerScript.CurrentScene.Animations[Piwnica2Consts.Animations.rowerSzpula].gameObject;

        // ItemSpawned shows only the loose spool and attaches it. ItemTaken hides both.
        // ItemFinished shows only the spool on the bike. Any other state changes nothing.
        if (CurrentState == AdventureState.ItemSpawned)
        {
            AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[Piwnica2Consts.Colliders.szpula] });
            szpulaSecond.SetActiveRecursively(false);
            AttachObject();
        }
        else if (CurrentState == AdventureState.ItemTaken)
        {
            szpulaFirst.SetActiveRecursively(false);
            szpulaSecond.SetActiveRecursively(false);
        }
        else if (CurrentState == AdventureState.ItemFinished)
        {
            szpulaFirst.SetActiveRecursively(false);
            szpulaSecond.SetActiveRecursively(true);
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        // Drops the references to the unloaded scene before the base cleanup.
        szpulaFirst = null;
        szpulaSecond = null;
        DetachObject();
        CleanObject();
    }
}
