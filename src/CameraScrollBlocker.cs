/// <summary>
/// Blocks a group until the 2D camera's local position comes within distance of its TargetPosition.
/// Only x and y are compared, because the target's z is overwritten with the camera's own z.
/// </summary>
public class CameraScrollBlocker : Cutscene
{
    public CameraScrollBlocker(int id, float dist)
        : base(id, CutsceneFlags.Blocker)
    {
        distance = dist;
        Cam = AdventureManager.Instance.Cam2D;
    }

    public CameraScrollBlocker(float dist)
        : this(-1, dist)
    {

    }

    public override void Start()
    {
        IsPlaying = true;
    }

    public override bool Update()
    {
        targetPosition = Cam.TargetPosition;
        targetPosition.z = Cam.transform.localPosition.z;
        if (UnityEngine.Vector3.Distance(targetPosition, Cam.transform.localPosition) < distance)
        {
            IsPlaying = false;
        }

        return IsPlaying;
    }

    protected float distance;
    protected Camera2D Cam;
    private UnityEngine.Vector3 targetPosition = UnityEngine.Vector3.zero;
}
