/*
 * Handles an item at Location.PrzedSiedzibaBurmistrza that appears with episode 2: StartEpisode2
 * moves it from ItemNotSpawnedYet to ItemSpawned. From then on, Use plays epizod2_drzwi_talk_1 and
 * any UseWith plays the shared KretesNoCanDo cutscene. Entering its location attaches it only once
 * it is spawned. Leaving a location always detaches and cleans it up.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.PrzedSiedzibaDrzwi)]
public class PrzedSiedzibaDrzwi : AdventureItem
{
    public PrzedSiedzibaDrzwi() : base(Location.PrzedSiedzibaBurmistrza, AdventureItemType.PrzedSiedzibaDrzwi, ObjectType.Item, AdventureItemFlags.CanHighlight)
    {
    }

    public PrzedSiedzibaDrzwi(GameBinaryReader reader) : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    /***************************************************
     *************** TRIGGERS **************************
     ***************************************************/

    [State(AdventureState.ItemSpawned, StateMode.Enter)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
    public void Epsiode2(StateEventArgs args)
    {
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void PerformVerb(VerbEventArgs args)
    {
        CutsceneManager.Instance.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod2_drzwi_talk_1);
    }

    [Verb(AdventureVerb.UseWith, AdventureState.ItemSpawned)]
    public void PerformUseWith(VerbEventArgs args)
    {
        // The item applied is never checked, so every combination gets the same cutscene.
        CutsceneManager.Instance.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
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
        // In ItemNotSpawnedYet this does nothing; no collider is registered for this item at any
        // point.
        if (CurrentState == AdventureState.ItemSpawned)
        {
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
