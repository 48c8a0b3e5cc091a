/*
 * The hole reacts to Use and to UseWith only while spawned. Its UseWith plays the combine scene
 * only when the bowl is used and ManagerScript.TriggerEnabled returns true for
 * Verb_MiskaZiarnoPiwnica2Mix. Otherwise it plays KretesNoCanDo. When the bowl-hole trigger fires,
 * the hole moves to ItemFinished, its collider goes to layer 12 and it is detached. Later entries
 * in that state set nothing up.
 */
using System.Linq;
using UnityEngine;

[AdventureItem(AdventureItemType.NoraPiwnica2)]
public class NoraPiwnica2 : AdventureItem
{

    public NoraPiwnica2()
        : base(Location.PiwnicaKretesa2, AdventureItemType.NoraPiwnica2, ObjectType.Item, AdventureItemFlags.CanHighlight)
    {
    }

    public NoraPiwnica2(GameBinaryReader reader)
        : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);

    }

    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
    public void AvailableTransitions(StateEventArgs args)
    {
    }


    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_MiskaNoraPiwnica2Mix, AdventureState.ItemFinished)]
    public void nieaktywne(StateEventArgs args)
    {
        // Changes the layer and detaches right away, so the hole stops being active during the
        // current visit and not only from the next entry.
        SetLayer(ManagerScript.CurrentScene.Colliders[Piwnica2Consts.Colliders.nora].transform, 12);
        DetachObject();
    }

    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        if (location == ItemLocation)
        {
            InitItem();
        }
    }

    [Verb(AdventureVerb.UseWith, AdventureState.ItemSpawned)]
    public void UseWith(VerbEventArgs args)
    {
        // Both checks must pass. Using the bowl alone is not enough while TriggerEnabled returns
        // false for the grain mix trigger.
        if (args.UseWith.Item == AdventureItemType.MiskaPiwnica2 && ManagerScript.TriggerEnabled(AdventureTrigger.Verb_MiskaZiarnoPiwnica2Mix))
        {
            CutsceneScript.PlayCutsceneOnce(Piwnica2Consts.Cutscenes.nora_ziarno_miska_mix);
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
        }
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void Use(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(Piwnica2Consts.Cutscenes.nora_przed_chomikiem_use);
    }

    private void InitItem()
    {
        // Only ItemSpawned gets the collider and is attached. In ItemFinished the hole is left
        // inert.
        if (CurrentState == AdventureState.ItemSpawned)
        {
            AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[Piwnica2Consts.Colliders.nora] });
            AttachObject();
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();
    }
}
