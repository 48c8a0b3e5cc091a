/// <summary>
/// Groups the prison's index constants: positions into the current scene's SceneObjects and
/// Colliders, path and animation slots, and the cutscene ids passed to CutsceneScript. Items look
/// scene parts up by these numbers, so each value must match its position in the scene data. The
/// fields are static readonly rather than const, so callers read them at run time instead of
/// keeping copies of the values.
/// </summary>
public class WiezienieConsts
{
    public class Paths
    {
        public static readonly int Sciezka = 0;
    }

    /// <summary>
    /// Indices into ManagerScript.CurrentScene.SceneObjects; ScianaWiezienie uses dziura, lata,
    /// znak, lampa and znak_drogowy (26 to 30) to show or hide the wall's props.
    /// </summary>
    public class Objects 
    {
        public static readonly int KretesObject = 0;
        public static readonly int MainCamera = 1;
        public static readonly int ReksioObject = 2;
        public static readonly int Straznik1Object = 3;
        public static readonly int Straznik2Object = 4;
        public static readonly int LucindaObject = 5;
        public static readonly int Kopacz = 6;
        public static readonly int straznik_talk = 7;
        public static readonly int straznik1_look = 8;
        public static readonly int straznik2_look = 9;
        public static readonly int lucina_talk = 10;
        public static readonly int okna_talk = 11;
        public static readonly int okna_look = 12;
        public static readonly int straznik2_start = 13;
        public static readonly int parawan_kretes_walk = 14;
        public static readonly int parawan_straznik2_walk = 15;
        public static readonly int saperka_take = 16;
        public static readonly int saperka = 17;
        public static readonly int srubka_take = 18;
        public static readonly int srubka = 19;
        public static readonly int kretes_start = 20;
        public static readonly int straznik2_powrot = 21;
        public static readonly int Rock = 22;
        public static readonly int sciana_talk = 23;
        public static readonly int sciana_look = 24;
        public static readonly int obwieszczenie_look = 25;
        public static readonly int dziura = 26;
        public static readonly int lata = 27;
        public static readonly int znak = 28;
        public static readonly int lampa = 29;
        public static readonly int znak_drogowy = 30;
        /// <summary>
        /// obwieszczenie_talk_1 and _13 bound a run of 13 consecutive indices, 31 through 43, with
        /// no fields for the ones between. Number n is 31 + (n - 1), so number 5 is 35.
        /// </summary>
        public static readonly int obwieszczenie_talk_1 = 31;
        public static readonly int obwieszczenie_talk_13 = 43;
        /// <summary>
        /// The look objects follow the same pattern over 44 through 56, so number 13 is 44 + 12 =
        /// 56.
        /// </summary>
        public static readonly int obwieszczenie_look_1 = 44;
        public static readonly int obwieszczenie_look_13 = 56;
        public static readonly int plakat_take = 57;
        public static readonly int plakat = 58;
        public static readonly int batmole_talk = 59;
        public static readonly int kopacz_talk = 60;
        public static readonly int batmole = 61;
        public static readonly int okienkoL = 62;
        public static readonly int okienkoR = 63;
        public static readonly int kretesStart = 64;
        public static readonly int straznik1Start = 65;
        public static readonly int straznik2Start = 66;
        public static readonly int lucindaStart = 67;
        public static readonly int kopaczStart = 68;
        public static readonly int kamien_take = 69;
        public static readonly int KamienObject = 70;
        public static readonly int PodkladkaPodOkienko = 71;
    }

    public class Animations
    {
        public static readonly int Kamien = 0;
    }
	
	/// <summary>
	/// Indices into ManagerScript.CurrentScene.Colliders; ScianaWiezienie (5) is the one the wall
	/// item registers or deactivates.
	/// </summary>
	public class Colliders
    {
		public static readonly int WiezienieDrzwi = 0;
        public static readonly int Okiennice = 1;
        public static readonly int ParawanWiezienie = 2;
        public static readonly int Kamien = 3;
        public static readonly int Plakat = 4;
        public static readonly int ScianaWiezienie = 5;
        public static readonly int Srubka = 6;
        /// <summary>
        /// OknaStart and OknaKoniec bound ten collider slots, 7 through 16, with no fields for the
        /// middle ones; Saperka takes the next index, 17.
        /// </summary>
        public static readonly int OknaStart = 7;
        public static readonly int OknaKoniec = 16;
        public static readonly int Saperka = 17;
        /// <summary>
        /// These likewise span 18 through 30, thirteen slots, matching the thirteen obwieszczenie
        /// object indices; BatMole follows at 31.
        /// </summary>
        public static readonly int ObwieszczeniaStart = 18;
        public static readonly int ObwieszczeniaEnd = 30;
        public static readonly int BatMole = 31;
    }

