using System.Collections;

/// <summary>
/// Where an NPCMoveCutscene walks: to a scene object, facing another, or along a path of nodes.
/// Run picks the run animation for the path; otherwise AnimIndex is passed on as given, walking
/// (0) when none is given.
/// </summary>
public class NPCWalkInfo
{
	public int TargetObject = -1;
	public int LookAtObject = -1;
	public bool Run;
	public ArrayList Path;
	public int AnimIndex;

	public NPCWalkInfo(int targetObject, int lookAtObject)
		: this(targetObject, lookAtObject, 0)
	{
	}

	public NPCWalkInfo(int targetObject, int lookAtObject, int animIndex)
	{
		TargetObject = targetObject;
		LookAtObject = lookAtObject;
		AnimIndex = animIndex;
	}

	public NPCWalkInfo(bool run, ArrayList path)
		: this(run, path, 0)
	{
	}

	public NPCWalkInfo(bool run, ArrayList path, int animIndex)
	{
		Run = run;
		Path = path;
		AnimIndex = run ? 1 : animIndex;
	}
}
