/*
 * Three stages numbered 0 to 2: Throw, Particle, Finished.
 */
using UnityEngine;

public enum ThrowState
{
	Throw,
	Particle,
	Finished
}
