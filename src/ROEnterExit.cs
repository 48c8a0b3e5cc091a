/*
 * Lets the hero leave the location through its exit, and only from walk surface Pomieszczenie_1.
 * InitItem registers the EnterExit collider as the item's graphics. Use finds the hero's walker
 * index and plays either the exit cutscene or the generic refusal. In Episode5 the exit also waits
 * for two task-start triggers and for progress counters on two task items.
 */
using System;
using UnityEngine;

[AdventureItem(AdventureItemType.ROEnterExit)]
public class ROEnterExit : AdventureItem
{
    public ROEnterExit() :
        base(Location.RuchOporu, AdventureItemType.ROEnterExit, ObjectType.Item, AdventureItemFlags.CanHighlight, null)
    {
        HintGizmo = AdventureManager.HintDoors;
    }

    public ROEnterExit(GameBinaryReader reader) :
        base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    /// <summary>
    /// Index of the hero's walker in Walkers, or -1 when absent; recomputed on each Use.
    /// </summary>
    int pathId;

    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_ROEnterExit_Episode2_FirstEnter, AdventureState.RO_EnterExit_Episode2_Entered)]
    [Trigger(AdventureState.RO_EnterExit_Episode2_Entered, AdventureTrigger.Verb_ROEnterExit_Episode5_FirstEnter, AdventureState.RO_EnterExit_Episode5_Entered)]
    public void AvailableTransitions(StateEventArgs args)
    {
    }

    /// <summary>
    /// ItemSpawned comes on StartEpisode3, and the two Entered states follow on their first-enter
    /// triggers. Use is bound to all three states so the exit answers in each of them.
    /// </summary>
    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    [Verb(AdventureVerb.Use, AdventureState.RO_EnterExit_Episode2_Entered)]
    [Verb(AdventureVerb.Use, AdventureState.RO_EnterExit_Episode5_Entered)]
    public void Exit(VerbEventArgs args)
    {
        pathId = Array.IndexOf(ManagerScript.CurrentScene.Walkers, ManagerScript.CurrentHero.CurrentWalker);

        if (pathId == RuchOporuConsts.Paths.Pomieszczenie_1)
        {
            if (ManagerScript.CurrentEpisode == Episode.Episode5)
            {
                // All conditions must hold to leave: both triggers enabled, TriggerXavier at least
                // 4, TriggerKrol at least 5, TriggerSzczury at least 3, TriggerBurmistrz at least
                // 2, TriggerPrzejscie at least 3 and TriggerKostium at least 2. The || chain stops
                // at the first failure, so the task items are looked up only after both triggers
                // pass. With TriggerXavier at 3, the later counters are never read.
                if (!ManagerScript.TriggerEnabled(AdventureTrigger.Verb_E6_XavierTask_Start) ||
                    !ManagerScript.TriggerEnabled(AdventureTrigger.Verb_E5_GdzieSzaletTask_Start) ||
                    (AdventureManager.Instance.FindItem(AdventureItemType.E6_UwolnicKrolaTask) as E6_UwolnicKrolaTask).TriggerXavier < 4 ||
                    (AdventureManager.Instance.FindItem(AdventureItemType.E6_UwolnicKrolaTask) as E6_UwolnicKrolaTask).TriggerKrol < 5 ||
                    (AdventureManager.Instance.FindItem(AdventureItemType.E6_ZdemaskowacBurmistrzaTask) as E6_ZdemaskowacBurmistrzaTask).TriggerSzczury < 3 ||
                    (AdventureManager.Instance.FindItem(AdventureItemType.E6_ZdemaskowacBurmistrzaTask) as E6_ZdemaskowacBurmistrzaTask).TriggerBurmistrz < 2 ||
                    (AdventureManager.Instance.FindItem(AdventureItemType.E6_UwolnicKrolaTask) as E6_UwolnicKrolaTask).TriggerPrzejscie < 3 ||
                    (AdventureManager.Instance.FindItem(AdventureItemType.E6_ZdemaskowacBurmistrzaTask) as E6_ZdemaskowacBurmistrzaTask).TriggerKostium < 2)
                {
                    CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
                    return;
                }
            }

            // Outside Episode5, being on Pomieszczenie_1 is the only requirement.
            CutsceneScript.PlayCutsceneOnce(RuchOporuConsts.Cutscenes.kretes_exit_1);
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
        }
    }

    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        if (location == ItemLocation)
        {
            InitItem();
        }
    }

    void InitItem()
    {
        AddGraphicsObjects(ManagerScript.CurrentScene.Colliders[RuchOporuConsts.Colliders.EnterExit]);

        AttachObject();
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();
    }
}
