/*
 * Central table of integer indices for the market square scene, grouped by what they index: paths,
 * scene objects, colliders, cutscenes and animations. The square's item classes read these values
 * instead of literal numbers. Objects values index ManagerScript.CurrentScene.SceneObjects,
 * Colliders values index ManagerScript.CurrentScene.Colliders, and Cutscenes values are passed to
 * CutsceneScript.PlayCutsceneOnce. All fields are static readonly ints, so they are fixed once the
 * type is initialised, but unlike const they can't be used as switch case labels or attribute
 * arguments. Changing a number here moves every lookup that uses it, so it must stay in step with
 * the scene's own arrays.
 */
using UnityEngine;

public class RynekConsts
{
    public class Path
    {
        /// <summary>
        /// Sciezka1 has no initializer, so it is 0 by default. The same holds for every other field
        /// here written without a value: KretesObject, epizod2_kretes_talk_1, cebula and chlustA.
        /// </summary>
        public static readonly int Sciezka1;
        public static readonly int Sciezka2 = 1;
    }
	
    public class Objects
    {
        /// <summary>
        /// Slot 0 of the scene object array; indices 0 to 26 follow one per line with no gaps.
        /// </summary>
        public static readonly int KretesObject;
        public static readonly int MainCamera = 1;
        public static readonly int RamonObject = 2;
        public static readonly int RamonTalk = 3;
        public static readonly int LucindaObject = 4;
        public static readonly int LucindaTalk = 5;
        public static readonly int BiancaObject = 6;
        public static readonly int BiancaTalk = 7;
        public static readonly int SergioObject = 8;
        public static readonly int SergioTalk = 9;
        public static readonly int cebulaTake = 10;
        public static readonly int cebulaTakeLook = 11;
        public static readonly int pieniadzeTake = 12;
        public static readonly int pieniadzeTakeLook = 13;
       public static readonly int plakat1Take = 14;
        public static readonly int plakat1TakeLook = 15;
        public static readonly int srubkaUse = 16;
        public static readonly int srubkaUseLook = 17;
        public static readonly int studzienkaUse = 18;
        public static readonly int studzienkaUseLook = 19;
        public static readonly int burakObject = 20;
        public static readonly int oknoObject = 21;
        public static readonly int cebulaReklama = 22;
        public static readonly int bataty = 23;
        public static readonly int serObject = 24;

        public static readonly int drzwi1Obj = 25;
        public static readonly int drzwi2Obj = 26;

        /// <summary>
        /// The talk and look bases sit 7 apart (27, 34, then aidemUse at 41), so each starts a
        /// block of seven indices that no other Objects constant takes.
        /// </summary>
        public static readonly int obwieszsczenia_talk = 27;
        public static readonly int obwieszsczenia_look = 34;
        
        public static readonly int aidemUse = 41;
        public static readonly int aidemUseLook = 42;
        
        /// <summary>
        /// Indices 43 to 47 continue the run directly after aidemUseLook (42).
        /// </summary>
        public static readonly int kretesStart = 43;
        public static readonly int lucindaStart = 44;
        public static readonly int ramonStart = 45;
        public static readonly int sergioStart = 46;
        public static readonly int biancaStart = 47;

        public static readonly int cebulaNowoscWarzywo = 48;
        
        public static readonly int light1a = 49;
        public static readonly int light1b = 50;
        public static readonly int light2 = 51;
   }

    public class Cutscenes
    {
        /// <summary>
        /// Ids handed to CutsceneScript.PlayCutsceneOnce by the square's items, for example
        /// epizod2_Plakat_talk_1 (32) for the poster and epizod2_studzienka_useWedka_1 (22) for the
        /// drain.
        /// </summary>
        public static readonly int epizod2_okienko_talk_1 = 1;
        public static readonly int epizod2_okienko_talk_2 = 2;
        public static readonly int epizod2_okienko_talk_3 = 3;

