/*
 * NPC bits 1 to 32 over a zero Default; all six together give 63.
 */
using System;
using UnityEngine;

[Flags]
public enum NPCFlags
{
	Default = 0,
	HasAnimations = 1,
	Controllable = 2,
	Clickable = 4,
	ShowFootsteps = 8,
	HasIdleBehaviour = 16,
	HasPerspective = 32
}
