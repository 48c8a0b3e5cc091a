/*
 * Shows a hint overlay of pop-ups over highlightable scene items and lets the player scroll the
 * camera by moving the cursor to the screen edges. ShowHighlight collects pop-ups into anns, then
 * the ShowHints coroutine saves and narrows the DragObserver masks, takes over the camera and
 * scales the pop-ups in one after another. HideHighlight starts DestroyNow, which shrinks them,
 * can wait for the camera and use a touched item, and ends in FinishDestroy, which restores the
 * masks and camera and destroys the pop-ups. The flags startingNow, inHighlight and destroyingNow
 * decide whether a toggle reverses a start or cuts a hide short.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HintUI : MonoBehaviour {
    public Animation2D zadaniaAnn;
    public Transform CameraPlane;
    /// <summary>
    /// Set only when the last pop-up has reached full scale, and cleared in FinishDestroy.
    /// </summary>
    private bool inHighlight = false;
    public bool InHighlight {
        get { return inHighlight; }
    }
    /// <summary>
    /// True from ShowHighlight until ShowHints finishes or the start is cancelled.
    /// </summary>
    private bool startingNow = false;
    public bool StartingNow {
        get {
            return startingNow;
        }
    }
    public bool InHighlightOrStarting {
        get { return inHighlight || startingNow; }
    }
    /// <summary>
    /// Pop-ups added by each item's CreateHintUI; FinishDestroy destroys their objects and clears
    /// the list.
    /// </summary>
    private List<Animation2D> anns;
    public ObserverCollider hintCollider;
    /// <summary>
    /// Saved in ShowHints before the masks are narrowed, and written back in FinishDestroy.
    /// </summary>
    private int saveLayerMask;
    private int savePathMask;
    private int saveGUILayerMask;

    private Transform CamT;
    private Camera2D Cam;
    /// <summary>
    /// Step added to or taken from the camera position when the cursor leaves a side edge band; the
    /// vertical one is used for the top and bottom bands.
    /// </summary>
    private Vector3 lastDeltaMove = new Vector3(5, 0, 0);
    private Vector3 lastVerticalDeltaMove = new Vector3(0, 5, 0);

    private bool destroyingNow = false;

    public float ScrollSpeed = 0.8f;

    /// <summary>
    /// The component starts disabled, so Update runs only between ShowHints and FinishDestroy.
    /// </summary>
    private void Start() {
        ManagerScript = AdventureManager.Instance;
        hintCollider.gameObject.SetActiveRecursively(false);
        enabled = false;
        CamT = Camera.mainCamera.transform;
        Cam = FindObjectOfType(typeof(Camera2D)) as Camera2D;
        anns = new List<Animation2D>();
    }

    private void Reset() {
        zadaniaAnn = GameObject.Find("hint_ann").GetComponent<Animation2D>();
        ScrollSpeed = 0.8f;
        CameraPlane = GameObject.Find("CameraPlane").transform;
        hintCollider = GameObject.Find("hintScroll").GetComponent<ObserverCollider>();
    }

    // Pierwszy etap wyszukania obiektów
    protected BaseAdventureItem TouchObject;
    /// <summary>
    /// Set by HideHighlightWithCutscene; DestroyNow uses the item once the camera settles, then
    /// clears both.
    /// </summary>
    protected ObserverCollider TouchCollider;
    private void ShowHighlight() {

        if (startingNow) {
            // jesli juz jest w trakcie włączania to wskocz z powrotem
            StopCoroutine("ShowHints");
            startingNow = false;
            HideHighlight();
            return;
        }

        // A hide still running is finished at once, so its pop-ups are destroyed and anns is
        // cleared before new pop-ups are added.
        if (destroyingNow) {
            StopCoroutine("DestroyNow");
            FinishDestroy();
        }

        startingNow = true;
        TouchCollider = null;
        TouchObject = null;

        ManagerScript.GameUI.HideUINoHint();

        // AdventureItems holds values that are cast to indices into AdventureObjects.
        for (int a = 0; a < ManagerScript.CurrentScene.AdventureItems.Length; a++) {
           
            BaseAdventureItem item = ManagerScript.AdventureObjects[(int)ManagerScript.CurrentScene.AdventureItems[a]];

            if (item.CanHighlight) {
                item.CreateHintUI(anns);
            }
        }
        if (Debugger.GameUIDebugger)
            Debug.Log("Hints " + anns.Count.ToString());
        // Started by name so that StopCoroutine("ShowHints") in ShowHighlight can stop it.
        StartCoroutine("ShowHints");
    }

    private IEnumerator ShowHints() {
        
        savePathMask = DragObserver.Instance.PathMask.value;
        saveLayerMask = DragObserver.Instance.LayerMask.value;
        saveGUILayerMask = DragObserver.Instance.GUILayer.value;
        DragObserver.Instance.PathMask = 0;
        // Only bit 14 stays set in the GUI mask while hints are shown; the path mask is cleared.
        DragObserver.Instance.GUILayer = 1 << 14;

        // Starting from the current position keeps the camera still until the cursor reaches an
        // edge band.
        camTarget = CamT.transform.localPosition;
        hintCollider.gameObject.SetActiveRecursively(true);
        checkCursor = true;
        // Resetting lastTime keeps the first Update from seeing a large frame delta.
        lastTime = Time.realtimeSinceStartup;
        // Camera2D is switched off because Update moves the camera through AnimateCamera instead.
        Cam.enabled = false;
        enabled = true;

        string message = ManagerScript.GetHintMessage();
        if (message != null && GameConfig.HintOn) {
            SubtitlesManager.ShowHintSubtitle(message);
        }

        float startTime = Time.realtimeSinceStartup;
        Vector3 scale = Vector3.zero;
        scale.z = 1.0f;
        Vector3 vOne = Vector3.one;
       
        EaseFloat easeFunc = Animate.FloatDelegates[(int)Ease.EaseOutBack];
        // Pop-up a starts at step*a seconds and grows over duration. With 4 pop-ups, the last one
        // starts at 0.075 s and is full at 0.825 s.
        float step = 0.025f;
        float duration = 0.75f;

        while (true) {
            yield return null;

            // Real time scaled by timeScale, so while the game is paused elapsed stays at 0 and
            // the pop-ups wait.
            float elapsed = (Time.realtimeSinceStartup - startTime) * Time.timeScale;
            for (int a = 0; a < anns.Count; a++) {
                if (elapsed > step * a) {
                    if (elapsed < step * a + duration) {
                        scale.x = easeFunc(elapsed - step * a, 0.0f, 1.0f, duration);
                        scale.y = scale.x;
                        anns[a].transform.localScale = scale;
                    } else {
                        anns[a].transform.localScale = vOne;

                        // Pop-ups end in list order, so once the last one is full every earlier
                        // one has been set to Vector3.one.
                        if (a == anns.Count - 1) {
                            startingNow = false;
                            inHighlight = true;
                            yield break;
                        }
                    }
                }
            }
        }
 
    }

    /// <summary>
    /// Repeated calls while a hide runs do nothing.
    /// </summary>
    private void HideHighlight() {
        if (destroyingNow)
            return;

        destroyingNow = true;
        ManagerScript.GameUI.ShowUINoHint();
        StartCoroutine("DestroyNow");
    }

    private IEnumerator DestroyNow() {

        float startTime = Time.realtimeSinceStartup;
        Vector3 scale = Vector3.one;
        EaseFloat easeFunc = Animate.FloatDelegates[(int)Ease.Linear];
        float elapsed = 0.0f;

        SubtitlesManager.HideHintSubtitle();

        // Linear ease from 1 down over 0.35 s; for example, elapsed 0.175 gives scale 0.5.
        while (elapsed < 0.35f) {

            yield return null;
            elapsed = (Time.realtimeSinceStartup - startTime) * Time.timeScale;

            scale.x = easeFunc(elapsed, 1.0f, -1.0f, 0.35f);
            scale.y = scale.x;

            for (int a = 0; a < anns.Count; a++) {
                anns[a].transform.localScale = scale;
            }
        }
        AdventureNPC hero = ManagerScript.CurrentHero;
        // Input stays blocked while the camera travels; FinishDestroy puts the saved masks back.
        DragObserver.Instance.GUILayer = 0;
        DragObserver.Instance.LayerMask = 0;

        // For a hide started by HideHighlightWithCutscene, Camera2D resumes moving to its
        // TargetPosition, and the item is used only when the camera is within 3 units.
        if (TouchObject != null && hero != null) {
            Cam.enabled = true;
            enabled = false;
            yield return null;

            while (true) {
                Vector3 tempTarget = Vector3.zero;
                tempTarget = Cam.TargetPosition;
                // Copying the camera's z makes the distance check use only x and y.
                tempTarget.z = CamT.localPosition.z;

                if (Vector3.Distance(tempTarget, CamT.localPosition) < 3) {
                    TouchObject.Use(TouchCollider);
                    TouchObject = null;
                    TouchCollider = null;
                    break;
                }
                yield return null;
            }
        }
        FinishDestroy();
    }

    /// <summary>
    /// Ends a hide. DestroyNow calls it when done, and ShowHighlight calls it directly to cut a
    /// running hide short.
    /// </summary>
    private void FinishDestroy() {
        SubtitlesManager.HideHintSubtitle();
        DragObserver.Instance.LayerMask = saveLayerMask;
        DragObserver.Instance.PathMask = savePathMask;
        DragObserver.Instance.GUILayer = saveGUILayerMask;

        Cam.enabled = true;
        enabled = false;
        hintCollider.gameObject.SetActiveRecursively(false);
        inHighlight = false;

        for (int a = 0; a < anns.Count; a++)
            Destroy(anns[a].gameObject);

        anns.Clear();
        destroyingNow = false;
    }

    public void HideHighlightWithCutscene(BaseAdventureItem item, ObserverCollider collider) {

        // Ignored unless the pop-ups are fully shown, so a touch during pop-in uses nothing.
        if (!inHighlight || startingNow)
            return;

        TouchObject = item;
        TouchCollider = collider;

        HideHighlight();
    }

    /// <summary>
    /// Returns true only when this call began showing hints; hiding, or cancelling a start in
    /// progress, returns false.
    /// </summary>
    public bool ToggleHighlight() {
        if (inHighlight)
            HideHighlight();
        else
            ShowHighlight();

        return startingNow;
    }

    /// <summary>
    /// True from ShowHints until the cursor first reaches the inner area; while true, the edges
    /// react only to the Normal cursor.
    /// </summary>
    bool checkCursor = false;
    Vector3 startMousePos;
    Vector3 startPos;
    Vector3 camTarget;

    private AdventureManager ManagerScript;

    float lastTime = 0f;
    bool scrollLeft = false;
    bool scrollRight = false;
    bool scrollDown = false;
    bool scrollUp = false;

    Vector3 vecUp = new Vector3(0, 16, 0);

    /// <summary>
    /// Real time between frames scaled by timeScale, as for the pop-up, so a paused game also stops
    /// edge scrolling.
    /// </summary>
    private void Update() {
        // Real time between frames scaled by timeScale, as for the pop-up, so a paused game also stops
        // edge scrolling.
        float deltaTime = (Time.realtimeSinceStartup - lastTime) * Time.timeScale;

        Vector3 mousePos = ManagerScript.CurrentScene.UICam.ScreenToViewportPoint(Input.mousePosition);
        // Inside an edge band the camera target follows the cursor, raised by vecUp and passed
        // through ValidateTargetVector, and the band hit is remembered.
        if (mousePos.x < 0.15f || mousePos.x > 0.88f || mousePos.y < 0.15f || mousePos.y > 0.88f) {

            // sprawdż kurseor, bo ten może być zablokowany
            if (checkCursor == false || CursorUI.Instance.Cursor == CursorType.Normal) {

                scrollLeft = mousePos.x < 0.15f;
                scrollRight = mousePos.x > 0.88f;
                scrollDown = mousePos.y < 0.15f;
                scrollUp= mousePos.y > 0.85;

                camTarget = CameraPlane.InverseTransformPoint(CursorUI.Instance.transform.position + vecUp);
                camTarget = Cam.ValidateTargetVector(camTarget, 16.0f);
            }

        } else {

            // Leaving a band adds one more step in the direction last scrolled, then clears that
            // flag.
            checkCursor = false;

            if (scrollLeft) {
                camTarget = ManagerScript.Cam2D.transform.localPosition - lastDeltaMove + vecUp;
                camTarget = Cam.ValidateTargetVector(camTarget, 16.0f);
                scrollLeft = false;
            } else if (scrollRight) {
                camTarget = ManagerScript.Cam2D.transform.localPosition + lastDeltaMove + vecUp;
                camTarget = Cam.ValidateTargetVector(camTarget, 16.0f);
                scrollRight = false;
            }

            // The vertical steps are computed after the horizontal one and replace camTarget, so
            // at a corner only the vertical step is kept.
            if (scrollUp) {
                camTarget = ManagerScript.Cam2D.transform.localPosition + lastVerticalDeltaMove + vecUp;
                camTarget = Cam.ValidateTargetVector(camTarget, 16.0f);
                scrollUp = false;
            } 
            
            if (scrollDown) {
                camTarget = ManagerScript.Cam2D.transform.localPosition - lastVerticalDeltaMove + vecUp;
                camTarget = Cam.ValidateTargetVector(camTarget, 16.0f);
                scrollDown = false;
            }

        }

        Vector3 current = CamT.localPosition;
        // Each frame moves deltaTime*ScrollSpeed of the remaining distance. At 60 fps that is
        // about 0.8*0.0167, or 1.3%.
        current = Vector3.Lerp(current, camTarget, deltaTime * ScrollSpeed);
        Cam.AnimateCamera(current);

        lastTime = Time.realtimeSinceStartup;
    }
}
