/// <summary>
/// ZsypConsts holds fixed integer indices for the Zsyp scene, grouped as path, scene objects,
/// cutscenes and colliders. The item classes pass them to ManagerScript.CurrentScene.Colliders and
/// CutsceneManager. Each value must therefore match the matching entry set up in the scene.
/// Renumbering a value here without changing the scene makes the code pick a different object or
/// cutscene.
/// </summary>
public class ZsypConsts
{
    public class Path
    {
        /// <summary>
        /// The only path index declared for this scene.
        /// </summary>
        public static readonly int Sciezka = 0;
    }

    public class Objects
    {
        /// <summary>
        /// The declaration order does not follow the values: ReksioObject is 0 and MainCamera 1.
        /// Together the values cover 0 to 29 with no gaps or duplicates.
        /// </summary>
        public static readonly int MainCamera = 1;
        public static readonly int ReksioObject = 0;
        public static readonly int PingielObject = 2;
        public static readonly int pingielTalk = 3;
        public static readonly int pingielTalkLook = 4;
        public static readonly int balonyUse = 5;
        public static readonly int balonyUseLook = 6;
        public static readonly int balonUse = 7;
        public static readonly int balonUseLook = 8;
        public static readonly int beczkaTake = 9;
        public static readonly int beczkaTakeLook = 10;
        public static readonly int miskaTake = 11;
        public static readonly int miskaTakeLook = 12;
        public static readonly int narta1Take = 13;
        public static readonly int narta1TakeLook = 14;
        public static readonly int narta2Take = 15;
        public static readonly int narta2TakeLook = 16;
        public static readonly int pralkaTake = 17;
        public static readonly int pralkaTakeLook = 18;
        public static readonly int sedes1Take = 19;
        public static readonly int sedes1TakeLook = 20;
        public static readonly int sedes2Take = 21;
        public static readonly int sedes2TakeLook = 22;
        public static readonly int wyjscieUse = 23;
        public static readonly int wyjscieUseLook = 24;
        public static readonly int balonAnim = 25;
        public static readonly int balonObject = 26;
        public static readonly int koscBalon = 27;
        public static readonly int rexStart = 28;
        public static readonly int pingielStart = 29;
    }

    public class Cutscenes
    {
        /// <summary>
        /// The cutscene values run from 1 to 15, not from 0. The item classes use 5 for the washing
        /// machine, 7 and 8 for the toilets, 10 for the second ski and 12 for the exit.
        /// </summary>
        public static readonly int pingiel1 = 1;
        public static readonly int pingiel2 = 2;
        public static readonly int balony_use = 3;
        public static readonly int beczka_take = 4;
        public static readonly int pralka_take = 5;
        public static readonly int miska_take = 6;
        public static readonly int sedes1_take = 7;
        public static readonly int sedes2_take = 8;
        public static readonly int narta1_take = 9;
        public static readonly int narta2_take = 10;
        public static readonly int balon_use_with = 11;
        public static readonly int wyjscie_do_wioski = 12;
        public static readonly int wejscie_z_wioski = 13;
        public static readonly int reksio_normal_enter = 14;
        public static readonly int reksio_wioska_enter = 15;
    }

    public class Colliders
    {
        /// <summary>
        /// The collider values run from 0 to 9. The item classes read narta2 at 5, pralka at 6,
        /// sedes1 at 7, sedes2 at 8 and wyjscie at 9.
        /// </summary>
        public static readonly int balony = 0;
        public static readonly int balon = 1;
        public static readonly int beczka = 2;
        public static readonly int miska = 3;
        public static readonly int narta1 = 4;
        public static readonly int narta2 = 5;
        public static readonly int pralka = 6;
        public static readonly int sedes1 = 7;
        public static readonly int sedes2 = 8;
        public static readonly int wyjscie = 9;
    }
}
