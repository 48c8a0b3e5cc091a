/*
 * Serializable modes Enter, Inbetween and Exit, numbered 0 to 2.
 */
using System;
using UnityEngine;

[Serializable]
public enum StateMode
{
	Enter,
	Inbetween,
	Exit
}
