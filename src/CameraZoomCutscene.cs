/// <summary>
/// Over a fixed one-second duration, eases the camera's orthographic size and position from their
/// current values to a target size and point using EaseOutExpo. The point is either given directly,
/// the midpoint of two scene objects, or one object at y 16. Camera2D is disabled while this runs
/// and is re-enabled only if the final size is about 16.
/// </summary>
public class CameraZoomCutscene : Cutscene
{
    public CameraZoomCutscene(float size, int t1, int t2)
        : base(-1, CutsceneFlags.Blocker)
    {
        targetSize = size;
        camera2D = AdventureManager.Instance.Cam2D;
        cam = UnityEngine.Camera.mainCamera;

        go1 = t1;
        go2 = t2;
        duration = 1;
    }

    public CameraZoomCutscene(float size, UnityEngine.Vector3 point)
        : base(-1, CutsceneFlags.Blocker)
    {
        go1 = go2 = -1;
        targetSize = size;
        camera2D = AdventureManager.Instance.Cam2D;
        cam = UnityEngine.Camera.mainCamera;

        duration = 1;
        halfWay = point;
    }

    public override void Start()
    {
        if (go1 >= 0)
        {
            UnityEngine.Vector3 tr1 = AdventureManager.Instance.CurrentScene.SceneObjects[go1].transform.position;

            if (go2 >= 0)
            {
                UnityEngine.Vector3 tr2 = AdventureManager.Instance.CurrentScene.SceneObjects[go2].transform.position;

                // This equals (tr1 + tr2) / 2; for example, (0,0,0) and (10,4,0) give (5,2,0).
                this.halfWay = tr1 + (UnityEngine.Vector3.Normalize(tr2 - tr1) * UnityEngine.Vector3.Distance(tr1, tr2)) * 0.5f;
            }
            else
            {
                this.halfWay = tr1;
                // With a single object, the x comes from the object and y is fixed at 16.
                this.halfWay.y = 16;
            }
        }

        halfWay = camera2D.ValidateTargetVector(halfWay, targetSize);

        // Disabling Camera2D keeps its own update from moving the camera during the zoom.
        camera2D.enabled = false;
        halfWay.z = camera2D.transform.localPosition.z;
        camera2D.TargetPosition = halfWay;

        startSize = camera2D.camera.orthographicSize;
        diff = targetSize - startSize;
        elapsed = 0;

        startPos = camera2D.transform.localPosition;
        // Start and delta are captured once, so a later SetTargetVector changes only the final
        // snap, not the eased path.
        diffPos = halfWay - startPos;

        curPos.z = camera2D.transform.localPosition.z;

        IsPlaying = true;
    }

    public const float MinArrivalDistance = 0.005f;

    private UnityEngine.Vector3 curPos = UnityEngine.Vector3.zero;

    protected Camera2D camera2D;
    private UnityEngine.Vector3 startPos;
    private UnityEngine.Vector3 diffPos;
    protected UnityEngine.Camera cam;
    public float targetSize;
    protected float startSize;
    protected float diff;
    protected float elapsed;
    protected float duration;
    protected UnityEngine.Vector3 halfWay;
    private float curSize;

    protected int go1, go2;

    /// <summary>
    /// Before Start this sets the target only when no scene objects were given, since Start
    /// overwrites halfWay when go1 is 0 or more.
    /// </summary>
    public void SetTargetVector(UnityEngine.Vector3 v)
    {
        halfWay = v;
        halfWay.z = camera2D.transform.localPosition.z;
    }

    public override bool Update()
    {
        elapsed += UnityEngine.Time.deltaTime;
        // On the frame that passes the duration, size and position snap to their end values.
        if (elapsed > duration)
        {
            elapsed = duration;
            camera2D.camera.orthographicSize = startSize + diff;
            camera2D.AnimateCamera(halfWay);

            // Camera2D takes over again only if the final size is within 0.1 of 16.
            if (UnityEngine.Mathf.Abs(startSize + diff - 16f) < 0.1f)
                camera2D.enabled = true;

            IsPlaying = false;
            return false;
        }

        // EaseOutExpo takes (time, start, change, duration), moving quickly at first and then
        // slowing toward start + change.
        curPos.x = Equations.EaseOutExpo(elapsed, startPos.x, diffPos.x, duration);
        curPos.y = Equations.EaseOutExpo(elapsed, startPos.y, diffPos.y, duration);

        curSize = Equations.EaseOutExpo(elapsed, startSize, diff, duration);

        camera2D.camera.orthographicSize = curSize;
        camera2D.AnimateCamera(curPos);
        return true;
    }
}
