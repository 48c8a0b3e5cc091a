/*
 * Flags where Pusta is 0 and all three bits give 7.
 */
using System;
using UnityEngine;

[Flags]
public enum MaszynaFlags
{
	Pusta = 0,
	Sprej = 1,
	Znak = 2,
	Syrena = 4
}
