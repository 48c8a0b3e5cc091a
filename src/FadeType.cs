/*
 * Bit flags that combine, e.g. FadeIn | SyncMusic is 5.
 */
using System;
using UnityEngine;

[Flags]
public enum FadeType
{
	FadeIn = 1,
	FadeOut = 2,
	SyncMusic = 4,
	SyncSoundSystem = 8
}
