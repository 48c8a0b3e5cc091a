/// <summary>
/// A tutorial line: the location's tutorial board shows while the narrator says it.
/// </summary>
public class TutorialCutScene : SoundEventCutscene
{
	public TutorialCutScene(int soundEvent, CutsceneFlags flags)
		: base(soundEvent, flags)
	{
	}

	public override void Start()
	{
		base.Start();
		if (IsPlaying && TutorialView.Instance != null)
		{
			TutorialView.Instance.gameObject.SetActiveRecursively(true);
		}
	}

	public override void Stop()
	{
		if (TutorialView.Instance != null)
		{
			TutorialView.Instance.gameObject.SetActiveRecursively(false);
		}
		base.Stop();
	}
}
