/*
 * Two callback shapes: one gets an ObserverCollider, the other an ObserverTouch.
 */
using UnityEngine;

public delegate void ObserverColliderFocusEventHandler(ObserverCollider collider);
public delegate void ObserverColliderTouchEventHandler(ObserverTouch touch);
