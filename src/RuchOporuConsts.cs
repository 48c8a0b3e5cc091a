/*
 * Integer indices of one location scene, grouped by what they index: Objects index the
 * scene's SceneObjects, Colliders its Colliders, Paths its walkers, Cutscenes are passed to
 * PlayCutsceneOnce and Animations to the scene's animation tables. The start builds each scene's
 * arrays in this order.
 */
using UnityEngine;

/// <summary>
/// The order is ordinal, with capitals before lower case: in Objects the capitalised names take 0
/// to 19, and alfredoStart, fernandoStart and the rest follow from 20. The values are static
/// readonly and are read at run time.
/// </summary>
public class RuchOporuConsts
{
	/// <summary>
	/// These are fifteen collider indices, 0 to 14. Winda1Pom and Winda5Pom are 9 and 10 here,
	/// while the Objects group keeps the L and R door slots of the same names at 15 to 18.
	/// </summary>
	public class Colliders
	{
		public static readonly int Biurko = 0;
		public static readonly int EnterExit = 1;
		public static readonly int Flaga3Pom = 2;
		public static readonly int LupaZepsuta = 3;
		public static readonly int Maszyna4Pom = 4;
		public static readonly int Soczewka = 5;
		public static readonly int TajnePrzejscie = 6;
		public static readonly int ToaletaSedes = 7;
		public static readonly int ToaletaSpluczka = 8;
		public static readonly int Winda1Pom = 9;
		public static readonly int Winda5Pom = 10;
		public static readonly int Wlacznik2Pom = 11;
		public static readonly int Wlacznik3Pom = 12;
		public static readonly int Wlacznik4Pom = 13;
		public static readonly int Zarowka3Pom = 14;
	}

	/// <summary>
	/// Ids run from 1 to 34 with no gaps, and the numbers inside the names are not indices.
	/// epizod2_maszyna4Pom_talk_3 is 9, right after talk_1 at 8. winda5Pom_use_1 (29) sorts before
	/// winda5pom_enter_talk_1 (30) because a capital P comes before a lower-case p.
	/// </summary>
	public class Cutscenes
	{
		public static readonly int disabled_modul_lupa = 1;
		public static readonly int epizod2_alfredo_talk_1 = 2;
		public static readonly int epizod2_alfredofernando_talk_1 = 3;
		public static readonly int epizod2_alfredofernando_talk_2 = 4;
		public static readonly int epizod2_alfredofernando_talk_3 = 5;
		public static readonly int epizod2_fernando_talk_1 = 6;
		public static readonly int epizod2_lupa_take_1 = 7;
		public static readonly int epizod2_maszyna4Pom_talk_1 = 8;
		public static readonly int epizod2_maszyna4Pom_talk_3 = 9;
		public static readonly int epizod2_maszyna4Pom_use_1 = 10;
		public static readonly int epizod2_swiatloOff2pom_talk_1 = 11;
		public static readonly int epizod2_swiatloOn_talk_1 = 12;
		public static readonly int epizod2_toaletaSedes_talk_1 = 13;
		public static readonly int epizod2_winda1Pom_talk_1 = 14;
		public static readonly int epizod2_winda5Pom_talk_1 = 15;
		public static readonly int epizod5_door1PomStraznik_talk_1 = 16;
		public static readonly int epizod5_door3PomStraznik_talk_1 = 17;
		public static readonly int flaga_talk_1 = 18;
		public static readonly int kretes_enter_modullupa = 19;
		public static readonly int kretes_exit_1 = 20;
		public static readonly int lupa_lezy = 21;
		public static readonly int lupa_soczewka_mix = 22;
		public static readonly int modul_lupa_bez_lupa = 23;
		public static readonly int modul_lupa_bez_zarowka = 24;
		public static readonly int modul_lupa_enter_2 = 25;
		public static readonly int pom2_enter_talk_1 = 26;
		public static readonly int soczewka_take = 27;
		public static readonly int winda1Pom_use_1 = 28;
		public static readonly int winda5Pom_use_1 = 29;
		public static readonly int winda5pom_enter_talk_1 = 30;
		public static readonly int winda5pom_enter_talk_2 = 31;
		public static readonly int zarowka_na_lampka = 32;
		public static readonly int zarowka_take = 33;
		public static readonly int zarowka_take_2 = 34;
	}

	/// <summary>
	/// There are twenty-seven object slots, 0 to 26. Alfredo and alfredoStart, Fernando and
	/// fernandoStart, and Straznik and straznikStart each hold two separate slots: 0 and 20, 1 and
	/// 21, and 8 and 25.
	/// </summary>
	public class Objects
	{
		public static readonly int Alfredo = 0;
		public static readonly int Fernando = 1;
		public static readonly int LBlaskZarowki3Pom = 2;
		public static readonly int LupaSprawna = 3;
		public static readonly int Maszyna4PomAktywna = 4;
		public static readonly int Maszyna4PomNieaktywna = 5;
		public static readonly int Maszyna4PomZniszczona = 6;
		public static readonly int RBlaskZarowki3Pom = 7;
		public static readonly int Straznik = 8;
		public static readonly int Swiatlo2PomOff = 9;
		/// <summary>
		/// Swiatlo2Pom and Swiatlo3Pom each have both an Off and an On slot, but Swiatlo4Pom has
		/// only an On slot, at 13.
		/// </summary>
		public static readonly int Swiatlo2PomOn = 10;
		public static readonly int Swiatlo3PomOff = 11;
		public static readonly int Swiatlo3PomOn = 12;
		public static readonly int Swiatlo4PomOn = 13;
		public static readonly int Toaleta = 14;
		public static readonly int Winda1PomLDrzwi = 15;
		public static readonly int Winda1PomRDrzwi = 16;
		public static readonly int Winda5PomLDrzwi = 17;
		public static readonly int Winda5PomRDrzwi = 18;
		public static readonly int Winda5PomWskazowka = 19;
		public static readonly int alfredoStart = 20;
		public static readonly int fernandoStart = 21;
		public static readonly int graty1 = 22;
		public static readonly int graty2 = 23;
		public static readonly int graty3 = 24;
		public static readonly int straznikStart = 25;
		public static readonly int swiatlo_3Pom = 26;
	}

	/// <summary>
	/// Walker indices are one less than the number in the name: Pomieszczenie_1 is walker 0 and
	/// Pomieszczenie_5 is walker 4, so the scene needs five walkers.
	/// </summary>
	public class Paths
	{
		public static readonly int Pomieszczenie_1 = 0;
		public static readonly int Pomieszczenie_2 = 1;
		public static readonly int Pomieszczenie_3 = 2;
		public static readonly int Pomieszczenie_4 = 3;
		public static readonly int Pomieszczenie_5 = 4;
	}
}
