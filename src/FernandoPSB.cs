/*
 * Runs one character at the location through its episode 2 and episode 3 states and picks a
 * dialogue or item-reaction cutscene for each Use or UseWith based on the current state. The state
 * changes come only from Trigger attributes on empty methods. Verb attributes tie each handler to
 * the state it answers in. In NPCTalk6Finished a collection quest runs: UseWith2 stores which
 * accepted item was offered, and UsunPlakat later removes that item and counts it. UsunPlakat
 * queues a closing cutscene once the count reaches IlePlakatowChceFernando. The count is saved
 * with the item, and EnterLocation and LeaveLocation build and tear down its scene object.
 */
using System;

/// <summary>
/// Postaďż˝ dostďż˝pna na Siedzibach
/// </summary>
[AdventureItemAttribute(AdventureItemType.FernandoPSB)]
public class FernandoPSB : FernandoBase
{
    #region Custom properties - Episode2
    /// <summary>
    /// Number of items UsunPlakat has removed so far. Write saves it after the base data, and the
    /// reader constructor reads it back from the same position.
    /// </summary>
    private int ilePlakatow = 0;

    /// <summary>
    /// Item type from the last UseWith2 call that matched plakaty. It is None until then, and
    /// UsunPlakat removes whatever it holds.
    /// </summary>
    private AdventureItemType aktualnyPlakat = AdventureItemType.None;
    #endregion

    #region object functions

    public FernandoPSB()
        : base(Location.PrzedSiedzibaBurmistrza, AdventureItemType.FernandoPSB)
    {
        ilePlakatow = 0;
    }

    public FernandoPSB(GameBinaryReader reader)
        : base(reader)
    {
        // This must be read after base(reader) has consumed the base fields, in the same order
        // Write uses. Otherwise every value after it would be misread.
        ilePlakatow = reader.ReadInt32();
    }

    /// <summary>
    /// The five item types that IsPlakat accepts. Only IlePlakatowChceFernando of them, four, must
    /// be handed over, so one can be left out.
    /// </summary>
    private static AdventureItemType[] plakaty = { AdventureItemType.Plakat, AdventureItemType.PlakatFarma, AdventureItemType.PlakatRynek, AdventureItemType.PlakatSerowy, AdventureItemType.PlakatWysypisko };

    /// <summary>
    /// UsunPlakat compares against this with ==, so the closing cutscene fires only on the call
    /// where the count equals it exactly.
    /// </summary>
    public static int IlePlakatowChceFernando = 4;

    /// <summary>
    /// Returns the array itself, so a caller writing into it changes what IsPlakat accepts.
    /// </summary>
    public static AdventureItemType[] Plakaty { get { return plakaty; } }

    private static bool IsPlakat(AdventureItemType itemType)
    {
        // A linear search over the five entries. -1 means the type is absent; for example,
        // Legitymacja gives false.
        return Array.IndexOf(plakaty, itemType) != -1;
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
        // Only the counter is added to the save. aktualnyPlakat is not written, so it starts as
        // None after a reload.
        writer.Write(ilePlakatow);
    }
    #endregion

    #region Episode 2

