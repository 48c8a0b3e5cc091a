/*
 * Drives one adventure scene: at start it builds and registers its scripted cutscenes, then either
 * resumes the tutorial from a saved state or plays the entry cutscene. Each cutscene is a tree of
 * command groups, walks, animations, sounds and timers that the cutscene system runs. Several
 * trees end by calling back into this component by method name. Those callbacks arm a three-stage
 * tutorial that listens to the searcher's WalkStarted event and to UI button touches, counting
 * walks in the shared walkCounter. Once three walks pass without the expected button press, a
 * stage queues a tutorial or reminder cutscene, and each stage removes its own handlers when it
 * ends.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Scene component derived from BaseAdventureScene; only StartScene and SceneUpdate are overridden
/// here, and the remaining members are cutscene builders and tutorial event handlers.
/// </summary>
public class PiwnicaKretesa1 : BaseAdventureScene
{
    /// <summary>
    /// Public, so Unity serializes it and it can be assigned in the Inspector.
    /// </summary>
    public TutorialView subTutorial;

    /// <summary>
    /// Walk count for whichever tutorial stage is armed. StartScene and each SearcherCounterStarted
    /// method reset it to 0, and a stage acts once it reaches 3.
    /// </summary>
    private int walkCounter;

    private LayerMask layerMask;
    
    /// <summary>
    /// Unity calls Awake when the component loads, so the shared music volume is set to 0.4 as soon
    /// as the scene object exists.
    /// </summary>
    void Awake()
    {
        GameConfig.MusicVolume = 0.4f;
    }
    
    /// <summary>
    /// Builds every cutscene, chooses the load or fresh-entry path, hides the game UI and registers
    /// the cutscene ids for testing. The cutscenes must be registered before either path runs,
    /// because both paths play or queue them by id.
    /// </summary>
    public override void StartScene()
    {
        // Base setup runs first; walkCounter is then cleared so any stage armed later counts from
        // 0.
        base.StartScene();
        walkCounter = 0;

        // Subtitles are loaded before any cutscene is added or started, since the cutscenes play
        // speech sounds.
        SubtitlesManager.Instance.LoadSubtitlesFromSound();

        TutorialView.Instance.Initialize();

        // The cutscene trees are built now, at start, so the SceneObjects and Colliders lookups
        // and the FindObjectOfType calls inside the builders resolve here, not when a cutscene
        // plays; those objects must exist by the time StartScene runs. Five entries share
        // CreateOtherItemCutscene, which takes the cutscene id, the object to face and the
        // narration sound. Regal3 is passed three times, each time with a different sound.
        CutsceneScript.AddCutscenes
        (
            CreateEnterCutscene(Piwnica1Consts.Cutscenes.enter),
            
            CreateDontTouchCutscene(Piwnica1Consts.Cutscenes.dont_touch),
            CreateZarowkaUpomnienieCutscene(Piwnica1Consts.Cutscenes.zarowka_upomnienie),
            CreateKariatydaCutscene(Piwnica1Consts.Cutscenes.kariatyda),
                        
            CreateHakLookCutscene(Piwnica1Consts.Cutscenes.haczyk_look),
            CreateHakClik2Cutscene(Piwnica1Consts.Cutscenes.haczyk_proba),
            CreateElementClikCutscene(Piwnica1Consts.Cutscenes.wieza_no_ready),
            
            CreatePralkaCutscene(Piwnica1Consts.Cutscenes.pralka_move),
            
            CreateSerTakeCutscene(Piwnica1Consts.Cutscenes.ser_take),
            CreateSerPutCutscene(Piwnica1Consts.Cutscenes.ser_put),
            
            CreateObrazTakeCutscene(Piwnica1Consts.Cutscenes.obraz_take),
            CreateObrazPutCutscene(Piwnica1Consts.Cutscenes.obraz_put),
            
            CreateExitCutscene(Piwnica1Consts.Cutscenes.haczyk_exit),
            CreateLookAtCameraCutscene(Piwnica1Consts.Cutscenes.lookAtCamera),
            
            CreateOtherItemCutscene(Piwnica1Consts.Cutscenes.regal1, Piwnica1Consts.Objects.regal1, SoundSystemEvents.PK1Speech.PK1.na_dod5),
            CreateOtherItemCutscene(Piwnica1Consts.Cutscenes.regal2, Piwnica1Consts.Objects.regal2, SoundSystemEvents.PK1Speech.PK1.na_dod4),
            CreateOtherItemCutscene(Piwnica1Consts.Cutscenes.mapy, Piwnica1Consts.Objects.regal3, SoundSystemEvents.PK1Speech.PK1.na_dod3),
            CreateOtherItemCutscene(Piwnica1Consts.Cutscenes.skrzypce, Piwnica1Consts.Objects.regal3, SoundSystemEvents.PK1Speech.PK1.na_dod6),
            CreateOtherItemCutscene(Piwnica1Consts.Cutscenes.spodek, Piwnica1Consts.Objects.regal3, SoundSystemEvents.PK1Speech.PK1.na_dod7),

            CreateTutorial1Cutscene(Piwnica1Consts.Cutscenes.tutorial1),
            CreateTutorial2Cutscene(Piwnica1Consts.Cutscenes.tutorial2)
        );

        // A loaded game skips the intro. FinalizeLoadGame runs first, then afterSaveTutorial reads
        // TutorialPiwnica1's state as it stands after that. A fresh entry instead clears both map
        // flags and plays the entry cutscene once.
        if (ManagerScript.CurrentState == ManagerState.Loading)
        {
            FinalizeLoadGame();
            afterSaveTutorial();
        }
        else
        {
            // The map flags are cleared only on a fresh entry; a loaded game keeps whatever
            // FinalizeLoadGame leaves.
            ManagerScript.IsMapAvailable = false;
            ManagerScript.IsMapVisible = false;
            CutsceneScript.PlayCutsceneOnce(Piwnica1Consts.Cutscenes.enter);
        }

        // This runs on both paths, so the game UI starts hidden whether the scene was loaded or
        // entered fresh.
        ManagerScript.GameUI.UIState = GameUIState.Hidden;

        // Runs last, after every id in Piwnica1Consts.Cutscenes has been registered with
        // AddCutscenes.
        PrepareCutsceneTesting(typeof(Piwnica1Consts.Cutscenes));
    }

    /// <summary>
    /// Resumes the tutorial after a load, based on the state of TutorialPiwnica1. Any state other
    /// than ItemState1 and ItemState2 arms nothing here, so stages 2 and 3 are never re-armed by
    /// this method.
    /// </summary>
    private void afterSaveTutorial()
    {
        switch(ManagerScript.FindItem(AdventureItemType.TutorialPiwnica1).CurrentState)
        {
            case AdventureState.ItemState1: 
                // ItemState1: stage 1 is armed again and counts walks from 0.
                SearcherCounterStarted();
                break;
            case AdventureState.ItemState2:
                // ItemState2: tutorial1 plays straight away, without waiting for three walks.
                CutsceneScript.PlayCutsceneOnce(Piwnica1Consts.Cutscenes.tutorial1);
                break;
        }
    }

    #region cutscenes

    /// <summary>
    /// Builds the entry cutscene. Reksio is teleported to the first path node and walks the
    /// two-node path while the camera fades in. Narration and Reksio's lines follow, then the first
    /// tutorial trigger fires, stage 1 is armed and a quick save is taken.
    /// </summary>
    RootCutscene CreateEnterCutscene(int id)
	{
		// The path nodes are read from SceneObjects at build time. Each must carry a Node
		// component; otherwise the as-cast puts null into the list.
		ArrayList path = new ArrayList();
		path.Add(SceneObjects[Piwnica1Consts.Objects.reksioEnter0].GetComponent(typeof(Node)) as Node);
        path.Add(SceneObjects[Piwnica1Consts.Objects.reksioEnter1].GetComponent(typeof(Node)) as Node);


		// Collision with the walk surface is ignored only during the scripted walk and is restored
		// right after it. Footstep graphics stay off until the group that fires Verb_Tutorial1.
		// The walk and the fade-in share a Blocker group, so both finish before the narration
		// starts. InvokeMethodCutscene names SearcherCounterStarted as a string, which the
		// compiler does not check, so renaming that method breaks the call silently. The root is
		// flagged DisableQuickSave, yet it ends with an explicit QuickSave, placed after
		// Verb_Tutorial1 and after stage 1 is armed.
		return new RootCutscene(id, CutsceneFlags.DisableQuickSave,

			new CutsceneCommandGroup(
				new CutsceneCommand(CutsceneCommandType.SetBreak, false),
				new CutsceneCommand(CutsceneCommandType.TeleportNPC, AdventureItemType.Reksio, 0, Piwnica1Consts.Objects.reksioEnter0),
				new CutsceneCommand(CutsceneCommandType.SetCameraFollow, Piwnica1Consts.Objects.ReksioObject, true),
                new CutsceneCommand(CutsceneCommandType.IgnoreWalkSurfaceCollision, AdventureItemType.Reksio, 0, true),
                new CutsceneCommand(CutsceneCommandType.EnableFadeFollow, AdventureItemType.Reksio),
                new CutsceneCommand(CutsceneCommandType.EnableFootstepsGfx, AdventureItemType.Reksio, false)
			),
            new BaseGroupCutscene(CutsceneFlags.Blocker,
                new NPCMoveCutscene(AdventureItemType.Reksio, CutsceneFlags.Blocker, new NPCWalkInfo(false, path)),
                new CameraFadeCutscene(FadeType.FadeIn)
            ),
            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.IgnoreWalkSurfaceCollision, AdventureItemType.Reksio, 0, false),
                new CutsceneCommand(CutsceneCommandType.EnableFastForward, true)
            ),
            new SoundEventCutscene(SoundSystemEvents.PK1Speech.PK1.na_pk001, CutsceneFlags.Blocker),

            new CutsceneCommandGroup(CutsceneFlags.FastForwardMarker,
                new CutsceneCommand(CutsceneCommandType.EnableFastForward, false)
            ),

			

			new NPCMoveCutscene(AdventureItemType.Reksio,
					new NPCWalkInfo(Piwnica1Consts.Objects.ReksioObject, Piwnica1Consts.Objects.MainCamera)
			),

            new TimeBlocker(2f),

            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.EnableFastForward, true)
            ),
            CutsceneHelpers.ReksioSpeechCutscene(SoundSystemEvents.PK1Speech.PK1.re_pk002, CutsceneFlags.Blocker),

            new SoundEventCutscene(SoundSystemEvents.PK1Speech.PK1.na_dod8, CutsceneFlags.Blocker | CutsceneFlags.FastForwardMarker),
            new SoundEventCutscene(SoundSystemEvents.PK1Speech.PK1.na_dod9, CutsceneFlags.Blocker | CutsceneFlags.FastForwardMarker),

            CutsceneHelpers.ReksioSpeechCutscene(SoundSystemEvents.PK1Speech.PK1.re_dod10, CutsceneFlags.Blocker | CutsceneFlags.FastForwardMarker),

            new SoundEventCutscene(SoundSystemEvents.PK1Speech.PK1.na_dod11, CutsceneFlags.Blocker),
            new CutsceneCommandGroup(CutsceneFlags.FastForwardMarker,
                new CutsceneCommand(CutsceneCommandType.EnableFastForward, false),
                new CutsceneCommand(CutsceneCommandType.TriggerEvent, AdventureTrigger.Verb_Tutorial1),
                new CutsceneCommand(CutsceneCommandType.EnableFootstepsGfx, AdventureItemType.Reksio, true)
            ),
            new InvokeMethodCutscene(1, FindObjectOfType(typeof(PiwnicaKretesa1)), "SearcherCounterStarted", InvokeObjectType.NetObject, null),
            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.QuickSave)
            )
            
        );

       
    }

    /// <summary>
    /// Arms tutorial stage 1: it zeroes walkCounter, counts Reksio's walks through
    /// Searcher_WalkStarted1 and watches the notebook button through NotebookBtn_Tut1. Each call
    /// adds one more subscription to both events. It must therefore run only when no stage-1
    /// handlers are attached, and its callers, GuiFinishedTut1 and afterSaveTutorial, keep that
    /// order. It is public because the entry cutscene invokes it by name.
    /// </summary>
    public void SearcherCounterStarted()
    {
        walkCounter = 0;
        // Elsewhere these handlers are removed with a freshly created delegate. C# delegate
        // equality compares target and method, so -= still finds and removes this subscription.
        ManagerScript.GetAdventureNPC(AdventureItemType.Reksio).Searcher.WalkStarted += new DestinationReachedEventHandler(Searcher_WalkStarted1);

        // The notebook touch is the player's way out of stage 1 before three walks are counted.
        ManagerScript.GameUI.NotebookBtn.TouchDown += new ObserverColliderTouchEventHandler(NotebookBtn_Tut1);
    }

    /// <summary>
    /// Touching the notebook cancels stage 1 early. Both handlers are removed, so no walk count can
    /// queue tutorial1 while the notebook UI is open, and re-arming waits for GuiFinishedTut1.
    /// </summary>
    void NotebookBtn_Tut1(ObserverTouch touch)
    {
        ManagerScript.GameUI.NotebookBtn.TouchDown -= new ObserverColliderTouchEventHandler(NotebookBtn_Tut1);
        ManagerScript.GetAdventureNPC(AdventureItemType.Reksio).Searcher.WalkStarted -= new DestinationReachedEventHandler(Searcher_WalkStarted1);
        // Subscribed only after both stage-1 handlers are gone, so the stage stays fully idle
        // until the notebook UI closes.
        ManagerScript.GameUI.GuiFinished += new GUIFinshedEventHandler(GuiFinishedTut1);
        
    }

    /// <summary>
    /// Runs once the notebook UI closes. It detaches itself first, so later UI closes do not re-arm
    /// the stage, and then it re-arms stage 1 with the counter back at 0. Example: walk, walk, open
    /// and close the notebook; the count restarts, and three more walks are needed before tutorial1
    /// is queued.
    /// </summary>
    void GuiFinishedTut1(GameUI gameUI)
    {
        ManagerScript.GameUI.GuiFinished -= new GUIFinshedEventHandler(GuiFinishedTut1);

        SearcherCounterStarted();
    }

    /// <summary>
    /// Counts walk starts for stage 1. On the third walk the counter goes 1, 2, 3, and the handler
    /// removes both stage-1 handlers, sets GlobalBreakLock and queues tutorial1. Using &gt;= means
    /// it still fires if the counter is already above 3.
    /// </summary>
    public void Searcher_WalkStarted1()
    {
        walkCounter++;
        if (walkCounter >= 3)
        {
            // Both handlers are removed, so the notebook can no longer reach GuiFinishedTut1 and
            // re-arm stage 1 after tutorial1 is queued.
            ManagerScript.GameUI.NotebookBtn.TouchDown -= new ObserverColliderTouchEventHandler(NotebookBtn_Tut1);
            ManagerScript.GetAdventureNPC(AdventureItemType.Reksio).Searcher.WalkStarted -= new DestinationReachedEventHandler(Searcher_WalkStarted1);

            // GlobalBreakLock is set before queuing, so the lock is already in place when
            // tutorial1 is picked up.
            CutsceneScript.GlobalBreakLock = true;
            CutsceneScript.QueueCutscene(Piwnica1Consts.Cutscenes.tutorial1);
        }
    }

    /// <summary>
    /// Tutorial stage 1 cutscene. Reksio turns to the camera, and two tutorial lines play, each
    /// after a group that waits GameConfig.tutorialBlocker while turning fast forward on. Between
    /// the lines the task UI bounces, Verb_Tutorial2 and Verb_E2_HaczykTask_Start fire, and a 1 s
    /// pause follows. It ends by invoking SearcherCounterStarted2 by name, which arms stage 2; the
    /// target component is found when this tree is built in StartScene.
    /// </summary>
    RootCutscene CreateTutorial1Cutscene(int id)
    {
        return new RootCutscene(id, CutsceneFlags.Blocker,

            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.SetBreak, false)
            ),

            new NPCMoveCutscene(AdventureItemType.Reksio,
                new NPCWalkInfo(Piwnica1Consts.Objects.ReksioObject, Piwnica1Consts.Objects.MainCamera)
            ),

            new BaseGroupCutscene(CutsceneFlags.Default,
                new TimeBlocker(GameConfig.tutorialBlocker),
                new CutsceneCommandGroup(
                    new CutsceneCommand(CutsceneCommandType.EnableFastForward, true)
                )
            ),
            new TutorialCutScene(SoundSystemEvents.PK1Speech.PK1.na_dod13, CutsceneFlags.Blocker),

            new CutsceneCommandGroup(CutsceneFlags.FastForwardMarker,
                new CutsceneCommand(CutsceneCommandType.EnableFastForward, false),
                new CutsceneCommand(CutsceneCommandType.BounceTaskUIFirst),
                new CutsceneCommand(CutsceneCommandType.TriggerEvent, AdventureTrigger.Verb_Tutorial2),
                new CutsceneCommand(CutsceneCommandType.TriggerEvent, AdventureTrigger.Verb_E2_HaczykTask_Start)
            ),

            new TimeBlocker(1f),

            new BaseGroupCutscene(CutsceneFlags.Default,
                new TimeBlocker(GameConfig.tutorialBlocker),
                new CutsceneCommandGroup(
                    new CutsceneCommand(CutsceneCommandType.EnableFastForward, true)
                )
            ),
            new TutorialCutScene(SoundSystemEvents.PK1Speech.PK1.na_dod14, CutsceneFlags.Blocker),
            
            new CutsceneCommandGroup(CutsceneFlags.FastForwardMarker,
                new CutsceneCommand(CutsceneCommandType.EnableFastForward, false)
            ),
            new InvokeMethodCutscene(1, FindObjectOfType(typeof(PiwnicaKretesa1)), "SearcherCounterStarted2", InvokeObjectType.NetObject, null)
        );
    }

    /// <summary>
    /// Tutorial stage 2 cutscene, queued by GuiFinishedTut2. Using the same wait-then-line pattern,
    /// it plays one line and fires Verb_Tutorial3. It invokes no method, so no walk counting is
    /// armed after it; stage 3 is armed later by the put cutscenes.
    /// </summary>
    RootCutscene CreateTutorial2Cutscene(int id)
    {
        return new RootCutscene(id, CutsceneFlags.Blocker,
            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.SetBreak, false)
            ),

            new NPCMoveCutscene(AdventureItemType.Reksio,
                new NPCWalkInfo(Piwnica1Consts.Objects.ReksioObject, Piwnica1Consts.Objects.MainCamera)
            ),

            new BaseGroupCutscene(CutsceneFlags.Default,
                new TimeBlocker(GameConfig.tutorialBlocker),
                new CutsceneCommandGroup(
                    new CutsceneCommand(CutsceneCommandType.EnableFastForward, true)
                )
            ),
            new TutorialCutScene(SoundSystemEvents.PK1Speech.PK1.na_dod16, CutsceneFlags.Blocker),

            new CutsceneCommandGroup(CutsceneFlags.FastForwardMarker,
                new CutsceneCommand(CutsceneCommandType.EnableFastForward, false),
                new CutsceneCommand(CutsceneCommandType.TriggerEvent, AdventureTrigger.Verb_Tutorial3)
            )
        );

    }
	
    /// <summary>
    /// Arms stage 2, invoked by name from the last step of tutorial1. Notebook touches go to
    /// NotebookBtn_Tut2, walks go to Searcher_WalkStarted2, and walkCounter starts again at 0.
    /// </summary>
    public void SearcherCounterStarted2()
    {
        ManagerScript.GameUI.NotebookBtn.TouchDown += new ObserverColliderTouchEventHandler(NotebookBtn_Tut2);
        ManagerScript.GetAdventureNPC(AdventureItemType.Reksio).Searcher.WalkStarted += new DestinationReachedEventHandler(Searcher_WalkStarted2);
        walkCounter = 0;
    }

    /// <summary>
    /// Touching the notebook ends stage 2. A zarowka_upomnienie reminder that is still playing is
    /// stopped, tutorial2 is deferred to GuiFinishedTut2 until the notebook UI closes, and both
    /// stage-2 handlers are removed. Searcher_WalkStarted2 leaves this handler attached after
    /// queuing the reminder, so the touch still leads to tutorial2 even after the reminder has
    /// fired.
    /// </summary>
    void NotebookBtn_Tut2(ObserverTouch touch)
    {
        if (CutsceneScript.IsCutscenePlaying(Piwnica1Consts.Cutscenes.zarowka_upomnienie))
        {
            CutsceneScript.StopCutscene();
        }
        ManagerScript.GameUI.GuiFinished += new GUIFinshedEventHandler(GuiFinishedTut2);
        ManagerScript.GameUI.NotebookBtn.TouchDown -= new ObserverColliderTouchEventHandler(NotebookBtn_Tut2);
        ManagerScript.GetAdventureNPC(AdventureItemType.Reksio).Searcher.WalkStarted -= new DestinationReachedEventHandler(Searcher_WalkStarted2);
    }

    /// <summary>
    /// Counts stage-2 walks. On the third it removes only the walk handler and queues
    /// zarowka_upomnienie with GlobalBreakLock set, so the reminder is queued at most once per
    /// arming of the stage.
    /// </summary>
    public void Searcher_WalkStarted2()
    {
        walkCounter++;
        if (walkCounter >= 3)
        {
            ManagerScript.GetAdventureNPC(AdventureItemType.Reksio).Searcher.WalkStarted -= new DestinationReachedEventHandler(Searcher_WalkStarted2);
            CutsceneScript.GlobalBreakLock = true;
            CutsceneScript.QueueCutscene(Piwnica1Consts.Cutscenes.zarowka_upomnienie);
        }
    }

    /// <summary>
    /// Fires when the notebook UI closes after a stage-2 touch. It detaches itself, then queues
    /// tutorial2 under GlobalBreakLock, the same way stage 1 queues tutorial1.
    /// </summary>
    void GuiFinishedTut2(GameUI gameUI)
    {
        ManagerScript.GameUI.GuiFinished -= new GUIFinshedEventHandler(GuiFinishedTut2);

        // As in stage 1, the lock is set before the cutscene is queued.
        CutsceneScript.GlobalBreakLock = true;
        CutsceneScript.QueueCutscene(Piwnica1Consts.Cutscenes.tutorial2);
        
    }

    /// <summary>
    /// Arms stage 3, invoked by name at the end of the tutorial branches in the ser_put and
    /// obraz_put cutscenes. The task button goes to HintBtn_TouchDown, walks go to
    /// Searcher_WalkStarted3, and counting starts from walkCounter 0.
    /// </summary>
    public void SearcherCounterStarted3()
    {
        ManagerScript.GameUI.TaskButton.TouchDown += new ObserverColliderTouchEventHandler(HintBtn_TouchDown);
        // Like the other stages, each call adds one more subscription, so repeated calls without
        // removal would count each walk more than once.
        ManagerScript.GetAdventureNPC(AdventureItemType.Reksio).Searcher.WalkStarted += new DestinationReachedEventHandler(Searcher_WalkStarted3);
        walkCounter = 0;
    }

    /// <summary>
    /// After three walks it removes the walk handler and queues zarowka_upomnienie. Unlike stages 1
    /// and 2, it leaves GlobalBreakLock unchanged, and the task-button handler stays attached.
    /// </summary>
    public void Searcher_WalkStarted3()
    {
        walkCounter++;
        if (walkCounter >= 3)
        {
            ManagerScript.GetAdventureNPC(AdventureItemType.Reksio).Searcher.WalkStarted -= new DestinationReachedEventHandler(Searcher_WalkStarted3);
            CutsceneScript.QueueCutscene(Piwnica1Consts.Cutscenes.zarowka_upomnienie);
        }
    }

    /// <summary>
    /// The task button ends stage 3. Both stage-3 handlers are removed and a reminder that is still
    /// playing is stopped; no further cutscene is queued.
    /// </summary>
    void HintBtn_TouchDown(ObserverTouch touch)
    {
        ManagerScript.GameUI.TaskButton.TouchDown -= new ObserverColliderTouchEventHandler(HintBtn_TouchDown);
        ManagerScript.GetAdventureNPC(AdventureItemType.Reksio).Searcher.WalkStarted -= new DestinationReachedEventHandler(Searcher_WalkStarted3);
        if (CutsceneScript.IsCutscenePlaying(Piwnica1Consts.Cutscenes.zarowka_upomnienie))
        {
            CutsceneScript.StopCutscene();
        }
    }

    /// <summary>
    /// Short remark cutscene. Reksio faces the camera, and narration na_dod12 plays between a group
    /// that turns fast forward on and a FastForwardMarker group that turns it off. The same on/off
    /// bracket around speech recurs in the cutscenes below.
    /// </summary>
    RootCutscene CreateDontTouchCutscene(int id)
    {

        return new RootCutscene(id, CutsceneFlags.DisableQuickSave,

            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.SetBreak, false)
            ),
            new NPCMoveCutscene(AdventureItemType.Reksio,
                new NPCWalkInfo(Piwnica1Consts.Objects.ReksioObject, Piwnica1Consts.Objects.MainCamera)
            ),
            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.EnableFastForward, true)
            ),
            new SoundEventCutscene(SoundSystemEvents.PK1Speech.PK1.na_dod12, CutsceneFlags.Blocker),
            new CutsceneCommandGroup(CutsceneFlags.FastForwardMarker,
                new CutsceneCommand(CutsceneCommandType.EnableFastForward, false)
            )

        );
    }

    /// <summary>
    /// The reminder that stages 2 and 3 queue and that NotebookBtn_Tut2 and HintBtn_TouchDown stop
    /// when IsCutscenePlaying reports it. Reksio faces the camera, then narration na_dod15 plays.
    /// </summary>
    RootCutscene CreateZarowkaUpomnienieCutscene(int id)
    {
        return new RootCutscene(id, CutsceneFlags.DisableQuickSave,

            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.SetBreak, false)
            ),
            new NPCMoveCutscene(AdventureItemType.Reksio,
                new NPCWalkInfo(Piwnica1Consts.Objects.ReksioObject, Piwnica1Consts.Objects.MainCamera)
            ),
            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.EnableFastForward, true)
            ),
            new SoundEventCutscene(SoundSystemEvents.PK1Speech.PK1.na_dod15, CutsceneFlags.Blocker),
            new CutsceneCommandGroup(CutsceneFlags.FastForwardMarker,
                new CutsceneCommand(CutsceneCommandType.EnableFastForward, false)
            )

        );
    }

    /// <summary>
    /// Only turns Reksio toward the camera, with break set off first; it plays no sound.
    /// </summary>
    RootCutscene CreateLookAtCameraCutscene(int id)
    {
        return new RootCutscene(id, CutsceneFlags.DisableQuickSave,

            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.SetBreak, false)
            ),
            new NPCMoveCutscene(AdventureItemType.Reksio,
                new NPCWalkInfo(Piwnica1Consts.Objects.ReksioObject, Piwnica1Consts.Objects.MainCamera)
            )
        );
    }

    /// <summary>
    /// Shared builder for item remarks: id is the cutscene id, look is the scene object to face,
    /// and sound is the narration event. The first walk object is kariatydaUse for every item; only
    /// the facing target varies. For example, mapy pairs kariatydaUse with regal3 and plays
    /// na_dod3. Break is on during the walk and off once it ends, before the sound plays.
    /// </summary>
    RootCutscene CreateOtherItemCutscene(int id, int look, int sound)
    {
        return new RootCutscene(id, CutsceneFlags.DisableQuickSave,


            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.SetBreak, true)
            ),

            new NPCMoveCutscene(AdventureItemType.Reksio,
                new NPCWalkInfo(Piwnica1Consts.Objects.kariatydaUse, look)
            ),

            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.SetBreak, false)
            ),
            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.EnableFastForward, true)
            ),
            new SoundEventCutscene(sound, CutsceneFlags.Blocker),
            new CutsceneCommandGroup(CutsceneFlags.FastForwardMarker,
                new CutsceneCommand(CutsceneCommandType.EnableFastForward, false)
            )
        );
    }

    /// <summary>
    /// Remark cutscene with ReksioObject as the walk's first object and kariatydaLook as the facing
    /// target. Break is on only during the walk, and footstep graphics are switched off for
    /// narration na_pk020 and back on in the closing marker group.
    /// </summary>
    RootCutscene CreateKariatydaCutscene(int id)
    {
        return new RootCutscene(id, CutsceneFlags.DisableQuickSave,


            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.SetBreak, true)
            ),

            new NPCMoveCutscene(AdventureItemType.Reksio,
                new NPCWalkInfo(Piwnica1Consts.Objects.ReksioObject, Piwnica1Consts.Objects.kariatydaLook)
            ),

            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.SetBreak, false),
                new CutsceneCommand(CutsceneCommandType.EnableFootstepsGfx, AdventureItemType.Reksio, false)
            ),
            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.EnableFastForward, true)
            ),
            new SoundEventCutscene(SoundSystemEvents.PK1Speech.PK1.na_pk020, CutsceneFlags.Blocker),
            new CutsceneCommandGroup(CutsceneFlags.FastForwardMarker,
                new CutsceneCommand(CutsceneCommandType.EnableFastForward, false),
                new CutsceneCommand(CutsceneCommandType.EnableFootstepsGfx, AdventureItemType.Reksio, true)
            )
        );

    }

    RootCutscene CreatePralkaDisableCutscene(int id)
    {
        return new RootCutscene(id, CutsceneFlags.DisableQuickSave,

            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.SetBreak, false),
                new CutsceneCommand(CutsceneCommandType.EnableFootstepsGfx, AdventureItemType.Reksio, false)
            ),
            new NPCMoveCutscene(AdventureItemType.Reksio, new NPCWalkInfo(Piwnica1Consts.Objects.ReksioObject, Piwnica1Consts.Objects.kariatydaLook)),
            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.EnableFastForward, true)
            ),
            new SoundEventCutscene(SoundSystemEvents.PK1Speech.PK1.na_pk014, CutsceneFlags.Blocker),
            new CutsceneCommandGroup(CutsceneFlags.FastForwardMarker,
                new CutsceneCommand(CutsceneCommandType.EnableFastForward, false),
                new CutsceneCommand(CutsceneCommandType.EnableFootstepsGfx, AdventureItemType.Reksio, true)
            )

        );



    }

    /// <summary>
    /// Moves the pralka. Reksio walks to pralkaPush facing pralkaPushLook, then
    /// Verb_PralkaPiwnica1Move fires and he is teleported onto path Sciezka1 before the push plays.
    /// The looping Pchanie animation and his move to pralkaUseEnd (id 2) do not block. After 0.2 s,
    /// the Pralka1 collider moves to Pralka2's localPosition as a Blocker, so the narration waits
    /// for it. Both moves pass the same 1/6 value, and the transforms are looked up when this tree
    /// is built.
    /// </summary>
    RootCutscene CreatePralkaCutscene(int id)
    {
        return new RootCutscene(id, CutsceneFlags.Default,
            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.SetBreak, true)
            ),

            new NPCMoveCutscene(AdventureItemType.Reksio, new NPCWalkInfo(Piwnica1Consts.Objects.pralkaPush, Piwnica1Consts.Objects.pralkaPushLook)),

            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.SetBreak, false),
                new CutsceneCommand(CutsceneCommandType.TriggerEvent, AdventureTrigger.Verb_PralkaPiwnica1Move),
                new CutsceneCommand(CutsceneCommandType.TeleportNPC, AdventureItemType.Reksio, Piwnica1Consts.Path.Sciezka1)
            ),
            new SoundEventCutscene(SoundSystemEvents.PK1Speech.PK1.sfxPralkaPut, CutsceneFlags.Default),
            
            new ActorAnimation(CutsceneFlags.Default,
                new AnimationClipInfo(AdventureItemType.Reksio, ReksioAnimations.Pchanie, 6, WrapMode.Loop)
            ),
            
            new MoveToCutScene(2, SceneObjects[Piwnica1Consts.Objects.ReksioObject].transform, SceneObjects[Piwnica1Consts.Objects.pralkaUseEnd].transform, (1f/6f), CutsceneFlags.Default),

            new TimeBlocker(0.2f),

            new MoveToCutScene(1, Colliders[Piwnica1Consts.Colliders.Pralka1].transform, Colliders[Piwnica1Consts.Colliders.Pralka2].transform.localPosition, (1f / 6f), CutsceneFlags.Blocker),

            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.EnableFastForward, true)
            ),

			
            new SoundEventCutscene(SoundSystemEvents.PK1Speech.PK1.na_pk013a, CutsceneFlags.Blocker),
            new SoundEventCutscene(SoundSystemEvents.PK1Speech.PK1.na_pk013b, CutsceneFlags.Blocker),

			new CutsceneCommandGroup(CutsceneFlags.FastForwardMarker,
                new CutsceneCommand(CutsceneCommandType.EnableFastForward, false)
			)

        );

    }

    RootCutscene CreateHaczykCutscene(int id)
    {
        return new RootCutscene(id, CutsceneFlags.DisableQuickSave,

            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.SetBreak, false),
                new CutsceneCommand(CutsceneCommandType.EnableFootstepsGfx, AdventureItemType.Reksio, false)
            ),
            new NPCMoveCutscene(AdventureItemType.Reksio, new NPCWalkInfo(Piwnica1Consts.Objects.ReksioObject, Piwnica1Consts.Objects.kariatydaLook)),
            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.EnableFastForward, true)
            ),
            new SoundEventCutscene(SoundSystemEvents.PK1Speech.PK1.na_pk020, CutsceneFlags.Blocker),
            new CutsceneCommandGroup(CutsceneFlags.FastForwardMarker,
                new CutsceneCommand(CutsceneCommandType.EnableFastForward, false),
                new CutsceneCommand(CutsceneCommandType.EnableFootstepsGfx, AdventureItemType.Reksio, true)
            )
        );

    }

	/// <summary>
	/// Take action for ser. Reksio walks to serTake facing serTakeLook, with break on only during
	/// the walk. A Blocker group plays UseMiddle and fires Verb_SerPiwnica1Take after 0.6 s. He
	/// then faces the camera for narration and his line. The two closing conditional groups test
	/// TutorialPiwnica1 against ItemState3 with opposite abort modes. One does a plain
	/// UpdateItemUI; the other does it with NoGUI, fires Verb_Tutorial4 and plays tutorial lines
	/// na_dod17 and na_dod18 separated by a 1 s pause.
	/// </summary>
	RootCutscene CreateSerTakeCutscene(int id)
	{
		return new RootCutscene(id, CutsceneFlags.Default,
			new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.SetBreak, true)
			),

			new NPCMoveCutscene(AdventureItemType.Reksio,
				new NPCWalkInfo(Piwnica1Consts.Objects.serTake, Piwnica1Consts.Objects.serTakeLook)
			),

            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.SetBreak, false)
            ),

            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.EnableFastForward, true)
            ),
            new BaseGroupCutscene(CutsceneFlags.Blocker,
                new ActorAnimation(CutsceneFlags.DontRepeat | CutsceneFlags.FastForwardMarker,
                    new AnimationClipInfo(AdventureItemType.Reksio, ReksioAnimations.UseMiddle)
                ),
                new TimeBlocker(0.6f),
                new CutsceneCommandGroup(CutsceneFlags.FastForwardMarker,
                    new CutsceneCommand(CutsceneCommandType.TriggerEvent, AdventureTrigger.Verb_SerPiwnica1Take)
                )
            ),
            
            new CutsceneCommandGroup(CutsceneFlags.FastForwardMarker,
                new CutsceneCommand(CutsceneCommandType.EnableFastForward, false),
                new CutsceneCommand(CutsceneCommandType.EnableFootstepsGfx, AdventureItemType.Reksio, false)
            ),
            new NPCMoveCutscene(AdventureItemType.Reksio,
                new NPCWalkInfo(Piwnica1Consts.Objects.ReksioObject, Piwnica1Consts.Objects.MainCamera)
            ),
            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.EnableFastForward, true)
            ),
            new SoundEventCutscene(SoundSystemEvents.PK1Speech.PK1.na_pk015, CutsceneFlags.Blocker),

            CutsceneHelpers.ReksioSpeechCutscene(SoundSystemEvents.PK1Speech.PK1.re_pk016, CutsceneFlags.Blocker | CutsceneFlags.FastForwardMarker),

            new SoundEventCutscene(SoundSystemEvents.PK1Speech.PK1.na_pk017, CutsceneFlags.Blocker | CutsceneFlags.FastForwardMarker),

            new CutsceneCommandGroup(CutsceneFlags.FastForwardMarker,
                new CutsceneCommand(CutsceneCommandType.EnableFastForward, false),
                new CutsceneCommand(CutsceneCommandType.EnableFootstepsGfx, AdventureItemType.Reksio, true)
            ),
            
            new ConditionalGroupCutscene(1, CutsceneFlags.Blocker,
                AdventureItemType.TutorialPiwnica1, InvokeObjectType.AdventureObject,
                AbortConditionMode.AbortOnTrue, AdventureState.ItemState3,
                new CutsceneCommandGroup(CutsceneFlags.FastForwardMarker,
                    new CutsceneCommand(CutsceneCommandType.UpdateItemUI, AdventureItemType.SerPiwnica1)
                )
            ),

            new ConditionalGroupCutscene(0, CutsceneFlags.Blocker,
                AdventureItemType.TutorialPiwnica1, InvokeObjectType.AdventureObject,
                AbortConditionMode.AbortOnFalse, AdventureState.ItemState3,

                new CutsceneCommandGroup(CutsceneFlags.FastForwardMarker,
                    new CutsceneCommand(CutsceneCommandType.UpdateItemUI, AdventureItemType.SerPiwnica1, UIOperationOptions.NoGUI),
                    new CutsceneCommand(CutsceneCommandType.TriggerEvent, AdventureTrigger.Verb_Tutorial4)
                ),

                new BaseGroupCutscene(CutsceneFlags.Default,
                    new TimeBlocker(GameConfig.tutorialBlocker),
                    new CutsceneCommandGroup(
                        new CutsceneCommand(CutsceneCommandType.EnableFastForward, true)
                    )
                ),
                new TutorialCutScene(SoundSystemEvents.PK1Speech.PK1.na_dod17, CutsceneFlags.Blocker),

                new CutsceneCommandGroup(CutsceneFlags.FastForwardMarker,
                    new CutsceneCommand(CutsceneCommandType.EnableFastForward, false)
                ),

                new TimeBlocker(1f),

                new BaseGroupCutscene(CutsceneFlags.Default,
                    new TimeBlocker(GameConfig.tutorialBlocker),
                    new CutsceneCommandGroup(
                        new CutsceneCommand(CutsceneCommandType.EnableFastForward, true)
                    )
                ),
                new TutorialCutScene(SoundSystemEvents.PK1Speech.PK1.na_dod18, CutsceneFlags.Blocker),

                new CutsceneCommandGroup(CutsceneFlags.FastForwardMarker,
                    new CutsceneCommand(CutsceneCommandType.EnableFastForward, false)
                )
            )
        );

    }

    /// <summary>
    /// Put action for ser. After the walk to serPut, a Blocker group plays UseMiddle, waits 0.6 s
    /// and plays the put sound. It then removes the item from the UI, fires
    /// Verb_PralkaSerPiwnica1Mix and teleports Reksio onto path Sciezka2. The conditional tail is
    /// tied to TutorialPiwnica1's ItemState4 under AbortOnFalse. It fires Verb_Tutorial5, plays two
    /// tutorial lines with the hint UI bounced between them, and ends by invoking
    /// SearcherCounterStarted3 by name.
    /// </summary>
    RootCutscene CreateSerPutCutscene(int id)
    {
        return new RootCutscene(id, CutsceneFlags.Default,
            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.SetBreak, true)
            ),

            new NPCMoveCutscene(AdventureItemType.Reksio,
				new NPCWalkInfo(Piwnica1Consts.Objects.serPut, Piwnica1Consts.Objects.serPutLook)
			),

            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.SetBreak, false)
            ),

            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.EnableFastForward, true)
            ),
            new BaseGroupCutscene(CutsceneFlags.Blocker,
                new ActorAnimation(CutsceneFlags.DontRepeat | CutsceneFlags.FastForwardMarker,
                    new AnimationClipInfo(AdventureItemType.Reksio, ReksioAnimations.UseMiddle)
                ),
                new TimeBlocker(0.6f),
                new SoundEventCutscene(SoundSystemEvents.PK1Speech.PK1.sfxSerPut),
                new CutsceneCommandGroup(
                    new CutsceneCommand(CutsceneCommandType.RemoveItemUI, AdventureItemType.SerPiwnica1),
                    new CutsceneCommand(CutsceneCommandType.TriggerEvent, AdventureTrigger.Verb_PralkaSerPiwnica1Mix),
                    new CutsceneCommand(CutsceneCommandType.TeleportNPC, AdventureItemType.Reksio, Piwnica1Consts.Path.Sciezka2)
                )
            ),

            new SoundEventCutscene(SoundSystemEvents.PK1Speech.PK1.na_pk018, CutsceneFlags.Blocker | CutsceneFlags.FastForwardMarker),

            new CutsceneCommandGroup(CutsceneFlags.FastForwardMarker,
                new CutsceneCommand(CutsceneCommandType.EnableFastForward, false)
            ),
            new ConditionalGroupCutscene(0, CutsceneFlags.Blocker,
                AdventureItemType.TutorialPiwnica1, InvokeObjectType.AdventureObject,
                AbortConditionMode.AbortOnFalse, AdventureState.ItemState4,
                new CutsceneCommandGroup(
                    new CutsceneCommand(CutsceneCommandType.TriggerEvent, AdventureTrigger.Verb_Tutorial5)
                ),
                new BaseGroupCutscene(CutsceneFlags.Default,


                    new TimeBlocker(GameConfig.tutorialBlocker),
                    new CutsceneCommandGroup(
                        new CutsceneCommand(CutsceneCommandType.EnableFastForward, true)
                    )
                ),
                new TutorialCutScene(SoundSystemEvents.PK1Speech.PK1.na_dod19, CutsceneFlags.Blocker),

                new CutsceneCommandGroup(CutsceneFlags.FastForwardMarker,
                    new CutsceneCommand(CutsceneCommandType.EnableFastForward, false),
                    new CutsceneCommand(CutsceneCommandType.BounceHintUI)
                ),

                new TimeBlocker(1f),

                new BaseGroupCutscene(CutsceneFlags.Default,
                    new TimeBlocker(GameConfig.tutorialBlocker),
                    new CutsceneCommandGroup(
                        new CutsceneCommand(CutsceneCommandType.EnableFastForward, true)
                    )
                ),
                new TutorialCutScene(SoundSystemEvents.PK1Speech.PK1.na_dod20, CutsceneFlags.Blocker),
                
                new CutsceneCommandGroup(CutsceneFlags.FastForwardMarker,
                    new CutsceneCommand(CutsceneCommandType.EnableFastForward, false)
                ),
                new InvokeMethodCutscene(1, FindObjectOfType(typeof(PiwnicaKretesa1)), "SearcherCounterStarted3", InvokeObjectType.NetObject, null)
            )
            
        );

    }

    /// <summary>
    /// Take action for obraz, built like the ser take, but narration na_pk019 starts alongside the
    /// UseMiddle animation. Inside the Blocker group, two conditional groups test ItemState3 with
    /// opposite abort modes. Both fire Verb_ObrazPiwnica1Take and update the item UI, differing
    /// only in the NoGUI option. A third group, also tied to ItemState3 under AbortOnFalse, repeats
    /// the Verb_Tutorial4 sequence from the ser take.
    /// </summary>
    RootCutscene CreateObrazTakeCutscene(int id)
    {
        return new RootCutscene(id, CutsceneFlags.Default,
			new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.SetBreak, true)
			),

			new NPCMoveCutscene(AdventureItemType.Reksio,
				new NPCWalkInfo(Piwnica1Consts.Objects.obrazTake, Piwnica1Consts.Objects.obrazTakeLook)
			),

            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.SetBreak, false)
            ),

            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.EnableFastForward, true)
            ),
            new BaseGroupCutscene(CutsceneFlags.Blocker,
                new ActorAnimation(CutsceneFlags.DontRepeat,
                    new AnimationClipInfo(AdventureItemType.Reksio, ReksioAnimations.UseMiddle)
                ),
                new SoundEventCutscene(SoundSystemEvents.PK1Speech.PK1.na_pk019, CutsceneFlags.FastForwardMarker),
                new TimeBlocker(0.6f),
                new ConditionalGroupCutscene(0, CutsceneFlags.Blocker,
                    AdventureItemType.TutorialPiwnica1, InvokeObjectType.AdventureObject,
                    AbortConditionMode.AbortOnFalse, AdventureState.ItemState3,
                    new CutsceneCommandGroup(CutsceneFlags.FastForwardMarker,
                        new CutsceneCommand(CutsceneCommandType.TriggerEvent, AdventureTrigger.Verb_ObrazPiwnica1Take),
                        new CutsceneCommand(CutsceneCommandType.UpdateItemUI, AdventureItemType.ObrazPiwnica1, UIOperationOptions.NoGUI)
                    )
                ),
                new ConditionalGroupCutscene(1, CutsceneFlags.Blocker,
                    AdventureItemType.TutorialPiwnica1, InvokeObjectType.AdventureObject,
                    AbortConditionMode.AbortOnTrue, AdventureState.ItemState3,
                    new CutsceneCommandGroup(CutsceneFlags.FastForwardMarker,
                        new CutsceneCommand(CutsceneCommandType.TriggerEvent, AdventureTrigger.Verb_ObrazPiwnica1Take),
                        new CutsceneCommand(CutsceneCommandType.UpdateItemUI, AdventureItemType.ObrazPiwnica1)
                    )
                )
            ),
            new CutsceneCommandGroup(CutsceneFlags.FastForwardMarker,
                new CutsceneCommand(CutsceneCommandType.EnableFastForward, false)
            ),

            new ConditionalGroupCutscene(2, CutsceneFlags.Blocker,
                AdventureItemType.TutorialPiwnica1, InvokeObjectType.AdventureObject,
                AbortConditionMode.AbortOnFalse, AdventureState.ItemState3,
                
                new CutsceneCommandGroup(CutsceneFlags.FastForwardMarker,
                    new CutsceneCommand(CutsceneCommandType.TriggerEvent, AdventureTrigger.Verb_Tutorial4)
                ),

                new BaseGroupCutscene(CutsceneFlags.Default,
                    new TimeBlocker(GameConfig.tutorialBlocker),
                    new CutsceneCommandGroup(
                        new CutsceneCommand(CutsceneCommandType.EnableFastForward, true)
                    )
                ),
                new TutorialCutScene(SoundSystemEvents.PK1Speech.PK1.na_dod17, CutsceneFlags.Blocker),

                new CutsceneCommandGroup(CutsceneFlags.FastForwardMarker,
                    new CutsceneCommand(CutsceneCommandType.EnableFastForward, false)
                ),

                new TimeBlocker(1f),

                new BaseGroupCutscene(CutsceneFlags.Default,
                    new TimeBlocker(GameConfig.tutorialBlocker),
                    new CutsceneCommandGroup(
                        new CutsceneCommand(CutsceneCommandType.EnableFastForward, true)
                    )
                ),
                new TutorialCutScene(SoundSystemEvents.PK1Speech.PK1.na_dod18, CutsceneFlags.Blocker),

                new CutsceneCommandGroup(CutsceneFlags.FastForwardMarker,
                    new CutsceneCommand(CutsceneCommandType.EnableFastForward, false)
                )
            )
        );

    }

    /// <summary>
    /// Put action for obraz, mirroring the ser put. It removes ObrazPiwnica1 from the UI and fires
    /// Verb_PralkaObrazPiwnica1Mix without a teleport, and narration na_pk021 starts with the
    /// animation. Its ItemState4 tail is the same Verb_Tutorial5 sequence and likewise ends by
    /// invoking SearcherCounterStarted3.
    /// </summary>
    RootCutscene CreateObrazPutCutscene(int id)
    {
        return new RootCutscene(id, CutsceneFlags.Default,
            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.SetBreak, true)
            ),

            new NPCMoveCutscene(AdventureItemType.Reksio,
				new NPCWalkInfo(Piwnica1Consts.Objects.obrazPut, Piwnica1Consts.Objects.obrazPutLook)
			),

            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.SetBreak, false)
            ),

            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.EnableFastForward, true)
            ),
            new BaseGroupCutscene(CutsceneFlags.Blocker,
                new ActorAnimation(CutsceneFlags.DontRepeat,
                    new AnimationClipInfo(AdventureItemType.Reksio, ReksioAnimations.UseMiddle)
                ),

                new SoundEventCutscene(SoundSystemEvents.PK1Speech.PK1.na_pk021, CutsceneFlags.FastForwardMarker),

                new TimeBlocker(0.6f),

				new SoundEventCutscene(SoundSystemEvents.PK1Speech.PK1.sfxObrazPut),
                new CutsceneCommandGroup(CutsceneFlags.FastForwardMarker,
                    new CutsceneCommand(CutsceneCommandType.RemoveItemUI, AdventureItemType.ObrazPiwnica1),
                    new CutsceneCommand(CutsceneCommandType.TriggerEvent, AdventureTrigger.Verb_PralkaObrazPiwnica1Mix)

                )
            ),

            new CutsceneCommandGroup(CutsceneFlags.FastForwardMarker,
                new CutsceneCommand(CutsceneCommandType.EnableFastForward, false)
            ),
            new ConditionalGroupCutscene(0, CutsceneFlags.Blocker,
                AdventureItemType.TutorialPiwnica1, InvokeObjectType.AdventureObject,
                AbortConditionMode.AbortOnFalse, AdventureState.ItemState4,

                new CutsceneCommandGroup(
                    new CutsceneCommand(CutsceneCommandType.TriggerEvent, AdventureTrigger.Verb_Tutorial5)
                ),

                new BaseGroupCutscene(CutsceneFlags.Default,
                    new TimeBlocker(GameConfig.tutorialBlocker),
                    new CutsceneCommandGroup(
                        new CutsceneCommand(CutsceneCommandType.EnableFastForward, true)
                    )
                ),
                new TutorialCutScene(SoundSystemEvents.PK1Speech.PK1.na_dod19, CutsceneFlags.Blocker),

                new CutsceneCommandGroup(CutsceneFlags.FastForwardMarker,
                    new CutsceneCommand(CutsceneCommandType.EnableFastForward, false),
                    new CutsceneCommand(CutsceneCommandType.BounceHintUI)
                ),

                new TimeBlocker(1f),

                new BaseGroupCutscene(CutsceneFlags.Default,
                    new TimeBlocker(GameConfig.tutorialBlocker),
                    new CutsceneCommandGroup(
                        new CutsceneCommand(CutsceneCommandType.EnableFastForward, true)
                    )
                ),
                new TutorialCutScene(SoundSystemEvents.PK1Speech.PK1.na_dod20, CutsceneFlags.Blocker),
                
                new CutsceneCommandGroup(CutsceneFlags.FastForwardMarker,
                    new CutsceneCommand(CutsceneCommandType.EnableFastForward, false)
                ),
                new InvokeMethodCutscene(1, FindObjectOfType(typeof(PiwnicaKretesa1)), "SearcherCounterStarted3", InvokeObjectType.NetObject, null)
            )
            
        );

    }

    /// <summary>
    /// Look cutscene. With ReksioObject as the walk's first object, Reksio turns to kariatydaLook
    /// and plays UseUp as a Blocker, then narration na_pk007 plays. He then turns to the camera for
    /// a non-blocking Disagree and an exchange of lines. Footstep graphics are off from the first
    /// group until the closing marker group.
    /// </summary>
    RootCutscene CreateHakLookCutscene(int id)
    {

        return new RootCutscene(id, CutsceneFlags.DisableQuickSave,

            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.SetBreak, false),
                new CutsceneCommand(CutsceneCommandType.EnableFootstepsGfx, AdventureItemType.Reksio, false)
            ),
            new NPCMoveCutscene(AdventureItemType.Reksio, new NPCWalkInfo(Piwnica1Consts.Objects.ReksioObject, Piwnica1Consts.Objects.kariatydaLook)),
            new ActorAnimation(CutsceneFlags.Blocker | CutsceneFlags.DontRepeat,
                new AnimationClipInfo(AdventureItemType.Reksio, ReksioAnimations.UseUp)
            ),
            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.EnableFastForward, true)
            ),
            new SoundEventCutscene(SoundSystemEvents.PK1Speech.PK1.na_pk007, CutsceneFlags.Blocker | CutsceneFlags.FastForwardMarker),
            new CutsceneCommandGroup(CutsceneFlags.FastForwardMarker,
                new CutsceneCommand(CutsceneCommandType.EnableFastForward, false)
            ),

            new NPCMoveCutscene(AdventureItemType.Reksio,
                new NPCWalkInfo(Piwnica1Consts.Objects.ReksioObject, Piwnica1Consts.Objects.MainCamera)
            ),
            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.EnableFastForward, true)
            ),
            new ActorAnimation(CutsceneFlags.DontRepeat | CutsceneFlags.FastForwardMarker,
                new AnimationClipInfo(AdventureItemType.Reksio, ReksioAnimations.Disagree)
            ),
            CutsceneHelpers.ReksioSpeechCutscene(SoundSystemEvents.PK1Speech.PK1.re_pk008, CutsceneFlags.Blocker | CutsceneFlags.FastForwardMarker),
            new SoundEventCutscene(SoundSystemEvents.PK1Speech.PK1.na_pk009, CutsceneFlags.Blocker | CutsceneFlags.FastForwardMarker),
            CutsceneHelpers.ReksioSpeechCutscene(SoundSystemEvents.PK1Speech.PK1.re_pk010, CutsceneFlags.Blocker),
            new CutsceneCommandGroup(CutsceneFlags.FastForwardMarker,
                new CutsceneCommand(CutsceneCommandType.EnableFastForward, false),
                new CutsceneCommand(CutsceneCommandType.EnableFootstepsGfx, AdventureItemType.Reksio, true)
            )

        );
    }

    /// <summary>
    /// Same shape as the look cutscene, except Reksio's walk starts from kariatydaUse, the
    /// narration is na_dod2, and after turning to the camera only the Disagree animation plays,
    /// with no lines.
    /// </summary>
    RootCutscene CreateHakClik2Cutscene(int id)
    {
        return new RootCutscene(id, CutsceneFlags.DisableQuickSave,

            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.SetBreak, false),
                new CutsceneCommand(CutsceneCommandType.EnableFootstepsGfx, AdventureItemType.Reksio, false)
            ),
            new NPCMoveCutscene(AdventureItemType.Reksio, new NPCWalkInfo(Piwnica1Consts.Objects.kariatydaUse, Piwnica1Consts.Objects.kariatydaLook)),
            new ActorAnimation(CutsceneFlags.Blocker | CutsceneFlags.DontRepeat,
                new AnimationClipInfo(AdventureItemType.Reksio, ReksioAnimations.UseUp)
            ),
            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.EnableFastForward, true)
            ),
            new SoundEventCutscene(SoundSystemEvents.PK1Speech.PK1.na_dod2, CutsceneFlags.Blocker),
            new CutsceneCommandGroup(CutsceneFlags.FastForwardMarker,
                new CutsceneCommand(CutsceneCommandType.EnableFastForward, false)
            ),

            new NPCMoveCutscene(AdventureItemType.Reksio,
                new NPCWalkInfo(Piwnica1Consts.Objects.ReksioObject, Piwnica1Consts.Objects.MainCamera)
            ),
            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.EnableFastForward, true)
            ),
            new ActorAnimation(CutsceneFlags.DontRepeat | CutsceneFlags.FastForwardMarker,
                new AnimationClipInfo(AdventureItemType.Reksio, ReksioAnimations.Disagree)
            ),
            new CutsceneCommandGroup(CutsceneFlags.FastForwardMarker,
                new CutsceneCommand(CutsceneCommandType.EnableFastForward, false),
                new CutsceneCommand(CutsceneCommandType.EnableFootstepsGfx, AdventureItemType.Reksio, true)
            )

        );
    }

    /// <summary>
    /// Reksio faces the camera and starts Disagree, which has no Blocker flag, so narration na_dod1
    /// begins without waiting for the animation. Footstep graphics are off until the final group.
    /// </summary>
    RootCutscene CreateElementClikCutscene(int id)
    {

        return new RootCutscene(id, CutsceneFlags.DisableQuickSave,

            new CutsceneCommandGroup(
               new CutsceneCommand(CutsceneCommandType.SetBreak, false),
               new CutsceneCommand(CutsceneCommandType.EnableFootstepsGfx, AdventureItemType.Reksio, false)
           ),
            new NPCMoveCutscene(AdventureItemType.Reksio,
                new NPCWalkInfo(Piwnica1Consts.Objects.ReksioObject, Piwnica1Consts.Objects.MainCamera)
            ),
            new ActorAnimation(CutsceneFlags.DontRepeat,
                new AnimationClipInfo(AdventureItemType.Reksio, ReksioAnimations.Disagree)
            ),
            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.EnableFastForward, true)
            ),
            new SoundEventCutscene(SoundSystemEvents.PK1Speech.PK1.na_dod1, CutsceneFlags.Blocker | CutsceneFlags.FastForwardMarker),
            new CutsceneCommandGroup(CutsceneFlags.FastForwardMarker,
                new CutsceneCommand(CutsceneCommandType.EnableFastForward, false),
                new CutsceneCommand(CutsceneCommandType.EnableFootstepsGfx, AdventureItemType.Reksio, true)
            )
        );

    }

    /// <summary>
    /// Leaves the scene. The walk info is built from haczykWejscieObject0, haczykWejscieObject1 and
    /// 0. Fade-follow is then set to fade out and Verb_HaczykPiwnica1Use fires. A Blocker group
    /// loops the Walk animation while rexExitAnim's Unity Animation plays clip rexPK1exit; that
    /// component is read at build time, so it must be present by StartScene. After the camera fade,
    /// four sounds play one after another, and SetLocation to Location.Epizod comes last.
    /// </summary>
    RootCutscene CreateExitCutscene(int id)
    {

        return new RootCutscene(id, CutsceneFlags.Default,

            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.SetBreak, true)
            ),

            new NPCMoveCutscene(AdventureItemType.Reksio,
                new NPCWalkInfo(Piwnica1Consts.Objects.haczykWejscieObject0, Piwnica1Consts.Objects.haczykWejscieObject1, 0)
            ),

            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.SetBreak, false),
                new CutsceneCommand(CutsceneCommandType.EnableFadeFollow, AdventureItemType.Reksio, FadeType.FadeOut),
                new CutsceneCommand(CutsceneCommandType.TriggerEvent, AdventureTrigger.Verb_HaczykPiwnica1Use)
            ),

            new BaseGroupCutscene(CutsceneFlags.Blocker,
                new ActorAnimation(CutsceneFlags.Default,
                    new AnimationClipInfo(AdventureItemType.Reksio, ReksioAnimations.Walk, 4, WrapMode.Loop)
                ),
                new CutsceneCommandGroup(
                    new CutsceneCommand(CutsceneCommandType.PlayAnimation, SceneObjects[Piwnica1Consts.Objects.rexExitAnim].animation, "rexPK1exit")
                )
            ),
            new CameraFadeCutscene(FadeType.FadeOut, CutsceneFlags.Default),

            new ActorAnimation(CutsceneFlags.DontRepeat,
                new AnimationClipInfo(AdventureItemType.Reksio, ReksioAnimations.UseUp)
            ),


            new SoundEventCutscene(SoundSystemEvents.PK1Speech.PK1.na_pk022, CutsceneFlags.Blocker),
            new SoundEventCutscene(SoundSystemEvents.PK1Speech.PK1.re_pk023, CutsceneFlags.Blocker),
            new SoundEventCutscene(SoundSystemEvents.PK1Speech.PK1.sfxCrash, CutsceneFlags.Blocker),
            new SoundEventCutscene(SoundSystemEvents.PK1Speech.PK1.na_pk024, CutsceneFlags.Blocker),

            new CutsceneCommandGroup(
                new CutsceneCommand(CutsceneCommandType.SetLocation, Location.Epizod)
            )
        );
    }
    #endregion



    public void InventoryButton_TouchDown(ObserverTouch touch)
    {

    }

    public void MapButton_TouchDown(ObserverTouch touch)
    {

    }

    public void TaskButton_TouchDown(ObserverTouch touch)
    {

    }

    /// <summary>
    /// Per-frame hook: the base update runs first, then Testy runs only while
    /// AdventureManager.IsDeveloper is set.
    /// </summary>
    public override void SceneUpdate()
    {
        base.SceneUpdate();

        if (AdventureManager.IsDeveloper)
        {
            Testy();
        }
    }

    void Testy()
    {

    }
}
