/*
 * Thirteen music clip ids with explicit values 0 to 12, so reordering the lines keeps each number.
 */
using UnityEngine;

public enum MusicClip
{
	Lupa_Menu = 0,
	Piwnice = 1,
	Pocopane1 = 2,
	Pocopane2 = 3,
	Pocopane3 = 4,
	Pocopane4 = 5,
	Ruch_Oporu = 6,
	Rynek_Farma = 7,
	Sortownia = 8,
	Waz = 9,
	Wnetrze_Siedziby = 10,
	Zaginiony_lad = 11,
	Gniazdo_Szczurow = 12
}
