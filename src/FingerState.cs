/*
 * Serializable finger states: Disabled is -1, Idle through FingerMove are 0 to 3.
 */
using System;
using UnityEngine;

[Serializable]
public enum FingerState
{
	Disabled = -1,
	Idle,
	FingerDown,
	Ended,
	FingerMove
}
