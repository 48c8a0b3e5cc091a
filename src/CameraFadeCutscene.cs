/// <summary>
/// Starts a fade on the current scene's FadeEffect and stays playing while that effect runs. A
/// negative TargetScale, the default of -1, calls the parameterless fade; otherwise the scale is
/// passed on. Constructors without flags use Blocker, so a group waits for the fade to finish.
/// FastForward does nothing, so a fade always runs its full course.
/// </summary>
public class CameraFadeCutscene : Cutscene
{

    public CameraFadeCutscene(int id, FadeType fadeMode, CutsceneFlags cutsceneFlag)
        : base(id, cutsceneFlag)
    {
        // The effect is taken from the scene that is current when the object is constructed, not
        // when it starts.
        FadeEffectScript = AdventureManager.Instance.CurrentScene.FadeEffectScript;
        FadeMode = fadeMode;
        TargetScale = -1;
    }

    public CameraFadeCutscene(FadeType fadeMode, CutsceneFlags cutsceneFlag)
        : this(-1, fadeMode, cutsceneFlag)
    {

    }

    public CameraFadeCutscene(int id, FadeType fadeMode)
        : this(id, fadeMode, CutsceneFlags.Blocker)
    {

    }
    public CameraFadeCutscene(FadeType fadeMode)
        : this(-1, fadeMode)
    {

    }

    public CameraFadeCutscene(int id, FadeType fadeMode, CutsceneFlags cutsceneFlag, float targetScale)
        : base(id, cutsceneFlag)
    {
        FadeEffectScript = AdventureManager.Instance.CurrentScene.FadeEffectScript;
        FadeMode = fadeMode;
        TargetScale = targetScale;
    }

    public CameraFadeCutscene(FadeType fadeMode, CutsceneFlags cutsceneFlag, float targetScale)
        : this(-1, fadeMode, cutsceneFlag, targetScale)
    {

    }

    public CameraFadeCutscene(int id, FadeType fadeMode, float targetScale)
        : this(id, fadeMode, CutsceneFlags.Blocker, targetScale)
    {

    }

    public CameraFadeCutscene(FadeType fadeMode, float targetScale)
        : this(-1, fadeMode, targetScale)
    {

    }

    public override void Start()
    {
        switch (FadeMode)
        {
            case FadeType.FadeIn:
                if (TargetScale < 0f)
                    FadeEffectScript.FadeIn();
                else
                    FadeEffectScript.FadeIn(TargetScale);
                break;
            case FadeType.FadeOut:
                if (TargetScale < 0)
                    FadeEffectScript.FadeOut();
                else
                    FadeEffectScript.FadeOut(TargetScale);
                break;
        }
        IsPlaying = true;
    }

    public override void FastForward()
    {
    }

    public override bool Update()
    {
        switch (FadeMode)
        {
            case FadeType.FadeIn:
                // A fade-in counts as playing while the effect's game object is active.
                IsPlaying = FadeEffectScript.gameObject.active;
                break;
            case FadeType.FadeOut:
                // A fade-out counts as playing while the effect component is enabled.
                IsPlaying = FadeEffectScript.enabled;
                break;
        }
        return IsPlaying;
    }

    protected FadeEffect FadeEffectScript;
    protected FadeType FadeMode;
    protected float TargetScale;
}
