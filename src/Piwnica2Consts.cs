/*
 * Integer indices of one location scene, grouped by what they index: Objects index the
 * scene's SceneObjects, Colliders its Colliders, Paths its walkers, Cutscenes are passed to
 * PlayCutsceneOnce and Animations to the scene's animation tables. The start builds each scene's
 * arrays in this order.
 */
using UnityEngine;

/// <summary>
/// All values are static readonly fields, so they are read at run time and cannot serve as switch
/// case labels or attribute arguments. Within each group the values follow the ordinal order of the
/// names, each one more than the one before.
/// </summary>
public class Piwnica2Consts
{
	/// <summary>
	/// These are eight animation indices, 0 to 7. linaLewa and linaPrawa are 2 and 3 here, while
	/// the Colliders group uses the same names for 7 and 8, so an index is only valid within its
	/// own group.
	/// </summary>
	public class Animations
	{
		public static readonly int chomikFirst = 0;
		public static readonly int chomikSecond = 1;
		public static readonly int linaLewa = 2;
		public static readonly int linaPrawa = 3;
		public static readonly int linaSrodkowa = 4;
		public static readonly int rowerLancuch = 5;
		public static readonly int rowerSzpula = 6;
		public static readonly int skrzynia = 7;
	}

	/// <summary>
	/// These are twenty-two indices, 0 to 21, so the scene's Colliders array needs at least 22
	/// slots for zloto to index it.
	/// </summary>
	public class Colliders
	{
		public static readonly int chomik = 0;
		public static readonly int dziura = 1;
		public static readonly int karabin = 2;
		public static readonly int klatka0 = 3;
		public static readonly int klatka1 = 4;
		public static readonly int lancuch1 = 5;
		public static readonly int lancuch2 = 6;
		public static readonly int linaLewa = 7;
		public static readonly int linaPrawa = 8;
		public static readonly int miska = 9;
		public static readonly int miskaRowerColl = 10;
		public static readonly int nora = 11;
		public static readonly int rower0 = 12;
		public static readonly int rower1 = 13;
		public static readonly int rower2 = 14;
		public static readonly int rudolf = 15;
		public static readonly int spodek = 16;
		public static readonly int szpula = 17;
		public static readonly int tortury0 = 18;
		public static readonly int tortury1 = 19;
		public static readonly int ziarno = 20;
		public static readonly int zloto = 21;
	}

	/// <summary>
	/// Cutscene ids start at 1 rather than 0. The suffixes _use, _take, _mix and _dont_use are only
	/// part of the names and take no part in the numbering.
	/// </summary>
	public class Cutscenes
	{
		public static readonly int bieznia_use = 1;
		public static readonly int chomik_take = 2;
		public static readonly int dziura_use = 3;
		public static readonly int karabin_use = 4;
		public static readonly int klatka_take = 5;
		public static readonly int kolowrot_use = 6;
		public static readonly int lancuch1_take = 7;
		public static readonly int lancuch2_take = 8;
		public static readonly int lancuchy_mix = 9;
		public static readonly int lina_lewa_klatka_mix = 10;
		public static readonly int lina_lewa_use = 11;
		public static readonly int lina_prawa_dont_use = 12;
		public static readonly int miska_take = 13;
		public static readonly int nora_przed_chomikiem_use = 14;
		public static readonly int nora_ziarno_miska_mix = 15;
		public static readonly int rower_chomik_mix = 16;
		public static readonly int rower_lancuchy_mix = 17;
		public static readonly int rower_lina_prawa_mix = 18;
		public static readonly int rower_szpula_mix = 19;
		public static readonly int rower_use = 20;
		public static readonly int rower_ziarno_miska_mix = 21;
		public static readonly int rudolf_use = 22;
		public static readonly int spodek_use = 23;
		public static readonly int szpula_take = 24;
		public static readonly int tortury_use = 25;
		public static readonly int tutorial1 = 26;
		public static readonly int winda_dont_use_1 = 27;
		public static readonly int winda_dont_use_2 = 28;
		public static readonly int winda_use = 29;
		public static readonly int ziarno_miska_mix = 30;
		public static readonly int ziarno_take = 31;
		public static readonly int zloto_use = 32;
	}

	/// <summary>
	/// klatka0 and klatka1 are 0 and 1 here but 3 and 4 among the Colliders, so an object slot and
	/// a collider slot with the same name are separate entries.
	/// </summary>
	public class Objects
	{
		public static readonly int klatka0 = 0;
		public static readonly int klatka1 = 1;
		public static readonly int klatka2 = 2;
		public static readonly int miskaRower = 3;
		public static readonly int miskaZiarno = 4;
	}
}
