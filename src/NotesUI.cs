using UnityEngine;

/// <summary>
/// The notebook that hands itself to its pages (INotesPage.Initialize). No page of the
/// first commit implements INotesPage, so it has nothing to open yet.
/// </summary>
public class NotesUI : MonoBehaviour
{
}
