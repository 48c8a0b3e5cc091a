/// <summary>
/// How AnimationMove moves a character: by the per-frame distances of the clip, or by scaling
/// the given direction over the clip's time.
/// </summary>
public enum AnimationMoveMode
{
	Keyframed,
	Interpolation
}
