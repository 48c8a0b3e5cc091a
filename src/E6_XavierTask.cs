/*
 * Story task that goes from ItemNotSpawnedYet to TaskInProgress on its start trigger and to
 * TaskFinished on its done trigger, passing both transitions to _EnterTaskInProgress. Saving and
 * loading use only the base state.
 */
using UnityEngine;
using System.Linq;

[AdventureItem(AdventureItemType.E6_XavierTask)]
public class E6_XavierTask : AdventureTask
{
    public E6_XavierTask() : base(SoundSystemEvents.TasksSpeech.Tasks.task_37, 3, AdventureItemType.E6_XavierTask)
    {

    }

    public E6_XavierTask(GameBinaryReader reader)
        : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.Verb_E6_XavierTask_Start, AdventureState.TaskInProgress)]
    [Trigger(AdventureState.TaskInProgress, AdventureTrigger.Verb_E6_XavierTask_Done, AdventureState.TaskFinished)]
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
        // Leaving clears the task's manager and cutscene references, and the empty EnterLocation
        // leaves them null.
        ManagerScript = null;
        CutsceneScript = null;
    }
}