    /// <summary>
    /// Each Trigger reads as from-state, trigger, to-state. Verb_E2_LegitymacjaTask_Start reaches
    /// NPCTalk3Finished from NPCTalk1Finished whether or not Verb_FernandoTalk2 came first.
    /// Verb_E2_PieniadzeTask_Start does the same from NPCTalk3Finished or NPCTalk4Finished.
    /// Verb_E2_PieniadzeTask_Done reaches NPCTalk7Finished from NPCTalk5Finished or
    /// NPCTalk6Finished, so the poster task need not be done.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.NPCSpawned)]
    [Trigger(AdventureState.NPCSpawned, AdventureTrigger.Verb_E2_Okienko_3Task_Start, AdventureState.NPCTalk1Finished)]
    [Trigger(AdventureState.NPCTalk1Finished, AdventureTrigger.Verb_FernandoTalk2, AdventureState.NPCTalk2Finished)]
    [Trigger(AdventureState.NPCTalk1Finished, AdventureTrigger.Verb_E2_LegitymacjaTask_Start, AdventureState.NPCTalk3Finished)]
    [Trigger(AdventureState.NPCTalk2Finished, AdventureTrigger.Verb_E2_LegitymacjaTask_Start, AdventureState.NPCTalk3Finished)]
    //po fernando_talk_3 z przedmiotem
    [Trigger(AdventureState.NPCTalk3Finished, AdventureTrigger.Verb_FernandoTalk4, AdventureState.NPCTalk4Finished)]
    [Trigger(AdventureState.NPCTalk3Finished, AdventureTrigger.Verb_E2_PieniadzeTask_Start, AdventureState.NPCTalk5Finished)]
    [Trigger(AdventureState.NPCTalk4Finished, AdventureTrigger.Verb_E2_PieniadzeTask_Start, AdventureState.NPCTalk5Finished)]
    //po fernando_talk_4 z przedmiotem 
    [Trigger(AdventureState.NPCTalk5Finished, AdventureTrigger.Verb_E2_PlakatyTask_Start, AdventureState.NPCTalk6Finished)]
    [Trigger(AdventureState.NPCTalk6Finished, AdventureTrigger.Verb_E2_PlakatyTask_Done, AdventureState.NPCTalk7Finished)]
    [Trigger(AdventureState.NPCTalk5Finished, AdventureTrigger.Verb_E2_PieniadzeTask_Done, AdventureState.NPCTalk7Finished)]
    [Trigger(AdventureState.NPCTalk6Finished, AdventureTrigger.Verb_E2_PieniadzeTask_Done, AdventureState.NPCTalk7Finished)]
    public void Epsiode2Transitions(StateEventArgs args)
    {
    }

