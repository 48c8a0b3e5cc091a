/*
 * Holds the integer indices this room's scripts use to look things up in the current scene. Path
 * values pick entries of the scene's Walkers, Objects values pick SceneObjects, and Colliders
 * values pick Colliders. Cutscenes values are the ids passed to CutsceneScript.PlayCutsceneOnce.
 * Each value is a position in its array, so it must stay in step with the order of the matching
 * scene array.
 */
using UnityEngine;

public class SklepienieConsts
{
	/// <summary>
	/// Sciezka1 becomes the current walker from DrzwiSklepienie once the door reaches ItemState1 or
	/// ItemFinished.
	/// </summary>
	public class Path
	{
		static public readonly int Sciezka1 = 0;
		static public readonly int Sciezka2 = 1;
	};

	public class Animations
	{
		static public readonly int wybuch = 0;
	};

	/// <summary>
	/// These are static readonly fields, not const, so they cannot be used as switch case labels;
	/// compare them with == instead.
	/// </summary>
	public class Objects
	{
		/// <summary>
		/// It has no initializer, so it holds the default 0, the slot just before MainCamera.
		/// </summary>
		public static readonly int KretesObject;
		public static readonly int MainCamera = 1;
		/// <summary>
		/// XavierSklepienie caches the spawned character in this slot. XavierStart below is the
		/// index handed to InstantiateNPC for that spawn.
		/// </summary>
		public static readonly int XavierObject = 2;
		public static readonly int xavierTalk = 3;
		public static readonly int xavierTalkLook = 4;
		public static readonly int drzwiUse = 5;
		public static readonly int drzwiUseLook = 6;
		public static readonly int ukladankaUse = 7;
		public static readonly int ukladankaUseLook = 8;
		public static readonly int zdjecieTake = 9;
		public static readonly int zdjecieTakeLook = 10;
		public static readonly int scianaSklepienie = 11;
		public static readonly int drzwiSklepienie = 12;
		public static readonly int gruzSklepienie = 13;
		public static readonly int nowascianaSklepienie = 14;
		public static readonly int drzwiBlocker = 15;
		public static readonly int sejfObject = 16;
		public static readonly int zdjecieObject = 17;
		public static readonly int wejscie0 = 18;
		public static readonly int wejscie1 = 19;
		public static readonly int dym = 20;
		public static readonly int wybuch = 21;
		public static readonly int ukladanka = 22;
		public static readonly int ukladankaZlozona = 23;
		public static readonly int KretesStart = 24;
		public static readonly int XavierStart = 25;
	};

	public class Cutscenes
	{
		public static readonly int pierwsze_wejscie;
		public static readonly int wstep1 = 1;
		public static readonly int wstep2 = 2;
		public static readonly int wstep3 = 3;
		public static readonly int drzwi_closed = 4;
		public static readonly int drzwi_open = 5;
		public static readonly int zdjecie_take = 6;
		public static readonly int ukladanka_end = 7;
		public static readonly int ukladanka_move = 8;
		public static readonly int ukladanka_walk = 9;

		/// <summary>
		/// Xavier's Use handlers step through these in order. talk_1 to talk_3 play in states
		/// NPCSpawned, XavierTalk1 and XavierTalk2. talk_4 and talk_5 play in states XavierTalk3
		/// and XavierTalk4. Xavier_talk_end plays while the state is XavierDisable.
		/// </summary>
		public static readonly int Xavier_talk_1 = 10;
		public static readonly int Xavier_talk_2 = 11;
		public static readonly int Xavier_talk_3 = 12;
		public static readonly int Xavier_talk_4 = 13;
		public static readonly int Xavier_talk_5 = 14;
		public static readonly int Kretes_Lina_talk_1 = 15;
		public static readonly int Kretes_Lina_talk_2 = 16;
		public static readonly int Kretes_Lina_talk_3 = 17;
		public static readonly int baner_ask = 18;
		public static readonly int lina_first_ask = 19;
		public static readonly int lina_ask = 20;
		public static readonly int Xavier_talk_end = 21;
		public static readonly int przeladowanie = 22;
	};
	
	public class Colliders
	{
		public static readonly int baner0;
		public static readonly int baner1 = 1;
		public static readonly int baner2 = 2;
		public static readonly int lina = 3;
		public static readonly int drzwi = 4;
		public static readonly int zdjecie = 5;
	}
}
