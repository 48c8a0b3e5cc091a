/*
 * A bowl that goes through these states: taken in the room, combined in the inventory with grain,
 * combined with the hole, hidden on the Verb_ChomikPiwnica2Take trigger, and finally combined with
 * the bike. Three scene objects stand for its looks: the bowl's own collider object, miskaZiarno
 * and miskaRower. They are looked up on each room entry and dropped on leaving. The state triggers
 * switch them on and off as the puzzle moves, and InitItem rebuilds the same visibility for
 * whatever state was loaded. Combining with grain writes 34 into the first inventory frame.
 */
using System.Linq;
using UnityEngine;

[AdventureItem(AdventureItemType.MiskaPiwnica2)]
public class MiskaPiwnica2 : AdventureItem
{
    /// <summary>
    /// Set only by InitItem and nulled by LeaveLocation. The trigger handlers below dereference
    /// them, so those triggers depend on the room having been entered.
    /// </summary>
    GameObject miskaObject, miskaChomikObject, miskaRowerObject;

    /// <summary>
    /// The frame array starts as { 33 }. ItemMix later overwrites entry 0.
    /// </summary>
    public MiskaPiwnica2()
        : base(Location.PiwnicaKretesa2, AdventureItemType.MiskaPiwnica2, ObjectType.Item, AdventureItemFlags.CanHighlight, new int[] { 33 })
    {
    }

    public MiskaPiwnica2(GameBinaryReader reader)
        : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);

    }

    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_MiskaPiwnica2Take, AdventureState.ItemTaken)]
    public void HideMiska1(StateEventArgs args)
    {
        // Hides the bowl standing in the room once it moves to the inventory.
        miskaObject.SetActiveRecursively(false);
    }

    [Trigger(AdventureState.ItemReady, AdventureTrigger.Verb_ChomikPiwnica2Take, AdventureState.ItemHidden)]
    public void HideMiska2(StateEventArgs args)
    {
        // Hides miskaZiarno, which MixNoraMiska showed when the bowl was placed.
        miskaChomikObject.SetActiveRecursively(false);
    }

    [State(AdventureState.ItemSpawned, StateMode.Enter)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
    public void ItemAllowedTransitions(StateEventArgs args)
    {
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void First(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(Piwnica2Consts.Cutscenes.miska_take);
    }

    [Verb(AdventureVerb.InventoryUseWith, AdventureState.ItemTaken)]
    public void InventoryUseWith(VerbEventArgs args)
    {
        // Only ZiarnoPiwnica2 gets the mix scene, and any other item gets KretesCantMix. This
        // handler changes no state: ItemMix runs only when Verb_MiskaZiarnoPiwnica2Mix fires.
        if (args.UseWith.Item == AdventureItemType.ZiarnoPiwnica2)
        {
            CutsceneScript.PlayCutsceneOnce(Piwnica2Consts.Cutscenes.ziarno_miska_mix);
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesCantMix);
        }
    }

    //------ use ziarna

    [Trigger(AdventureState.ItemTaken, AdventureTrigger.Verb_MiskaZiarnoPiwnica2Mix, AdventureState.ItemMixed)]
    public void ItemMix(StateEventArgs args)
    {
        UIFrames[0] = 34; // zmiana na miskę z ziarnem
    }

    //------ use nory

    [Trigger(AdventureState.ItemMixed, AdventureTrigger.Verb_MiskaNoraPiwnica2Mix, AdventureState.ItemReady)]
    public void MixNoraMiska(StateEventArgs args)
    {
        // Shows the bowl-with-grain object in the room. It stays visible until the ItemReady to
        // ItemHidden trigger hides it.
        miskaChomikObject.SetActiveRecursively(true);
    }

    //------ use rowerka

    [Trigger(AdventureState.ItemHidden, AdventureTrigger.Verb_RowerMiskaPiwnica2Mix, AdventureState.ItemFinished)]
    public void MixRowerMiska(StateEventArgs args)
    {
        // Shows miskaRower as the last step. InitItem keeps it visible on later entries in
        // ItemFinished.
        miskaRowerObject.SetActiveRecursively(true);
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
        // Looked up again on every entry because the objects belong to the scene that is loaded
        // now.
        miskaObject = ManagerScript.CurrentScene.Colliders[Piwnica2Consts.Colliders.miska].gameObject;
        miskaChomikObject = ManagerScript.CurrentScene.SceneObjects[Piwnica2Consts.Objects.miskaZiarno];
        miskaRowerObject = ManagerScript.CurrentScene.SceneObjects[Piwnica2Consts.Objects.miskaRower];

        // ItemSpawned shows only the bowl and is the only state that attaches it. ItemReady shows
        // only miskaZiarno. ItemTaken, ItemMixed and ItemHidden hide all three. ItemFinished
        // leaves only miskaRower.
        switch (CurrentState)
        {
            case AdventureState.ItemSpawned:
                AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[Piwnica2Consts.Colliders.miska]});
                miskaChomikObject.SetActiveRecursively(false);
                miskaRowerObject.SetActiveRecursively(false);
                AttachObject();
                break;
            case AdventureState.ItemReady:
                miskaObject.SetActiveRecursively(false);
                miskaRowerObject.SetActiveRecursively(false);
                break;
            case AdventureState.ItemTaken:
            case AdventureState.ItemMixed:
            case AdventureState.ItemHidden:
                miskaObject.SetActiveRecursively(false);
                miskaChomikObject.SetActiveRecursively(false);
                miskaRowerObject.SetActiveRecursively(false);
                break;
            case AdventureState.ItemFinished:
                miskaObject.SetActiveRecursively(false);
                miskaChomikObject.SetActiveRecursively(false);
                break;
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        // Clears the references to the scene being left, so nothing keeps them after the room
        // unloads.
        miskaObject = null;
        miskaChomikObject = null;
        miskaRowerObject = null;
        DetachObject();
        CleanObject();
    }
}
