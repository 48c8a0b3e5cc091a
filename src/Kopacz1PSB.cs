/*
 * Runs a digger who appears at the location from episode 2 and withdraws once Verb_SprejUse fires
 * in episode 3. Its Trigger table moves it through talk states, and Use plays the cutscene for the
 * current state. Entering NPCTalk3Finished disables it if the player is on the scene, and InitItem
 * keeps it from being built on later visits.
 */

/// <summary>
/// Pierwszy kopacz na PSB
/// </summary>
[AdventureItemAttribute(AdventureItemType.Kopacz1)]
public class Kopacz1PSB : KopaczPracujacyBase
{
    #region object functions

    public Kopacz1PSB()
        : base(Location.PrzedSiedzibaBurmistrza, AdventureItemType.Kopacz1)
    {
    }

    public Kopacz1PSB(GameBinaryReader reader)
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
    /// Episode 2 only spawns the character. No talk state moves forward until episode 3 starts.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.NPCSpawned)]
    public void Epsiode2(StateEventArgs args) { }
    #endregion

    #region Episode 3
    [Verb(AdventureVerb.Use, AdventureState.NPCSpawned)]
    public void Talk1(VerbEventArgs args)
    {
        CutsceneManager.Instance.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod2_kopacz2_talk_2);
    }

    /// <summary>
    /// Verb_SprejUse ends the chain from either NPCTalk1Finished or NPCTalk2Finished, so the second
    /// talk can be skipped. Kopacz2PSB declares the same table.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.NPCTalk1Finished)]
    [Trigger(AdventureState.NPCSpawned, AdventureTrigger.StartEpisode3, AdventureState.NPCTalk1Finished)]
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
        // The location check makes EnableItem run only while this character's scene is loaded.
        // Anywhere else, the state check in InitItem keeps it from appearing on the next visit.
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
        // Every state except NPCTalk3Finished builds the character on entry, because no IsActive
        // check is made.
        if (CurrentState != AdventureState.NPCTalk3Finished)
        {
            InitNPC(PSBConsts.Objects.Kopacz1, PSBConsts.Objects.kopacz_pra_start, false);

            // Scaled by 2.5 on all three axes once InitNPC has run, then placed on layer 22, the
            // same layer as Kopacz2PSB.
            NPCObject.transform.localScale = new UnityEngine.Vector3(2.5f, 2.5f, 2.5f);
            SetLayer(22);
        }
    }
    #endregion
}
