/// <summary>
/// Cutscene steps that many scripts build the same way: a character saying one line, his talk
/// clip synced to the line's sound event.
/// </summary>
public static class CutsceneHelpers
{
	public static Cutscene AlfredoWySpeechCutscene(int soundEvent)
	{
		return new ActorAnimation(CutsceneFlags.Blocker, soundEvent,
			new AnimationClipInfo(AdventureItemType.AlfredoWy, AlfredoAnimations.Talk));
	}

	public static Cutscene ReksioSpeechCutscene(int soundEvent, CutsceneFlags flags)
	{
		return new ActorAnimation(flags, soundEvent,
			new AnimationClipInfo(AdventureItemType.Reksio, ReksioAnimations.Talk));
	}
}
