/*
 * Story task with start and done transitions plus three counters that persist in the save, each
 * exposed through a Check property. The first two checks are true at exactly 5 and the third at
 * exactly 6. The third counter also has incTriggerKostium to step it by one, and the reader
 * constructor and Write handle all three in the same order after the base state.
 */
using UnityEngine;
using System.Linq;

[AdventureItem(AdventureItemType.E6_ZdemaskowacBurmistrzaTask)]
public class E6_ZdemaskowacBurmistrzaTask : AdventureTask
{
    protected int triggerBurmistrz = 0;
    protected int triggerSzczury = 0;
    protected int triggerKostium = 0;
    public E6_ZdemaskowacBurmistrzaTask()
        : base(SoundSystemEvents.TasksSpeech.Tasks.task_36, 3, AdventureItemType.E6_ZdemaskowacBurmistrzaTask)
    {

    }

    /// <summary>
    /// The order must match Write: Burmistrz, Szczury, then Kostium, after the base fields.
    /// </summary>
    public E6_ZdemaskowacBurmistrzaTask(GameBinaryReader reader)
        : base(reader)
    {
        TriggerBurmistrz = reader.ReadInt32();
        TriggerSzczury = reader.ReadInt32();
        TriggerKostium = reader.ReadInt32();
    }
       

    public bool TriggerBurmistrzCheck
    {
        get
        {
            return triggerBurmistrz == 5;
        }
    }

    public int TriggerBurmistrz
    {
        get
        {
            return triggerBurmistrz;
        }
        set
        {
            triggerBurmistrz = value;
        }
    }

    public bool TriggerSzczuryCheck
    {
        get
        {
            return triggerSzczury == 5;
        }
    }

    public int TriggerSzczury
    {
        get
        {
            return triggerSzczury;
        }
        set
        {
            triggerSzczury = value;
        }
    }

    /// <summary>
    /// This is an exact match: starting from 0, six incTriggerKostium calls give 6 and true, and a
    /// seventh gives 7 and false.
    /// </summary>
    public bool TriggerKostiumCheck
    {
        get
        {
            return triggerKostium == 6;
        }
    }

    /// <summary>
    /// Adds one through the property setter with no upper limit, so extra calls move the counter
    /// past the value the check needs.
    /// </summary>
    public void incTriggerKostium()
    {
        TriggerKostium++;
    }

    public int TriggerKostium
    {
        get
        {
            return triggerKostium;
        }
        set
        {
            triggerKostium = value;
        }
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
        writer.Write(TriggerBurmistrz);
        writer.Write(TriggerSzczury);
        // Writes the field directly, which holds the same value the TriggerKostium property
        // returns.
        writer.Write(triggerKostium);
    }

    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.Verb_E6_ZdemaskowacBurmistrzaTask_Start, AdventureState.TaskInProgress)]
    [Trigger(AdventureState.TaskInProgress, AdventureTrigger.Verb_E6_ZdemaskowacBurmistrzaTask_Done, AdventureState.TaskFinished)]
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
        ManagerScript = null;
        CutsceneScript = null;
    }
}
