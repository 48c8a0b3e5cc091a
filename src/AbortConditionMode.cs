/// <summary>
/// When a ConditionalGroupCutscene skips its steps: when the item is in the state, or when not.
/// </summary>
public enum AbortConditionMode
{
	AbortOnFalse,
	AbortOnTrue
}
