/*
 * Holds Sergio's animation clip names; each string must match a clip name on his Animation
 * component to be found by name.
 */
using UnityEngine;

public class SergioAnimations
{
    public static readonly string Idle = "idle";
    public static readonly string Talk = "talk";
    public static readonly string Przeszkadzajka = "przeszkadzajka";
    public static readonly string Gada = "gada";
    public static readonly string LapieZaGlowe = "lapie_za_glowe";
    public static readonly string Czyszczenie = "czyszczenie";
}
