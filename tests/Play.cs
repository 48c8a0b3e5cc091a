using UnityEngine;

// Starts the program as its start does, with no saves, options or time scale left from earlier
// tests.
public static class Play
{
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
