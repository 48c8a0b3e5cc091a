/*
 * Callback type that receives the SoundEvent it reports on.
 */
using UnityEngine;

public delegate void SoundFinishedEventHandler(SoundEvent source);
