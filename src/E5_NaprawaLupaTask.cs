/*
 * Story task moved from ItemNotSpawnedYet to TaskInProgress by its start trigger and to
 * TaskFinished by its done trigger. Its transition handler has an empty body, so the state changes
 * themselves are all that happens in this class.
 */
using UnityEngine;
using System.Linq;

[AdventureItem(AdventureItemType.E5_NaprawaLupaTask)]
public class E5_NaprawaLupaTask : AdventureTask
{
    public E5_NaprawaLupaTask() : base(SoundSystemEvents.TasksSpeech.Tasks.task_30, 3, AdventureItemType.E5_NaprawaLupaTask)
    {

    }

    public E5_NaprawaLupaTask(GameBinaryReader reader)
        : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.Verb_E5_NaprawaLupaTask_Start, AdventureState.TaskInProgress)]
    [Trigger(AdventureState.TaskInProgress, AdventureTrigger.Verb_E5_NaprawaLupaTask_Done, AdventureState.TaskFinished)]
    public void AvailableTrasitions(StateEventArgs args)
    {
    }

    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {

    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        // Leaving a location releases the manager and cutscene script references held by the task.
        ManagerScript = null;
        CutsceneScript = null;
    }
}
