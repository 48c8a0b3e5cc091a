using System;
using System.IO;
using UnityEngine;

// Starts the program as its start does, with no saves, options or time scale left from earlier
// tests.
public static class Play
{
	// No scene left from an earlier test runs its scripts in the frames of this one.
	public static void EmptyScene()
	{
		Host.ClearScene(false);
		Time.timeScale = 1f;
	}

	public static Shell Start()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1f;
		return new Shell();
	}

	public static Shell StartIn(string location, string episode)
	{
		Shell shell = Start();
		shell.Run("load " + location + " " + episode);
		return shell;
	}

	// The first cellar's tutorial as a player runs it: three walks bring the first hint, the
	// notebook opened and closed the second, each cutscene skipped marker by marker.
	public static void CellarTutorial(Shell shell)
	{
		SkipCutscene(shell);
		shell.Run("walk -10 -4");
		shell.Run("walk -14 -4");
		shell.Run("walk -10 -4");
		SkipCutscene(shell);
		shell.Run("click notebook");
		shell.Run("click notebook");
		SkipCutscene(shell);
	}

	// What the game logs while the command runs.
	public static string Log(Shell shell, string command)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			shell.Run(command);
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString();
	}

	private static void SkipCutscene(Shell shell)
	{
		for (int i = 0; i < 4; i++)
		{
			shell.Run("skip");
		}
		shell.Run("frames 200");
	}
}
