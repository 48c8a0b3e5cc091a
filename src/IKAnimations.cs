/// <summary>
/// Clip names of the look-at controller; each string must match a clip name on the character's
/// Animation component. The AL_ clips are the ones of the characters rigged like Alfredo.
/// </summary>
public class IKAnimations
{
	public static readonly string LookAtSpine = "look_at_spine";
	public static readonly string LookAtHead = "look_at_head";
	public static readonly string AL_LookAtSpine = "al_look_at_spine";
	public static readonly string AL_LookAtHead = "al_look_at_head";
}
