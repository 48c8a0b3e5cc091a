/// <summary>
/// What the load and save boards show of a save's header: the location's name among the
/// messages, its picture frame and the episode number as the player counts it.
/// </summary>
public static class NotesUILoadSave
{
	/// <summary>
	/// The location names follow the two slot labels in the messages, in Location order.
	/// </summary>
	public const int FirstLocationMessage = 63;

	public static int LocationToMessage(Location location)
	{
		return FirstLocationMessage + (int)location;
	}

	/// <summary>
	/// Frame 0 of the slot picture is the empty slot, so a location shows one past its index.
	/// </summary>
	public static int LocationToFrame(Location location)
	{
		return (int)location + 1;
	}

	public static int GetLogicEpisode(Episode episode)
	{
		return (int)episode + 1;
	}
}
