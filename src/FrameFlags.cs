/*
 * Winding bits 1 and 2, so setting both gives 3.
 */
using System;
using UnityEngine;

[Flags]
public enum FrameFlags
{
	WindingCCW = 1,
	WindingCW = 2
}
