/*
 * Six notes page ids numbered 0 to 5, Load through Exit.
 */
using UnityEngine;

public enum NotesPage
{
	Load,
	Options,
	Tasks,
	Save,
	Menu,
	Exit
}
