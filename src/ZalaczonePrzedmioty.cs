/*
 * Same names and values as ZalacznikiFlags, so an int cast between them keeps each member.
 */
using System;
using UnityEngine;

[Flags]
public enum ZalaczonePrzedmioty
{
	Brak = 0,
	Ser = 1,
	Legitymacja = 2,
	Szczepienie = 4,
	Srubki = 8
}
