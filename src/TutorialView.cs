using UnityEngine;

/// <summary>
/// The tutorial board of a location; it keeps itself at the screen's top when the screen turns.
/// </summary>
public class TutorialView : MonoBehaviour
{
	public static TutorialView Instance;
	public Vector3 ViewportPosition = new Vector3(0.5f, 0.9f, 1f);

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// The board stays hidden until a tutorial line shows it.
	/// </summary>
	public void Initialize()
	{
		RecalculatePlacement();
		gameObject.SetActiveRecursively(false);
	}

	public void RecalculatePlacement()
	{
		transform.position = ViewportPosition;
	}

	public static void LeaveLocation()
	{
		Instance = null;
	}
}
