/*
 * Clip-name keys for Fernando's Animation component, read by FernandoBase. Each value must match
 * an imported clip name, and Idle, Talk and Walk use the same strings as AlfredoAnimations.
 */
#region

using UnityEngine;

#endregion

public class FernandoAnimations {
    public static readonly string Idle = "idle";
    public static readonly string Talk = "talk";
    public static readonly string Walk = "walk";
    public static readonly string Przeszkadzajka = "przeszkadzajka";
    public static readonly string Gada = "gada";
    public static readonly string Konspira = "konspira";
    public static readonly string TakeItem = "take_item";
    public static readonly string GiveItem = "give_item";
    public static readonly string RozgladaSie = "rozglada_sie";
    public static readonly string Gada2 = "gada_2";
    public static readonly string Gada3 = "gada_3";
}
