using UnityEngine;

/// <summary>
/// One board of subtitles on the screen. It holds at most two lines: a new line pushes the
/// older one up, and hiding a line leaves the other.
/// </summary>
public class SubtitleView
{
	public SubtitleViewType ViewType;
	public SubtitleState State = SubtitleState.Invisible;
	public string[] Lines = new string[2];
	public Vector3 Placement = new Vector3(0.5f, 0.1f, 1f);

	public SubtitleView(SubtitleViewType viewType)
	{
		ViewType = viewType;
	}

	public void Show(string text)
	{
		if (State == SubtitleState.Invisible)
		{
			Lines[0] = text;
			State = SubtitleState.OneSubtitle;
		}
		else
		{
			Lines[1] = Lines[0];
			Lines[0] = text;
			State = SubtitleState.TwoSubtitles;
		}
	}

	public void Hide(string text)
	{
		if (Lines[1] == text)
		{
			Lines[1] = null;
			State = SubtitleState.OneSubtitle;
		}
		else if (Lines[0] == text)
		{
			Lines[0] = Lines[1];
			Lines[1] = null;
			State = Lines[0] == null ? SubtitleState.Invisible : SubtitleState.OneSubtitle;
		}
	}

	public void Clear()
	{
		Lines[0] = null;
		Lines[1] = null;
		State = SubtitleState.Invisible;
	}

	public void RecalculatePlacement()
	{
		Placement = new Vector3(0.5f, 0.1f, 1f);
	}

	public void RecalculatePlacementPortrait()
	{
		Placement = new Vector3(0.5f, 0.2f, 1f);
	}
}
