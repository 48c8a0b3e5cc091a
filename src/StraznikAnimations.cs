/*
 * Holds the guard's animation clip names; each string must match a clip name on his Animation
 * component to be found by name.
 */
using UnityEngine;

public class StraznikAnimations
{
	public static readonly string Idle = "idle";
	public static readonly string Walk = "walk";
	public static readonly string Talk = "talk";
	public static readonly string Grozi = "grozi";
}
