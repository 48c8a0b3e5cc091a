/*
 * Moves a character through a straight chain of talk states in episode 2. Each step is taken by a
 * trigger raised elsewhere in the story, and Use plays the talk cutscene that matches the current
 * state. Any item used on it is refused. At the episode 3 start, an instance that never spawned
 * goes straight to NPCFinished. The scene object is built only while IsActive holds.
 */

/// <summary>
/// Postaďż˝ pokazuje siďż˝ na Siedzibach
/// </summary>
[AdventureItemAttribute(AdventureItemType.LucindaPSB)]
public class LucindaPSB : LucindaBase
{
    #region object functions

    public LucindaPSB()
        : base(Location.PrzedSiedzibaBurmistrza, AdventureItemType.LucindaPSB)
    {
    }

    public LucindaPSB(GameBinaryReader reader)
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
    /// The chain has no branches: each state has exactly one way onward, and
    /// Verb_E2_FormularzKitTask_Done closes it at NPCFinished. The first step uses
    /// Verb_StraznikTalk1, the same trigger StraznikPSB uses for its first step.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.NPCSpawned)]
    [Trigger(AdventureState.NPCSpawned, AdventureTrigger.Verb_StraznikTalk1, AdventureState.NPCTalk1Finished)]
    [Trigger(AdventureState.NPCTalk1Finished, AdventureTrigger.Verb_E2_Okienko_3Task_Start, AdventureState.NPCTalk2Finished)]
    [Trigger(AdventureState.NPCTalk2Finished, AdventureTrigger.Verb_RynekLucindaDostalaBuraka, AdventureState.NPCTalk3Finished)]
    [Trigger(AdventureState.NPCTalk3Finished, AdventureTrigger.Verb_FormularzDostalem, AdventureState.NPCTalk4Finished)]
    [Trigger(AdventureState.NPCTalk4Finished, AdventureTrigger.Verb_E2_FormularzKitTask_Done, AdventureState.NPCFinished)]
    public void Epsiode2(StateEventArgs args) { }

    /// <summary>
    /// Listed for all five episode 2 states so every item gets the same refusal. NPCFinished has
    /// neither a Use nor a UseWith handler here.
    /// </summary>
    [Verb(AdventureVerb.UseWith, AdventureState.NPCSpawned)]
    [Verb(AdventureVerb.UseWith, AdventureState.NPCTalk1Finished)]
    [Verb(AdventureVerb.UseWith, AdventureState.NPCTalk2Finished)]
    [Verb(AdventureVerb.UseWith, AdventureState.NPCTalk3Finished)]
    [Verb(AdventureVerb.UseWith, AdventureState.NPCTalk4Finished)]
    public void UseNoCanDo(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
    }

    /// <summary>
    /// Talk1 to Talk5 map states to cutscenes one to one. For example, NPCSpawned plays talk_1 and
    /// NPCTalk4Finished plays talk_5.
    /// </summary>
    [Verb(AdventureVerb.Use, AdventureState.NPCSpawned)]
    public void Talk1(VerbEventArgs args)
    {
        CutsceneManager.Instance.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod2_lucinda_talk_1);
    }

    [Verb(AdventureVerb.Use, AdventureState.NPCTalk1Finished)]
    public void Talk2(VerbEventArgs args)
    {
        CutsceneManager.Instance.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod2_lucinda_talk_2);
    }

    [Verb(AdventureVerb.Use, AdventureState.NPCTalk2Finished)]
    public void Talk3(VerbEventArgs args)
    {
        CutsceneManager.Instance.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod2_lucinda_talk_3);
    }

    [Verb(AdventureVerb.Use, AdventureState.NPCTalk3Finished)]
    public void Talk4(VerbEventArgs args)
    {
        CutsceneManager.Instance.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod2_lucinda_talk_4);
    }

    [Verb(AdventureVerb.Use, AdventureState.NPCTalk4Finished)]
    public void Talk5(VerbEventArgs args)
    {
        CutsceneManager.Instance.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod2_lucinda_talk_5);
    }
    #endregion

    #region Episode 3
    /// <summary>
    /// The only transition starts from ItemNotSpawnedYet. An instance still in an episode 2 talk
    /// state has no transition declared here for the episode 3 start.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.NPCFinished)]
    public void Epsiode3(StateEventArgs args) { }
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
        // Builds the object only while IsActive holds, then places it on layer 25.
        if (IsActive)
        {
            InitNPC(PSBConsts.Objects.LucindaObject, PSBConsts.Objects.lucinda_start);

            SetLayer(25);
        }
    }
    #endregion
}
