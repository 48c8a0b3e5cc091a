using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// State of one adventure item. The [Trigger], [State] and [Verb] methods of the item's class,
/// found by StateMachineReflection, drive it; only CurrentState is saved.
/// </summary>
public class StateMachine
{
	public AdventureState CurrentState;

	public StateMachine()
	{
		CurrentState = AdventureState.ItemNotSpawnedYet;
	}

	public StateMachine(GameBinaryReader reader)
	{
		CurrentState = (AdventureState)reader.ReadInt32();
	}

	public virtual void Write(GameBinaryWriter writer)
	{
		writer.Write((int)CurrentState);
	}

	public StateMachineReflection Reflection
	{
		get { return AdventureManager.Instance.GetMachineStateReflection(this); }
	}

	/// <summary>
	/// Runs the first transition of the current state (or of Any) for the trigger: Exit
	/// handlers of the old state, the transition method, then the state changes and the Enter
	/// handlers of the new one run. A handler that sets Canceled before the change stops it.
	/// Returns whether the state moved.
	/// </summary>
	public bool Trigger(AdventureTrigger trigger)
	{
		StateMachineReflection.Transition transition = Reflection.FindTransition(CurrentState, trigger);
		if (transition == null)
		{
			return false;
		}
		return MoveTo(transition.To, trigger, transition.Method);
	}

	public void SetState(AdventureState state)
	{
		MoveTo(state, AdventureTrigger.None, null);
	}

	private bool MoveTo(AdventureState destination, AdventureTrigger trigger, MethodInfo method)
	{
		StateEventArgs args = new StateEventArgs(CurrentState, destination, trigger);
		StateMachineReflection reflection = Reflection;
		if (destination != CurrentState && !Invoke(reflection.StateMethods(CurrentState, StateMode.Exit), args))
		{
			return false;
		}
		if (method != null && !Invoke(new MethodInfo[] { method }, args))
		{
			return false;
		}
		bool changed = destination != CurrentState;
		CurrentState = destination;
		if (changed)
		{
			Invoke(reflection.StateMethods(destination, StateMode.Enter), args);
		}
		return true;
	}

	private bool Invoke(IList<MethodInfo> methods, StateEventArgs args)
	{
		for (int i = 0; i < methods.Count && !args.Canceled; i++)
		{
			methods[i].Invoke(this, new object[] { args });
		}
		return !args.Canceled;
	}

	/// <summary>
	/// Runs every method marked for the verb in the current state or in Any; false when none is.
	/// </summary>
	public bool ExecuteVerb(AdventureVerb verb, object[] args)
	{
		List<MethodInfo> methods = Reflection.VerbMethods(verb, CurrentState);
		for (int i = 0; i < methods.Count; i++)
		{
			methods[i].Invoke(this, args);
		}
		return methods.Count > 0;
	}
}

/// <summary>
/// The [Trigger], [State] and [Verb] tables of one StateMachine class; more transitions can be
/// added at run time (the task hints do so).
/// </summary>
public class StateMachineReflection
{
	public class Transition
	{
		public AdventureState From;
		public AdventureTrigger Trigger;
		public AdventureState To;
		public MethodInfo Method;
	}

	private List<Transition> transitions = new List<Transition>();
	private List<KeyValuePair<StateAttribute, MethodInfo>> states = new List<KeyValuePair<StateAttribute, MethodInfo>>();
	private List<KeyValuePair<VerbAttribute, MethodInfo>> verbs = new List<KeyValuePair<VerbAttribute, MethodInfo>>();

	public StateMachineReflection(System.Type type)
	{
		MethodInfo[] methods = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		for (int i = 0; i < methods.Length; i++)
		{
			foreach (TriggerAttribute t in methods[i].GetCustomAttributes(typeof(TriggerAttribute), true))
			{
				AddTransition(t.From, t.Trigger, t.To, methods[i]);
			}
			foreach (StateAttribute s in methods[i].GetCustomAttributes(typeof(StateAttribute), true))
			{
				states.Add(new KeyValuePair<StateAttribute, MethodInfo>(s, methods[i]));
			}
			foreach (VerbAttribute v in methods[i].GetCustomAttributes(typeof(VerbAttribute), true))
			{
				verbs.Add(new KeyValuePair<VerbAttribute, MethodInfo>(v, methods[i]));
			}
		}
	}

	public void AddTransition(AdventureState from, AdventureTrigger trigger, AdventureState to, MethodInfo method)
	{
		transitions.Add(new Transition { From = from, Trigger = trigger, To = to, Method = method });
	}

	public Transition FindTransition(AdventureState state, AdventureTrigger trigger)
	{
		Transition any = null;
		for (int i = 0; i < transitions.Count; i++)
		{
			if (transitions[i].Trigger != trigger) continue;
			if (transitions[i].From == state) return transitions[i];
			if (transitions[i].From == AdventureState.Any && any == null) any = transitions[i];
		}
		return any;
	}

	public List<MethodInfo> StateMethods(AdventureState state, StateMode mode)
	{
		List<MethodInfo> found = new List<MethodInfo>();
		for (int i = 0; i < states.Count; i++)
		{
			if (states[i].Key.Mode == mode && (states[i].Key.State == state || states[i].Key.State == AdventureState.Any))
			{
				found.Add(states[i].Value);
			}
		}
		return found;
	}

	public List<MethodInfo> VerbMethods(AdventureVerb verb, AdventureState state)
	{
		List<MethodInfo> found = new List<MethodInfo>();
		for (int i = 0; i < verbs.Count; i++)
		{
			if (verbs[i].Key.Verb == verb && (verbs[i].Key.State == state || verbs[i].Key.State == AdventureState.Any))
			{
				found.Add(verbs[i].Value);
			}
		}
		return found;
	}
}

public class StateEventArgs
{
	public AdventureState Source;
	public AdventureState Destination;
	public AdventureTrigger Trigger;
	public bool Canceled;

	public StateEventArgs(AdventureState source, AdventureState destination, AdventureTrigger trigger)
	{
		Source = source;
		Destination = destination;
		Trigger = trigger;
	}
}

public class VerbEventArgs
{
	public AdventureVerb Verb;
	public ObserverCollider Source;
	public AdventureItem UseWith;

	public VerbEventArgs(AdventureVerb verb, ObserverCollider source) : this(verb, source, null)
	{
	}

	public VerbEventArgs(AdventureVerb verb, ObserverCollider source, AdventureItem useWith)
	{
		Verb = verb;
		Source = source;
		UseWith = useWith;
	}
}

/// <summary>
/// A trigger queued for every item (AdventureManager.Trigger).
/// </summary>
public class GlobalTrigger
{
	public AdventureTrigger Trigger;

	public GlobalTrigger(AdventureTrigger trigger)
	{
		Trigger = trigger;
	}
}
