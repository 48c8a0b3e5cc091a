/*
 * Gives an item two stages with different responses. In ItemSpawned, reached at the start of
 * episode 2 or 3, Use and UseWith play the episode 2 cutscenes. After Verb_SprejUse moves it to
 * ItemReady, they play the episode 3 cutscenes, until Verb_SyrenaPSB_Take finishes it. In both
 * stages UseWith checks whether the applied item is Srubokret and otherwise falls back to
 * KretesNoCanDo. Entering its location registers its collider, attaches it and enables it
 * according to IsActive.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.SyrenaPSB)]
public class SyrenaPSB : AdventureItem
{
    public SyrenaPSB() : base(Location.PrzedSiedzibaBurmistrza, AdventureItemType.SyrenaPSB, ObjectType.Item, AdventureItemFlags.CanHighlight | AdventureItemFlags.EnableByActive, new int[]{10})
    {
    }

    public SyrenaPSB(GameBinaryReader reader) : base(reader)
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
        CutsceneManager.Instance.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod2_syrena_talk_1);
	}

    [Verb(AdventureVerb.UseWith, AdventureState.ItemSpawned)]
    public void PerformUseWith(VerbEventArgs args)
    {
        // Only Srubokret gets a dedicated reaction; any other item applied here plays
        // KretesNoCanDo.
        if (args.UseWith.Item == AdventureItemType.Srubokret)
        {
            CutsceneScript.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod2_syrena_useSrubokret_1);
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
        }
    }

    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemReady, AdventureTrigger.Verb_SyrenaPSB_Take, AdventureState.ItemFinished)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_SprejUse, AdventureState.ItemReady)]
    public void E3AllowedTransitions(StateEventArgs args)
    {
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemReady)]
    public void Talk2(VerbEventArgs args)
    {
        CutsceneManager.Instance.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod3_syrena_talk_1);
    }

    [Verb(AdventureVerb.UseWith, AdventureState.ItemReady)]
    public void UseWith2(VerbEventArgs args)
    {
        // This is the same Srubokret test as in ItemSpawned, but it leads to the episode 3
        // cutscene.
        if (args.UseWith.Item == AdventureItemType.Srubokret)
        {
            CutsceneScript.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod3_syrena_useSrubokret_1);
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
        }
    }

    [State(AdventureState.ItemFinished, StateMode.Enter)]
    public void ItemFinished(StateEventArgs args)
    {
        // The item is disabled at once only when the current location is its own. Otherwise the
        // EnableItem(IsActive) call in InitItem sets it on the next visit.
        if (AdventureManager.Instance.CurrentLocation == ItemLocation)
        {
            EnableItem(false);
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
        // The collider is registered and the item attached in every state; only the EnableItem
        // call below depends on state.
        AddGraphicsObjects(ManagerScript.CurrentScene.Colliders[PSBConsts.Colliders.Syrena]);
        AttachObject();
        // This uses IsActive directly, matching the EnableByActive flag passed to the base
        // constructor.
        EnableItem(IsActive);
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();
    }
}
