/// <summary>
/// Per-part debug switches: when one is on, that part logs what it does. All are off.
/// </summary>
public static class Debugger
{
	public static bool AdventureManagerDebugger = false;
	public static bool CutsceneDebugger = false;
	public static bool GameUIDebugger = false;
	public static bool PathSearcherDebugger = false;
}
