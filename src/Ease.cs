/*
 * Lists 41 easing curves, numbered 0 to 40 by position.
 */
using UnityEngine;

public enum Ease
{
	Linear,
	/// <summary>
	/// Each of the ten curve families after Linear comes in four orders (In, Out, InOut, OutIn), so
	/// inserting a member renumbers every later one.
	/// </summary>
	EaseInQuad,
	EaseOutQuad,
	EaseInOutQuad,
	EaseOutInQuad,
	EaseInCubic,
	EaseOutCubic,
	EaseInOutCubic,
	EaseOutInCubic,
	EaseInQuart,
	EaseOutQuart,
	EaseInOutQuart,
	EaseOutInQuart,
	EaseInQuint,
	EaseOutQuint,
	EaseInOutQuint,
	EaseOutInQuint,
	EaseInSine,
	EaseOutSine,
	EaseInOutSine,
	EaseOutInSine,
	EaseInExpo,
	EaseOutExpo,
	EaseInOutExpo,
	EaseOutInExpo,
	EaseInCirc,
	EaseOutCirc,
	EaseInOutCirc,
	EaseOutInCirc,
	EaseInElastic,
	EaseOutElastic,
	EaseInOutElastic,
	EaseOutInElastic,
	EaseInBack,
	EaseOutBack,
	EaseInOutBack,
	EaseOutInBack,
	EaseInBounce,
	EaseOutBounce,
	EaseInOutBounce,
	EaseOutInBounce
}