    /// <summary>
    /// Ids passed to CutsceneScript.PlayCutsceneOnce and QueueCutscene. Numbering starts at 10 and
    /// skips 56 to 59 and 94 to 98, so a new id cannot be taken as the count of existing ones.
    /// </summary>
    public class Cutscenes
    {
        public static readonly int SaperkaTake = 10;
        public static readonly int KamienTake = 11;
        public static readonly int PlakatTake = 12;
        public static readonly int KretesTalk1 = 13;
        public static readonly int Ep2NormalEnter = 14;
        public static readonly int SrubkaUse = 15;
        public static readonly int SrubkaOdkrecam = 16;
        public static readonly int StraznicyTalk1 = 17;
        public static readonly int StraznicyTalk2 = 18;
        public static readonly int StraznicyTalk3 = 19;
        public static readonly int StraznicyTalk4 = 20;
        public static readonly int Straznik1Talk1 = 21;
        public static readonly int Straznik2Talk1 = 22;
        public static readonly int Straznik2Talk2 = 23;
        public static readonly int LucindaAkuku = 24;
        public static readonly int LucindaTalk1 = 25;
        public static readonly int LucindaTalk2 = 26;
        public static readonly int LucindaTalk3 = 27;
        public static readonly int LucindaUseWarzywo = 28;
        public static readonly int LucindaUseFormularz = 29;
        public static readonly int DrzwiTalk = 30;
        public static readonly int OknaTalk1 = 31;
        public static readonly int OknaTalk2 = 32;
        public static readonly int ParawanTalk1 = 33;
        public static readonly int Ep2NoTalkEnter = 34;
        public static readonly int epizod3_straznicy_talk_1 = 35;
        public static readonly int epizod3_oknaWiezienie_talk_1 = 36;
        public static readonly int epizod3_oknaWiezienie_talk_2 = 37;
        public static readonly int epizod3_okno1Wiezienie_talk_1 = 38;
        public static readonly int epizod3_okno2Wiezienie_talk_1 = 39;
        public static readonly int epizod3_okno3Wiezienie_talk_1 = 40;
        public static readonly int epizod3_okno4Wiezienie_talk_1 = 41;
        public static readonly int epizod3_okno5Wiezienie_talk_1 = 42;
        public static readonly int epizod3_okno6Wiezienie_talk_1 = 43;
        public static readonly int epizod3_okno7Wiezienie_talk_1 = 44;
        public static readonly int epizod3_okno8Wiezienie_talk_1 = 45;
        public static readonly int epizod3_okno9Wiezienie_talk_1 = 46;
        /// <summary>
        /// The ten numbered window talks run 38 to 47, one id per window, and the extra Alfredo
        /// Fernando line takes 48.
        /// </summary>
        public static readonly int epizod3_okno10Wiezienie_talk_1 = 47;
        public static readonly int epizod3_oknoAlfredoFernandoWiezienie_talk_2 = 48;
        public static readonly int epizod3_scianaWiezienie_talk_1 = 49;
        public static readonly int epizod3_scianaWiezienie_talk_2 = 50;
        /// <summary>
        /// ScianaWiezienie plays 51 to 53 when the matching prop is used on the wall and queues 54
        /// once all three are placed.
        /// </summary>
        public static readonly int epizod3_scianaWiezienie_UseSprej = 51;
        public static readonly int epizod3_scianaWiezienie_UseZnak = 52;
        public static readonly int epizod3_scianaWiezienie_UseSyrena = 53;
        public static readonly int epizod3_scianaWiezienie_Auto = 54;
        public static readonly int epizod3_scianaWiezienie_talk_3 = 55;
        public static readonly int epizod5_oknoAlfredoFernandoWiezienie_talk_1 = 60;
        public static readonly int epizod5_oknoAlfredoFernandoWiezienie_talk_2 = 61;
        public static readonly int epizod5_oknoAlfredoFernandoWiezienie_talk_3 = 62;
        public static readonly int epizod5_oknoAlfredoFernandoWiezienie_talk_4 = 63;
        public static readonly int epizod5_oknoAlfredoFernandoWiezienie_talk_5 = 64;
        public static readonly int epizod5_straznicy_talk_1 = 65;
        /// <summary>
        /// Episode 5 notice cutscenes use the same 13-slot runs: talk_1 spans 66 to 78 and talk_2
        /// spans 79 to 91. Notice n's second line is 79 + (n - 1), so for n = 4 it is 82.
        /// </summary>
        public static readonly int epizod5_obwieszczenie_1_Wiezienie_talk_1 = 66;
        public static readonly int epizod5_obwieszczenie_13_Wiezienie_talk_1 = 78;
        public static readonly int epizod5_obwieszczenie_1_Wiezienie_talk_2 = 79;
        public static readonly int epizod5_obwieszczenie_13_Wiezienie_talk_2 = 91;
        public static readonly int kopacz_talk1 = 92;
        public static readonly int batmole_talk1 = 93;
        public static readonly int aresztowanie = 99;
    }
}
