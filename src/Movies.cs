/*
 * Six movie ids numbered 0 to 5, Intro through Wysypisko.
 */
using UnityEngine;

public enum Movies
{
	Intro,
	Outro,
	Uwolnienie,
	Wywiady,
	Aresztowanie,
	Wysypisko
}
