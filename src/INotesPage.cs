/*
 * Contract for a notes page: Initialize, Release, visibility, Attach/Detach, and a close check.
 */
using UnityEngine;

public interface INotesPage
{
	void Initialize(BaseAdventureScene scene, NotesUI notes);

	void Release();

	void SetVisible(NotesPageVisiblity visibility);

	void Attach();

	void Detach();

	bool CanClose();
}
