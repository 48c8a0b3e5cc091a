/*
 * Declares a combinable bit-flag set of cutscene options and a plain five-value status
 * enumeration.
 */
using System;

[Flags]
public enum CutsceneFlags
{
	/// <summary>
	/// Zero sets no bits, so HasFlag(Default) is true for every value.
	/// </summary>
	Default							= 0,
	Blocker							= 1,
	CanStop							= 2,
	AllowFastForward				= 4,
	RandomSubCutscenes				= 8,
	CheckWalkingSurface				= 16,
	IgnoreMouseButton				= 32,
	IsGroupCutscene					= 64,
	DontRepeat						= 128,
	ForceNoBlendout					= 256,
	FastForwardMarker				= 512,
	RootCutscene					= 1024,
	AmbientCutscene					= 2048,
	ShouldWaitForFinsh              = 4096,
	IgnoreCursorLock                = 8192,
	DisableQuickSave                = 16384
}

public enum CutsceneStatus
{
	Started,
	CantBreak,
	AlreadyPlaying,
	BadSurface,
	NotFound
}
