/*
 * Runs a list of child cutscenes in order. Consecutive children are started together up to and
 * including the first one that is a blocker after its Start. The group then waits for that blocker
 * to finish or clear its blocker flag before starting the next batch. In random mode, Start
 * launches one randomly picked child. Update ticks each playing child, reports finished ones to
 * Root, drops stopped ones and ends the group when none are left. Children take their fast-forward
 * state from Root at start, a fast-forward marker child clears that state, and groups can nest,
 * with FindCutscene and IsPlayingSubcutscene recursing into them.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;

public class BaseGroupCutscene : Cutscene, IEnumerable
{
    /// <summary>
    /// The child cutscene objects are shared with source, not copied; only the playing list and the
    /// position are fresh.
    /// </summary>
    public BaseGroupCutscene(BaseGroupCutscene source)
    {
        Parent = source.Parent;
        Root = source.Root;
        CutsceneId = source.CutsceneId;
        Flags = source.Flags;
        IsFastForward = source.IsFastForward;

        CutScenes = source.CutScenes;
        CurrentPosition = -1;
        StartCutscene = 0;
        PlayingCutscenes = new List<Cutscene>();
        WalkerId = source.WalkerId;
    }

    public BaseGroupCutscene(int id, CutsceneFlags flags, params Cutscene[] cutscenes)
        : this(id, flags, -1, cutscenes)
    {
    }
    public BaseGroupCutscene(CutsceneFlags flags, params Cutscene[] cutscenes)
        : this(flags, -1, cutscenes)
    {
    }
    public BaseGroupCutscene(CutsceneFlags flags, int walkerId, params Cutscene[] cutscenes)
        : this(-1, flags, walkerId, cutscenes)
    {
    }

    public BaseGroupCutscene(int id, CutsceneFlags flags, int walkerId, params Cutscene[] cutscenes)
        : base(id, flags)
    {
        CutScenes = cutscenes;
        PlayingCutscenes = new List<Cutscene>();
        WalkerId = walkerId;
        // A walker id of 0 or more turns on CheckWalkingSurface.
        if (walkerId >= 0)
        {
            CheckWalkingSurface = true;
        }
        IsGroupCutscene = true;
        IsFastForward = false;
        PlayingCutscenes = new List<Cutscene>();
    }

    public int StartMouseButton
    {
        get
        {
            return startMouseButton;
        }

        set
        {
            startMouseButton = value;
        }
    }

    public void AppendCutscenes(params Cutscene[] cuts)
    {
        if (CutScenes == null)
        {
            CutScenes = cuts;
        }
        else
            if (cuts.Length > 0)
            {
                int oldSize = CutScenes.Length;

                // Array.Resize puts a new, longer array into this group's field; for example, 3
                // existing plus 2 new gives 5, with the new children at indices 3 and 4.
                System.Array.Resize(ref CutScenes, cuts.Length + CutScenes.Length);
                cuts.CopyTo(CutScenes, oldSize);
            }
    }


    public bool IsPlayingSubcutscene(int id)
    {
        for (int i = 0; i < PlayingCutscenes.Count; i++)
        {
            // Searches depth-first into nested groups before checking the child's own id.
            if (PlayingCutscenes[i] is BaseGroupCutscene)
                if ((PlayingCutscenes[i] as BaseGroupCutscene).IsPlayingSubcutscene(id))
                    return true;

            if (id.Equals(PlayingCutscenes[i].CutsceneId))
                return true;
        }

        return false;
    }

    public override void Start()
    {
        managerScript = CutsceneManager.Instance;
        if (Parent == null)
        {
            // Only a top-level group reads the current mouse button here.
            startMouseButton = DragObserver.Instance.MouseButton;
        }

        currentBlocker = null;

        PlayingCutscenes.Clear();
        CurrentPosition = StartCutscene;
        IsPlaying = true;
        // Starting the group launches its first batch right away.
        PlayNextCutscenes();

    }

    public bool PlayNextCutscenes()
    {
        if (RandomSubcutscene)
        {
            // The upper bound is exclusive, so the index runs from 0 to Length - 1.
            CurrentPosition = UnityEngine.Random.Range(0, CutScenes.Length);

            if (Debugger.CutsceneDebugger)
            {
                UnityEngine.Debug.Log("[CutsceneManager] Random PlayingNextCutscenes: " + CurrentPosition + " / " + CutScenes.Length);
            }
            // The marker clears Root's fast-forward before the child copies it, so that child and
            // every later one play normally.
            if (CutScenes[CurrentPosition].IsFastForwardMarker)
            {
                Root.IsFastForward = false;
            }

            CutScenes[CurrentPosition].IsFastForward = Root.IsFastForward;
            CutScenes[CurrentPosition].Start();
            PlayingCutscenes.Add(CutScenes[CurrentPosition]);

            return true;
        }
        else
        {
            if (Debugger.CutsceneDebugger)
            {
                UnityEngine.Debug.Log("[CutsceneManager] PlayingNextCutscenes: " + CurrentPosition + " / " + (CutScenes.Length - 1));
            }
            if (CurrentPosition < CutScenes.Length)
            {
                do
                {
                    if (Debugger.CutsceneDebugger)
                    {
                        UnityEngine.Debug.Log("[CutsceneManager] Playing " + CutScenes[CurrentPosition]);
                    }
                    if (CutScenes[CurrentPosition].IsFastForwardMarker)
                        Root.IsFastForward = false;

                    CutScenes[CurrentPosition].IsFastForward = Root.IsFastForward;

                    CutScenes[CurrentPosition].Start();

                    PlayingCutscenes.Add(CutScenes[CurrentPosition]);
                    CurrentPosition++;
                } while ((CurrentPosition < CutScenes.Length) && !(CutScenes[CurrentPosition - 1].IsBlocker));

                // If the loop ran off the end, the last child may not be a blocker, and
                // currentBlocker then stays null.
                if (CutScenes[CurrentPosition - 1].IsBlocker) currentBlocker = CutScenes[CurrentPosition - 1];

                return true;
            }
            return false;
        }
    }

    public override void Stop()
    {
        CurrentPosition = -1;
        foreach (Cutscene cs in PlayingCutscenes)
        {
            cs.Stop();
        }
        PlayingCutscenes.Clear();
        IsPlaying = false;
    }
    public override void FastForward()
    {
        foreach (Cutscene cs in PlayingCutscenes)
        {
            cs.FastForward();
        }
    }

    public override bool Update()
    {
        if (!IsPlaying) return false;
        for (int i = 0; i < PlayingCutscenes.Count; i++) 
        {
            // A false return means the child finished. Each IsPlaying check ends the loop if a
            // callback has stopped this group, because Stop clears PlayingCutscenes.
            if (!PlayingCutscenes[i].Update())
            {
                if (!IsPlaying) break;
            	// finished => Response
                Root.AddFinishedCutscene(PlayingCutscenes[i]);
                PlayingCutscenes[i].OnFinished();
                if (!IsPlaying) break;
            }
        }

        if (!IsPlaying) return false;
        
        {
            int it = 0;
            bool playNext = false;
            while (it < PlayingCutscenes.Count)
            {
                if (!PlayingCutscenes[it].IsPlaying)
                {
                    // The next batch is due if any child that ended was a blocker.
                    playNext |= PlayingCutscenes[it].IsBlocker;
                    PlayingCutscenes.RemoveAt(it);
                }
                else
                {
                    it++;
                }
            }

            // The second test advances when the current blocker is still playing but has cleared
            // its flag, as ActorAnimation does at its release time.
            if ((playNext && (!RandomSubcutscene)) || ((currentBlocker != null) && !currentBlocker.IsBlocker))
            {
                currentBlocker = null;
                PlayNextCutscenes();
            }
            // The group also ends here when PlayNextCutscenes found nothing left to start.
            if (PlayingCutscenes.Count == 0)
            {

                IsPlaying = false;
                return false;
            }
        }

        return true;
    }

    public override Cutscene FindCutscene(int id)
    {
        if (id == CutsceneId)
        {
            return this;
        }

        // Searches every child, not only the ones playing.
        for (int i = 0; i < CutScenes.Length; i++)
        {
            var cut = CutScenes[i].FindCutscene(id);
            if (cut != null) return cut;
        }
        return null;
    }

    public Cutscene[] CutScenes;
    public int StartCutscene;
    public int CurrentPosition = -1;
    public List<Cutscene> PlayingCutscenes;

    protected CutsceneManager managerScript;
    protected Cutscene currentBlocker;
    public int WalkerId;
    protected int startMouseButton;
    protected string cutsceneSubLevel = null;

    #region IEnumerable Members

    public IEnumerator GetEnumerator()
    {
        return CutScenes.GetEnumerator();
    }

    #endregion
    protected void ShowCutscenes()
    {
        UnityEngine.Debug.Log(CutsceneSubLevel + "Playing cutscenes for " + CutsceneId + "; " + PlayingCutscenes.Count + " cutscene(s)");
        for (int i = 0; i < PlayingCutscenes.Count; i++)
        {
            UnityEngine.Debug.Log(CutsceneSubLevel + PlayingCutscenes[i]);
            if (PlayingCutscenes[i] is BaseGroupCutscene)
            {
                (PlayingCutscenes[i] as BaseGroupCutscene).ShowCutscenes();
            }
        }
    }
    /// <summary>
    /// Builds "---" for each ancestor plus "&gt; " and caches it on first use; for example, two
    /// parents give "------&gt; ". Later changes to Parent are not picked up.
    /// </summary>
    protected string CutsceneSubLevel
    {
        get
        {
            if (cutsceneSubLevel == null)
            {
                Cutscene p = Parent;

                StringBuilder sb = new StringBuilder();
                for (; p != null; p = p.Parent)
                {
                    sb.Append("---");
                }
                if (sb.Length > 0)
                {
                    sb.Append("> ");
                }
                cutsceneSubLevel = sb.ToString();
            }
            return cutsceneSubLevel;
        }
    }
}
