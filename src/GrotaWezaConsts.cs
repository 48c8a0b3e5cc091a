/*
 * Integer indices of one location scene, grouped by what they index: Objects index the
 * scene's SceneObjects, Colliders its Colliders, Paths its walkers, Cutscenes are passed to
 * PlayCutsceneOnce and Animations to the scene's animation tables. The start builds each scene's
 * arrays in this order.
 */
using UnityEngine;

/// <summary>
/// These are static readonly int, not const, so none of them can be a case label in a switch.
/// </summary>
public class GrotaWezaConsts
{
	public class Animations
	{
		public static readonly int wysiegnik = 0;
	}

	/// <summary>
	/// There are eight entries, 0 to 7, in ordinal name order.
	/// </summary>
	public class Colliders
	{
		public static readonly int beczka1 = 0;
		public static readonly int beczka2 = 1;
		public static readonly int miotla = 2;
		public static readonly int miska = 3;
		public static readonly int pralka = 4;
		public static readonly int rura = 5;
		public static readonly int slon = 6;
		public static readonly int talerz1 = 7;
	}

	/// <summary>
	/// Numbering runs 1 to 21, with 0 unused. A collider's number differs from every cutscene of
	/// the same stem; for example, Colliders.miotla is 2 while miotla_put is 9 and miotla_take is
	/// 10.
	/// </summary>
	public class Cutscenes
	{
		public static readonly int bad_elephant_manuel = 1;
		public static readonly int bad_elephant_reksio = 2;
		public static readonly int beczka1_put = 3;
		public static readonly int beczka1_take = 4;
		public static readonly int beczka2_put = 5;
		public static readonly int beczka2_take = 6;
		public static readonly int beczka3_put = 7;
		public static readonly int beczka4_put = 8;
		public static readonly int miotla_put = 9;
		public static readonly int miotla_take = 10;
		public static readonly int miska_put = 11;
		public static readonly int narta1_put = 12;
		public static readonly int narta2_put = 13;
		public static readonly int pralka_put = 14;
		public static readonly int rura_put = 15;
		public static readonly int rura_take = 16;
		public static readonly int sedes1_put = 17;
		public static readonly int sedes2_put = 18;
		public static readonly int talerz1_put = 19;
		public static readonly int talerz1_take = 20;
		public static readonly int talerz2_put = 21;
	}

	/// <summary>
	/// There are twenty entries, 0 to 19, sorted ordinally, so the capitalised ReksioObject comes
	/// first at 0, ahead of the lower-case names.
	/// </summary>
	public class Objects
	{
		public static readonly int ReksioObject = 0;
		public static readonly int beczka1Slon = 1;
		public static readonly int beczka2Slon = 2;
		public static readonly int beczka3Slon = 3;
		public static readonly int blokerBeczka1 = 4;
		public static readonly int blokerBeczka2 = 5;
		public static readonly int blokerBeczka3 = 6;
		public static readonly int blokerRury = 7;
		public static readonly int dziura = 8;
		public static readonly int miotlaSlon = 9;
		public static readonly int narta2Slon = 10;
		public static readonly int pojazd = 11;
		public static readonly int pralkaSlon = 12;
		public static readonly int ruraSlon = 13;
		public static readonly int sedes1Slon = 14;
		public static readonly int sedes2Slon = 15;
		public static readonly int slonRoot = 16;
		public static readonly int talerz1Slon = 17;
		public static readonly int wazRoot = 18;
		public static readonly int zamkniecieSlon = 19;
	}

	/// <summary>
	/// This group is named Path here, in the singular. Its four values, 0 to 3, index the scene's
	/// walkers; for example, SciezkaNormalna is walker 2.
	/// </summary>
	public class Path
	{
		public static readonly int SciezkaBeczki = 0;
		public static readonly int SciezkaMiska = 1;
		public static readonly int SciezkaNormalna = 2;
		public static readonly int SciezkaRury = 3;
	}
}
