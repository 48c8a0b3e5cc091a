using UnityEngine;

/// <summary>
/// The magnifier over the photos page. It shows the open photo, and while it is up the game
/// behind it is frozen.
/// </summary>
public class MagnifierScript : MonoBehaviour
{
	public static MagnifierScript Instance;
	public Animation2D PhotoAnimation;
	public int CurrentPhoto = -1;

	private float savedTimeScale = 1f;

	void Awake()
	{
		Instance = this;
	}

	public void ChangePhoto(int photo)
	{
		CurrentPhoto = photo;
		if (PhotoAnimation != null)
		{
			PhotoAnimation.SetFrame(photo);
		}
	}

	public void FreezeGame()
	{
		savedTimeScale = Time.timeScale;
		Time.timeScale = 0f;
	}

	public void UnfreezeGame()
	{
		Time.timeScale = savedTimeScale;
	}
}
