using UnityEngine;

/// <summary>
/// The location camera. It moves towards TargetPosition each frame, follows a target when one
/// is set, and keeps its view between MinCamera and MaxCamera. UpVector lifts the followed point.
/// </summary>
public class Camera2D : MonoBehaviour
{
	public Vector3 MinCamera;
	public Vector3 MaxCamera;
	public bool IsVertical;
	public float UpVector;
	public float Speed = 5f;
	public Vector3 TargetPosition;

	private Transform followTarget;

	void Awake()
	{
		TargetPosition = transform.localPosition;
	}

	public void SetCameraFollowTarget(Transform target, bool immediately)
	{
		followTarget = target;
		if (target != null)
		{
			UpdateTarget();
			if (immediately)
			{
				AnimateCamera(TargetPosition);
			}
		}
	}

	/// <summary>
	/// Clamps a camera position so that a view of the given size stays inside the limits.
	/// </summary>
	public Vector3 ValidateTargetVector(Vector3 target, float size)
	{
		float halfHeight = size;
		float halfWidth = size * Screen.width / Mathf.Max(1, Screen.height);
		target.x = Mathf.Clamp(target.x, MinCamera.x + halfWidth, Mathf.Max(MinCamera.x + halfWidth, MaxCamera.x - halfWidth));
		target.y = Mathf.Clamp(target.y, MinCamera.y + halfHeight, Mathf.Max(MinCamera.y + halfHeight, MaxCamera.y - halfHeight));
		return target;
	}

	public void AnimateCamera(Vector3 position)
	{
		transform.localPosition = position;
	}

	private void UpdateTarget()
	{
		Vector3 target = transform.parent != null ? transform.parent.InverseTransformPoint(followTarget.position) : followTarget.position;
		target.y += UpVector;
		target.z = transform.localPosition.z;
		TargetPosition = ValidateTargetVector(target, camera != null ? camera.orthographicSize : 0f);
	}

	void Update()
	{
		if (followTarget != null)
		{
			UpdateTarget();
		}
		transform.localPosition = Vector3.Lerp(transform.localPosition, TargetPosition, Mathf.Clamp01(Speed * Time.deltaTime));
	}
}
