using UnityEngine;

/// <summary>
/// The sign that shows for a while after a quick save.
/// </summary>
public class QuickSaveUI : MonoBehaviour
{
	public float ShowTime = 2f;

	public void Show()
	{
		renderer.enabled = true;
		CancelInvoke("Hide");
		Invoke("Hide", ShowTime);
	}

	private void Hide()
	{
		renderer.enabled = false;
	}
}
