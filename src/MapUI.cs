/*
 * Opens and closes a full-screen location map and handles taps on its place buttons. Initialize
 * builds keyframe sequences for the Animate system: one to open the map, one to close it, and one
 * per place. When the open sequence ends, OnMapShown saves and clears the DragObserver masks,
 * turns off the scene camera and attaches button handlers. HideMap and OnCloseMap undo that and
 * play the close sequence, which brings the game UI back and unlocks the scene. Tapping a place
 * detaches the buttons and plays its clip. The clip then either closes the map, for the current
 * location, or changes the location.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Links a map button, its picture renderer and the location it stands for; Attachuttons stores the
/// object in the button's UserData.
/// </summary>
[System.Serializable]
public class MapPlace {
    public ObserverCollider Button;
    public Location location;
    public Renderer renderer;

    public MapPlace(ObserverCollider btn, Renderer ren, Location loc) {
        Button = btn;
        renderer = ren;
        location = loc;
    }
}

public class MapUI : MonoBehaviour {
    public static readonly string OpenClip = "open";
    public static readonly string CloseClip = "close";

    public MapPlace[] Places;
    public Transform MapBkg;

    protected GameUI gameUIScript;
    protected Animate.SequenceKeyFrame openSeq;
    protected Animate.SequenceKeyFrame closeSeq;
    /// <summary>
    /// True while the button handlers are subscribed, so they are never subscribed twice.
    /// </summary>
    protected bool attached = false;

    private int saveLayerMask;
    private int savePathMask;
    /// <summary>
    /// True from OnMapShown until the map is closed; HideMap restores the masks and background z
    /// only when it is set.
    /// </summary>
    private bool mapShown;

    private BaseAdventureScene SceneScript;
    /// <summary>
    /// Maps each place button to the sequence that plays its location clip.
    /// </summary>
    protected Dictionary<ObserverCollider, Animate.SequenceKeyFrame> buttonsSeq;
    private bool testMapButtons;

    
    /// <summary>
    /// Must run before ShowMap or HideMap, since the sequences they start are built here.
    /// </summary>
    public void Initialize(BaseAdventureScene scene) {
        SceneScript = scene;
        attached = false;
        gameUIScript = scene.GameUI;

        animation[OpenClip].speed = 2.2f;
        animation[CloseClip].speed = 2.2f;

        // Resets the scale to zero and activates the map. It then grows x and y to 4.2 over 0.5 s
        // while the open clip starts after 0.2 s, and calls OnMapShown last.
        openSeq = new Animate.SequenceKeyFrame(200, new Animate.IAnimateKeyFrame[] {
			new Animate.CommandGroupKeyFrame(
				-1,
				new Animate.ICommand[]{
					new Animate.SetLocalScale(transform, new Vector3(0, 0, 1)),
					new Animate.ActivateObject(gameObject, true),
				}
			),
			new Animate.SimultaneousKeyFrame(-1, new Animate.IAnimateKeyFrame[] {
				new Animate.SequenceKeyFrame(-1, new Animate.IAnimateKeyFrame[] {
					new Animate.DelayKeyframe(-1, 0.2f),
					new Animate.PlayAnimation(-1, animation, OpenClip)
				}),
				new Animate.ScaleToLocalX(-1, transform, 4.2f, 0.5f, Ease.Linear),
				new Animate.ScaleToLocalY(-1, transform, 4.2f, 0.5f, Ease.Linear)
			}),
			new Animate.InvokeDelagate(-1, new AnimateInvokeHandler(OnMapShown), null)
		});

        // Plays the close clip. After 0.2 s it shrinks the map to zero over 0.5 s, and
        // OnStartShowUI fires 0.3 s into that. It then deactivates the map and calls
        // OnCloseSeqFinished.
        closeSeq = new Animate.SequenceKeyFrame(201, new Animate.IAnimateKeyFrame[] {
			new Animate.SimultaneousKeyFrame(-1, new Animate.IAnimateKeyFrame[] {
				new Animate.PlayAnimation(-1, animation, CloseClip),
				new Animate.SequenceKeyFrame(-1, new Animate.IAnimateKeyFrame[] {
					new Animate.DelayKeyframe(-1, 0.2f),
					new Animate.SimultaneousKeyFrame(-1, new Animate.IAnimateKeyFrame[] {
						new Animate.SequenceKeyFrame(-1, new Animate.IAnimateKeyFrame[] {
							new Animate.DelayKeyframe(-1, 0.3f),
							new Animate.InvokeDelagate(-1, new AnimateInvokeHandler(OnStartShowUI), null)
						}),
						new Animate.ScaleToLocalX(-1, transform, 0, 0.5f, Ease.Linear),
						new Animate.ScaleToLocalY(-1, transform, 0, 0.5f, Ease.Linear)
					})
				})
			}),
			new Animate.CommandGroupKeyFrame(
				-1,
				new Animate.ICommand[]{
					new Animate.SetLocalScale(transform, new Vector3(0, 0, 1)),
					new Animate.ActivateObject(gameObject, false),
				}
			),
			new Animate.InvokeDelagate(10, new AnimateInvokeHandler(OnCloseSeqFinished), null)
		});

        buttonsSeq = new Dictionary<ObserverCollider, Animate.SequenceKeyFrame>();

        for (int a = 0; a < Places.Length; a++) {
            // Each place plays a clip named after its Location value, at 10 times speed.
            string locactionClip = Places[a].location.ToString();
            animation[locactionClip].speed = 10.0f;

            Animate.SequenceKeyFrame sequence = new Animate.SequenceKeyFrame(251 + a, new Animate.IAnimateKeyFrame[] {
				new Animate.PlayAnimation(-1, animation, locactionClip),
				new Animate.InvokeDelagate(-1, new AnimateInvokeHandler(OnSetLocation), Places[a].location),
			});

            // Dictionary.Add throws on a null key, so a null button is logged and then throws; a
            // button listed twice also throws.
            if (Places[a].Button == null)
                if (Debug.isDebugBuild)
                    Debug.LogWarning("Place " + a + " button is null");
            buttonsSeq.Add(Places[a].Button, sequence);
        }

        Vector3 pos = gameObject.transform.localPosition;
        pos.z = 10.0f;
        gameObject.transform.localPosition = pos;

        // Hide
        gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Reverses the cursor lock set by DetachButtons and unlocks the scene once the map is gone.
    /// </summary>
    private void OnCloseSeqFinished(int id, object param) {
        CursorUI.Instance.Locked = false;
        SceneScript.ManagerScript.UnlockScene();

        AdventureManager.Instance.GameUI.OnMapClosed();
    }

    private void Reset() {
        Places = new MapPlace[] {
            new MapPlace(GameObject.Find("btn_dnojeziora").GetComponent(typeof(ObserverCollider)) as ObserverCollider, GameObject.Find("mapa_dno_jeziora").renderer, Location.DnoJeziora),
            new MapPlace(GameObject.Find("btn_farma").GetComponent(typeof(ObserverCollider)) as ObserverCollider, GameObject.Find("mapa_farma").renderer, Location.Farma),
            new MapPlace(GameObject.Find("btn_przedsiedziba").GetComponent(typeof(ObserverCollider)) as ObserverCollider, GameObject.Find("mapa_siedziba").renderer, Location.PrzedSiedzibaBurmistrza),
            new MapPlace(GameObject.Find("btn_rynek").GetComponent(typeof(ObserverCollider)) as ObserverCollider, GameObject.Find("mapa_rynek").renderer, Location.Rynek),
            new MapPlace(GameObject.Find("btn_sklepienie").GetComponent(typeof(ObserverCollider)) as ObserverCollider, GameObject.Find("mapa_sklepienie").renderer, Location.Sklepienie),
            new MapPlace(GameObject.Find("btn_wiezienie").GetComponent(typeof(ObserverCollider)) as ObserverCollider, GameObject.Find("mapa_wiezienie").renderer, Location.Wiezienie),
            new MapPlace(GameObject.Find("btn_wysypisko").GetComponent(typeof(ObserverCollider)) as ObserverCollider, GameObject.Find("mapa_wysypisko").renderer, Location.Wysypisko),
        };
    }

    private void OnStartShowUI(int id, object param) {
        AdventureManager.Instance.GameUI.ShowMapaGUI();
    }

    /// <summary>
    /// Turns off the scene camera and scene input while the map covers the screen. The masks are
    /// saved here, so closing before the map is shown leaves the masks untouched.
    /// </summary>
    private void OnMapShown(int id, object param) {
        SceneScript.Cam2D.camera.enabled = false;
        SceneScript.Cam2D.enabled = false;
        SceneScript.UICam.clearFlags = CameraClearFlags.SolidColor;
        saveLayerMask = DragObserver.Instance.LayerMask.value;
        savePathMask = DragObserver.Instance.PathMask.value;
        DragObserver.Instance.LayerMask = 0;
        DragObserver.Instance.PathMask = 0;
        mapShown = true;

        // Lowers the background z by one; closing the map adds the one back.
        Vector3 v = MapBkg.localPosition;
        v.z--;
        MapBkg.localPosition = v;

        Attachuttons();
    }

    /// <summary>
    /// Hooks up only the buttons of available locations and deactivates the rest; the attached flag
    /// makes repeat calls return early.
    /// </summary>
    private void Attachuttons() {
        if (attached)
            return;

        attached = true;

        for (int a = 0; a < Places.Length; a++) {

            if (Debugger.GameUIDebugger)
                Debug.Log(a + " " + Places[a].location.ToString());

            // Lets Button_TouchDown find the place from the touched collider.
            Places[a].Button.UserData = Places[a];

            animation[Places[a].location.ToString()].speed = 10.0f;
            if (testMapButtons || AdventureManager.Instance.IsLocationAvailable(Places[a].location)) {
                Places[a].Button.gameObject.SetActiveRecursively(true);
                Places[a].Button.TouchDown += new ObserverColliderTouchEventHandler(Button_TouchDown);
                Places[a].Button.FocusOn += new ObserverColliderFocusEventHandler(Button_FocusOn);
                Places[a].Button.FocusOff += new ObserverColliderFocusEventHandler(Button_FocusOff);
            } else {
                Places[a].Button.gameObject.SetActiveRecursively(false);
            }
        }
    }

    /// <summary>
    /// Locks the cursor until the close sequence ends, and unsubscribes. -= works with new
    /// delegates because delegates of the same target and method compare equal.
    /// </summary>
    private void DetachButtons() {
        if (!attached)
            return;
        attached = false;
        CursorUI.Instance.Locked = true;

        for (int a = 0; a < Places.Length; a++) {
            Places[a].Button.TouchDown -= new ObserverColliderTouchEventHandler(Button_TouchDown);
            Places[a].Button.FocusOn -= new ObserverColliderFocusEventHandler(Button_FocusOn);
            Places[a].Button.FocusOff -= new ObserverColliderFocusEventHandler(Button_FocusOff);
        }
    }

    private void Button_FocusOn(ObserverCollider col) {
        CursorUI.Instance.Cursor = CursorType.Item;
    }

    private void Button_FocusOff(ObserverCollider col) {
        CursorUI.Instance.Cursor = CursorType.Normal;
    }

    /// <summary>
    /// Detaching first ignores further taps while the location clip plays. Random.Range(0, 3) on
    /// ints gives 0, 1 or 2, so one of three events from snd_lokacja1 plays.
    /// </summary>
    void Button_TouchDown(ObserverTouch touch) {
        MapPlace place = touch.TouchCollider.UserData as MapPlace;
        if (place != null) {
            DetachButtons();
            Animate.Instance.StartKeyFrame(buttonsSeq[touch.TouchCollider]);

            SoundSystem.Instance.PlayEventOnce(SoundSystemEvents.TasksSpeech.Tasks.snd_lokacja1 + Random.Range(0, 3));
        }
    }

    private void OnSetLocation(int id, object param) {
        // Choosing the current location only closes the map.
        if ((Location)param == AdventureManager.Instance.CurrentLocation) {
            HideMap();
        } else {
            AdventureManager.Instance.SetLocation((Location)param);
        }
    }

    /// <summary>
    /// Shows map
    /// </summary>
    public void ShowMap() {
        // A close still running is stopped so the two sequences don't fight over scale and
        // activation.
        if (Animate.Instance.IsPlaying(closeSeq))
            Animate.Instance.Stop(closeSeq);

        for (int a = 0; a < Places.Length; a++) {
            // Renderer visibility is set again on each show, so newly available locations appear.
            Places[a].renderer.enabled = testMapButtons || AdventureManager.Instance.IsLocationAvailable(Places[a].location);
        }

        if (Debugger.GameUIDebugger)
            Debug.Log("SHOW MAP");
        SubtitlesManager.ForceHideAllSubtitles();
        Animate.Instance.StartKeyFrame(openSeq);
        SoundSystem.Instance.PlayEventOnce(SoundSystemEvents.TasksSpeech.Tasks.snd_notes_otworz);
    }

    /// <summary>
    /// Hides map
    /// </summary>
    public void HideMap() {

        if (Animate.Instance.IsPlaying(openSeq))
            Animate.Instance.Stop(openSeq);

        SceneScript.Cam2D.camera.enabled = true;
        SceneScript.Cam2D.enabled = true;
        SceneScript.UICam.clearFlags = CameraClearFlags.Nothing;
        // The masks were saved only if OnMapShown ran, so otherwise they are left as they are.
        if (mapShown) {
            DragObserver.Instance.LayerMask = saveLayerMask;
            DragObserver.Instance.PathMask = savePathMask;
        }

        DetachButtons();

        // Each close moves the background back one unit along z, undoing OnMapShown.
        if (mapShown) {
            Vector3 v = MapBkg.localPosition;
            v.z++;
            MapBkg.localPosition = v;
        }
        mapShown = false;

        Animate.Instance.StartKeyFrame(closeSeq);
        // Stopping first makes the sound restart from the beginning.
        SoundSystem.Instance.StopEvent(SoundSystemEvents.TasksSpeech.Tasks.snd_wybor_ikony_2);
        SoundSystem.Instance.PlayEventOnce(SoundSystemEvents.TasksSpeech.Tasks.snd_wybor_ikony_2);
    }

    /// <summary>
    /// Call when map close button is pressed
    /// </summary>
    public void OnCloseMap() {

        // Does nothing while either sequence plays, so it acts only on a map that is fully open or
        // fully closed.
        if (Animate.Instance.IsPlaying(openSeq) || Animate.Instance.IsPlaying(closeSeq))
            return;

        SceneScript.Cam2D.camera.enabled = true;
        SceneScript.Cam2D.enabled = true;
        SceneScript.UICam.clearFlags = CameraClearFlags.Nothing;
        DragObserver.Instance.LayerMask = saveLayerMask;
        DragObserver.Instance.PathMask = savePathMask;

        DetachButtons();

        Vector3 v = MapBkg.localPosition;
        v.z++;
        MapBkg.localPosition = v;
        mapShown = false;

        Animate.Instance.StartKeyFrame(closeSeq);

        SoundSystem.Instance.StopEvent(SoundSystemEvents.TasksSpeech.Tasks.snd_notes_otworz);
        SoundSystem.Instance.PlayEventOnce(SoundSystemEvents.TasksSpeech.Tasks.snd_notes_otworz);
        SoundSystem.Instance.StopEvent(SoundSystemEvents.TasksSpeech.Tasks.snd_wybor_ikony_2);
        SoundSystem.Instance.PlayEventOnce(SoundSystemEvents.TasksSpeech.Tasks.snd_wybor_ikony_2);
    }

    public void ToggleMap() {
        // The object stays active from the start of the open sequence until the close sequence
        // deactivates it.
        if (gameObject.active)
            HideMap();
        else
            ShowMap();
    }
}
