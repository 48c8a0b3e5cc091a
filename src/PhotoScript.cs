using UnityEngine;

/// <summary>
/// One photo of the photos page stack. MovePhotoOut slides it off the stack and MovePhotoIn
/// back; PhotoOut and PhotoIn lift the open photo a little and put it down again.
/// </summary>
public class PhotoScript : MonoBehaviour
{
	public Vector3 OutOffset = new Vector3(3f, 0f, 0f);
	public Vector3 LiftOffset = new Vector3(0f, 1f, 0f);
	public float Speed = 10f;

	private Vector3 stackPosition;
	private Vector3 target;

	void Awake()
	{
		stackPosition = transform.localPosition;
		target = stackPosition;
	}

	public void MovePhotoOut()
	{
		target = stackPosition + OutOffset;
	}

	public void MovePhotoIn()
	{
		target = stackPosition;
	}

	public void PhotoOut()
	{
		target = stackPosition + LiftOffset;
	}

	public void PhotoIn()
	{
		target = stackPosition;
	}

	void Update()
	{
		transform.localPosition = Vector3.Lerp(transform.localPosition, target, Mathf.Clamp01(Speed * Time.deltaTime));
	}
}
