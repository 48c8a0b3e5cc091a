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
		pages = System.Array.ConvertAll(GetComponentsInChildren<MonoBehaviour>(true), b => b as INotesPage);
		pages = System.Array.FindAll(pages, p => p != null);
		foreach (INotesPage page in pages)
		{
			page.Initialize(scene, this);
			page.Attach();
			page.SetVisible(NotesPageVisiblity.Hidden);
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
}
