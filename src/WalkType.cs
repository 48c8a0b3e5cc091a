/*
 * Failed is -1; Normal through FindClosestOnScreen run from 0 to 5.
 */
using UnityEngine;

public enum WalkType
{
	Failed = -1,
	Normal,
	Gate,
	Redirector,
	ColliderRedirector,
	ThroughGate,
	FindClosestOnScreen
}
