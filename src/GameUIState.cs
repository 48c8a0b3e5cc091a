/*
 * Seven interface states numbered 0 to 6, Hidden through CommitItems.
 */
using UnityEngine;

public enum GameUIState
{
	Hidden,
	Showing,
	Visible,
	Hiding,
	InvokeUsingItems,
	UsingItems,
	CommitItems
}
