/*
 * Unknown is -1; Waking through SleepsForever run from 0 to 5.
 */
using UnityEngine;

public enum SantiagoState
{
	Unknown = -1,
	Waking,
	Awake,
	FallingAsleep,
	Sleeps,
	AwakeForever,
	SleepsForever
}
