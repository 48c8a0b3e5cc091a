/*
 * Runs a guard who is built on every entry to the location regardless of state. In episode 2 its
 * Trigger table offers two routes to NPCTalk2Finished, Use plays the cutscene for the current
 * state, and Glejt gets its own reaction while other items get a generic one. At the episode 3
 * start it moves to NPCTalk5Finished, where it has one talk and refuses every item.
 */
using UnityEngine;

/// <summary>
/// Postaďż˝ znajduje siďż˝ na Siedzibach
/// </summary>
[AdventureItemAttribute(AdventureItemType.Straznik1PSB)]
public class StraznikPSB : StraznikBase
{
    #region object functions

    public StraznikPSB()
        : base(Location.PrzedSiedzibaBurmistrza, AdventureItemType.Straznik1PSB)
    {
    }

    public StraznikPSB(GameBinaryReader reader)
        : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }
    #endregion

    #region Episode 2


    /// <summary>
    /// NPCSpawned reaches NPCTalk2Finished in one of two ways. It either goes through
    /// NPCStraznik1Talk1Finished on Verb_StraznikTalk1, or skips it if Verb_E2_Okienko_3Task_Start
    /// arrives first.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.NPCSpawned)]
    [Trigger(AdventureState.NPCSpawned, AdventureTrigger.Verb_StraznikTalk1, AdventureState.NPCStraznik1Talk1Finished)]
    [Trigger(AdventureState.NPCStraznik1Talk1Finished, AdventureTrigger.Verb_E2_Okienko_3Task_Start, AdventureState.NPCTalk2Finished)]
    [Trigger(AdventureState.NPCSpawned, AdventureTrigger.Verb_E2_Okienko_3Task_Start, AdventureState.NPCTalk2Finished)]
    public void Epsiode2(StateEventArgs args) { }

    [Verb(AdventureVerb.Use, AdventureState.NPCSpawned)]
    public void Talk1(VerbEventArgs args)
    {
        CutsceneManager.Instance.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod2_straznik1_talk_1);
    }

    /// <summary>
    /// While in NPCStraznik1Talk1Finished, every Use replays talk_2 until
    /// Verb_E2_Okienko_3Task_Start moves the state on.
    /// </summary>
    [Verb(AdventureVerb.Use, AdventureState.NPCStraznik1Talk1Finished)]
    public void Talk2Loop(VerbEventArgs args)
    {
        CutsceneManager.Instance.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod2_straznik1_talk_2);
    }

    [Verb(AdventureVerb.Use, AdventureState.NPCTalk2Finished)]
    public void Talk3(VerbEventArgs args)
    {
        CutsceneManager.Instance.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod2_straznik1_talk_3);
    }

    [Verb(AdventureVerb.UseWith, AdventureState.NPCSpawned)]
    [Verb(AdventureVerb.UseWith, AdventureState.NPCStraznik1Talk1Finished)]
    [Verb(AdventureVerb.UseWith, AdventureState.NPCTalk2Finished)]
    public void UseWith1(VerbEventArgs args)
    {
        // Glejt gets its own cutscene in all three episode 2 states. Every other item gets
        // useItem_1.
        if (args.UseWith.Item == AdventureItemType.Glejt)
        {
            CutsceneManager.Instance.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod2_straznik1_useGlejt_1);
        }
        else
        {
            CutsceneManager.Instance.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod2_straznik1_useItem_1);
        }
    }
    #endregion

    #region Episode 3
    /// <summary>
    /// The episode 3 start reaches NPCTalk5Finished only from ItemNotSpawnedYet or
    /// NPCTalk2Finished.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.NPCTalk5Finished)]
    [Trigger(AdventureState.NPCTalk2Finished, AdventureTrigger.StartEpisode3, AdventureState.NPCTalk5Finished)]
    public void Epsiode3(StateEventArgs args) { }


    [Verb(AdventureVerb.Use, AdventureState.NPCTalk5Finished)]
    public void TalkEp3(VerbEventArgs args)
    {
        CutsceneManager.Instance.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod3_straznik1_talk_1);
    }

    [Verb(AdventureVerb.UseWith, AdventureState.NPCTalk5Finished)]
    public void UseWith2(VerbEventArgs args)
    {
        // Every item is refused in episode 3.
        CutsceneManager.Instance.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
    }

    #endregion

    #region Common/Adventure Item functions
    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        InitItem(location);
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();
    }

    private void InitItem(Location location)
    {
        // There is no state or IsActive check, so this runs on every entry. It creates the object,
        // sets layer 24 and then calls Teleport(0).
        InitNPC(PSBConsts.Objects.StraznikObject, PSBConsts.Objects.straznik_start, 1050);
        SetLayer(24);
        Teleport(0);
    }
    #endregion

}
