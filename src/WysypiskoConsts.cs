/*
 * Integer indices of one location scene, grouped by what they index: Objects index the
 * scene's SceneObjects, Colliders its Colliders, Paths its walkers, Cutscenes are passed to
 * PlayCutsceneOnce and Animations to the scene's animation tables. The start builds each scene's
 * arrays in this order.
 */
using UnityEngine;

public class WysypiskoConsts
{
	public class Animations
	{
		/// <summary>
		/// The six names fill indices 0 to 5. The host appends sixteen spare animations after them,
		/// so the scene's Animations array has 22 entries.
		/// </summary>
		public static readonly int chlustA = 0;
		public static readonly int chlustB = 1;
		public static readonly int chlustC = 2;
		public static readonly int chlustD = 3;
		public static readonly int chlustE = 4;
		public static readonly int kapanie = 5;
	}

	public class Colliders
	{
		/// <summary>
		/// zawor_1 is the first of ten valve colliders at indices 0 to 9. Only the first has a name
		/// here, so the host names the others Colliders1 to Colliders9 and gives each of the ten an
		/// open and a close clip.
		/// </summary>
		public static readonly int zawor_1 = 0;
		/// <summary>
		/// The named colliders end at 23. The host adds 48 spare ones after them, placed far above
		/// the scene, for 72 in all.
		/// </summary>
		public static readonly int drzwi_close = 10;
		public static readonly int farma = 11;
		public static readonly int haczyk = 12;
		public static readonly int kamienie = 13;
		public static readonly int klapaOtwarta = 14;
		public static readonly int klapaZamknieta = 15;
		public static readonly int plakat = 16;
		public static readonly int sladBarakowozu = 17;
		public static readonly int sladStop1 = 18;
		public static readonly int sladStop2 = 19;
		public static readonly int sortowania = 20;
		public static readonly int sprej = 21;
		public static readonly int syrena = 22;
		public static readonly int znak = 23;
	}

	public class Cutscenes
	{
		/// <summary>
		/// Cutscene ids start at 1 and are not consecutive: no constant here holds 30 or 51 to 58.
		/// </summary>
		public static readonly int afredo_use_item = 1;
		public static readonly int alfredo_talk_0 = 2;
		public static readonly int alfredo_talk_1 = 3;
		public static readonly int alfredo_talk_10 = 4;
		public static readonly int alfredo_talk_11 = 5;
		public static readonly int alfredo_talk_3 = 6;
		public static readonly int alfredo_talk_4 = 7;
		public static readonly int alfredo_talk_5 = 8;
		public static readonly int alfredo_talk_6 = 9;
		public static readonly int alfredo_talk_7 = 10;
		public static readonly int alfredo_talk_8 = 11;
		public static readonly int alfredo_talk_9 = 12;
		public static readonly int drzwi_open = 13;
		public static readonly int enter_ruch_oporu = 14;
		public static readonly int haczyk_take = 15;
		public static readonly int kamienie_use = 16;
		public static readonly int kapanie_start = 17;
		public static readonly int kapanie_stop = 18;
		public static readonly int klapa_use = 19;
		public static readonly int lucinda_bzdura = 20;
		public static readonly int lucinda_legitymacja = 21;
		public static readonly int lucinda_okienko = 22;
		public static readonly int lucinda_ser = 23;
		public static readonly int lucinda_talk_0 = 24;
		public static readonly int lucinda_talk_1 = 25;
		public static readonly int lucinda_talk_2 = 26;
		public static readonly int plakat_take = 27;
		public static readonly int slady_barakowozu = 28;
		public static readonly int slady_stop_1 = 29;
		public static readonly int sortownia_enter = 31;
		public static readonly int sortownia_enter_first_time = 32;
		public static readonly int sortownia_no_more = 33;
		public static readonly int sortownia_use = 34;
		public static readonly int sprej_take = 35;
		public static readonly int srubki_ok = 36;
		public static readonly int srubki_za_malo = 37;
		public static readonly int tunelnafarme = 38;
		/// <summary>
		/// The valve cutscenes come in close and open pairs, one pair for 1A and one for each
		/// letter, from 39 to 50.
		/// </summary>
		public static readonly int zawor_1A_close = 39;
		public static readonly int zawor_1A_open = 40;
		public static readonly int zawor_A_close = 41;
		public static readonly int zawor_A_open = 42;
		public static readonly int zawor_B_close = 43;
		public static readonly int zawor_B_open = 44;
		public static readonly int zawor_C_close = 45;
		public static readonly int zawor_C_open = 46;
		public static readonly int zawor_D_close = 47;
		public static readonly int zawor_D_open = 48;
		public static readonly int zawor_E_close = 49;
		public static readonly int zawor_E_open = 50;
		public static readonly int zawor_sukces = 59;
		public static readonly int zawory_nie_dotykac = 60;
		public static readonly int znak_take = 61;
		public static readonly int znak_use = 62;
	}

	public class Materials
	{
		/// <summary>
		/// Only these three materials are named; the host adds eight more, so the scene gets 11.
		/// </summary>
		public static readonly int zawor_otwarty = 0;
		public static readonly int zawor_przejsciowy = 1;
		public static readonly int zawor_zamkniety = 2;
	}

	public class Objects
	{
		/// <summary>
		/// The host leaves a slot empty for the character's class to fill when its name ends in
		/// Object, or starts with alfredo, fernando, kopacz or straznik with no later start: here
		/// 0, 1, 5, 10 and 11. With no KretesObject slot, the host builds a kretes character on its
		/// own.
		/// </summary>
		public static readonly int AlfredoObject = 0;
		public static readonly int LucindaObject = 1;
		/// <summary>
		/// This name contains start, so it gets a placeholder object.
		/// </summary>
		public static readonly int alfredoNormalStart = 2;
		public static readonly int barakowoz = 3;
		public static readonly int dooranim = 4;
		public static readonly int fernandoWy = 5;
		public static readonly int kretesStart = 6;
		public static readonly int lucindaStart = 7;
		public static readonly int przyslonka = 8;
		public static readonly int rozbityWezel = 9;
		/// <summary>
		/// Both guard slots stay null, which is what makes StraznikBase.InitNPC create a guard and
		/// store it there when given this index.
		/// </summary>
		public static readonly int straznik1Wy = 10;
		public static readonly int straznik2Wy = 11;
		public static readonly int zawal = 12;
	}
}
