using UnityEngine;

/// <summary>
/// The attachments task of episode 2: it is done when Reksio carries all the attachments that
/// Lucinda asks for, the cheese, the pass, the vaccination certificate and the screws.
/// Start moves the task from not spawned to in progress, and Done moves it to finished.
/// </summary>
[AdventureItem(AdventureItemType.E2_ZalacznikTask)]
public class E2_ZalacznikTask : AdventureTask
{
    public E2_ZalacznikTask() : base(SoundSystemEvents.TasksSpeech.Tasks.task_12, 3, AdventureItemType.E2_ZalacznikTask)
    {
    }

    public E2_ZalacznikTask(GameBinaryReader reader)
        : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    /// <summary>
    /// Fires Verb_E2_ZdobylemZalaczniki once every attachment is carried. The manager calls it on
    /// entering any location, before the items there get their ManagerScript back.
    /// </summary>
    public void CheckTrigger()
    {
        AdventureManager manager = AdventureManager.Instance;
        ZalacznikiFlags carried = ZalacznikiFlags.Brak;
        if (manager.ContainsItemUI(AdventureItemType.Ser))
        {
            carried |= ZalacznikiFlags.Ser;
        }
        if (manager.ContainsItemUI(AdventureItemType.Legitymacja))
        {
            carried |= ZalacznikiFlags.Legitymacja;
        }
        if (manager.ContainsItemUI(AdventureItemType.ZaswiadczenieOSzczepieniu))
        {
            carried |= ZalacznikiFlags.Szczepienie;
        }
        if (manager.ContainsItemUI(AdventureItemType.Srubki))
        {
            carried |= ZalacznikiFlags.Srubki;
        }
        if (carried == (ZalacznikiFlags.Ser | ZalacznikiFlags.Legitymacja | ZalacznikiFlags.Szczepienie | ZalacznikiFlags.Srubki))
        {
            manager.Trigger(AdventureTrigger.Verb_E2_ZdobylemZalaczniki);
        }
    }

    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.Verb_E2_ZalacznikTask_Start, AdventureState.TaskInProgress)]
    [Trigger(AdventureState.TaskInProgress, AdventureTrigger.Verb_E2_ZalacznikTask_Done, AdventureState.TaskFinished)]
    public void AvailableTrasitions(StateEventArgs args)
    {
        _EnterTaskInProgress(args);
    }
}
