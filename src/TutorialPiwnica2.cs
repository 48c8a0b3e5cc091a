/*
 * A hidden tutorial watcher with no graphics. While it is ItemSpawned it listens to the take
 * triggers for grain, bowl and both chains. Each trigger names ItemSpawned as both source and
 * target, so the trigger alone changes nothing. The handler itself writes ItemUsed and queues
 * tutorial1 only when the matching condition holds. That condition checks another item's state
 * through AdventureManager.Instance.CheckItemState.
 */
using System.Linq;
using UnityEngine;

[AdventureItem(AdventureItemType.TutorialPiwnica2)]
public class TutorialPiwnica2 : AdventureItem
{
    public TutorialPiwnica2()
        : base(Location.PiwnicaKretesa2, AdventureItemType.TutorialPiwnica2, ObjectType.Item, AdventureItemFlags.CanHighlight)
    {
    }

    public TutorialPiwnica2(GameBinaryReader reader)
        : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);

    }


    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
    public void Epsiode(StateEventArgs args)
    {
    }
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_ZiarnoPiwnica2Take, AdventureState.ItemSpawned)]
    public void Check1(StateEventArgs args)
    {
        // Fires on the grain take and needs the bowl to be exactly ItemTaken. If the bowl was
        // taken first, the grain take queues the scene. Check2 covers the other order.
        if (AdventureManager.Instance.CheckItemState(AdventureItemType.MiskaPiwnica2, AdventureState.ItemTaken))
        {
            CurrentState = AdventureState.ItemUsed;
            CutsceneScript.QueueCutscene(Piwnica2Consts.Cutscenes.tutorial1);
        }
    }

    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_MiskaPiwnica2Take, AdventureState.ItemSpawned)]
    public void Check2(StateEventArgs args)
    {
        // Mirror of Check1: fires on the bowl take and needs the grain to be exactly ItemTaken.
        if (AdventureManager.Instance.CheckItemState(AdventureItemType.ZiarnoPiwnica2, AdventureState.ItemTaken))
        {
            CurrentState = AdventureState.ItemUsed;
            CutsceneScript.QueueCutscene(Piwnica2Consts.Cutscenes.tutorial1);
        }
    }

    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Lancuch2Piwnica2Take, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Lancuch1Piwnica2Take, AdventureState.ItemSpawned)]
    public void Check3(StateEventArgs args)
    {
        // Both chain takes run this check, and it looks only at whether Lancuch2Piwnica2 is
        // ItemReady.
        if (AdventureManager.Instance.CheckItemState(AdventureItemType.Lancuch2Piwnica2, AdventureState.ItemReady))
        {
            CurrentState = AdventureState.ItemUsed;
            CutsceneScript.QueueCutscene(Piwnica2Consts.Cutscenes.tutorial1);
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

    private void InitItem()
    {
        // Only attaches. The tutorial registers no collider, so it has nothing to show or
        // highlight.
        AttachObject();
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();
    }
}
