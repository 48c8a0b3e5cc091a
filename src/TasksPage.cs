/*
 * Fills the notebook's task page. Each time the page is shown, it rebuilds the list of tasks in
 * progress from the scene's items, shows one entry per task with that task's frame and hides the
 * other entries. A touch on an entry plays that task's sound event. Initialize must run before
 * SetVisible, since SetVisible reads the scene.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The notebook's task page: one entry for each task in progress, showing the task's picture
/// (GfxFrame); touching an entry reads the task out (TaskSoundEvent).
/// </summary>
public class TasksPage : MonoBehaviour, INotesPage
{
	public Animation2D[] Entries = new Animation2D[0];

	private BaseAdventureScene scene;
	private readonly List<AdventureTask> shownTasks = new List<AdventureTask>();

	public void Initialize(BaseAdventureScene scene, NotesUI notes)
	{
		this.scene = scene;
	}

	public void Release()
	{
		scene = null;
		shownTasks.Clear();
	}

	public void SetVisible(NotesPageVisiblity visibility)
	{
		// When the page is hidden the list stays empty, so every entry is switched off and later
		// touches find no task.
		shownTasks.Clear();
		if (visibility != NotesPageVisiblity.Hidden)
		{
			foreach (BaseAdventureItem item in scene.ManagerScript.AdventureObjects)
			{
				AdventureTask task = item as AdventureTask;
				// Tasks past the entry count are dropped, in AdventureObjects order; with six
				// entries, a seventh task in progress is not shown.
				if (task != null && task.IsTaskInProgress && shownTasks.Count < Entries.Length)
				{
					shownTasks.Add(task);
				}
			}
		}
		for (int i = 0; i < Entries.Length; i++)
		{
			Entries[i].gameObject.SetActiveRecursively(i < shownTasks.Count);
			if (i < shownTasks.Count)
			{
				Entries[i].SetFrame(shownTasks[i].GfxFrame);
			}
		}
	}

	public void Attach()
	{
		foreach (Animation2D entry in Entries)
		{
			(entry.GetComponent(typeof(ObserverCollider)) as ObserverCollider).TouchDown += Entry_TouchDown;
		}
	}

	public void Detach()
	{
		foreach (Animation2D entry in Entries)
		{
			(entry.GetComponent(typeof(ObserverCollider)) as ObserverCollider).TouchDown -= Entry_TouchDown;
		}
	}

	public bool CanClose()
	{
		return true;
	}

	private void Entry_TouchDown(ObserverTouch touch)
	{
		int index = System.Array.IndexOf(Entries, touch.TouchCollider.GetComponent(typeof(Animation2D)) as Animation2D);
		// IndexOf gives -1 when the touched object's Animation2D is not one of Entries, and the
		// count check skips entries that show no task.
		if (index >= 0 && index < shownTasks.Count)
		{
			SoundSystem.Instance.PlayEventOnce(shownTasks[index].TaskSoundEvent);
		}
	}
}
