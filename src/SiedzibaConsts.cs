/// <summary>
/// Groups the integer indices the room's scripts use for lookups: Objects index the current scene's
/// object table and NPC spawning, Colliders index its collider table, and Cutscenes are passed to
/// PlayCutsceneOnce. Each nested class has its own numbering, so the same value names different
/// things in different groups; for example, 1 is MainCamera in Objects and obraz in Colliders.
/// </summary>
public class SiedzibaConsts
{
	public class Path
    {
		public static readonly int Sciezka = 0;
	}
	
	/// <summary>
	/// BurmistrzObject is the slot where the NPC's object is cached after it is first created, and
	/// burmistrzStart is passed to the NPC's InstantiateNPC call.
	/// </summary>
	public class Objects
    {
		public static readonly int MainCamera              = 1;
		public static readonly int BurmistrzObject         = 2;
		public static readonly int BurmistrzTalk           = 3;
		public static readonly int zdjecieObject           = 4;
		public static readonly int zdjecieUse              = 5;
		public static readonly int zdjecieUseLook          = 6;
		public static readonly int wejscieNode0            = 7;
		public static readonly int wejscieNode1            = 8;
		public static readonly int tajneWejscieNode0       = 9;
		public static readonly int tajneWejscieNode1       = 10;
		public static readonly int tajneWejscieNode2       = 11;
		public static readonly int obrazUse                = 12;
		public static readonly int obrazUseLook            = 13;
		public static readonly int sledzik                 = 14;
		public static readonly int flash                   = 15;
		public static readonly int KretesObject;
		public static readonly int kretesStart             = 16;
		public static readonly int burmistrzStart          = 17;
	}

	/// <summary>
	/// Several cutscenes are played from more than one script, such as wyjscie_e5 from both exit
	/// items, so renumbering one changes every caller.
	/// </summary>
	public class Cutscenes
	{
		public static readonly int wstep_e2                 = 0;
		public static readonly int wstep_e5                = 1;
		public static readonly int wyjscie_e2              = 2;
		public static readonly int wyjscie_e2_disable      = 3;
		public static readonly int wyjscie_e5              = 4;
		public static readonly int ser_give                = 5;
		public static readonly int Burmistrz_useAparat     = 6;
		public static readonly int obraz_use1              = 7;
		public static readonly int obraz_use2              = 8;
		public static readonly int obraz_use3              = 9;
		public static readonly int Burmistrz_talk_1        = 10;
		public static readonly int Burmistrz_talk_2        = 11;
		public static readonly int Burmistrz_talk_3        = 12;
		public static readonly int Burmistrz_talk_4        = 13;
		public static readonly int Burmistrz_talk_5        = 14;
		public static readonly int portret_use1            = 15;
		public static readonly int portret_use2            = 16;
		public static readonly int przeladowanie           = 17;
		public static readonly int zasoby                  = 18;
	}

	/// <summary>
	/// tajne_wyjscie is read by both the exit item and the secret exit item, so this one index
	/// serves two state machines.
	/// </summary>
	public class Colliders
	{
		public static readonly int obraz                    = 1;
		public static readonly int wyjscie                  = 2;
		public static readonly int tajne_wyjscie            = 3;
		public static readonly int portret;
		public static readonly int zawor_5                  = 4;
		public static readonly int zawor_6                  = 5;
		public static readonly int zawor_7                  = 6;
		public static readonly int zawor_8                  = 7;
		public static readonly int zawor_9                  = 8;
		public static readonly int zawor_10                 = 9;
	}

	/// <summary>
	/// These numbers form a separate sequence starting at 0, independent of the Colliders list
	/// above.
	/// </summary>
	public class Animations
	{
		public static readonly int chlustA					= 0;
		public static readonly int chlustB					= 1;
		public static readonly int chlustC					= 2;
		public static readonly int chlustD					= 3;
		public static readonly int chlustE = 4;
	}
}