    [Verb(AdventureVerb.Use, AdventureState.NPCSpawned)]
    public void Talk1(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod2_fernando_talk_1);
    }

    [Verb(AdventureVerb.Use, AdventureState.NPCTalk1Finished)]
    public void Talk2(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod2_fernando_talk_2);
    }

    [Verb(AdventureVerb.Use, AdventureState.NPCTalk2Finished)]
    public void Talk3(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod2_fernando_talk_3);
    }

    [Verb(AdventureVerb.Use, AdventureState.NPCTalk3Finished)]
    public void Talk4(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod2_fernando_talk_4);
    }

    [Verb(AdventureVerb.Use, AdventureState.NPCTalk4Finished)]
    public void Talk5(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod2_fernando_talk_1);
    }

    [Verb(AdventureVerb.UseWith, AdventureState.NPCTalk3Finished)]
    [Verb(AdventureVerb.UseWith, AdventureState.NPCTalk4Finished)]
    public void UseWith1(VerbEventArgs args)
    {
        // In NPCTalk3Finished and NPCTalk4Finished, only Legitymacja gets its own reaction. Every
        // other item falls to the generic useItem_1 cutscene.
        if (args.UseWith.Item == AdventureItemType.Legitymacja)
        {
            CutsceneScript.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod2_fernando_useLegitymacja_1);
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod2_fernando_useItem_1);
        }
    }

    [Verb(AdventureVerb.Use, AdventureState.NPCTalk5Finished)]
    public void Talk6(VerbEventArgs args)
    {
        // Chooses by whether ManagerScript reports Verb_FernandoTalk4 as enabled: not enabled
        // plays talk_4, enabled plays talk_5.
        if (!ManagerScript.TriggerEnabled(AdventureTrigger.Verb_FernandoTalk4))
        {
            CutsceneScript.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod2_fernando_talk_4);
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod2_fernando_talk_5);
        }
    }

    [Verb(AdventureVerb.Use, AdventureState.NPCTalk6Finished)]
    public void Talk7(VerbEventArgs args)
    {
        // Same test as Talk6, but the enabled branch plays talk_1 instead of talk_5.
        if (!ManagerScript.TriggerEnabled(AdventureTrigger.Verb_FernandoTalk4))
        {
            CutsceneScript.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod2_fernando_talk_4);
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod2_fernando_talk_1);
        }
    }

    public void UsunPlakat()
    {
        // Removes the item stored by the last UseWith2 call, so UseWith2 must run first. If it
        // never ran, None is passed.
        ManagerScript.RemoveItemUI(aktualnyPlakat);
        ilePlakatow++;

        // The exact match makes the closing cutscene fire once. With 4 required, counts 1 to 3 do
        // nothing, the call that goes from 3 to 4 queues it, and a fifth call reaches 5 and queues
        // nothing.
        if (ilePlakatow == IlePlakatowChceFernando)
        {
            // The lock is set first, and then the closing cutscene is queued instead of played
            // through PlayCutsceneOnce.
            CutsceneScript.GlobalBreakLock = true;
            CutsceneScript.QueueCutscene(PSBConsts.Cutscenes.epizod2_fernando_talk_6_plakatFinished);
        }
    }
    [Verb(AdventureVerb.UseWith, AdventureState.NPCTalk6Finished)]
    public void UseWith2(VerbEventArgs args)
    {
        // Legitymacja is checked before IsPlakat, so it keeps its own reaction here too. A
        // matching quest item is only stored at this point, not removed or counted.
        if (args.UseWith.Item == AdventureItemType.Legitymacja)
        {
            CutsceneScript.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod2_fernando_useLegitymacja_1);
        }
        else if (IsPlakat(args.UseWith.Item))
        {
            // Kept for UsunPlakat. Offering a second accepted item before UsunPlakat runs
            // overwrites the first.
            aktualnyPlakat = args.UseWith.Item;
            CutsceneScript.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod2_fernando_usePlakat_1);
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod2_fernando_useItem_1);
        }
    }

    [Verb(AdventureVerb.Use, AdventureState.NPCTalk7Finished)]
    public void Talk8(VerbEventArgs args)
    {
        // The reverse of Talk6's test: enabled plays talk_1. When not enabled, talk_4 plays only
        // while E2_LegitymacjaTask is active, and otherwise nothing plays.
        if (ManagerScript.TriggerEnabled(AdventureTrigger.Verb_FernandoTalk4))
        {
            CutsceneScript.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod2_fernando_talk_1);
        }
        else
        {
            if (ManagerScript.IsTaskActive(AdventureItemType.E2_LegitymacjaTask))
            {
                CutsceneScript.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod2_fernando_talk_4);
            }
        }
    }
    [Verb(AdventureVerb.UseWith, AdventureState.NPCTalk7Finished)]
    public void UseWith3(VerbEventArgs args)
    {
        if (args.UseWith.Item == AdventureItemType.Legitymacja)
        {
            CutsceneScript.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod2_fernando_useLegitymacja_1);
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod2_fernando_useItem_1);
        }
    }
    #endregion

    #region Episode 3
    /// <summary>
    /// The episode 3 start leads to NPCTalk8Finished from NPCTalk7Finished, or from
    /// ItemNotSpawnedYet if the character never spawned in episode 2.
    /// Verb_E3_SpotkacRuchuOporuTask_Start then moves it to NPCFinished, a state no Verb handler
    /// here covers.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.NPCTalk8Finished)]
    [Trigger(AdventureState.NPCTalk7Finished, AdventureTrigger.StartEpisode3, AdventureState.NPCTalk8Finished)]
    [Trigger(AdventureState.NPCTalk8Finished, AdventureTrigger.Verb_E3_SpotkacRuchuOporuTask_Start, AdventureState.NPCFinished)]
    public void Ep3Transitions(StateEventArgs args)
    {

    }

    [Verb(AdventureVerb.Use, AdventureState.NPCTalk8Finished)]
    public void Talk9(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod3_fernando_talk_1);
    }

    [Verb(AdventureVerb.UseWith, AdventureState.NPCTalk8Finished)]
    public void UseWith4(VerbEventArgs args)
    {
        // Only AparatSiedziba gets a specific reaction. Any other item plays the shared
        // KretesNoCanDo cutscene.
        if (args.UseWith.Item == AdventureItemType.AparatSiedziba)
        {
            CutsceneScript.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod3_fernando_useAparat_1);
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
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
        // Runs on every leave, whatever the state, detaching first and then cleaning.
        DetachObject();
        CleanObject();
    }

    private void InitItem(Location location)
    {
        // The IsActive check means nothing is placed in the scene while the base reports the item
        // inactive.
        if (IsActive)
        {
            InitNPC(PSBConsts.Objects.FernandoObject, PSBConsts.Objects.fernandoStart, 1040);
            // Layer 23 differs from the layers the other characters here use (22, 24 and 25).
            SetLayer(23);
        }
    }
    #endregion
}
