/*
 * Four option values numbered 0 to 3, NoGUI through UseGUIWhenOpened.
 */
using UnityEngine;

public enum UIOperationOptions
{
	NoGUI,
	FullGUI,
	CloseWhenOpened,
	UseGUIWhenOpened
}
