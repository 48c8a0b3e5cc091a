/*
 * Default is 0, with bits 1 to 16 that can be combined.
 */
using System;
using UnityEngine;

[Serializable]
[Flags]
public enum SubtitleFlags
{
	Default = 0,
	TimeMore = 1,
	TimeAtLeast = 2,
	TimeTotal = 4,
	OffSpeak = 8,
	Tutorial = 16
}
