/// <summary>
/// Gives fixed cutscene numbers names as static read-only integers.
/// </summary>
public class GlobalCutscenes
{
    public static readonly int KretesNoCanDo = 1000;
    public static readonly int KretesCantMix = 1001;
    public static readonly int KretesOpenMap = 1002;

    /// <summary>
    /// Several names share a number: ReksioNoCanDo and KretesNoCanDo are both 1000, and both notes
    /// entries are 1006.
    /// </summary>
    public static readonly int ReksioNoCanDo = 1000;
    public static readonly int ReksioCantMix = 1001;
    public static readonly int MixBatHaczyk = 1005;
    public static readonly int KretesOpenNotes = 1006;
    public static readonly int ReksioNotesOpen = 1006;
    public static readonly int Kretes60Piesos = 1008;
    public static readonly int LucindaAuto = 1009;

    public static readonly int HeroIdle = 1020;
}
