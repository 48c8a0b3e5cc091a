using System;
using UnityEngine;

/// <summary>
/// A door between two rooms of a location: DoorId is the door it leads to, WalkPoints the nodes
/// walked through it and CutsceneId the walk's cutscene.
/// </summary>
[Serializable]
public class DoorDescription
{
	public int DoorId;
	public int CutsceneId;
	public int WalkSurfaceId;
	public Node[] WalkPoints;
	public ObserverCollider DoorCollider;
}
