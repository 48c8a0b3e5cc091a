/*
 * Manages an item with a three-step chain. StartEpisode2 spawns it, Verb_E2_FormularzKitTask_Done
 * makes it ItemReady, and Verb_Srubokret_Take finishes it. It is enabled only while in ItemReady,
 * and this is applied both when that state is entered and when its location is entered. As a
 * result, Use (the take cutscene) and UseWith are bound only to that window.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.Srubokret)]
public class Srubokret : AdventureItem
{
    public Srubokret()
        : base(Location.PrzedSiedzibaBurmistrza, AdventureItemType.Srubokret, ObjectType.Item, AdventureItemFlags.CanHighlight | AdventureItemFlags.EnableByActive, new int[] { 13 })
    {
    }

    public Srubokret(GameBinaryReader reader) : base(reader)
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
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_E2_FormularzKitTask_Done, AdventureState.ItemReady)]
    [Trigger(AdventureState.ItemReady, AdventureTrigger.Verb_Srubokret_Take, AdventureState.ItemFinished)]
    public void ItemAllowedTransitions(StateEventArgs args)
    {
    }

    [State(AdventureState.ItemReady, StateMode.Enter)]
    public void ItemReady(StateEventArgs args)
    {
        // Entering ItemReady enables the item and entering ItemFinished disables it, so it can
        // only be used between those two triggers.
        EnableItem(true);
    }

    [State(AdventureState.ItemFinished, StateMode.Enter)]
    public void ItemFinished(StateEventArgs args)
    {
        EnableItem(false);
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemReady)]
    public void PerformUse(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod2_srubokret_take);
    }

    [Verb(AdventureVerb.UseWith, AdventureState.ItemReady)]
    public void PerformUseWith(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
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
        // The collider is registered on every visit, even after the item is finished; only the
        // attach step below depends on HasFinished.
        AddGraphicsObjects(ManagerScript.CurrentScene.Colliders[PSBConsts.Colliders.Srubokret]);
        if (!HasFinished)
        {
            AttachObject();
        }
        // Enablement is applied again on each visit. For example, ItemSpawned gives false,
        // ItemReady gives true and ItemFinished gives false.
        EnableItem(CurrentState == AdventureState.ItemReady);
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();
    }
}
