using System;

/// <summary>
/// Does the host's part for the game's scripts: opens the main menu and reads typed commands
/// until `quit` or the end of input. AdventureManager reads options such as --developer from
/// the command line itself.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Shell shell = new Shell();
		Console.WriteLine(shell.Run("scene"));
		string line;
		while (!shell.Quit && !UnityEngine.Application.HasQuit && (line = Console.ReadLine()) != null)
		{
			string output = shell.Run(line);
			if (output != "")
			{
				Console.WriteLine(output);
			}
		}
	}
}
