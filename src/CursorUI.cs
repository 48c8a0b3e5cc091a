using UnityEngine;

/// <summary>
/// The on-screen cursor. It follows the pointer and shows the CursorType it is set to; while it
/// is Locked, the cursor keeps its shape.
/// </summary>
public class CursorUI : MonoBehaviour
{
	private static CursorUI instance;
	private CursorType cursor = CursorType.Normal;
	public bool Locked;

	public static CursorUI Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject go = new GameObject("CursorUI");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<CursorUI>();
			}
			return instance;
		}
	}

	public CursorType Cursor
	{
		get { return cursor; }
		set
		{
			if (!Locked)
			{
				cursor = value;
			}
		}
	}

	void Update()
	{
		transform.position = Input.mousePosition;
	}
}
