/*
 * Story task that starts on its start trigger and finishes on its done trigger. Both transitions
 * pass their arguments to the base helper _EnterTaskInProgress, and saving adds nothing beyond the
 * base state.
 */
using UnityEngine;
using System.Linq;

[AdventureItem(AdventureItemType.E5_GdzieSzaletTask)]
public class E5_GdzieSzaletTask : AdventureTask
{
    public E5_GdzieSzaletTask()
        : base(SoundSystemEvents.TasksSpeech.Tasks.task_32, 3, AdventureItemType.E5_GdzieSzaletTask)
    {

    }

    /// <summary>
    /// Loads only the base state, which matches what Write saves.
    /// </summary>
    public E5_GdzieSzaletTask(GameBinaryReader reader)
        : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.Verb_E5_GdzieSzaletTask_Start, AdventureState.TaskInProgress)]
    [Trigger(AdventureState.TaskInProgress, AdventureTrigger.Verb_E5_GdzieSzaletTask_Done, AdventureState.TaskFinished)]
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
        // Clears both script references when leaving; EnterLocation is empty and does not set them
        // again.
        ManagerScript = null;
        CutsceneScript = null;
    }
}
