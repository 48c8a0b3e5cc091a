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
		public static readonly int MackaRuchoma1 = 9;
		public static readonly int Piorko = 15;
		public static readonly int Pudelko = 16;
		public static readonly int WazDrzwiJelita = 17;
		public static readonly int WazDrzwiPrzelyk = 18;
		public static readonly int WazDrzwiZoladek = 19;
	}

	public class Cutscenes
	{
		public static readonly int DrzwiJelitaPrzejdz = 1;
		public static readonly int DrzwiPrzelykPrzejdz = 2;
		public static readonly int DrzwiZoladekPrzejdz = 3;
		public static readonly int LastMackaOpened = 4;
		public static readonly int Macka1_Take = 5;
		public static readonly int Macka1_Use = 14;
		public static readonly int PiorkoTake = 20;
		public static readonly int PudelkoTake = 21;
		public static readonly int WazExit = 22;
	}
}
