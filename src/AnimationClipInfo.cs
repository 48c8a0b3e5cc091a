/// <summary>
/// Describes one named clip to play on one NPC's Animation component. The constructor resolves the
/// actor from AdventureManager's object list by the enum value and looks up the AnimationState by
/// name. Initialize applies the wrap mode, works out the length, sets the start position and blends
/// the clip in. HasFinished adds frame time against that length, and Stop restores the wrap mode
/// and blends the weight back to zero. Initialize must run before HasFinished on each use, because
/// it resets the timer.
/// </summary>
public class AnimationClipInfo
{
    public static float DefaultBlendIn = 0.5f;
    public static float DefaultBlendOut = 0.5f;

    public AnimationClipInfo(AdventureItemType npcActor, string clipName, float startTime, float length, bool needBlendOut, float blendin, float blendout, UnityEngine.WrapMode overridenWrapMode)
    {
        this.animation = null;
        this.NPC = npcActor;

        // If that object is not an AdventureNPC, the `as` cast gives null; animation and clip then
        // stay null, so Initialize only logs and Stop does nothing.
        this.Actor = AdventureManager.Instance.AdventureObjects[(int)npcActor] as AdventureNPC;
        this.ClipName = clipName;
        this.StartTime = startTime;
        this.Length = length;
        this.BlendInTime = blendin;
        this.BlendOutTime = blendout;
        this.wrapMode = overridenWrapMode;
        this.NeedBlendout = needBlendOut;

        this.animation = this.Actor != null ? this.Actor.NPCAnimation : null;
        if (this.Actor == null && Debugger.CutsceneDebugger)
            UnityEngine.Debug.Log("[AnimationClipInfo] Actor " + npcActor + " cannot be found");

        if (this.animation == null)
        {
            if (Debugger.CutsceneDebugger)
            {
                UnityEngine.Debug.Log("[AnimationClipInfo] Animation object for " + npcActor + " is NULL");
            }
        }
        else
            this.clip = animation[ClipName];
    }

    public AnimationClipInfo(AdventureItemType actor, string clipName)
        : this(actor, clipName, 0, 0, true, DefaultBlendIn, DefaultBlendOut, UnityEngine.WrapMode.Default)
    {
        
    }
    
    public AnimationClipInfo(AdventureItemType actor, string clipName, bool blendout)
        : this(actor, clipName, 0, 0, blendout, DefaultBlendIn, DefaultBlendOut, UnityEngine.WrapMode.Default)
    {
        
    }

    public AnimationClipInfo(AdventureItemType actor, string clipName, UnityEngine.WrapMode wrap)
        : this(actor, clipName, 0, 0, true, DefaultBlendIn, DefaultBlendOut, wrap)
    {
        
    }

    /// <summary>
    /// The bool here is passed on as needBlendOut.
    /// </summary>
    public AnimationClipInfo(AdventureItemType actor, string clipName, bool blocker, UnityEngine.WrapMode wrap)
        : this(actor, clipName, 0, 0, blocker, DefaultBlendIn, DefaultBlendOut, wrap)
    {
        
    }

    public AnimationClipInfo(AdventureItemType actor, string clipName, float length)
        : this(actor, clipName, 0, length, true, DefaultBlendIn, DefaultBlendOut, UnityEngine.WrapMode.Default)
    {
        
    }

    public AnimationClipInfo(AdventureItemType actor, string clipName, float length, UnityEngine.WrapMode wrap)
        : this(actor, clipName, 0, length, true, DefaultBlendIn, DefaultBlendOut, wrap)
    {
        
    }

    public AnimationClipInfo(AdventureItemType actor, string ClipName, float startTime, float length)
        : this(actor, ClipName, startTime, length, true, DefaultBlendIn, DefaultBlendOut, UnityEngine.WrapMode.Default)
    {
    }

    public AnimationClipInfo(AdventureItemType actor, string ClipName, float startTime, float length, UnityEngine.WrapMode wrap)
        : this(actor, ClipName, startTime, length, true, DefaultBlendIn, DefaultBlendOut, wrap)
    {
        
    }

    public void Initialize()
    {
        elapsedTime = 0;
        if (clip != null)
        {
            // The clip's own wrap mode is saved so that Stop can put it back.
            defaultWrapMode = clip.wrapMode;
            clip.wrapMode = wrapMode;

            // A Length of 0 is derived here and written back, so later Initialize calls keep the
            // first derived value. Looping modes never end by time (float.MaxValue), so an
            // ActorAnimation length has to end them. Other modes get the time left after
            // StartTime; for example, a 3 s clip with StartTime 1 gives 2 s.
            if (Length == 0)
            {
                if (clip.wrapMode == UnityEngine.WrapMode.Loop || clip.wrapMode == UnityEngine.WrapMode.PingPong || clip.wrapMode == UnityEngine.WrapMode.ClampForever)
                {
                    Length = float.MaxValue;
                }
                else
                    Length = clip.length - StartTime;
            }


            // Sets the animation position to the start time
            clip.time = StartTime;
            // Raises the clip's weight to 1 over BlendInTime seconds.
            animation.Blend(ClipName, 1, BlendInTime);
        }
        else
            if (Debugger.CutsceneDebugger)
            {
                UnityEngine.Debug.LogWarning("Animation clip " + ClipName + " cannot be found");
            }
    }

    public bool HasFinished()
    {
        // The timer only moves when this is called, so it must be polled once per frame.
        elapsedTime += UnityEngine.Time.deltaTime;
        if (elapsedTime > Length)
        {
            if (Debugger.CutsceneDebugger) UnityEngine.Debug.Log("Clip " + ClipName + " finished");
            return true;
        }

        return false;
    }

    public void Stop()
    {
        Stop(false);
    }
    public void Stop(bool forceBlendout)
    {
        // Without forceBlendout or NeedBlendout, the clip keeps its weight and the overridden wrap
        // mode.
        if ((forceBlendout || NeedBlendout) && clip != null)
        {
            clip.wrapMode = defaultWrapMode;
            animation.Blend(ClipName, 0f, BlendOutTime);
        }
    }
    public UnityEngine.Animation animation;
    public string ClipName;
    private UnityEngine.AnimationState clip;
    public float StartTime;
    public float Length;
    public float BlendInTime;
    public float BlendOutTime;
    public UnityEngine.WrapMode wrapMode;
    public bool NeedBlendout;

    public string ActorName;
    public AdventureItemType NPC;
    public AdventureNPC Actor;

    protected UnityEngine.WrapMode defaultWrapMode;
    protected float elapsedTime;
}
