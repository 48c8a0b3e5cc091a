/*
 * State bits 1 to 16 with no zero member; all five together give 31.
 */
using System;
using UnityEngine;

[Flags]
public enum NPCState
{
	Disabled = 1,
	Visible = 2,
	ConnectedToController = 4,
	Moving = 8,
	CameraFollow = 16
}
