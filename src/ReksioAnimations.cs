/*
 * Holds Reksio's animation clip names; each string must match a clip name on his Animation
 * component to be found by name.
 */
using UnityEngine;

public class ReksioAnimations
{
	public static readonly string Walk = "walk";
	public static readonly string Talk = "talk";
	public static readonly string Disagree = "disagree";
	public static readonly string Pchanie = "pchanie";
	public static readonly string UseMiddle = "use_middle";
	public static readonly string UseUp = "use_up";
}
