/*
 * Two view kinds: Default is 0 and Ambient is 1.
 */
using UnityEngine;

public enum SubtitleViewType
{
	Default,
	Ambient
}
