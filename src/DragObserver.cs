using UnityEngine;

/// <summary>
/// Turns the pointer into touches: each frame it casts a ray from the main camera through the
/// mouse position, against the GUI layers first and then the scene layers, gives focus to the
/// ObserverCollider under the pointer, and raises TouchDown/TouchUp on it. A press that hits no
/// observer raises NCTouchDown, with the hit on the walk paths when there is one.
/// </summary>
public class DragObserver : MonoBehaviour
{
	public const int MouseTouchIndex = 0;

	public static DragObserver Instance;

	public LayerMask LayerMask = Physics.DefaultRaycastLayers;
	public LayerMask GUILayer = Physics.DefaultRaycastLayers;
	public LayerMask PathMask = 0;
	public int MouseButton;

	public event ObserverColliderTouchEventHandler NCTouchDown;

	private ObserverCollider focused;
	private ObserverCollider pressed;

	void Awake()
	{
		Instance = this;
	}

	public static void LeaveLocation()
	{
		if (Instance != null)
		{
			Instance.focused = null;
			Instance.pressed = null;
		}
	}

	void Update()
	{
		Camera cam = Camera.main;
		if (cam == null)
		{
			return;
		}
		Ray ray = cam.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		ObserverCollider over = Find(ray, GUILayer.value, out hit);
		if (over == null)
		{
			over = Find(ray, LayerMask.value, out hit);
		}

		if (over != focused)
		{
			if (focused != null) focused.RaiseFocus(false);
			focused = over;
			if (focused != null) focused.RaiseFocus(true);
		}

		if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))
		{
			MouseButton = Input.GetMouseButtonDown(1) ? 1 : 0;
			if (over != null)
			{
				pressed = over;
				over.RaiseTouchDown(new ObserverTouch(MouseTouchIndex, hit, over, this));
			}
			else if (NCTouchDown != null)
			{
				RaycastHit pathHit;
				Physics.Raycast(ray, out pathHit, float.PositiveInfinity, PathMask.value);
				NCTouchDown(new ObserverTouch(MouseTouchIndex, pathHit, null, this));
			}
		}
		if ((Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1)) && pressed != null)
		{
			ObserverCollider up = pressed;
			pressed = null;
			up.RaiseTouchUp(new ObserverTouch(MouseTouchIndex, hit, up, this));
		}
	}

	private ObserverCollider Find(Ray ray, int mask, out RaycastHit found)
	{
		found = new RaycastHit();
		if (mask == 0)
		{
			return null;
		}
		RaycastHit[] hits = Physics.RaycastAll(ray, float.PositiveInfinity, mask);
		ObserverCollider best = null;
		for (int i = 0; i < hits.Length; i++)
		{
			ObserverCollider observer = hits[i].collider.GetComponent<ObserverCollider>();
			if (observer != null && observer.enabled && observer.gameObject.active && (best == null || hits[i].distance < found.distance))
			{
				best = observer;
				found = hits[i];
			}
		}
		return best;
	}
}
