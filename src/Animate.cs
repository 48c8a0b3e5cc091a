/*
 * Delegate shapes for easing a float or Vector3 from start to end over a duration.
 */
using UnityEngine;

public delegate float EaseFloat(float time, float valueStart, float valueEnd, float duration);
public delegate Vector3 EaseVector3(float time, Vector3 valueStart, Vector3 valueEnd, float duration);
