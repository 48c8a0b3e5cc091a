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
}
