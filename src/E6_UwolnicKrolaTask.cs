/*
 * Story task that, besides the usual start and done transitions, keeps three integer counters that
 * persist in the save, each paired with a Check property that is true at exactly 5. The counters
 * start at zero for a new task, are read from the save stream in the reader constructor, and are
 * written in the same order by Write. A long list of self-transitions on TaskInProgress lets many
 * item and scene triggers fire while the task runs without changing its state, each one passing
 * through _EnterTaskInProgress.
 */
using UnityEngine;
using System.Linq;

[AdventureItem(AdventureItemType.E6_UwolnicKrolaTask)]
public class E6_UwolnicKrolaTask : AdventureTask
{
    /// <summary>
    /// Raw counters behind the TriggerX and TriggerXCheck pairs. Apart from loading, the class
    /// itself never changes them, so their values come through the public setters.
    /// </summary>
    protected int triggerXavier = 0;
    protected int triggerKrol = 0;
    protected int triggerPrzejscie = 0;

    public E6_UwolnicKrolaTask()
        : base(SoundSystemEvents.TasksSpeech.Tasks.task_35, 3, AdventureItemType.E6_UwolnicKrolaTask)
    {

    }

    /// <summary>
    /// Reads the three counters right after the base state, in the order Write emits them.
    /// Reordering either side would load existing save values into the wrong counters.
    /// </summary>
    public E6_UwolnicKrolaTask(GameBinaryReader reader)
        : base(reader)
    {
        TriggerXavier = reader.ReadInt32();
        TriggerKrol = reader.ReadInt32();
        TriggerPrzejscie = reader.ReadInt32();
    }

    /// <summary>
    /// This is equality, not a threshold: 4 gives false, 5 gives true, and 6 gives false again, so
    /// stepping the counter past 5 loses the check.
    /// </summary>
    public bool TriggerXavierCheck
    {
        get
        {
            return triggerXavier == 5;
        }
    }

    public int TriggerXavier
    {
        get
        {
            return triggerXavier;
        }
        set
        {
            triggerXavier = value;
        }
    }

    public bool TriggerKrolCheck
    {
        get
        {
            return triggerKrol == 5;
        }
    }

    public int TriggerKrol
    {
        get
        {
            return triggerKrol;
        }
        set
        {
            triggerKrol = value;
        }
    }

    public bool TriggerPrzejscieCheck
    {
        get
        {
            return triggerPrzejscie == 5;
        }
    }

    public int TriggerPrzejscie
    {
        get
        {
            return triggerPrzejscie;
        }
        set
        {
            triggerPrzejscie = value;
        }
    }

    /// <summary>
    /// Writes the base state first, then Xavier, Krol and Przejscie, the order the reader
    /// constructor expects.
    /// </summary>
    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
        writer.Write(TriggerXavier);
        writer.Write(TriggerKrol);
        writer.Write(TriggerPrzejscie);
    }

    /// <summary>
    /// Each self-transition below leaves the state at TaskInProgress, so firing one only runs this
    /// handler.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.Verb_E6_UwolnicKrolaTask_Start, AdventureState.TaskInProgress)]
    [Trigger(AdventureState.TaskInProgress, AdventureTrigger.Verb_E6_UwolnicKrolaTask_Done, AdventureState.TaskFinished)]
    //triggery dla opcjonalnych tasków
    [Trigger(AdventureState.TaskInProgress, AdventureTrigger.Verb_KaczaUse, AdventureState.TaskInProgress)]
    [Trigger(AdventureState.TaskInProgress, AdventureTrigger.Verb_PlasterUse, AdventureState.TaskInProgress)]
    [Trigger(AdventureState.TaskInProgress, AdventureTrigger.Verb_KaczkaPlasterMix, AdventureState.TaskInProgress)]
    [Trigger(AdventureState.TaskInProgress, AdventureTrigger.Verb_KaczkaPompowanie, AdventureState.TaskInProgress)]
    [Trigger(AdventureState.TaskInProgress, AdventureTrigger.Verb_NozyczkiUse, AdventureState.TaskInProgress)]
    [Trigger(AdventureState.TaskInProgress, AdventureTrigger.Verb_MotylekTake, AdventureState.TaskInProgress)]
    [Trigger(AdventureState.TaskInProgress, AdventureTrigger.Verb_KrolKretowZjechal, AdventureState.TaskInProgress)]
    [Trigger(AdventureState.TaskInProgress, AdventureTrigger.Verb_KrolKretowUwolniony, AdventureState.TaskInProgress)]
    [Trigger(AdventureState.TaskInProgress, AdventureTrigger.Verb_KrolKretowZKaczka, AdventureState.TaskInProgress)]
    [Trigger(AdventureState.TaskInProgress, AdventureTrigger.Verb_KrolPlywa, AdventureState.TaskInProgress)]
    [Trigger(AdventureState.TaskInProgress, AdventureTrigger.Verb_MotylekRuraFix, AdventureState.TaskInProgress)]
    [Trigger(AdventureState.TaskInProgress, AdventureTrigger.Verb_MalyZbiornikPelny, AdventureState.TaskInProgress)]
    [Trigger(AdventureState.TaskInProgress, AdventureTrigger.Verb_ZaworDolnyUse, AdventureState.TaskInProgress)]
    [Trigger(AdventureState.TaskInProgress, AdventureTrigger.Verb_ZbiornikMotylek, AdventureState.TaskInProgress)]
    public void AvailableTrasitions(StateEventArgs args)
    {
        _EnterTaskInProgress(args);
    }

    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        // Drops the manager and cutscene script references when leaving any location.
        ManagerScript = null;
        CutsceneScript = null;
    }
}
