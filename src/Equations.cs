/*
 * Easing curves, each taking (time, start, change, duration) and returning start plus change
 * scaled by a curve of progress. Apply turns time into a progress of 0..1, and the curve maps it
 * to a fraction of change. Each family is written once as its "in" curve. Out mirrors that curve,
 * and the in-out and out-in forms join two halves of it. CreateFloatDelegates wraps every form as
 * an EaseFloat in one table.
 */
using System;
using UnityEngine;

/// <summary>
/// Easing curves with the arguments (time, start, change, duration). Each family is built
/// from its "in" curve on 0..1; the out, in-out and out-in forms are mirrors of it.
/// CreateFloatDelegates lists them in the order of the Ease enum.
/// </summary>
public static class Equations
{
	/// <summary>
	/// Maps progress 0..1 to a fraction of change. It gives 0 at 0 and 1 at 1, and may leave that
	/// range on the way, as Back and Elastic do.
	/// </summary>
	private delegate float Curve(float t);

	public static float EaseOutExpo(float time, float start, float change, float duration)
	{
		return Apply(Out(Expo), time, start, change, duration);
	}

	/// <summary>
	/// Index 0 is linear, and family i fills four slots from 1 + 4i: in, out, in-out, out-in. So
	/// Quad takes 1..4, Bounce 37..40, and the table holds 41 entries.
	/// </summary>
	public static EaseFloat[] CreateFloatDelegates()
	{
		Curve[] families = { Quad, Cubic, Quart, Quint, Sine, Expo, Circ, Elastic, Back, Bounce };
		EaseFloat[] delegates = new EaseFloat[1 + families.Length * 4];
		delegates[(int)Ease.Linear] = ToEase(t => t);
		for (int i = 0; i < families.Length; i++)
		{
			Curve curve = families[i];
			delegates[1 + i * 4] = ToEase(curve);
			delegates[2 + i * 4] = ToEase(Out(curve));
			// The first half plays the curve sped up to half height. The second half is the
			// mirrored curve, so at t = 0.5 both give 0.5 for a curve that ends at 1.
			delegates[3 + i * 4] = ToEase(t => t < 0.5f ? curve(2f * t) / 2f : 1f - curve(2f - 2f * t) / 2f);
			delegates[4 + i * 4] = ToEase(t => t < 0.5f ? Out(curve)(2f * t) / 2f : 0.5f + curve(2f * t - 1f) / 2f);
		}
		return delegates;
	}

	private static EaseFloat ToEase(Curve curve)
	{
		return (time, start, change, duration) => Apply(curve, time, start, change, duration);
	}

	private static float Apply(Curve curve, float time, float start, float change, float duration)
	{
		// A zero or negative duration jumps straight to the end value. Time is clamped, so late
		// calls stay at start + change. Example with Quad: time 0.5, start 10, change 20, duration
		// 1 gives 10 + 20 * 0.25 = 15.
		float t = duration <= 0f ? 1f : Mathf.Clamp01(time / duration);
		return start + change * curve(t);
	}

	private static Curve Out(Curve curve)
	{
		return t => 1f - curve(1f - t);
	}

	private static float Quad(float t) { return t * t; }
	private static float Cubic(float t) { return t * t * t; }
	private static float Quart(float t) { return t * t * t * t; }
	private static float Quint(float t) { return t * t * t * t * t; }
	private static float Sine(float t) { return 1f - (float)Math.Cos(t * Math.PI / 2); }
	/// <summary>
	/// The guard makes the curve start at exactly 0, since 2^-10 alone would not.
	/// </summary>
	private static float Expo(float t) { return t <= 0f ? 0f : (float)Math.Pow(2, 10 * (t - 1)); }
	private static float Circ(float t) { return 1f - (float)Math.Sqrt(1 - t * t); }

	private static float Elastic(float t)
	{
		// The ends are returned as they are, so the oscillation starts and ends exactly on 0 and
		// 1.
		if (t <= 0f || t >= 1f) return t;
		const float period = 0.3f;
		return -(float)(Math.Pow(2, 10 * (t - 1)) * Math.Sin((t - 1 - period / 4) * 2 * Math.PI / period));
	}

	private static float Back(float t)
	{
		const float overshoot = 1.70158f;
		// Dips below zero before rising, for example about -0.088 at t = 0.5, and gives exactly 1
		// at t = 1.
		return t * t * ((overshoot + 1) * t - overshoot);
	}

	private static float Bounce(float t)
	{
		// The piecewise parabolas describe the bouncing "out" shape. Flipping the input and the
		// result turns it into the "in" curve this table expects.
		float u = 1f - t;
		float outValue;
		if (u < 1 / 2.75f) outValue = 7.5625f * u * u;
		else if (u < 2 / 2.75f) { u -= 1.5f / 2.75f; outValue = 7.5625f * u * u + 0.75f; }
		else if (u < 2.5f / 2.75f) { u -= 2.25f / 2.75f; outValue = 7.5625f * u * u + 0.9375f; }
		else { u -= 2.625f / 2.75f; outValue = 7.5625f * u * u + 0.984375f; }
		return 1f - outValue;
	}
}

/// <summary>
/// Index of a curve in Animate.FloatDelegates, as UseIconGizmo names it.
/// </summary>
public enum EaseType
{
	Linear
}
