/*
 * Declares Alfredo as an NPC item in the RuchOporu location and drives his dialogue mostly through
 * attributes. The Trigger attributes on the empty Epsiode2 method list the allowed state changes:
 * StartEpisode3 spawns him, and the Verb_ROAlfredoFernandoTalk triggers move him through the talk
 * states. The Verb attributes bind Use in each talk state to a cutscene. EnterLocation and
 * LeaveLocation build and tear down his scene object.
 */
using System;
using UnityEngine;

/// <summary>
/// NPC 
/// </summary>
[AdventureItem(AdventureItemType.AlfredoRO)]
public class AlfredoRO : AlfredoBase
{
    /// <summary>
    /// New-game constructor that fixes the location and item type for the base.
    /// </summary>
    public AlfredoRO() : base(Location.RuchOporu, AdventureItemType.AlfredoRO) { }
    /// <summary>
    /// Load constructor. No fields are declared here, so Write only defers to the base. Any field
    /// added later must be written in Write and read here in the same order.
    /// </summary>
    public AlfredoRO(GameBinaryReader reader) : base(reader) { }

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
    /// In RO_AlfredoFernandoTalk2, Use plays the talk_2 cutscene. No Verb here binds Use to
    /// RO_AlfredoFernandoTalk4, so that state has no Use handler in this class.
    /// </summary>
    [Verb(AdventureVerb.Use, AdventureState.RO_AlfredoFernandoTalk2)]
    public void AlfredoFernandoTalk2(VerbEventArgs args) { CutsceneScript.PlayCutsceneOnce(RuchOporuConsts.Cutscenes.epizod2_alfredofernando_talk_2); }

    [Verb(AdventureVerb.Use, AdventureState.RO_AlfredoFernandoTalk3)]
    public void AlfredoFernandoTalk3(VerbEventArgs args) { CutsceneScript.PlayCutsceneOnce(RuchOporuConsts.Cutscenes.epizod2_alfredofernando_talk_3); }
   
    /// <summary>
    /// Despite its name, this handler is bound to state RO_AlfredoFernandoTalk5. It plays only
    /// while ROMaszyna4Pom is in RO_Maszyna4PomActive; otherwise Use does nothing.
    /// </summary>
    [Verb(AdventureVerb.Use, AdventureState.RO_AlfredoFernandoTalk5)]
    public void AlfredoFernandoTalk4(VerbEventArgs args) { 
        if (ManagerScript.CheckItemState(AdventureItemType.ROMaszyna4Pom, AdventureState.RO_Maszyna4PomActive))
            CutsceneScript.PlayCutsceneOnce(RuchOporuConsts.Cutscenes.epizod2_alfredo_talk_1); 
    }
    
    #endregion

    #region Location handling
    /// <summary>
    /// |Location|Optional argument|
    /// </summary>
    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        // Runs on every location entry, because location is not compared with ItemLocation.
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
        // Places Alfredo's object at alfredoStart and ties him to the Pomieszczenie_5 walker path.
        InitNPC(RuchOporuConsts.Objects.Alfredo, RuchOporuConsts.Objects.alfredoStart,-1);
        UpdateSettings(RuchOporuConsts.Paths.Pomieszczenie_5);

        // Once Verb_E3_RuchOporuPojmany is enabled, the NPC is still initialised but his object is
        // hidden. The return skips the reactivation below.
        if (ManagerScript.TriggerEnabled(AdventureTrigger.Verb_E3_RuchOporuPojmany))
        {
            ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Alfredo].SetActiveRecursively(false);
            return;
        }
        // Visibility is set explicitly on both branches, so on each entry it follows the trigger
        // rather than any earlier state.
        ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Alfredo].SetActiveRecursively(true);

    }
    #endregion	
}
