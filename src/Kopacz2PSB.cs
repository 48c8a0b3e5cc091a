/*
 * Runs a second digger on the same Trigger table as Kopacz1PSB, so both take the same states on
 * the same triggers. In episode 2 it answers Use with one cutscene and refuses every item. In
 * episode 3 Use follows the talk states, and reaching NPCTalk3Finished disables it on the scene
 * and stops InitItem from building it or starting its loop sound on later entries.
 */

/// <summary>
/// Drugi kopacz na PSB
/// </summary>
[AdventureItemAttribute(AdventureItemType.Kopacz2)]
public class Kopacz2PSB : KopaczObserwujacyBase
{
    #region object functions

    public Kopacz2PSB()
        : base(Location.PrzedSiedzibaBurmistrza, AdventureItemType.Kopacz2)
    {
    }

    public Kopacz2PSB(GameBinaryReader reader)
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
    /// Episode 2 only spawns the character, and the state stays NPCSpawned until episode 3 starts.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.NPCSpawned)]
    public void Epsiode2(StateEventArgs args) { }

    [Verb(AdventureVerb.Use, AdventureState.NPCSpawned)]
    public void PerformUse(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod2_kopacz2_talk_1);
    }

    [Verb(AdventureVerb.UseWith, AdventureState.NPCSpawned)]
    public void PerformUseWith(VerbEventArgs args)
    {
        // Every item is refused the same way, and the item offered is not inspected.
        CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
    }
    #endregion

    #region Episode 3
    /// <summary>
    /// Both NPCSpawned and ItemNotSpawnedYet lead to NPCTalk1Finished at the episode 3 start.
    /// Verb_SprejUse then ends the chain from either talk state.
    /// </summary>
    [Trigger(AdventureState.NPCSpawned, AdventureTrigger.StartEpisode3, AdventureState.NPCTalk1Finished)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.NPCTalk1Finished)]
    [Trigger(AdventureState.NPCTalk1Finished, AdventureTrigger.Verb_KopaczeEp3_Gadka1, AdventureState.NPCTalk2Finished)]
    [Trigger(AdventureState.NPCTalk1Finished, AdventureTrigger.Verb_SprejUse, AdventureState.NPCTalk3Finished)]
    [Trigger(AdventureState.NPCTalk2Finished, AdventureTrigger.Verb_SprejUse, AdventureState.NPCTalk3Finished)]
    public void Ep3Transitions(StateEventArgs args)
    {

    }

    [Verb(AdventureVerb.Use, AdventureState.NPCTalk1Finished)]
    public void Talk2(VerbEventArgs args)
    {
        CutsceneManager.Instance.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod3_kopacz2_talk_1);
    }

    [Verb(AdventureVerb.Use, AdventureState.NPCTalk2Finished)]
    public void Talk3(VerbEventArgs args)
    {
        CutsceneManager.Instance.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod3_kopacz2_talk_2);
    }

    [State(AdventureState.NPCTalk3Finished, StateMode.Enter)]
    public void EkipaZnika(StateEventArgs args)
    {
        // Disables the item only if the player is on this scene when the state is entered.
        // Elsewhere, InitItem's state check handles the next entry.
        if (AdventureManager.Instance.CurrentLocation == ItemLocation)
        {
            EnableItem(false);
        }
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
        if (CurrentState != AdventureState.NPCTalk3Finished)
        {
            // The loop sound starts on each entry, before InitNPC, and only in states other than
            // NPCTalk3Finished.
            SoundSystem.Instance.PlayEvent(SoundSystemEvents.PSBSpeech.PSB.snd_psbur_wiertlo_loop);

            // Called with two arguments, whereas Kopacz1PSB passes false as a third.
            InitNPC(PSBConsts.Objects.Kopacz2, PSBConsts.Objects.kopacz_obs_start);

            // Scaled by 2.5 on all axes and placed on layer 22, the same as Kopacz1PSB.
            NPCObject.transform.localScale = new UnityEngine.Vector3(2.5f, 2.5f, 2.5f);
            SetLayer(22);
        }
    }
    #endregion
}
