/// <summary>
/// Plays a chain of animation clips on NPC actors as one cutscene step, timed either by a fixed
/// length, by the length of a synced sound event, or by the clips' own lengths. The constructors
/// funnel into the first one. Start works out the run length and starts the first clip. Update
/// advances a shared timer each frame, can clear the blocker flag early, moves from clip to clip as
/// each reports finished, and loops back to repeadIndex while a sound sync is active. Stop and
/// every end path restore the blocker flag that Update may have cleared.
/// </summary>
public class ActorAnimation : Cutscene
{
    public ActorAnimation(int id, float length, float soundDelay, float releaseTime, int repIndex, CutsceneFlags flags, int clipSync, params AnimationClipInfo[] clips)
        : base(id, flags)
    {
        ClipSyncId = clipSync;
        Clips = clips;

        BlockerReleaseTime = releaseTime;
        Length = length;
        SoundDelay = soundDelay;
        repeadIndex = repIndex;

        // When built with no length but with a sound sync id, Start zeroes Length on every run, so
        // the length is taken from the sound event again each time instead of reusing an earlier
        // run's value.
        recalcLength = ((Length == 0) && (ClipSyncId >= 0));
        // Keeps the blocker flag from the constructor's flags, because Update can set IsBlocker to
        // false at the release time.
        currentlyBlocker = this.IsBlocker;
    }

    public ActorAnimation(int id, float soundDelay, int clipSync, CutsceneFlags flags, params AnimationClipInfo[] clips)
        : this(id, 0, soundDelay, -1, 0, flags, clipSync, clips)
    {
    }

    public ActorAnimation(int id, float soundDelay, float releaseTime, int clipSync, CutsceneFlags flags, params AnimationClipInfo[] clips)
        : this(id, 0, soundDelay, releaseTime, 0, flags, clipSync, clips)
    {
    }

    public ActorAnimation(int id, int clipSync, CutsceneFlags flags, params AnimationClipInfo[] clips)
        : this(id, 0, 0, -1, 0, flags, clipSync, clips)
    {    
    }

    public ActorAnimation(int id, params AnimationClipInfo[] clips)
        : this(id, CutsceneFlags.Default, clips)
    {
    }

    public ActorAnimation(params AnimationClipInfo[] clips)
        : this(-1, CutsceneFlags.Default, clips)
    {
    }

    public ActorAnimation(CutsceneFlags flags, params AnimationClipInfo[] clips)
        : this(-1, flags, clips)
    {
    }

    /// <summary>
    /// A clipSync of -1 turns sound sync off, so with no length the clips play to their own ends.
    /// </summary>
    public ActorAnimation(int id, CutsceneFlags flags, params AnimationClipInfo[] clips)
        : this(id, -1, flags, clips)
    {
    }

    /// <summary>
    /// An explicit length with no sync makes Update end the step once length seconds have passed.
    /// </summary>
    public ActorAnimation(int id, float length, CutsceneFlags flags, params AnimationClipInfo[] clips)
        : this(id, length, 0, -1, 0, flags, -1, clips)
    {
        
    }

    public ActorAnimation(int id, int clipSync, params AnimationClipInfo[] clips)
        : this(id, clipSync, CutsceneFlags.Default, clips)
    {
    }

    public ActorAnimation(CutsceneFlags flags, int clipSync, params AnimationClipInfo[] clips)
        : this(1, clipSync, flags, clips)
    {
    }

    /// <summary>
    /// Only the argument order differs; this chains to the (id, clipSync, flags, clips) overload.
    /// </summary>
    public ActorAnimation(int id, CutsceneFlags flags, int clipSync, params AnimationClipInfo[] clips)
        : this(id, clipSync, flags, clips)
    {
    }


    public ActorAnimation(AdventureItemType actor, CutsceneFlags flags, string animClip)
        : this(-1, actor, flags, animClip)
    {
    }

    public ActorAnimation(int id, AdventureItemType actor, CutsceneFlags flags, string animClip)
        : this(id, actor, flags, -1, animClip)
    {
    }

    public ActorAnimation(AdventureItemType actor, CutsceneFlags flags, int clipSync, string animClip)
        : this(-1, 0, 0, -1, 0, flags, clipSync, new AnimationClipInfo(actor, animClip))
    {
    }

    public ActorAnimation(int id, AdventureItemType actor, CutsceneFlags flags, int clipSync, string animClip)
        : this(id, 0, 0, -1, 0, flags, clipSync, new AnimationClipInfo(actor, animClip))
    {
    }

