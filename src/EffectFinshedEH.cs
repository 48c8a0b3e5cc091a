/*
 * Callback type that receives the UIEffect it reports on.
 */
using UnityEngine;

public delegate void EffectFinshedEventHandler(UIEffect effect);
