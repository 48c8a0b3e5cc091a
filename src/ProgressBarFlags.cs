/*
 * Four progress bar directions numbered 0 to 3, with BOTTOM as 0.
 */
using System;
using UnityEngine;

[Flags]
public enum ProgressBarFlags
{
	BOTTOM = 0,
	UP = 1,
	LEFT = 2,
	RIGHT = 3
}
