/*
 * Maps member names to the clip names looked up in Alfredo's Animation component, so each string
 * must match an imported clip name exactly. AlfredoBase reads these keys to set wrap modes and
 * layers before the first Play.
 */
#region

using UnityEngine;

#endregion

/// <summary>
/// drapie, the nuda entries, konspira, bad1 and bad2 are not configured in AlfredoBase.InitNPC, so
/// they keep their imported layer and wrap mode.
/// </summary>
public class AlfredoAnimations {
    public static readonly string Idle = "idle";
    public static readonly string IdlePada = "idle_pada";
    public static readonly string Talk = "talk";
    public static readonly string Walk = "walk";
    public static readonly string RozgladaSie = "rozglada_sie";
    public static readonly string Gada1 = "gada_1";
    public static readonly string Gada2 = "gada_2";
    public static readonly string Gada3 = "gada_3";
    public static readonly string WscieklyGora = "wsciekly_gora";
    public static readonly string CzyPada = "czy_pada";
    public static readonly string Moknie = "moknie";
    public static readonly string drapie = "drapie";
    public static readonly string nuda1 = "nuda_1";
    public static readonly string nuda2 = "nuda_2";
    public static readonly string nuda3 = "nuda_3";
    public static readonly string nuda4 = "nuda_4";
    public static readonly string konspira = "konspira";
    public static readonly string bad1 = "bad_1";
    public static readonly string bad2 = "bad_2";
}
