/*
 * Adventure item for a game goal. Its sound event id and graphics frame are saved after the base
 * data. Whether the task is in progress is derived from CurrentState, and hint queries go to the
 * TaskHint only while it is in progress.
 */
using System;
using UnityEngine;

/* This class represents task - a sequence of moves and decisions which propel the towards 
 * achievement of a specific game goal */
[AddComponentMenu("Adventure/AdventureTask")]
public class AdventureTask : BaseAdventureItem
{
    public Int32 TaskSoundEvent;
    public Int32 GfxFrame;
	public TaskHint HintMessages;

    public AdventureTask( Int32 soundEvent, Int32 gfxFrame, AdventureItemType item )
        : base( Location.Any, item, ObjectType.Task, AdventureItemFlags.Default )
	{
	    TaskSoundEvent = soundEvent;
        GfxFrame = gfxFrame;
	}
	
	/// <summary>
	/// Reads in the same order Write writes, after the base data.
	/// </summary>
	public AdventureTask( GameBinaryReader reader ) : base(reader)
	{
        TaskSoundEvent = reader.ReadInt32();
        GfxFrame = reader.ReadInt32();
    }
	
	public override void Write( GameBinaryWriter writer )
	{
		base.Write( writer );
		writer.Write(TaskSoundEvent);
        writer.Write(GfxFrame);
	}
	
    public void StartTask()
	{
	}
	
	public void EndTask()
	{
	}

	public bool IsTaskInProgress
	{ 
		// Every state other than Default, ItemNotSpawnedYet and TaskFinished counts as in
		// progress.
		get { return CurrentState != AdventureState.Default && CurrentState != AdventureState.ItemNotSpawnedYet && CurrentState != AdventureState.TaskFinished; }
	}
	
	public bool HasTaskFinished
	{
		get { return CurrentState == AdventureState.TaskFinished; }
	}
	
	/// <summary>
	/// Forwards to the virtual method, so subclasses can override what entering progress does.
	/// </summary>
	public void _EnterTaskInProgress( StateEventArgs args )
	{
		EnterTaskInProgress( args );
	}
	
	public virtual void EnterTaskInProgress( StateEventArgs args )
	{
		if (HintMessages == null)
		{
			return;
		}

		HintMessages.EnterTaskInProgress(args);
	}
	
	/// <summary>
	/// Returns null without hints or when the task is not in progress. The priority is passed by
	/// reference to TaskHint.
	/// </summary>
	public TaskHintItem GetHintMessage(ref int priority, Location loc)
	{
		if (HintMessages == null || !IsTaskInProgress)
		{
			return null;
		}
		return HintMessages.GetHintMessage(ref priority, loc);
	}
	
	public TaskHintItem Check()
	{
		if (HintMessages == null || !IsTaskInProgress)
		{
			return null;
		}
		return HintMessages.CheckMessage();
	}
}
