/*
 * Four visibility modes numbered 0 to 3, Visible through Hidden.
 */
using UnityEngine;

public enum NotesPageVisiblity
{
	Visible,
	LeftOnly,
	RightOnly,
	Hidden
}
