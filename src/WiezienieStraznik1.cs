/*
 * First guard NPC in Wiezienie, built on StraznikBase. Its triggers walk an episode 2 sequence of
 * NPCSpawned, NPCStraznicyTalk1Finished and then the three NPCStraznicyZadanieSczepienie stages.
 * StartEpisode3 sends it to NPCTalk1Finished from not spawned or from any of those stages, and
 * StartEpisode5 moves it from any state to ItemState1. Each Use handler is bound to one state and
 * plays that state's cutscene, so the reply changes as the sequence advances. Entering the
 * location sets the NPC up at a fixed spot with Searcher settings.
 */
using UnityEngine;
using System.Linq;

[AdventureItem(AdventureItemType.WiezienieStraznik1)]
public class WiezienieStraznik1 : StraznikBase
{
    public WiezienieStraznik1() : base(Location.Wiezienie, AdventureItemType.WiezienieStraznik1)
    {
        CanHighlight = true;
    }

    public WiezienieStraznik1(GameBinaryReader reader)
        : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    //trigger do pojawienia sie, wykrywanie stanu
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.NPCSpawned)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.NPCTalk1Finished)]
    //rozmowy
    [Trigger(AdventureState.NPCSpawned, AdventureTrigger.Verb_StaznicyGadka1, AdventureState.NPCStraznicyTalk1Finished)]
    [Trigger(AdventureState.NPCSpawned, AdventureTrigger.Verb_E2_SzczepienieTask_Start, AdventureState.NPCStraznicyZadanieSczepienie1)]
    [Trigger(AdventureState.NPCStraznicyTalk1Finished, AdventureTrigger.Verb_E2_SzczepienieTask_Start, AdventureState.NPCStraznicyZadanieSczepienie1)]
    [Trigger(AdventureState.NPCStraznicyZadanieSczepienie1, AdventureTrigger.Verb_Parawan_Gotowy, AdventureState.NPCStraznicyZadanieSczepienie2)]
    [Trigger(AdventureState.NPCStraznicyZadanieSczepienie2, AdventureTrigger.Verb_Parawan_Szczepienie, AdventureState.NPCStraznicyZadanieSczepienie3)]
    //odejscie po skonczonym pojawianiu stanu
    [Trigger(AdventureState.NPCStraznicyZadanieSczepienie1, AdventureTrigger.StartEpisode3, AdventureState.NPCTalk1Finished)]
    [Trigger(AdventureState.NPCStraznicyZadanieSczepienie2, AdventureTrigger.StartEpisode3, AdventureState.NPCTalk1Finished)]
    [Trigger(AdventureState.NPCStraznicyZadanieSczepienie3, AdventureTrigger.StartEpisode3, AdventureState.NPCTalk1Finished)]
    [Trigger(AdventureState.Any, AdventureTrigger.StartEpisode5, AdventureState.ItemState1)]
    public void AvailableTransitions(StateEventArgs args)
    {
    }

    /// <summary>
    /// The first Use in NPCSpawned plays the shared StraznicyTalk1 cutscene, which the second guard
    /// also plays in this state.
    /// </summary>
    [Verb(AdventureVerb.Use, AdventureState.NPCSpawned)]
    public void StraznicyTalk1(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(WiezienieConsts.Cutscenes.StraznicyTalk1);
    }

    // straznik 1 rozmowy
    [Verb(AdventureVerb.Use, AdventureState.NPCStraznicyTalk1Finished)]
    public void StraznicyTalk2(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(WiezienieConsts.Cutscenes.Straznik1Talk1);
    }

    [Verb(AdventureVerb.Use, AdventureState.NPCStraznicyZadanieSczepienie1)]
    public void StraznicyTalk3(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(WiezienieConsts.Cutscenes.StraznicyTalk2);
    }

    [Verb(AdventureVerb.Use, AdventureState.NPCStraznicyZadanieSczepienie2)]
    public void StraznicyTalk4(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(WiezienieConsts.Cutscenes.Straznik2Talk2);
    }

    [Verb(AdventureVerb.Use, AdventureState.NPCStraznicyZadanieSczepienie3)]
    public void StraznicyTalk5(VerbEventArgs args)
    {
        // In the last stage the reply depends on whether the E2_PieniadzeTask task is active: if
        // it is, StraznicyTalk4 plays; otherwise StraznicyTalk3 plays.
        if (ManagerScript.IsTaskActive(AdventureItemType.E2_PieniadzeTask))
        {
            CutsceneScript.PlayCutsceneOnce(WiezienieConsts.Cutscenes.StraznicyTalk4);
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(WiezienieConsts.Cutscenes.StraznicyTalk3);
        }
    }

    /// <summary>
    /// Registered for every state, but plays KretesNoCanDo only while IsActive is true; otherwise
    /// using an item on this guard does nothing.
    /// </summary>
    [Verb(AdventureVerb.UseWith, AdventureState.Any)]
    public void UseWith1(VerbEventArgs args)
    {
        if (IsActive)
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
        }
    }

    [Verb(AdventureVerb.Use, AdventureState.NPCTalk1Finished)]
    public void Ep3Talk1(VerbEventArgs args)
    {
        CutsceneManager.Instance.PlayCutsceneOnce(WiezienieConsts.Cutscenes.epizod3_straznicy_talk_1);
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemState1)]
    public void Ep5Talk(VerbEventArgs args)
    {
        // Once StartEpisode5 has moved the guard to ItemState1 from any state, Use always plays
        // the episode 5 talk.
        CutsceneManager.Instance.PlayCutsceneOnce(WiezienieConsts.Cutscenes.epizod5_straznicy_talk_1);
    }

    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        InitItem(location);
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        // Detaches before cleaning, the same leave sequence the other Wiezienie NPCs in these
        // files use.
        DetachObject();
        CleanObject();
    }

    private void InitItem(Location location)
    {
      // Runs on every entry whatever the state, placing the NPC at straznik1Start with 1050 as the
      // third InitNPC argument, then setting layer 23.
      InitNPC(WiezienieConsts.Objects.Straznik1Object, WiezienieConsts.Objects.straznik1Start,1050);
      SetLayer(23);
      // Searcher is configured after InitNPC on each entry, and Teleport(0) runs as the last step.
      Searcher.UseHeadController = true;
      Searcher.LookAtRange = 12f;
      Searcher.LookAtCenter = new UnityEngine.Vector3(-3f, 0f, -3f);
      Teleport(0);

    }
}
