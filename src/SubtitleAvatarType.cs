/*
 * Avatar ids with explicit values: unknown is -1, narrator, kretes and reksio are 0 to 2, and none
 * and last are -666 and -665.
 */
using UnityEngine;

public enum SubtitleAvatarType
{
	unknown = -1,
	narrator,
	kretes,
	reksio,
	alfredo = 17,
	fernando = 16,
	lucinda = 19,
	/// <summary>
	/// straznik1 and straznik2 share 7, so they compare equal and Enum.ToString returns only one of
	/// the two names.
	/// </summary>
	straznik1 = 7,
	straznik2 = 7,
	kopacze = 12,
	santiago = 21,
	wiezien = 29,
	bianca = 15,
	ramon = 14,
	sergio = 13,
	burmistrz = 18,
	xavier = 23,
	pingiel = 3,
	krolewna = 26,
	kogut = 5,
	manuel = 27,
	kosiarz = 11,
	krol_kretow = 28,
	straznik_szczur = 8,
	moly = 24,
	hint = 30,
	/// <summary>
	/// Each _off member is its counterpart plus 100, e.g. kretes 1 gives 101.
	/// </summary>
	kretes_off = 101,
	alfredo_off = 117,
	fernando_off = 116,
	santiago_off = 121,
	bianca_off = 115,
	ramon_off = 114,
	sergio_off = 113,
	none = -666,
	last = -665
}
