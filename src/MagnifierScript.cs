using UnityEngine;

/// <summary>
/// The magnifier over the photos page. It starts the page, shows the open photo, and while it is
/// up the game behind it is frozen. The player drags the lens over the open photo: a detail under
/// it is focused and its line plays, and when the line has ended with the lens still on the
/// detail, the detail is found. Let go over no detail, the lens says there is nothing there.
/// </summary>
public class MagnifierScript : MonoBehaviour
{
	public static MagnifierScript Instance;
	public Animation2D PhotoAnimation;
	public int CurrentPhoto = -1;
	public PhotosScript Photos;
	public LayerMask DetailMask = 0;

	private float savedTimeScale = 1f;
	private bool dragging;
	private GameObject focusedDetail;
	private float foundTime;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		ObserverCollider lens = GetComponent(typeof(ObserverCollider)) as ObserverCollider;
		lens.TouchDown += Lens_TouchDown;
		lens.TouchUp += Lens_TouchUp;
		Photos.Initialize();
	}

	public void ChangePhoto(int photo)
	{
		CurrentPhoto = photo;
		if (PhotoAnimation != null)
		{
			PhotoAnimation.SetFrame(photo);
		}
	}

	public void FreezeGame()
	{
		savedTimeScale = Time.timeScale;
		Time.timeScale = 0f;
	}

	public void UnfreezeGame()
	{
		Time.timeScale = savedTimeScale;
	}

	private void Lens_TouchDown(ObserverTouch touch)
	{
		dragging = true;
	}

	private void Lens_TouchUp(ObserverTouch touch)
	{
		dragging = false;
		if (focusedDetail == null && Photos.state == PhotosScript.State.Play)
		{
			Photos.PlayNoDetailSpeech();
		}
	}

	private GameObject DetailUnderLens()
	{
		Ray ray = Camera.main.ScreenPointToRay(Camera.main.WorldToScreenPoint(transform.position));
		RaycastHit hit;
		return Physics.Raycast(ray, out hit, float.PositiveInfinity, DetailMask.value) ? hit.collider.gameObject : null;
	}

	void Update()
	{
		if (!dragging)
		{
			return;
		}
		Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		transform.position = new Vector3(point.x, point.y, transform.position.z);
		if (Photos.state != PhotosScript.State.Play)
		{
			return;
		}

		GameObject detail = DetailUnderLens();
		if (detail == null)
		{
			focusedDetail = null;
			return;
		}
		float speechLength = Photos.CheckFocusDetail(detail);
		if (speechLength >= 0)
		{
			focusedDetail = detail;
			foundTime = Time.time + speechLength;
		}
		else if (speechLength == -1 && detail == focusedDetail && Time.time >= foundTime)
		{
			focusedDetail = null;
			Photos.CheckPhotoDetail(detail);
		}
	}
}
