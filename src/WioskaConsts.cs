/*
 * Integer indices of one location scene, grouped by what they index: Objects index the
 * scene's SceneObjects, Colliders its Colliders, Paths its walkers, Cutscenes are passed to
 * PlayCutsceneOnce and Animations to the scene's animation tables. The start builds each scene's
 * arrays in this order.
 */
using UnityEngine;

public class WioskaConsts
{
	public class Colliders
	{
		public static readonly int beczka = 0;
		public static readonly int grotaWioska = 1;
		public static readonly int kokos1 = 2;
		public static readonly int kokos2 = 3;
		public static readonly int pastoral = 4;
		public static readonly int purchawa = 5;
		public static readonly int zsypWioska = 6;
	}

	public class Cutscenes
	{
		public static readonly int beczka_take = 1;
		public static readonly int kokos1_take = 2;
		public static readonly int kokos1_use = 3;
		public static readonly int kokos2_take = 4;
		public static readonly int kokos2_use = 5;
		public static readonly int krolewna_talk0 = 6;
		public static readonly int krolewna_talk1 = 7;
		public static readonly int krolewna_talk2 = 8;
		public static readonly int krolewna_talk3 = 9;
		public static readonly int krolewna_talk4 = 10;
		public static readonly int krolewna_use_pudelko = 11;
		public static readonly int pastoral_take = 12;
		public static readonly int purchawa_give = 13;
		public static readonly int purchawa_take = 14;
		public static readonly int purchawa_use = 15;
		public static readonly int wyjscie_do_groty_weza = 16;
		public static readonly int wyjscie_do_zsypu = 17;
		public static readonly int wyjscie_grota_close = 18;
	}

	public class Objects
	{
		public static readonly int KrolewnaObject = 0;
		public static readonly int brama1 = 1;
		public static readonly int brama2 = 2;
		public static readonly int kokosPurchawa1 = 3;
		public static readonly int kokosPurchawa2 = 4;
		public static readonly int krolewnaStart = 5;
	}
}
