/*
 * Four idle stages numbered 0 to 3, PlayingIdle through Ready.
 */
using UnityEngine;

public enum IdleStatus
{
	PlayingIdle,
	GoingIdle,
	GoingReady,
	Ready
}
