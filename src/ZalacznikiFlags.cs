/*
 * Brak is 0 with bits 1 to 8; all four together give 15.
 */
using System;
using UnityEngine;

[Flags]
public enum ZalacznikiFlags
{
	Brak = 0,
	Ser = 1,
	Legitymacja = 2,
	Szczepienie = 4,
	Srubki = 8
}
