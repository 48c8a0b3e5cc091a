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
		public static readonly int batat_take_start = 43;
		public static readonly int cut10Batatow = 84;
		public static readonly int cut9Batatow = 85;
		public static readonly int cutExitBez10 = 86;
		public static readonly int cutPlakatTake = 87;
		public static readonly int cutSantiagoStop = 88;
		public static readonly int cutWorekTake = 89;
		public static readonly int door_7_17 = 90;
		public static readonly int door_8_2 = 91;
		public static readonly int kretes_exit = 92;
		public static readonly int lucinda_bzdura = 93;
		public static readonly int lucinda_legitymacja = 94;
		public static readonly int lucinda_ser = 95;
		public static readonly int lucinda_srubki_ok = 96;
		public static readonly int lucinda_srubki_za_malo = 97;
		public static readonly int lucinda_szczepienie = 98;
		public static readonly int lucinda_talk_1 = 99;
		public static readonly int lucinda_talk_2 = 100;
		public static readonly int santiago_talk_1 = 101;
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
