using UnityEngine;

/// <summary>
/// A touchable object. DragObserver finds it under the pointer and raises its events;
/// UserData carries what the object stands for (an adventure item, an inventory icon).
/// </summary>
public class ObserverCollider : MonoBehaviour
{
	public object UserData;

	public event ObserverColliderTouchEventHandler TouchDown;
	public event ObserverColliderTouchEventHandler TouchUp;
	public event ObserverColliderFocusEventHandler FocusOn;
	public event ObserverColliderFocusEventHandler FocusOff;

	public void RaiseTouchDown(ObserverTouch touch)
	{
		if (TouchDown != null) TouchDown(touch);
	}

	public void RaiseTouchUp(ObserverTouch touch)
	{
		if (TouchUp != null) TouchUp(touch);
	}

	public void RaiseFocus(bool on)
	{
		ObserverColliderFocusEventHandler handler = on ? FocusOn : FocusOff;
		if (handler != null) handler(this);
	}
}

/// <summary>
/// One touch: where the ray hit, the touched collider and the observer that saw it.
/// </summary>
public class ObserverTouch
{
	public int TouchId;
	public RaycastHit Hit;
	public ObserverCollider TouchCollider;
	public DragObserver Observer;

	public ObserverTouch(int touchId, RaycastHit hit, ObserverCollider touchCollider, DragObserver observer)
	{
		TouchId = touchId;
		Hit = hit;
		TouchCollider = touchCollider;
		Observer = observer;
	}
}
