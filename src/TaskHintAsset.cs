/*
 * Holds a tree of task hints: each TaskHint is a root group, and the leaves carry a trigger, a
 * location and a message. Initialize activates every leaf. ReinitAfterLoad restores the active
 * flags from AdventureManager, and EnterTaskInProgress deactivates a leaf once its trigger fires.
 * GetHintMessage and CheckMessage search the tree depth-first and return the first active leaf
 * they find, unless that leaf is a blocker.
 */
using System.Reflection;

using UnityEngine;

public class StateTrigger
{
	public StateMachine Target;
	public AdventureState State;

	public StateTrigger(StateMachine target, AdventureState state)
	{
		Target = target;
		State = state;
	}
}

public class TargetTrigger
{
	public StateMachine Target;
	public AdventureTrigger Trigger;

	public TargetTrigger(StateMachine target, AdventureTrigger trigger)
	{
		Target = target;
		Trigger = trigger;
	}
}

[System.Serializable]
public class TaskHint : TaskHintGroup
{
	public AdventureItemType TaskId;
	public bool Attach;

	/// <summary>
	/// The children and priority go to the group constructor, which gives this root placeholder
	/// leaf fields.
	/// </summary>
	public TaskHint(AdventureItemType taskId, int priority, bool attach, TaskHintGroup[] items) : base(items, priority)
	{
		TaskId = taskId;
		Attach = attach;
	}
}

[System.Serializable]
public class TaskHintItem
{
	public AdventureTrigger Trigger;
	public Location Location;
	public string Message;
	public int CutsceneId;

	[System.NonSerialized]
	public bool itemActive;

	public TaskHintItem(AdventureTrigger tr, Location lc, int cutId, string ms)
	{
		Trigger = tr;
		Location = lc;
		Message = ms;
		CutsceneId = cutId;
	}

	/// <summary>
	/// A leaf with a null or empty Message is a blocker: when the search reaches it first, the
	/// search ends with null instead of moving on to a later hint.
	/// </summary>
	public bool IsBlocker
	{
		get { return string.IsNullOrEmpty(Message); }
	}

	public virtual bool IsMessageValid(Location loc)
	{
		// Location.Any on either side matches everything, so a leaf at Any is valid for every loc,
		// and loc Any accepts every leaf.
		return itemActive && (Location == global::Location.Any || loc == global::Location.Any || Location == loc);
	}
}

[System.Serializable]
public class TaskHintGroup : TaskHintItem
{
	public TaskHintGroup[] Entities;
	public int Priority;

	public TaskHintGroup(AdventureTrigger tr, Location lc, int cutId, int priority, string ms) : base(tr, lc, cutId, ms)
	{
		Priority = priority;
	}

	/// <summary>
	/// Message is null here, so a group with an empty Entities array counts as a blocker leaf.
	/// </summary>
	public TaskHintGroup(TaskHintGroup[] entites, int priority) : base(AdventureTrigger.None, global::Location.None, -666, null)
	{
		Entities = entites;
		Priority = priority;
	}

	/// <summary>
	/// priority is both read and written: a node whose Priority is below it is skipped, and a
	/// matching leaf raises it to its own Priority. Example: with caller priority 2, a group of
	/// Priority 1 returns null, while a valid leaf of Priority 3 is returned and sets priority to
	/// 3.
	/// </summary>
	public TaskHintItem GetHintMessage(ref int priority, Location loc)
	{
		if (priority > Priority)
			return null;

		if (Entities == null || Entities.Length == 0)
		{
			if (IsMessageValid(loc))
			{
				priority = Priority;
				return this;
			}
			return null;
		}

		for (int i = 0; i < Entities.Length; ++i)
		{
			// The first child that returns a result ends the loop, so later siblings are never
			// visited.
			var res = Entities[i].GetHintMessage(ref priority, loc);

			if (res != null)
			{
				if (res.IsBlocker)
					return null;

				return res;
			}

		}

		return null;
	}

	/// <summary>
	/// Uses the same depth-first search but ignores priority and location.
	/// </summary>
	public TaskHintItem CheckMessage()
	{
		if (Entities == null || Entities.Length == 0)
		{
			if (itemActive)
				return this;

			return null;
		}

		for (int i = 0; i < Entities.Length; ++i)
		{
			var res = Entities[i].CheckMessage();
			if (res != null)
			{
				if (res.IsBlocker)
					return null;

				return res;
			}
		}

		return null;
	}

	public void AttachTransitions(StateMachineReflection reflection, MethodInfo method)
	{
		if (Entities == null || Entities.Length == 0)
		{
			// Each transition goes from a state back to the same state, so the trigger leaves the
			// state unchanged in these three states and only invokes method.
			reflection.AddTransition(AdventureState.ItemNotSpawnedYet, Trigger, AdventureState.ItemNotSpawnedYet, method);
			reflection.AddTransition(AdventureState.TaskNotStartedYet, Trigger, AdventureState.TaskNotStartedYet, method);
			reflection.AddTransition(AdventureState.TaskInProgress, Trigger, AdventureState.TaskInProgress, method);
			return;
		}

		for (int i = 0; i < Entities.Length; ++i)
			Entities[i].AttachTransitions(reflection, method);
	}

	public virtual void EnterTaskInProgress(StateEventArgs args)
	{
		if (Entities == null || Entities.Length == 0)
		{
			// A leaf stays active until its own trigger arrives.
			if (itemActive && Trigger == args.Trigger)
				itemActive = false;

			return;

		}

		for (int i = 0; i < Entities.Length; ++i)
			Entities[i].EnterTaskInProgress(args);
	}

	public void ReinitAfterLoad()
	{
		if (Entities == null || Entities.Length == 0)
		{
			// After a load, a leaf is active only while its trigger is not enabled.
			itemActive = !AdventureManager.Instance.TriggerEnabled(Trigger);
			return;
		}

		for (int i = 0; i < Entities.Length; ++i)
			Entities[i].ReinitAfterLoad();
	}

	public void Initialize()
	{
		if (Entities == null || Entities.Length == 0)
		{
			itemActive = true;
			return;
		}

		for (int i = 0; i < Entities.Length; ++i)
			Entities[i].Initialize();
	}
}

[System.Serializable]
public class TaskHintAsset : ScriptableObject
{
	public TaskHint[] Hints;

	/// <summary>
	/// Hints must be non-null. Every leaf in every hint becomes active.
	/// </summary>
	public void Initialize()
	{
		for(int i = 0; i < Hints.Length; ++i)
			Hints[i].Initialize();
	}

	public void ReinitAfterLoad()
	{
		for (int i = 0; i < Hints.Length; ++i)
			Hints[i].ReinitAfterLoad();
	}
}
