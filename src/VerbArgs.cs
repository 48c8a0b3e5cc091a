using UnityEngine;

/// <summary>
/// Pairs an adventure verb with an optional target, and the one-argument constructor leaves Target
/// null.
/// </summary>
public class UseVerbArgs
{
}


public class VerbArgs
{
	public AdventureVerb Verb;
	public StateMachine Target;

	public VerbArgs(AdventureVerb verb)
	{
		Verb = verb;
		Target = null;
	}

	public VerbArgs(AdventureVerb verb, StateMachine target)
	{
		Verb = verb;
		Target = target;
	}
}
