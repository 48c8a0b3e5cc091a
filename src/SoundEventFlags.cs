using System;
using UnityEngine;

[Serializable]
[Flags]
public enum SoundEventFlags
{
	/// <summary>
	/// Each value is a bit to combine.
	/// </summary>
	Default = 1,
	Sequence = 2,
	Random = 4,
	DontRepeat = 8,
	Loop = 16,
	NonPausable = 32,
	Preloaded = 64,
	Sileneced = 2048,
	TurnedDown = 128,
	StopOnLower = 256,
	SilenceOnLower = 512,
	TurnDownOnLower = 1024,
	DontUnload = 4096,
	Sfx = 8192
}
