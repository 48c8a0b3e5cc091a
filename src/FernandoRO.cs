/*
 * Declares Fernando as an NPC item in the RuchOporu location, with the same state table as
 * Alfredo. StartEpisode3 spawns him, and the Verb_ROAlfredoFernandoTalk triggers advance the
 * shared talk states. Use in each talk state plays a cutscene. Unlike Alfredo, the
 * RO_AlfredoFernandoTalk5 handler plays Fernando's own line with no condition. Entering a location
 * initialises his object, and leaving one detaches it and cleans it up.
 */
using System;
using UnityEngine;

/// <summary>
/// NPC 
/// </summary>
[AdventureItem(AdventureItemType.FernandoRO)]
public class FernandoRO : FernandoBase
{
    public FernandoRO() : base(Location.RuchOporu, AdventureItemType.FernandoRO) { }
    /// <summary>
    /// Load constructor. Write adds nothing beyond the base, so both stay symmetric only while this
    /// class declares no fields.
    /// </summary>
    public FernandoRO(GameBinaryReader reader) : base(reader) { }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }


    #region Transitions
    /// <summary>
    /// |State|Trigger|Target state|Optional cutscene|
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.NPCSpawned)]
    [Trigger(AdventureState.NPCSpawned, AdventureTrigger.Verb_ROAlfredoFernandoTalk2, AdventureState.RO_AlfredoFernandoTalk2)]
    [Trigger(AdventureState.RO_AlfredoFernandoTalk2, AdventureTrigger.Verb_ROAlfredoFernandoTalk3, AdventureState.RO_AlfredoFernandoTalk3)]
    [Trigger(AdventureState.RO_AlfredoFernandoTalk2, AdventureTrigger.Verb_ROAlfredoFernandoTalk4, AdventureState.RO_AlfredoFernandoTalk4)]
    [Trigger(AdventureState.RO_AlfredoFernandoTalk3, AdventureTrigger.Verb_ROAlfredoFernandoTalk4, AdventureState.RO_AlfredoFernandoTalk4)]
    [Trigger(AdventureState.RO_AlfredoFernandoTalk4, AdventureTrigger.Verb_ROAlfredoFernandoTalk5, AdventureState.RO_AlfredoFernandoTalk5)]
    public void Epsiode2(StateEventArgs args)
    {


    }
    #endregion


    #region Verbs
    /// <summary>
    /// |State|Optional argument|Optional cutscene|Action|
    /// </summary> 
    [Verb(AdventureVerb.Use, AdventureState.NPCSpawned)]
    public void AlfredoFernandoTalk1(VerbEventArgs args) { }

    /// <summary>
    /// Plays the same talk_2 cutscene as Alfredo's handler for this state.
    /// </summary>
    [Verb(AdventureVerb.Use, AdventureState.RO_AlfredoFernandoTalk2)]
    public void AlfredoFernandoTalk2(VerbEventArgs args) { CutsceneScript.PlayCutsceneOnce(RuchOporuConsts.Cutscenes.epizod2_alfredofernando_talk_2); }

    [Verb(AdventureVerb.Use, AdventureState.RO_AlfredoFernandoTalk3)]
    public void AlfredoFernandoTalk3(VerbEventArgs args) { CutsceneScript.PlayCutsceneOnce(RuchOporuConsts.Cutscenes.epizod2_alfredofernando_talk_3); }

    /// <summary>
    /// Bound to RO_AlfredoFernandoTalk5 despite the Talk4 name. This runs on every Use in that
    /// state, with no item-state check.
    /// </summary>
    [Verb(AdventureVerb.Use, AdventureState.RO_AlfredoFernandoTalk5)]
    public void AlfredoFernandoTalk4(VerbEventArgs args) { CutsceneScript.PlayCutsceneOnce(RuchOporuConsts.Cutscenes.epizod2_fernando_talk_1);}
    
    #endregion

    #region Location handling
    /// <summary>
    /// |Location|Optional argument|
    /// </summary>
    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        // Runs on entry to any location, without checking ItemLocation.
        InitItem(location);
    }
    /// <summary>
    /// |Location|Optional argument|
    /// </summary>
    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();      
    }
    #endregion



    #region Item Logic
    private void InitItem(Location location)
    {        
        // Places Fernando at fernandoStart on the Pomieszczenie_5 path. The third argument differs
        // from Alfredo's -1.
        InitNPC(RuchOporuConsts.Objects.Fernando, RuchOporuConsts.Objects.fernandoStart, 1040);
        UpdateSettings(RuchOporuConsts.Paths.Pomieszczenie_5);
        // After Verb_E3_RuchOporuPojmany, the object is hidden and the early return keeps it
        // hidden.
        if (ManagerScript.TriggerEnabled(AdventureTrigger.Verb_E3_RuchOporuPojmany))
        {
            ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Fernando].SetActiveRecursively(false);
            return;
        }
        // Otherwise it is shown, so visibility always matches the trigger on every entry.
        ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Fernando].SetActiveRecursively(true); 
       
    }
    #endregion	
}
