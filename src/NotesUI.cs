using System.Linq;
using UnityEngine;

/// <summary>
/// The notebook. Opening shows it, hands the scene and itself to each page
/// (INotesPage.Initialize), attaches them and shows the first; closing asks the shown page, then
/// detaches and releases them and hides the notebook. The pages are the notebook's components
/// that implement INotesPage.
/// </summary>
public class NotesUI : MonoBehaviour
{
	public NotesState State = NotesState.Closed;
	/// <summary>
	/// The page tabs, in the order of the pages.
	/// </summary>
	public ObserverCollider[] Tabs = new ObserverCollider[0];

	private INotesPage[] pages = new INotesPage[0];
	private INotesPage shown;

	public void Open(BaseAdventureScene scene)
	{
		if (State != NotesState.Closed)
		{
			return;
		}
		State = NotesState.Opening;
		gameObject.SetActiveRecursively(true);
		pages = GetComponentsInChildren<MonoBehaviour>(true).OfType<INotesPage>().ToArray();
		foreach (INotesPage page in pages)
		{
			page.Initialize(scene, this);
			page.Attach();
			page.SetVisible(NotesPageVisiblity.Hidden);
		}
		foreach (ObserverCollider tab in Tabs)
		{
			tab.TouchDown += Tab_TouchDown;
		}
		shown = pages.Length > 0 ? pages[0] : null;
		if (shown != null)
		{
			shown.SetVisible(NotesPageVisiblity.Visible);
		}
		SoundSystem.Instance.PlayEventOnce(SoundSystemEvents.TasksSpeech.Tasks.snd_notes_otworz);
		State = NotesState.Opened;
	}

	/// <summary>
	/// Returns whether the notebook closed; a page may keep it open.
	/// </summary>
	public bool Close()
	{
		if (State != NotesState.Opened || (shown != null && !shown.CanClose()))
		{
			return false;
		}
		State = NotesState.Closing;
		foreach (ObserverCollider tab in Tabs)
		{
			tab.TouchDown -= Tab_TouchDown;
		}
		foreach (INotesPage page in pages)
		{
			page.Detach();
			page.SetVisible(NotesPageVisiblity.Hidden);
			page.Release();
		}
		shown = null;
		gameObject.SetActiveRecursively(false);
		State = NotesState.Closed;
		return true;
	}

	/// <summary>
	/// A tab turns to its page, unless the shown page keeps the notebook where it is.
	/// </summary>
	private void Tab_TouchDown(ObserverTouch touch)
	{
		int index = System.Array.IndexOf(Tabs, touch.TouchCollider);
		if (index < 0 || index >= pages.Length || pages[index] == shown || !shown.CanClose())
		{
			return;
		}
		State = NotesState.PageFlipping;
		shown.SetVisible(NotesPageVisiblity.Hidden);
		shown = pages[index];
		shown.SetVisible(NotesPageVisiblity.Visible);
		State = NotesState.Opened;
	}
}
