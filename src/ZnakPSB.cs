/*
 * Runs an item that can be used from the start of episode 2 or episode 3 until Verb_SprejUse
 * finishes it. While in ItemSpawned, Use plays epizod2_znak_talk_1 and UseWith plays
 * KretesNoCanDo. Entering ItemFinished disables it. Each visit to its location registers the
 * ZnakDrogowy collider, attaches the item and enables it only in ItemSpawned, so a finished item
 * stays disabled on later visits.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.ZnakPSB)]
public class ZnakPSB : AdventureItem
{
    public ZnakPSB() : base(Location.PrzedSiedzibaBurmistrza, AdventureItemType.ZnakPSB, ObjectType.Item, AdventureItemFlags.CanHighlight | AdventureItemFlags.EnableByActive)
    {
    }

    public ZnakPSB(GameBinaryReader reader) : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    /***************************************************
     *************** TRIGGERS **************************
     ***************************************************/
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
    public void E2AllowedTransitions(StateEventArgs args)
    {
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void PerformUse(VerbEventArgs args)
    {
        CutsceneManager.Instance.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod2_znak_talk_1);
    }

    [Verb(AdventureVerb.UseWith, AdventureState.ItemSpawned)]
    public void PerformUseWith(VerbEventArgs args)
    {
        CutsceneManager.Instance.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
    }

    /***************************************************
     *************** TRIGGERS **************************
     ***************************************************/
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_SprejUse, AdventureState.ItemFinished)]
    public void E3AllowedTransitions(StateEventArgs args)
    {
    }

    [State(AdventureState.ItemFinished, StateMode.Enter)]
    public void ItemFinished(StateEventArgs args)
    {
        // This is called whatever the current location is; it does not check the location as
        // SyrenaPSB does.
        EnableItem(false);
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
        AddGraphicsObjects(ManagerScript.CurrentScene.Colliders[PSBConsts.Colliders.ZnakDrogowy]);
        AttachObject();
        // ItemNotSpawnedYet and ItemFinished both give false, so the item is enabled only in
        // ItemSpawned.
        EnableItem(CurrentState == AdventureState.ItemSpawned);
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();
    }
}
