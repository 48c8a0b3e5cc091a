using UnityEngine;

/// <summary>
/// Receives the ObserverMultiTouch that raised the callback.
/// </summary>
public delegate void MultiTouchDelegate(ObserverMultiTouch touch);
/// <summary>
/// Takes no arguments; only a signal to dispatch pending touches.
/// </summary>
public delegate void MultiTouchDispatchDelegate();