    public override void Start()
    {
        // When fast-forwarding, no clip is started; IsPlaying stays false, so Update returns false
        // at once.
        if (IsFastForward)
        {
            IsPlaying = false;
            return;
        }

        playFullClips = false;
        if (recalcLength) Length = 0;

        if (Length == 0)
            if (ClipSyncId >= 0)
            {
                if (Debugger.CutsceneDebugger)
                {
                    UnityEngine.Debug.Log("Clip " + ClipSyncId + " LEN: " + Length);
                }
                // A missing sync event throws, so every clipSync id passed in must exist in the
                // SoundSystem.
                var evt = SoundSystem.Instance.FindEvent(ClipSyncId);
                if (evt == null)
                {
                    var err = "Cannot find sound event " + ClipSyncId;
                    throw new UnityEngine.UnityException(err);
                }

                // A random event has no fixed length, so the length of the clip its running player
                // last chose is used instead; if nothing is playing, only SoundDelay is left. For
                // example, last clip 2.4 s plus delay 0.3 s gives 2.7 s.
                if (evt.Random)
                {
                    SoundEventPlayer player = SoundSystem.Instance.FindPlayingEvent(ClipSyncId);
                    Length = (player != null ? player.LastClipLength : 0) + SoundDelay;
                    
                    if (Debugger.CutsceneDebugger)
                    {
                        UnityEngine.Debug.Log("----------------------------- LEN: " + Length + " : " + (player == null || player.CurrentEvent == null ? "NULL" : player.CurrentEvent.EventId.ToString()));
                    }
                }
                else
                {
                    Length = (evt != null ? evt.Length : 0) + SoundDelay;
                    if (Debugger.CutsceneDebugger && evt == null)
                    {
                        UnityEngine.Debug.Log("Sync clip cannot be found: " + ClipSyncId);
                    }
                    else if (Debugger.CutsceneDebugger)
                    {
                        UnityEngine.Debug.Log("Sync: " + Length);
                    }
                }
            }
            else playFullClips = true;


        // If there was neither a length nor a sync id, playFullClips was set above, and Update
        // then ignores Length and ends only when the last clip reports finished.
        index = 0;
        elapsed = 0;
        IsPlaying = true;
        // Release is off when BlockerReleaseTime is negative, which is the constructors' default
        // of -1.
        shouldRelease = (BlockerReleaseTime >= 0);
        if (Root.IsMainCutscene) Root.AddIdleNPC(Clips[index].Actor);
        // Clips must hold at least one entry; an empty array throws here on Clips[0].
        Clips[index].Initialize();
    }

    public override void Stop()
    {
        IsBlocker = currentlyBlocker;
        if (IsPlaying)
        {
            IsPlaying = false;
            // index can equal Clips.Length once the last clip has finished, so it is
            // bounds-checked before Stop is called on that clip.
            if (index < Clips.Length) Clips[index].Stop();
        }
    }
    public override void FastForward()
    {
        // Fast-forward just stops the current clip without playing the rest.
        Stop();
    }
    public override bool Update()
    {
        if (IsPlaying)
            if (index < Clips.Length)
            {
                // elapsed counts from Start across all clips, not per clip, so Length caps the
                // whole chain.
                elapsed += UnityEngine.Time.deltaTime;

                if (shouldRelease)
                    if (elapsed > BlockerReleaseTime)
                    {
                        // Clearing IsBlocker while still playing lets a parent BaseGroupCutscene
                        // start its next batch early, because it watches currentBlocker.IsBlocker.
                        IsBlocker = false;
                    }

                if (!playFullClips)
                    if (elapsed > Length)
                    {
                        // Passing !ForceNoBlendOut forces a blend-out unless that flag is set; a
                        // clip whose NeedBlendout is true still blends out either way.
                        Clips[index].Stop(!ForceNoBlendOut);
                        IsPlaying = false;
                        IsBlocker = currentlyBlocker;
                        return false;
                    }


                // HasFinished also advances the clip's own timer, so it has to be called exactly
                // once per frame.
                if (Clips[index].HasFinished())
                {
                    Clips[index].Stop();
                    index++;
                    if (index < Clips.Length)
                    {
                        if (Root.IsMainCutscene) Root.AddIdleNPC(Clips[index].Actor);
                        Clips[index].Initialize();
                    }
                    else if ((ClipSyncId >= 0) && (!DontRepeat))
                    {
                        // With a sync id, playFullClips is always false, so this loop from
                        // repeadIndex keeps running until elapsed passes Length.
                        index = repeadIndex;
                        if (Debugger.CutsceneDebugger) UnityEngine.Debug.Log("[CutsceneManager::ActorAnimation] REPEAT");
                        if (Root.IsMainCutscene) Root.AddIdleNPC(Clips[index].Actor);
                        Clips[index].Initialize();
                    }
                    else
                    {
                        // No sync, or DontRepeat is set: the chain ends after its last clip.
                        IsBlocker = currentlyBlocker;
                        IsPlaying = false;
                    }
                }
            }

        return IsPlaying;
    }
    protected int ClipSyncId;
    protected float BlockerReleaseTime;

    protected AnimationClipInfo[] Clips;
    /// <summary>
    /// Length is in seconds; 0 means "derive it in Start".
    /// </summary>
    protected float Length;
    protected float SoundDelay;

    protected int index;
    protected float elapsed;

    protected bool currentlyBlocker;

    protected bool shouldRelease;
    protected bool playFullClips;
    /// <summary>
    /// The index of the clip the chain restarts from when it loops for sound sync.
    /// </summary>
    protected int repeadIndex;
    protected bool recalcLength;

    protected SoundEvent syncSndEvent;
}
