/*
 * Four subtitle states numbered 0 to 3, Invisible through TwoSubtitles.
 */
using UnityEngine;

public enum SubtitleState
{
	Invisible,
	OneSubtitle,
	ScrollingUp,
	TwoSubtitles
}
