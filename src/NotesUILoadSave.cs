using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The notebook's save and load pages: one button and label for each of the slots 1 to 5 (slot 0
/// is the quick save). On the save page a touch saves the game into the slot, on the load page it
/// loads the slot, if it holds a save. The static helpers give what a slot label shows of a save's
/// header: the location's name among the messages, its picture frame and the episode number as
/// the player counts it.
/// </summary>
public class NotesUILoadSave : MonoBehaviour, INotesPage
{
	/// <summary>
	/// The location names follow the two slot labels in the messages, in Location order.
	/// </summary>
	public const int FirstLocationMessage = 63;

	public bool Save;
	public ObserverCollider[] SlotButtons = new ObserverCollider[0];
	public GUIText[] SlotTexts = new GUIText[0];

	private AdventureManager manager;
	private NotesUI notes;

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

	public void Initialize(BaseAdventureScene scene, NotesUI notes)
	{
		manager = scene.ManagerScript;
		this.notes = notes;
	}

	public void Release()
	{
		manager = null;
		notes = null;
	}

	public void SetVisible(NotesPageVisiblity visibility)
	{
		gameObject.SetActiveRecursively(visibility != NotesPageVisiblity.Hidden);
		for (int i = 0; i < SlotTexts.Length && visibility != NotesPageVisiblity.Hidden; i++)
		{
			SlotTexts[i].text = SlotText(i + 1);
		}
	}

	public void Attach()
	{
		foreach (ObserverCollider button in SlotButtons)
		{
			button.TouchDown += SlotButton_TouchDown;
		}
	}

	public void Detach()
	{
		foreach (ObserverCollider button in SlotButtons)
		{
			button.TouchDown -= SlotButton_TouchDown;
		}
	}

	public bool CanClose()
	{
		return true;
	}

	private void SlotButton_TouchDown(ObserverTouch touch)
	{
		int slot = Array.IndexOf(SlotButtons, touch.TouchCollider) + 1;
		if (Save)
		{
			manager.SaveGame(slot);
			SetVisible(NotesPageVisiblity.Visible);
		}
		else if (manager.IsSlotOccupied(slot))
		{
			AdventureManager loading = manager;
			notes.Close();
			loading.LoadGame(slot);
		}
	}

	// The slot's label: empty, or its number, location and episode read from the save's header
	// (revision, location, episode), as the main menu's continue board shows it.
	private string SlotText(int slot)
	{
		LanguageTextAsset messages = manager.Messages;
		if (!manager.IsSlotOccupied(slot))
		{
			return messages.Messages[61];
		}
		using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(PlayerPrefs.GetString(manager.GetSaveGamePathName(slot)))))
		using (GameBinaryReader reader = new GameBinaryReader(stream))
		{
			reader.ReadInt32();
			Location location = (Location)reader.ReadInt32();
			Episode episode = (Episode)reader.ReadInt32();
			return slot + ". " + messages.Messages[LocationToMessage(location)] + "\n" + messages.Messages[62] + ": " + GetLogicEpisode(episode);
		}
	}
}
