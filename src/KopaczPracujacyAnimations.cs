/*
 * The two looping clips that KopaczPracujacyBase chooses between.
 */
#region

using UnityEngine;

#endregion

public class KopaczPracujacyAnimations {
    public static readonly string Operuje = "operuje";
    public static readonly string Spi = "spi";
}
