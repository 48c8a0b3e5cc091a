using System;
using UnityEngine;

/// <summary>
/// The subtitles of one speech bank in one language: a line for each sound event id.
/// </summary>
public class SubtitlesAsset : ScriptableObject
{
	public SubtitleLine[] Lines = new SubtitleLine[0];
}

[Serializable]
public class SubtitleLine
{
	public int EventId;
	public SubtitleAvatarType Avatar;
	public string Text;
}
