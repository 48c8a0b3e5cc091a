/*
 * Bits 1, 2, 4 and 8 with no zero member; all four together give 15.
 */
using System;
using UnityEngine;

[Flags]
public enum SrubkiFlags
{
	Farma = 1,
	PrzedSiedzibaBurmistrza = 2,
	Rynek = 4,
	Wiezienie = 8
}
