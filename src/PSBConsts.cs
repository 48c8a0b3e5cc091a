/*
 * Holds the integer indexes the scene items use to look up the current scene's lists:
 * SceneObjects, Colliders, Animations and the cutscenes passed to PlayCutsceneOnce, plus paths and
 * nodes. Each nested class groups one kind of index. The fields are static readonly rather than
 * const, so they are read at run time instead of being copied into calling code when compiled.
 * Each value has to match the position of its entry in the scene's list, and the numbers in
 * several groups have gaps.
 */
using UnityEngine;

public class PSBConsts
{
    public class Paths
    {
        public static readonly int Sciezka = 0;
    }

    public class Objects
    {
        /// <summary>
        /// These index ManagerScript.CurrentScene.SceneObjects; the item classes read Stragan and
        /// PomnikParent from this group.
        /// </summary>
        public static readonly int KretesObject = 0;
        public static readonly int MainCamera = 1;
        public static readonly int FernandoObject = 2;
        public static readonly int FernandoTalk = 3;
        public static readonly int StraznikObject = 4;
        public static readonly int StraznikTalk = 5;
        public static readonly int LucindaObject = 6;
        public static readonly int LucindaTalk = 7;
        public static readonly int Kopacz1 = 8;
        public static readonly int Kopacz1Talk = 9;
        public static readonly int Kopacz2 = 10;
        public static readonly int Kopacz2Talk = 11;
        public static readonly int Srubka = 12;
        public static readonly int SrubkaTake = 13;
        public static readonly int Srubokret = 14;
        public static readonly int SrubokretTake = 15;
        public static readonly int Syrena = 16;
        public static readonly int SyrenaPlace = 17;
        public static readonly int PomnikPlace = 18;
        public static readonly int PomnikLook = 19;
        public static readonly int KretesStart = 20;
        public static readonly int DrzwiPlace = 21;
        public static readonly int KretesEnterSiedziba = 22;
        /// <summary>
        /// StraganPSB hides this object's renderer when its item is not active.
        /// </summary>
        public static readonly int Stragan = 23;
        public static readonly int KopaczStartLook = 24;
        public static readonly int ObwieszczenieTalk = 25;
    	/// <summary>
    	/// The values jump from 25 to 30 and then to 35, so indexes 26 to 29 and 31 to 34 have no
    	/// name in this class.
    	/// </summary>
    	public static readonly int ObwieszczenieLook = 30;
    	public static readonly int ep5enter = 35;
        public static readonly int ep5exit = 36;
        /// <summary>
        /// PominkPSB overwrites this object's local x in state PSB_Przejscie_Active.
        /// </summary>
        public static readonly int PomnikParent = 37;
        public static readonly int Wrota = 38;

        /// <summary>
        /// kretesStart (39) differs from KretesStart (20) only in letter case; C# treats them as
        /// two separate fields.
        /// </summary>
        public static readonly int kretesStart = 39;
        public static readonly int fernandoStart = 40;
        public static readonly int kopacz_obs_start = 41;
        public static readonly int kopacz_pra_start = 42;
        public static readonly int lucinda_start = 43;
        public static readonly int straznik_start = 44;
        public static readonly int straznik_look = 45;
    }

    public class Colliders
    {
        /// <summary>
        /// These index ManagerScript.CurrentScene.Colliders. The item classes read PomnikDzwgnia,
        /// PomnikPrzejscie, Srubokret, Syrena, Tunel, Wrota and ZnakDrogowy.
        /// </summary>
        public static readonly int KoronacjaPSB = 1;
        public static readonly int ZnakMaszyny = 2;
        public static readonly int PomnikDzwgnia = 3;
        public static readonly int PomnikPrzejscie = 4;
        public static readonly int Wrota = 5;
        public static readonly int Srubokret = 6;
        public static readonly int Stragan = 7;
        public static readonly int Syrena = 8;
        public static readonly int Tunel = 9;
        public static readonly int ZnakDrogowy = 10;
        /// <summary>
        /// ObwStart is 11 and ObwEnd is 15, and no names are given here for 12 to 14.
        /// </summary>
        public static readonly int ObwStart = 11;
        public static readonly int ObwEnd = 15;
    	/// <summary>
    	/// Srubka holds index 0 even though it is declared last; declaration order does not decide
    	/// the values.
    	/// </summary>
    	public static readonly int Srubka = 0;
    }

