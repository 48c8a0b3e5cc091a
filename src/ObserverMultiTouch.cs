using UnityEngine;

/// <summary>
/// Receives the ObserverMultiTouch that raised the callback.
/// </summary>
public delegate void MultiTouchDelegate(ObserverMultiTouch touch);
/// <summary>
/// Takes no arguments; only a signal to dispatch pending touches.
/// </summary>
public delegate void MultiTouchDispatchDelegate();

/// <summary>
/// Several fingers on the screen at once, handed to a MultiTouchDelegate. The scenes take no
/// multi-touch gestures, so it carries nothing yet.
/// </summary>
public class ObserverMultiTouch
{
}
