using System;

/// <summary>
/// Marks a class as an adventure item. AdventureManager registers every marked type, fills in
/// Type, and creates a new item in StartState.
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
public class AdventureItemAttribute : Attribute
{
	public AdventureItemType ItemType;
	public AdventureState StartState;
	public Type Type;

	public AdventureItemAttribute(AdventureItemType itemType) : this(itemType, AdventureState.ItemNotSpawnedYet)
	{
	}

	public AdventureItemAttribute(AdventureItemType itemType, AdventureState startState)
	{
		ItemType = itemType;
		StartState = startState;
	}
}

/// <summary>
/// Runs the method when the verb reaches the item in the given state (Any: in every state).
/// </summary>
[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
public class VerbAttribute : Attribute
{
	public AdventureVerb Verb;
	public AdventureState State;

	public VerbAttribute(AdventureVerb verb, AdventureState state)
	{
		Verb = verb;
		State = state;
	}
}

/// <summary>
/// A transition: in state From the trigger moves the item to state To and runs the method.
/// </summary>
[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
public class TriggerAttribute : Attribute
{
	public AdventureState From;
	public AdventureTrigger Trigger;
	public AdventureState To;

	public TriggerAttribute(AdventureState from, AdventureTrigger trigger, AdventureState to)
	{
		From = from;
		Trigger = trigger;
		To = to;
	}
}

/// <summary>
/// Runs the method when the item enters or leaves the state; Exit handlers may cancel the move.
/// </summary>
[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
public class StateAttribute : Attribute
{
	public AdventureState State;
	public StateMode Mode;

	public StateAttribute(AdventureState state, StateMode mode)
	{
		State = state;
		Mode = mode;
	}
}