        public static readonly int epizod2_lucinda_talk_1 = 5;
        public static readonly int epizod2_bianca_talk_1 = 6;
        public static readonly int epizod2_burak_talk_1 = 7;
        public static readonly int epizod2_bianca_talk_2 = 8;
        public static readonly int epizod2_bianca_useCebula_1 = 9;
        public static readonly int epizod2_ramon_talk_1 = 10;
        public static readonly int epizod2_ramon_talk_2 = 11;
        public static readonly int epizod2_sergio_talk_1 = 12;
        public static readonly int epizod2_sergio_talk_2 = 13;
        public static readonly int epizod2_ramon_useCebula_1 = 14;
        public static readonly int epizod2_sergio_useCebula_1 = 15;
        public static readonly int epizod2_lucinda_useCebula_1 = 16;
        public static readonly int epizod2_bianca_talk_3 = 17;
        public static readonly int epizod2_lucinda_useBurak_1 = 18;
        public static readonly int epizod2_lucinda_talk_2 = 19;
        public static readonly int epizod2_lucinda_useFormularz_1 = 20;
        public static readonly int epizod2_studzienka_talk_1 = 21;
        public static readonly int epizod2_studzienka_useWedka_1 = 22;
        public static readonly int epizod2_sergio_talk_3 = 23;
        public static readonly int epizod2_sergio_useItem_1 = 24;
        public static readonly int epizod2_bianca_useItem_1 = 25;
        public static readonly int epizod2_ramon_useItem_1 = 26;
        public static readonly int epizod2_sergio_talk_4 = 27;
        public static readonly int epizod2_bianca_talk_4 = 28;
        public static readonly int epizod2_ramon_talk_3 = 29;
        public static readonly int epizod2_ramon_talk_4 = 30;
        public static readonly int epizod2_ramon_useBataty_1 = 31;
        /// <summary>
        /// Left at the default of 0, the only cutscene id here below 1.
        /// </summary>
        public static readonly int epizod2_kretes_talk_1;
        public static readonly int epizod2_Plakat_talk_1 = 32;
	public static readonly int epizod2_sergio_usePesos_1 = 34;
	public static readonly int epizod2_sergio_usePesos_2 = 35;

        public static readonly int epizod2_kretes_talk_3 = 36;
        public static readonly int epizod2_ramon_talk_5 = 37;
        public static readonly int epizod2_sergio_talk_5 = 38;
        public static readonly int epizod2_bianca_talk_5 = 39;
        //Episode3
        public static readonly int epizod3_szyld_talk_1 = 40;

        public static readonly int epizod3_bianca_talk_6 = 41;

        public static readonly int epizod5_ramon_talk_6 = 42;
        public static readonly int epizod5_bianca_talk_7 = 43;
        public static readonly int epizod5_sergio_talk_6 = 44;
        public static readonly int epizod5_sergio_talk_7 = 45;

        public static readonly int epizod5_kretes_talk_4 = 46;

         public static readonly int cebula_take = 47;
         public static readonly int rynek_piesos_take = 48;

         public static readonly int rynek_ini = 49;
         public static readonly int rynek_enter = 50;

         public static readonly int srubka_use = 51;
         public static readonly int srubka_odkrecam = 52;

        public static readonly int epizod2_ramon_plakat_serowy_take = 53;

        public static readonly int drzwi_1 = 54;
        public static readonly int drzwi_2 = 55;

        /// <summary>
        /// Like the Objects talk/look pair, these sit 7 apart (56, 63, then aidem at 70), leaving
        /// blocks of seven ids with nothing else assigned in between.
        /// </summary>
        public static readonly int epizod5_obwieszczenieRynek_talk_1 = 56;
        public static readonly int epizod5_obwieszczenieRynek_talk_2 = 63;
        
        public static readonly int aidem = 70;
    }
    
    public class Colliders
    {
        /// <summary>
        /// Collider slots 0 to 11 run without gaps. The poster item attaches plakat1 (2), and the
        /// drain and stall items use studzienka (5) and straganRamona (8) the same way.
        /// </summary>
        public static readonly int cebula;
        public static readonly int pieniadze = 1;
        public static readonly int plakat1 = 2;
        public static readonly int plakat2 = 3;       
        public static readonly int srubka = 4;
        public static readonly int studzienka = 5;
        public static readonly int okienko2 = 6;
        public static readonly int buraki = 7;
        public static readonly int straganRamona = 8;

        public static readonly int drzwi_1 = 9;
        public static readonly int drzwi_2 = 10;

        public static readonly int aidem = 11;

        /// <summary>
        /// These mark the two ends of a run of collider slots from 12 to 18, placed after the
        /// single colliders above.
        /// </summary>
        public static readonly int obwieszczenia_start = 12;
        public static readonly int obwieszczenia_end = 18;
    }
    
	public class Animations
	{
		/// <summary>
		/// Animation indices count up from 0, with chlustA to chlustE taking 0 to 4 in order.
		/// </summary>
		public static readonly int chlustA;
		public static readonly int chlustB = 1;
		public static readonly int chlustC = 2;
		public static readonly int chlustD = 3;
		public static readonly int chlustE = 4;
		public static readonly int kapanie = 5;
		public static readonly int drzwi = 6;
		public static readonly int ddd = 7;
		public static readonly int dddd = 8;
		public static readonly int ddddd = 9;
		public static readonly int zawor_10 = 9;
	}
}
