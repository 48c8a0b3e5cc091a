using System;
using UnityEngine;

/// <summary>
/// One save slot board of the main menu's continue page. The scene sets the objects, the menu
/// fills the rest from the header of the slot's save.
/// </summary>
[Serializable]
public class StorageSlot
{
	public GameObject GUITextHelper;
	public GUIText uiMessage;
	public Animation2D locAnn;
	public bool Valid;
	public Location location;
	public Episode episode;
	public long date;
}
