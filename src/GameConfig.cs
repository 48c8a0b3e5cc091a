/*
 * Holds fixed names and the version, plus the player's options as static fields mirrored in
 * PlayerPrefs. The fields start with defaults. ReadOptionValues overwrites them with stored values
 * where a key exists, and each property setter updates its field and writes its key at once. The
 * key strings in ReadOptionValues and in the setters must stay identical, or a stored option would
 * never be read back.
 */
using System;
using UnityEngine;

/// <summary>
/// Scene names, version and the player's options. Options are kept in PlayerPrefs: a setter
/// stores the value at once, ReadOptionValues reads them all back at start.
/// </summary>
public static class GameConfig
{
	public static readonly string MainMenuScene = "MainMenu";
	public static readonly string MelrinoScene = "Melrino";
	public static readonly string LoadScenePrefs = "LoadScene";
	public static readonly string SubtitlesResourcesPath = "Subtitles/";
	public static readonly int[] Version = new int[] { 1, 0, 0 };
	public static readonly Vector3 V3Zero = Vector3.zero;
	public static readonly SystemLanguage[] availableSpeechLangs = new SystemLanguage[] { SystemLanguage.Polish, SystemLanguage.English };
	public static readonly float tutorialBlocker = 1.0f;

	private static bool alwaysRun;
	private static bool showSubtitles = true;
	private static bool hintOn = true;
	private static bool soundOn = true;
	private static bool hiPolyModels = true;
	private static float musicVolume = 1.0f;
	private static float speechVolume = 1.0f;
	private static SystemLanguage language = SystemLanguage.Polish;
	private static SystemLanguage subtitlesLanguage = SystemLanguage.Polish;

	public static void ReadOptionValues()
	{
		// The current field value is passed as the fallback, so a key never stored keeps its
		// default. Booleans are stored as ints, and any nonzero value reads as true.
		alwaysRun = PlayerPrefs.GetInt("AlwaysRun", alwaysRun ? 1 : 0) != 0;
		showSubtitles = PlayerPrefs.GetInt("ShowSubtitles", showSubtitles ? 1 : 0) != 0;
		hintOn = PlayerPrefs.GetInt("HintOn", hintOn ? 1 : 0) != 0;
		soundOn = PlayerPrefs.GetInt("SoundOn", soundOn ? 1 : 0) != 0;
		hiPolyModels = PlayerPrefs.GetInt("HiPolyModels", hiPolyModels ? 1 : 0) != 0;
		musicVolume = PlayerPrefs.GetFloat("MusicVolume", musicVolume);
		speechVolume = PlayerPrefs.GetFloat("SpeechVolume", speechVolume);
		// Languages are stored as the SystemLanguage enum's integer value and cast back.
		language = (SystemLanguage)PlayerPrefs.GetInt("Language", (int)language);
		subtitlesLanguage = (SystemLanguage)PlayerPrefs.GetInt("SubtitlesLanguage", (int)subtitlesLanguage);
	}

	public static string GetVersionString()
	{
		// With Version { 1, 0, 0 } this gives "1.0.0"; Version needs at least three entries.
		return string.Format("{0}.{1}.{2}", Version[0], Version[1], Version[2]);
	}

	public static string GetModelResourcePath(string name)
	{
		// Picks the folder by the model option, for example name "X" gives "Models/X" with
		// high-poly models on and "ModelsLow/X" with them off.
		return (hiPolyModels ? "Models/" : "ModelsLow/") + name;
	}

	public static bool AlwaysRun
	{
		get { return alwaysRun; }
		set { alwaysRun = value; PlayerPrefs.SetInt("AlwaysRun", value ? 1 : 0); }
	}

	public static bool ShowSubtitles
	{
		get { return showSubtitles; }
		set { showSubtitles = value; PlayerPrefs.SetInt("ShowSubtitles", value ? 1 : 0); }
	}

	public static bool HintOn
	{
		get { return hintOn; }
		set { hintOn = value; PlayerPrefs.SetInt("HintOn", value ? 1 : 0); }
	}

	public static bool SoundOn
	{
		get { return soundOn; }
		set { soundOn = value; PlayerPrefs.SetInt("SoundOn", value ? 1 : 0); }
	}

	public static bool HiPolyModels
	{
		get { return hiPolyModels; }
		set { hiPolyModels = value; PlayerPrefs.SetInt("HiPolyModels", value ? 1 : 0); }
	}

	public static float MusicVolume
	{
		get { return musicVolume; }
		set { musicVolume = value; PlayerPrefs.SetFloat("MusicVolume", value); }
	}

	public static float SpeechVolume
	{
		get { return speechVolume; }
		set { speechVolume = value; PlayerPrefs.SetFloat("SpeechVolume", value); }
	}

	public static SystemLanguage Language
	{
		get { return language; }
		set { language = value; PlayerPrefs.SetInt("Language", (int)value); }
	}

	public static SystemLanguage SubtitlesLanguage
	{
		get { return subtitlesLanguage; }
		set { subtitlesLanguage = value; PlayerPrefs.SetInt("SubtitlesLanguage", (int)value); }
	}
}
