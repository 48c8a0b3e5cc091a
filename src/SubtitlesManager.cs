using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the subtitle line of a playing sound event, and the hint line, when subtitles are on.
/// The lines come from the subtitles of each speech bank in SoundSystemEvents.
/// </summary>
public class SubtitlesManager : MonoBehaviour
{
	private static SubtitlesManager instance;
	public SubtitleView[] Views = { new SubtitleView(SubtitleViewType.Default), new SubtitleView(SubtitleViewType.Ambient) };
	private Dictionary<int, string> lines = new Dictionary<int, string>();
	private string hintLine;

	public static SubtitlesManager Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject go = new GameObject("SubtitlesManager");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<SubtitlesManager>();
			}
			return instance;
		}
	}

	/// <summary>
	/// Loads the subtitles of the named speech banks, or of every bank when none is named, in
	/// the current subtitles language.
	/// </summary>
	public void LoadSubtitlesFromSound(params string[] banks)
	{
		if (banks == null || banks.Length == 0)
		{
			List<string> all = new List<string>();
			foreach (Type bank in typeof(SoundSystemEvents).GetNestedTypes())
			{
				all.Add(bank.Name.Replace("Speech", ""));
			}
			banks = all.ToArray();
		}
		lines.Clear();
		foreach (string bank in banks)
		{
			SubtitlesAsset asset = AdventureManager.Instance.LoadSubtitles(bank);
			if (asset != null)
			{
				foreach (SubtitleLine line in asset.Lines)
				{
					lines[line.EventId] = line.Text;
				}
			}
		}
	}

	public static void ShowSubtitle(int eventId)
	{
		string text;
		if (GameConfig.ShowSubtitles && Instance.lines.TryGetValue(eventId, out text))
		{
			Instance.Views[0].Show(text);
			Debug.Log("[Subtitles] " + text);
		}
	}

	public static void HideSubtitle(int eventId)
	{
		string text;
		if (Instance.lines.TryGetValue(eventId, out text))
		{
			Instance.Views[0].Hide(text);
		}
	}

	public static void ShowHintSubtitle(string message)
	{
		Instance.hintLine = message;
		Instance.Views[1].Show(message);
		Debug.Log("[Subtitles] " + message);
	}

	public static void HideHintSubtitle()
	{
		Instance.Views[1].Hide(Instance.hintLine);
		Instance.hintLine = null;
	}

	public static void ForceHideAllSubtitles()
	{
		foreach (SubtitleView view in Instance.Views)
		{
			view.Clear();
		}
	}

	public static void LeaveLocation()
	{
		ForceHideAllSubtitles();
	}
}
