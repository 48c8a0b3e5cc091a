using UnityEngine;

/// <summary>
/// Describes a walk request by its type, an untyped payload, a position, a rotation and a raycast
/// hit. The two-argument constructor sets only Type and Data.
/// </summary>
public class WalkDescription
{
	public WalkType Type;
	public object Data;
	public Vector3 Position;
	public Vector3 Rotation;
	public RaycastHit Hit;

	public WalkDescription()
	{
		Type = WalkType.Normal;
		Data = null;
		Position = Vector3.zero;
		Rotation = Vector3.zero;
	}

	public WalkDescription(WalkType type, object data)
	{
		Type = type;
		Data = data;
	}
}
