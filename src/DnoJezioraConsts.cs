/*
 * Integer indices of one location scene, grouped by what they index: Objects index the
 * scene's SceneObjects, Colliders its Colliders, Paths its walkers, Cutscenes are passed to
 * PlayCutsceneOnce and Animations to the scene's animation tables. The start builds each scene's
 * arrays in this order.
 */
using UnityEngine;

public class DnoJezioraConsts
{
	public class Colliders
	{
		public static readonly int Magnes = 0;
		public static readonly int Pomnik0 = 1;
		public static readonly int Pomnik1 = 2;
		public static readonly int PomnikTablica0 = 3;
		public static readonly int PomnikTablica1 = 4;
		public static readonly int Sluzy = 5;
		public static readonly int Trawnik = 6;
		public static readonly int Wajcha = 7;
		public static readonly int WorekZNasionami = 8;
		public static readonly int Zawor = 9;
	}

	public class Cutscenes
	{
		public static readonly int epizod5_magnes_take = 1;
		public static readonly int epizod5_magnes_talk_1 = 2;
		public static readonly int epizod5_magnes_talk_2 = 3;
		public static readonly int epizod5_pomnik_tablica_talk_1 = 4;
		public static readonly int epizod5_pomnik_tablica_talk_3 = 5;
		public static readonly int epizod5_pomnik_tablica_talk_4 = 6;
		public static readonly int epizod5_pomnik_talk_1 = 7;
		public static readonly int epizod5_pomnik_talk_2 = 8;
		public static readonly int epizod5_sluzy_talk_1 = 9;
		public static readonly int epizod5_trawa_talk_1 = 10;
		public static readonly int epizod5_wajcha_use_1 = 11;
		public static readonly int epizod5_wajcha_use_2 = 12;
		public static readonly int epizod5_worekznasionami_take = 13;
		public static readonly int epizod5_zawor_use_1 = 14;
		public static readonly int epizod5_zawor_use_2 = 15;
		public static readonly int epizod5_zawor_use_3 = 16;
		public static readonly int epizod5_zawor_use_4 = 17;
	}

	public class Objects
	{
		public static readonly int PomnikScript = 0;
		public static readonly int SluzyScript = 1;
	}
}
