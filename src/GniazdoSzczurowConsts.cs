/*
 * Integer indices of one location scene, grouped by what they index: Objects index the
 * scene's SceneObjects, Colliders its Colliders, Paths its walkers, Cutscenes are passed to
 * PlayCutsceneOnce and Animations to the scene's animation tables. The start builds each scene's
 * arrays in this order.
 */
using UnityEngine;

/// <summary>
/// Every value here is static readonly int rather than const, so none can be a case label in a
/// switch; callers compare them with if or use them as indices. There is no Path group, so this
/// location names no walker index.
/// </summary>
public class GniazdoSzczurowConsts
{
	/// <summary>
	/// There are twelve entries, 0 to 11, with no gap. Names sort ordinally, so adding one shifts
	/// every later value, and the animation tables must shift with it.
	/// </summary>
	public class Animations
	{
		public static readonly int strumyk1 = 0;
		public static readonly int strumyk2 = 1;
		public static readonly int wodaDol1 = 2;
		public static readonly int wodaDol2 = 3;
		public static readonly int wodaSzyb1 = 4;
		public static readonly int wodaSzyb2 = 5;
		public static readonly int zamkniecie11 = 6;
		public static readonly int zamkniecie12 = 7;
		public static readonly int zamkniecie21 = 8;
		public static readonly int zamkniecie22 = 9;
		public static readonly int zamkniecie31 = 10;
		public static readonly int zamkniecie32 = 11;
	}

	/// <summary>
	/// There are nineteen entries, 0 to 18, in name order.
	/// </summary>
	public class Colliders
	{
		public static readonly int beczka1 = 0;
		public static readonly int beczka2 = 1;
		public static readonly int beczka3 = 2;
		public static readonly int beczka4 = 3;
		public static readonly int beczka5 = 4;
		public static readonly int beczka6 = 5;
		public static readonly int gasnica = 6;
		public static readonly int kaczka = 7;
		public static readonly int kolo = 8;
		public static readonly int kompresor = 9;
		public static readonly int motylek1 = 10;
		public static readonly int motylek2 = 11;
		public static readonly int nozyczki = 12;
		public static readonly int otwor = 13;
		public static readonly int plaster = 14;
		public static readonly int wajcha1 = 15;
		public static readonly int wajcha2 = 16;
		public static readonly int wajcha3 = 17;
		public static readonly int zawor = 18;
	}

	/// <summary>
	/// Numbering starts at 1, not 0, and runs to 28. Names shared with Colliders do not share
	/// numbers: Colliders.beczka1 is 0 but Cutscenes.beczka1 is 1, so one group's value must not be
	/// passed where the other's is expected.
	/// </summary>
	public class Cutscenes
	{
		public static readonly int beczka1 = 1;
		public static readonly int beczka2 = 2;
		public static readonly int beczka3 = 3;
		public static readonly int beczka4 = 4;
		public static readonly int beczka5 = 5;
		public static readonly int beczka6 = 6;
		public static readonly int daje_kaczke = 7;
		public static readonly int gasnica = 8;
		public static readonly int kaczka_plaser_mix = 9;
		public static readonly int kaczka_pompowanie = 10;
		public static readonly int kaczka_take = 11;
		public static readonly int kaczka_ulatuje = 12;
		public static readonly int motylek_take = 13;
		public static readonly int motylekrura_fix = 14;
		public static readonly int nozyczki_take = 15;
		public static readonly int plaster_take = 16;
		public static readonly int pokrywa_1_close = 17;
		public static readonly int pokrywa_1_open = 18;
		public static readonly int pokrywa_2_close = 19;
		public static readonly int pokrywa_2_open = 20;
		public static readonly int pokrywa_3_close = 21;
		public static readonly int pokrywa_3_open = 22;
		public static readonly int zbiornik_napelniam_bez_kaczki = 23;
		public static readonly int zbiornik_napelniam_krol = 24;
		public static readonly int zbiornik_oprozniam = 25;
		public static readonly int zjazd_krola_1 = 26;
		public static readonly int zjazd_krola_2 = 27;
		public static readonly int zjazd_krola_3 = 28;
	}

	/// <summary>
	/// There are two entries, SceneObjects slots 0 and 1.
	/// </summary>
	public class Objects
	{
		public static readonly int wodaSzyb = 0;
		public static readonly int zbiornikMalyWoda = 1;
	}
}
