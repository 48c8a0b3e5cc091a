using System;

/// <summary>
/// Per-item switches kept in BaseAdventureItem.ItemFlags and saved as an int. The half flags
/// tell the hint UI on which side of the item to show its icon.
/// </summary>
[Flags]
public enum AdventureItemFlags
{
	None				= 0,
	CanHighlight		= 1,
	IsVisible			= 2,
	IsEnabled			= 4,
	EnableByActive		= 8,
	EnableByLayer		= 16,
	EnableByRenderer	= 32,
	LeftHalfX			= 64,
	RightHalfX			= 128,
	UpHalfY				= 256,
	DownHalfY			= 512,
	Default				= CanHighlight | IsVisible | IsEnabled | EnableByActive
}
