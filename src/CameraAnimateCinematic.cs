/// <summary>
/// Moves two curtain transforms to mirrored y positions, +target and -target, and fades the alpha
/// of the upper curtain's shared material at the same time. A cinematic run moves to the shown
/// position and raises alpha to 1; otherwise it moves to the hidden position and lowers alpha to 0.
/// Each frame closes part of the remaining gap until the upper curtain is within destinationError,
/// and then everything snaps to the end values.
/// </summary>
public class CameraAnimateCinematic : Cutscene
{
    public CameraAnimateCinematic(bool isCinematic) : this(-1, CutsceneFlags.Blocker, isCinematic) { }
    public CameraAnimateCinematic(CutsceneFlags flags, bool isCinematic) : this(-1, flags, isCinematic) { }
    public CameraAnimateCinematic(int id, CutsceneFlags flags, bool isCinematic) : this(id, flags, isCinematic, 3.0f) { }
    public CameraAnimateCinematic(CutsceneFlags flags, bool isCinematic, float showSpeed) : this(-1, flags, isCinematic, showSpeed) { }
    public CameraAnimateCinematic(int id, CutsceneFlags flags, bool isCinematic, float showSpeed)
    : base(id, flags)
    {
        IsCinematic = isCinematic;

        speed = showSpeed;
        destinationError = 0.2f;
    }

    public override void Start()
    {
        if (IsCinematic)
        {
            target = shown;
            alpha = 0.0f;
            targetAlpha = 1.0f;

            destinationError = 0.2f;
        }
        else
        {
            target = hidden;
            alpha = 1.0f;
            targetAlpha = 0.0f;

            // Hiding stops at a looser tolerance of 1.0 instead of 0.2, so it snaps sooner.
            destinationError = 1.0f;
        }

        if (IsFastForward)
        {
            alpha = targetAlpha;
        }

        // Because this is the shared material, the alpha change shows on every renderer that uses
        // it.
        mat = upCurtain.renderer.sharedMaterial;
        color = mat.color;

        upPosition = upCurtain.transform.localPosition;
        upPosition.y = (target);

        downPosition = downCurtain.transform.localPosition;
        downPosition.y = -target;

        IsPlaying = true;
    }

    public override void FastForward()
    {
        alpha = targetAlpha;
    }

    public override bool Update()
    {
        // A fast-forwarded run snaps to the end state on its first Update.
        if ((IsFastForward) || UnityEngine.Vector3.Distance(upCurtain.transform.localPosition, upPosition) < destinationError)
        {
            upCurtain.transform.localPosition = upPosition;
            downCurtain.transform.localPosition = downPosition;
            color.a = targetAlpha;
            mat.color = color;
            IsPlaying = false;
            return false;
        }

        // Lerp with t = deltaTime * speed approaches the target exponentially; at 60 fps and speed
        // 3, each frame covers 5% of the remaining distance and never quite arrives, which is why
        // the tolerance check above exists.
        upCurtain.transform.localPosition = UnityEngine.Vector3.Lerp(upCurtain.transform.localPosition, upPosition, UnityEngine.Time.deltaTime * speed);
        downCurtain.transform.localPosition = UnityEngine.Vector3.Lerp(downCurtain.transform.localPosition, downPosition, UnityEngine.Time.deltaTime * speed);

        alpha = UnityEngine.Mathf.Lerp(alpha, targetAlpha, UnityEngine.Time.deltaTime * speed);
        color.a = alpha;
        mat.color = color;

        return true;
    }

    protected float destinationError;

    protected float hidden = 43.55f;
    protected float shown = 33.25f;

    protected bool IsCinematic;

    protected UnityEngine.Transform upCurtain;
    protected UnityEngine.Transform downCurtain;

    protected float target, targetAlpha;

    protected UnityEngine.Vector3 upPosition;
    protected UnityEngine.Vector3 downPosition;

    protected UnityEngine.Material mat;
    protected UnityEngine.Color color;
    protected float alpha;

    protected float speed;
}
