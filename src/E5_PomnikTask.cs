/*
 * Story task whose start and done triggers step it through TaskInProgress to TaskFinished, passing
 * each transition's arguments to _EnterTaskInProgress. It keeps no state of its own beyond what
 * the base class saves.
 */
using UnityEngine;
using System.Linq;

[AdventureItem(AdventureItemType.E5_PomnikTask)]
public class E5_PomnikTask : AdventureTask
{
    public E5_PomnikTask() : base(SoundSystemEvents.TasksSpeech.Tasks.task_33, 3, AdventureItemType.E5_PomnikTask)
    {

    }

    public E5_PomnikTask(GameBinaryReader reader)
        : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.Verb_E5_PomnikTask_Start, AdventureState.TaskInProgress)]
    [Trigger(AdventureState.TaskInProgress, AdventureTrigger.Verb_E5_PomnikTask_Done, AdventureState.TaskFinished)]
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
        // Both references are cleared when leaving, and the empty EnterLocation does not restore
        // them.
        ManagerScript = null;
        CutsceneScript = null;
    }
}