    public class Cutscenes
    {
        /// <summary>
        /// These index the scene's cutscene list, whether played through CutsceneScript or
        /// CutsceneManager.Instance.
        /// </summary>
        public static readonly int epizod2_kretes_talk_1 = 0;
        /// <summary>
        /// Index 1 is played by both PrzedSiedzibaDrzwi and WrotaPSB.
        /// </summary>
        public static readonly int epizod2_drzwi_talk_1 = 1;
        public static readonly int epizod2_straznik1_talk_1 = 2;
        public static readonly int epizod2_straznik1_talk_2 = 3;
        public static readonly int epizod2_straznik1_talk_3 = 4;
        public static readonly int epizod2_straznik1_useItem_1 = 5;
        public static readonly int epizod2_straznik1_useGlejt_1 = 6;
        public static readonly int epizod2_lucinda_talk_1 = 7;
        public static readonly int epizod2_lucinda_talk_2 = 8;
        public static readonly int epizod2_lucinda_talk_3 = 9;
        public static readonly int epizod2_lucinda_talk_4 = 10;
        public static readonly int epizod2_lucinda_talk_5 = 11;
        public static readonly int epizod2_fernando_talk_1 = 12;
        public static readonly int epizod2_fernando_talk_2 = 13;
        public static readonly int epizod2_fernando_talk_3 = 14;
        public static readonly int epizod2_fernando_talk_4 = 15;
        public static readonly int epizod2_fernando_talk_5 = 16;
        public static readonly int epizod2_fernando_useLegitymacja_1 = 17;
        public static readonly int epizod2_fernando_useItem_1 = 18;
        public static readonly int epizod2_fernando_usePlakat_1 = 19;
        public static readonly int epizod2_fernando_talk_6_plakatFinished = 20;
        public static readonly int epizod2_fernando_talk_7_glejtFinished = 21;
        public static readonly int epizod2_fernando_talk_8 = 22;
        public static readonly int epizod2_kopacz2_talk_1 = 23;
        public static readonly int epizod2_kopacz2_talk_2 = 24;
        /// <summary>
        /// SyrenaPSB uses 25 and 26 in ItemSpawned and 40 and 41 in ItemReady.
        /// </summary>
        public static readonly int epizod2_syrena_talk_1 = 25;
        public static readonly int epizod2_syrena_useSrubokret_1 = 26;
        /// <summary>
        /// epizod2_krzyz_talk_1 (27) and epizod3_krzyz_talk_1 (37) are separate entries; TunelPSB
        /// plays only 37.
        /// </summary>
        public static readonly int epizod2_krzyz_talk_1 = 27;
        public static readonly int epizod2_znak_talk_1 = 28;
        public static readonly int epizod2_srubka_use = 29;
        public static readonly int epizod2_srubka_take = 30;
        /// <summary>
        /// Srubokret plays index 31 when it is used in ItemReady.
        /// </summary>
        public static readonly int epizod2_srubokret_take = 31;

        /// <summary>
        /// The episode 3 entries follow straight on from 31 and run from 32 to 41.
        /// </summary>
        public static readonly int epizod3_kretes_talk_1 = 32;
        public static readonly int epizod3_enter_normal = 33;
        public static readonly int epizod3_fernando_talk_1 = 34;
        public static readonly int epizod3_fernando_useAparat_1 = 35;
        public static readonly int epizod3_straznik1_talk_1 = 36;
        public static readonly int epizod3_krzyz_talk_1 = 37;
        public static readonly int epizod3_kopacz2_talk_1 = 38;
        public static readonly int epizod3_kopacz2_talk_2 = 39;
        public static readonly int epizod3_syrena_talk_1 = 40;
        public static readonly int epizod3_syrena_useSrubokret_1 = 41;

        /// <summary>
        /// The episode 5 indexes skip ahead: 42, then 47, then 52 to 55. That leaves 43 to 46 and
        /// 48 to 51 without names here.
        /// </summary>
        public static readonly int epizod5_obwieszczeniePSB_talk_1 = 42;
        public static readonly int epizod5_obwieszczeniePSB_talk_2 = 47;

      	/// <summary>
      	/// PominkPSB plays 52 in ItemSpawned and 55 in PSB_Przejscie_Active.
      	/// </summary>
      	public static readonly int epizod5_statula_talk_1 = 52;
      	public static readonly int epizod5_tunel_talk_1 = 53;

      	public static readonly int epizod5_SB_Enter = 54; 
      	public static readonly int epizod5_SB_Exit = 55;
    }

    public class Nodes
    {
        /// <summary>
        /// No item class shown here reads these. fernando_exit_2 and fernando_exit_3 come after the
        /// ep5_enter entries, at 10 and 11, rather than next to fernando_exit_1.
        /// </summary>
        public static readonly int kretes_enter_0 = 0;
        public static readonly int kretes_enter_1 = 1;
        public static readonly int kretes_exit_0 = 2;
        public static readonly int kretes_exit_1 = 3;
        public static readonly int kretes_exit_2 = 4;
        public static readonly int fernando_exit_0 = 5;
        public static readonly int fernando_exit_1 = 6;
        public static readonly int ep5_enter_0 = 7;
        public static readonly int ep5_enter_1 = 8;
        public static readonly int ep5_enter_2 = 9;
        public static readonly int fernando_exit_2 = 10;
        public static readonly int fernando_exit_3 = 11;
    }

    public class Animations
    {
        /// <summary>
        /// These index ManagerScript.CurrentScene.Animations; TunelPSB uses Maszyna (1) and Tunel
        /// (2).
        /// </summary>
        public static readonly int Wrota = 0;
        public static readonly int Maszyna = 1;
        public static readonly int Tunel = 2;
    }
}
