/*
 * Callback type that receives the FadeEffect it reports on.
 */
using UnityEngine;

public delegate void FadeEffectEventHandler(FadeEffect effect);
