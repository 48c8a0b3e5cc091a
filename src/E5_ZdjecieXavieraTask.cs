/*
 * Story task with three steps instead of two: the task trigger puts it in TaskInProgress, the take
 * trigger moves it to ItemTaken, and the done trigger finishes it. By these attributes, the done
 * trigger only applies once the take step has happened.
 */
using UnityEngine;
using System.Linq;

[AdventureItem(AdventureItemType.E5_ZdjecieXavieraTask)]
public class E5_ZdjecieXavieraTask : AdventureTask
{
    public E5_ZdjecieXavieraTask() : base(SoundSystemEvents.TasksSpeech.Tasks.task_31, 3, AdventureItemType.E5_ZdjecieXavieraTask)
    {

    }

    public E5_ZdjecieXavieraTask(GameBinaryReader reader)
        : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    /// <summary>
    /// All three transitions share one handler, which passes the arguments to _EnterTaskInProgress
    /// whichever step fired.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.Verb_ZdjecieXavieraTask, AdventureState.TaskInProgress)]
    [Trigger(AdventureState.TaskInProgress, AdventureTrigger.Verb_ZdjecieXavieraTake, AdventureState.ItemTaken)]
    [Trigger(AdventureState.ItemTaken, AdventureTrigger.Verb_ZdjecieXavieraDone, AdventureState.TaskFinished)]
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
        // Clears both script references when leaving.
        ManagerScript = null;
        CutsceneScript = null;
    }
}
