/*
 * Clip-name keys for this NPC's Animation component; KopaczObserwujacyBase uses all six.
 */
#region

using UnityEngine;

#endregion

public class KopaczObserwujacyAnimations {
    public static readonly string Idle = "idle";
    public static readonly string Walk = "walk";
    public static readonly string Talk = "talk";
    public static readonly string Obserwuje = "obserwuje";
    public static readonly string Gada = "gada";
    public static readonly string Drapie_sie = "drapie_sie";
}
