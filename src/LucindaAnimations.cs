/*
 * Holds Lucinda's animation clip names; each string must match a clip name on her Animation
 * component to be found by name.
 */
using UnityEngine;

public class LucindaAnimations
{
	public static readonly string Idle = "idle";
	public static readonly string Walk = "walk";
	public static readonly string Talk = "talk";
	public static readonly string Przeszkadzajka = "przeszkadzajka";
}
