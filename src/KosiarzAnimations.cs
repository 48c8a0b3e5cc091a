/*
 * Clip-name keys for this NPC's Animation component; each value must match an imported clip name
 * exactly.
 */
#region

using UnityEngine;

#endregion

public class KosiarzAnimations {
    public static readonly string Idle = "idle";
    public static readonly string Talk = "talk";
    public static readonly string Walk = "walk";
    public static readonly string Obrot = "obrot";
    public static readonly string PrzecieraCzolo = "przeciera_czolo";
    public static readonly string KreciKolem = "kreci_kolem";
}
