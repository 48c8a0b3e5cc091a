/*
 * Integer indices of one location scene, grouped by what they index: Objects index the
 * scene's SceneObjects, Colliders its Colliders, Paths its walkers, Cutscenes are passed to
 * PlayCutsceneOnce and Animations to the scene's animation tables. The start builds each scene's
 * arrays in this order.
 */
using UnityEngine;

public class WWConsts
{
	public class Animations
	{
		public static readonly int MackaRuchomaAnn1 = 0;
	}

	public class Colliders
	{
		public static readonly int Macka1 = 0;
		public static readonly int MackaRuchoma1 = 1;
		public static readonly int Piorko = 2;
		public static readonly int Pudelko = 3;
		public static readonly int WazDrzwiJelita = 4;
		public static readonly int WazDrzwiPrzelyk = 5;
		public static readonly int WazDrzwiZoladek = 6;
	}

	public class Cutscenes
	{
		public static readonly int DrzwiJelitaPrzejdz = 1;
		public static readonly int DrzwiPrzelykPrzejdz = 2;
		public static readonly int DrzwiZoladekPrzejdz = 3;
		public static readonly int LastMackaOpened = 4;
		public static readonly int Macka1_Take = 5;
		public static readonly int Macka1_Use = 6;
		public static readonly int PiorkoTake = 7;
		public static readonly int PudelkoTake = 8;
		public static readonly int WazExit = 9;
	}
}
