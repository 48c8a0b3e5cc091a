/*
 * Five notes states numbered 0 to 4, Closed through Closing.
 */
using UnityEngine;

public enum NotesState
{
	Closed,
	Opening,
	PageFlipping,
	Opened,
	Closing
}
