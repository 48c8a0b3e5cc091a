using UnityEngine;

/// <summary>
/// The fade in and out between locations: a circle that grows to TargetScale or shrinks to
/// nothing over FadeTime, following a character when one is set, and raises Finished at the end.
/// A finished fade in turns the effect's object off, a finished fade out disables the component;
/// CameraFadeCutscene waits for exactly that.
/// </summary>
public class FadeEffect : MonoBehaviour
{
	public event FadeEffectEventHandler Finished;
	public float FadeTime = 1f;
	public float OpenScale = 30f;

	private Renderer followTarget;
	private float fromScale;
	private float toScale;
	private float elapsed;
	private bool fading;

	public void Initialize()
	{
		fading = false;
		followTarget = null;
		transform.localScale = Vector3.zero;
	}

	public void EnableFollow(Renderer target, FadeType type)
	{
		followTarget = target;
		transform.localScale = (type & FadeType.FadeIn) != 0 ? Vector3.zero : Vector3.one * OpenScale;
	}

	public void FadeIn()
	{
		FadeIn(OpenScale);
	}

	public void FadeIn(float targetScale)
	{
		StartFade(targetScale);
	}

	public void FadeOut()
	{
		FadeOut(0f);
	}

	public void FadeOut(float targetScale)
	{
		StartFade(targetScale);
	}

	private void StartFade(float targetScale)
	{
		fromScale = transform.localScale.x;
		toScale = targetScale;
		elapsed = 0f;
		fading = true;
		enabled = true;
		gameObject.SetActiveRecursively(true);
	}

	void Update()
	{
		if (followTarget != null)
		{
			transform.position = followTarget.transform.position;
		}
		if (!fading)
		{
			return;
		}
		elapsed += Time.deltaTime;
		float scale = Mathf.Lerp(fromScale, toScale, elapsed / FadeTime);
		transform.localScale = new Vector3(scale, scale, scale);
		if (elapsed >= FadeTime)
		{
			fading = false;
			if (Finished != null)
			{
				Finished(this);
			}
			if (toScale > fromScale)
			{
				gameObject.SetActiveRecursively(false);
			}
			else
			{
				enabled = false;
			}
		}
	}
}
