using UnityEngine;

/// <summary>
/// A scale effect of an inventory button: show and zoom grow it, hide and unzoom shrink it,
/// over Duration, and EffectFinished is raised at the end.
/// </summary>
public class UIEffect : MonoBehaviour
{
	public event EffectFinshedEventHandler EffectFinished;
	public UIEffectType EffectType;
	public float Duration = 0.25f;

	private Vector3 fromScale;
	private Vector3 toScale;
	private float elapsed;
	private bool playing;

	public void Play(UIEffectType type, Vector3 targetScale)
	{
		EffectType = type;
		fromScale = transform.localScale;
		toScale = targetScale;
		elapsed = 0f;
		playing = true;
	}

	void Update()
	{
		if (!playing)
		{
			return;
		}
		elapsed += Time.deltaTime;
		transform.localScale = Vector3.Lerp(fromScale, toScale, elapsed / Duration);
		if (elapsed >= Duration)
		{
			playing = false;
			if (EffectFinished != null)
			{
				EffectFinished(this);
			}
		}
	}
}
