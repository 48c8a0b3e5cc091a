/*
 * Integer indices of one location scene, grouped by what they index: Objects index the
 * scene's SceneObjects, Colliders its Colliders, Paths its walkers, Cutscenes are passed to
 * PlayCutsceneOnce and Animations to the scene's animation tables. The start builds each scene's
 * arrays in this order.
 */
using UnityEngine;

public class FarmaConsts
{
	public class Colliders
	{
		public static readonly int colliderBat = 0;
		public static readonly int colliderPlakat5 = 1;
		public static readonly int colliderWorek = 2;
		public static readonly int enter_farma = 3;
		/// <summary>
		/// The first of the 41 mound colliders, which follow one another.
		/// </summary>
		public static readonly int BatatyColliderStart = 4;
	}

	public class Cutscenes
	{
		public static readonly int bat_take = 1;
		public static readonly int batat_bez_worka = 2;
		public static readonly int batat_take_start = 3;
		public static readonly int cut10Batatow = 4;
		public static readonly int cut9Batatow = 5;
		public static readonly int cutExitBez10 = 6;
		public static readonly int cutPlakatTake = 7;
		public static readonly int cutSantiagoStop = 8;
		public static readonly int cutWorekTake = 9;
		public static readonly int door_7_17 = 10;
		public static readonly int door_8_2 = 11;
		public static readonly int kretes_exit = 12;
		public static readonly int lucinda_bzdura = 13;
		public static readonly int lucinda_legitymacja = 14;
		public static readonly int lucinda_ser = 15;
		public static readonly int lucinda_srubki_ok = 16;
		public static readonly int lucinda_srubki_za_malo = 17;
		public static readonly int lucinda_szczepienie = 18;
		public static readonly int lucinda_talk_1 = 19;
		public static readonly int lucinda_talk_2 = 20;
		public static readonly int santiago_talk_1 = 21;
	}

	public class Objects
	{
		public static readonly int LucindaObject = 0;
		public static readonly int barakowoz = 1;
		public static readonly int lucindaStart = 2;
		public static readonly int SantiagoObject = 3;
		public static readonly int santiagoStart = 4;
	}

	public class Paths
	{
		public static readonly int Dol_1 = 0;
		public static readonly int Dol_2 = 1;
		public static readonly int Dol_3 = 2;
		public static readonly int Dol_4 = 3;
		public static readonly int Gora_1 = 4;
		public static readonly int Gora_2 = 5;
		public static readonly int Srodek_1 = 6;
		public static readonly int Srodek_2 = 7;
	}
}
