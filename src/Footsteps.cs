using UnityEngine;

/// <summary>
/// The mark shown where the hero walks to, lifted by the scene's displacement.
/// </summary>
public class Footsteps : MonoBehaviour
{
	private Vector3 displacement;

	public void SetFootstepValue(Vector3 value)
	{
		displacement = value;
	}

	public void SetPosition(Vector3 position)
	{
		transform.position = position + displacement;
	}
}
