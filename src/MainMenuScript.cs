/*
 * Runs the 3D main menu. It moves the menu camera between the Main, Continue, Options and Credits
 * boards and scales three popups in and out. The active board is kept in currentBoard, and each
 * button handler ignores input meant for another board or arriving during a tween. Awake parses
 * the resolution enum and builds the camera spots before Start uses them. Start restores options
 * from GameConfig, shows save slots read from PlayerPrefs and attaches ObserverCollider events;
 * each handler turns the touched collider's array index into the matching enum value. Options
 * changes are written straight to GameConfig, resolution changes go through a confirmation popup
 * that reverts on timeout, and Update keeps slot labels aligned and polls a shift-key shortcut
 * back to 1024x768.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System;
using System.IO;

public class MainMenuScript : MonoBehaviour
{
    /// <summary>
    /// The two halves of a press: each Action method gives visual and sound feedback on TouchDown
    /// and runs the command on TouchUp.
    /// </summary>
    public enum ButtonPhases
    {
        TouchDown,
        TouchUp
    }
    /// <summary>
    /// Each member name has the form res&lt;width&gt;x&lt;height&gt;, and
    /// GatherAvailableResolutions parses these names. A new member must follow that pattern, sit at
    /// the same ordinal as its Resolution button in OptionsButtons and have an entry in
    /// resTickDict.
    /// </summary>
    public enum GameResolutions
    {
        res1024x768, res1152x864, res1024x600,
        res1280x720, res1280x768, res1280x800,
        res1280x854, res1280x960, res1280x1024,
        res1366x768, res1440x900, res1600x900,
        res1600x1200,res1680x1050, res1920x1080,
        res1920x1200
    }
    /// <summary>
    /// GatherAvailableCameraSpots casts each menuBackgrounds index to this enum, so that inspector
    /// array must follow this order for the camera to reach the right board.
    /// </summary>
    public enum Boards
    {
        Main, Continue, Options, Credits, ResolutionPopup,
        ExitPopup, HintPopup
    }
    /// <summary>
    /// Handlers cast the index of the touched collider in mainButtons to this enum, so the
    /// inspector order of mainButtons must match this order exactly.
    /// </summary>
    public enum MainButtons
    {
        Continue, Credits, EnglishLanguage, 
        Exit, NewGame, Options,
        PolishLanguage, Resume
    }
    /// <summary>
    /// Back is index 0 and the six saves follow, so continueButtons must hold the Back button
    /// first.
    /// </summary>
    public enum ContinueButtons
    {   Back,
        Save1, Save2, Save3,
        Save4, Save5, Save6
    }
    /// <summary>
    /// The first sixteen members line up with GameResolutions by ordinal. Start and
    /// ResolutionFocusCoroutine treat indices 0 to Resolution16 of optionsButtons as resolution
    /// buttons.
    /// </summary>
    public enum OptionsButtons
    {
        Resolution1, Resolution2, Resolution3,
        Resolution4, Resolution5, Resolution6,
        Resolution7, Resolution8, Resolution9,
        Resolution10, Resolution11, Resolution12,
        Resolution13, Resolution14, Resolution15,
        Resolution16, AlwaysRun, ShowHints,
        Back, MusicVolume, SfxSpeechVolume,
        SoundsOnOff, ShowSubtitles
    }
    public enum CreditsButtons
    {
        Back
    }
    /// <summary>
    /// In each popup enum No is 0 and Yes is 1, matching the order of that popup's button array.
    /// </summary>
    public enum ResolutionPopupButtons
    {
        No, Yes
    }
    public enum ExitPopupButtons
    {
        No, Yes
    }
    public enum HintPopupButtons
    {
        No, Yes
    }

    /// <summary>
    /// Start gives supported resolution buttons ResolutionActive and the others ResolutionInactive,
    /// depending on whether Screen.resolutions reports that size.
    /// </summary>
    public Material ResolutionInactive;
    public Material ResolutionActive;

    /// <summary>
    /// Width and height parsed from a GameResolutions name, exposed read-only.
    /// </summary>
    private struct ResolutionValues
    {
        private uint width;
        private uint height;

        public ResolutionValues(uint widthValue, uint heightValue)
        {
            width = widthValue;
            height = heightValue;
        }

        public uint GetWidth { get { return width; } }
        public uint GetHeight { get { return height; } }
    }
    /// <summary>
    /// Limits for a slider pointer or knob. range is |min| + |max|, which equals max - min whenever
    /// min &lt;= 0 &lt;= max, as in each instance below. For example -4.6 and 4.56 give 9.16.
    /// center is subtracted from the cursor's world x before clamping.
    /// </summary>
    private struct ClampValues
    {
        private float min;
        private float max;
        private float center;
        private float range;

        public ClampValues(float minValue, float maxValue)
        {
            min = minValue;
            max = maxValue;
            center = 0F;
            // With this constructor center is 0. The rotation clamps use it, and they read only
            // min and range.
            range = Mathf.Abs(minValue) + Mathf.Abs(maxValue);

        }
        public ClampValues(float minValue, float maxValue, float centerValue)
        {
            min = minValue;
            max = maxValue;
            center = centerValue;
            range = Mathf.Abs(minValue) + Mathf.Abs(maxValue);
        }

        public float GetMin { get { return min; } }
        public float GetMax { get { return max; } }
        public float GetCenter { get { return center; } }
        public float GetRange { get { return range; } }
    }

    /// <summary>
    /// Splitting "res1280x720" on "res" and "x" with empty entries removed leaves "1280" and "720".
    /// </summary>
    private string[] resSplitValues = new string[] { "res", "x" };
    /// <summary>
    /// Filled once in Awake with all sixteen resolutions. Its Count bounds the resolution-button
    /// loops in Start and the lookup in SwitchResolution(int, int).
    /// </summary>
    private Dictionary<GameResolutions, ResolutionValues> resolutionsDict;
    /// <summary>
    /// One transform per board, in Boards order. Its renderer bounds centre, or its position if it
    /// has no renderer, is where the camera goes for that board.
    /// </summary>
    public Transform[] menuBackgrounds;
    /// <summary>
    /// Each button array must be in the order of its enum, because the handlers look up the touched
    /// collider's index and cast it.
    /// </summary>
    public ObserverCollider[] mainButtons;
    public ObserverCollider[] continueButtons;
    public ObserverCollider[] optionsButtons;
    public ObserverCollider[] creditsButtons;
    public ObserverCollider[] resolutionPopupButtons;
    public ObserverCollider[] exitPopupButtons;
    public ObserverCollider[] hintPopupButtons;
    public Transform resolutionPopup;
    public Transform exitPopup;
    public Transform hintPopup;
    /// <summary>
    /// Main-board labels re-framed on a language change. A transform named "Continue" uses frames 1
    /// and 3, the rest use 0 and 1.
    /// </summary>
    public Transform[] mainTexts;
    /// <summary>
    /// Each child of these parents must carry an Animation2D, since SwitchLanguage casts and uses
    /// it without a null check.
    /// </summary>
    public Transform[] menuTextsParent;
    public Camera menuCamera;
    public GameObject alwaysRunInfo;
    /// <summary>
    /// Slots by save index. Index 0 is the quick save, which Resume and the Save1 button both load.
    /// </summary>
    public StorageSlot[] slots;
    /// <summary>
    /// Display modes reported by Unity, read in Start and compared to resolutionsDict for an exact
    /// width and height match.
    /// </summary>
    public Resolution[] screenResolutions;
    /// <summary>
    /// Parent objects of the sixteen resolution buttons, collected in Start.
    /// </summary>
    private GameObject[] optionsButtonsG;

    /// <summary>
    /// Decides which board accepts input. Each Action method, toggle, slider coroutine and focus
    /// loop checks it, and SwitchBoard is the only method that changes it.
    /// </summary>
    private Boards currentBoard = Boards.Main;
    /// <summary>
    /// currentResolution is the size last applied or recorded. lastResolution is where the
    /// confirmation popup reverts to when declined or timed out.
    /// </summary>
    private GameResolutions currentResolution = GameResolutions.res1024x768;
    private GameResolutions lastResolution = GameResolutions.res1024x768;
    /// <summary>
    /// Overwritten in Start from GameConfig.Language before anything reads it.
    /// </summary>
    private SystemLanguage currentLanguage = SystemLanguage.Afrikaans;
    
    /// <summary>
    /// Volumes in 0..1. The current values follow the sliders. The last values are what
    /// SwitchDisableSoundsFlag restores when sound is switched back on.
    /// </summary>
    private float currentMusicVolume = 0.5F;
    private float lastMusicVolume = 0.5F;
    private float currentSfxVolume = 0.5F;
    private float lastSfxVolume = 0.5F;

    /// <summary>
    /// true means sound is on. SwitchDisableSoundsFlag restores the volumes for true and fades them
    /// to 0 for false, and the switch's mark is shown while this is false.
    /// </summary>
    private bool disableSoundsFlag = false;
    private bool alwaysRunFlag = false;
    private bool showSubtitleFlag = false;
    private bool showHintsFlag = false;

    /// <summary>
    /// World position of each board's camera spot, built in Awake. Its z is the camera's own z.
    /// </summary>
    private Dictionary<Boards, Vector3> cameraMoveDestinationsDict;
    /// <summary>
    /// The last camera move. The Action methods and SwitchBoard refuse input while it plays, so
    /// only one camera move runs at a time.
    /// </summary>
    private Animate.SequenceKeyFrame cameraKeyFrame;
    private readonly Ease cameraEase = Ease.EaseOutExpo;
    private readonly float cameraDuration = 0.5F;

    /// <summary>
    /// One tween per main text, allocated on the first language change and rebuilt on each later
    /// one.
    /// </summary>
    private Animate.SequenceKeyFrame[] mainTextKeyFrame;
    private readonly float mainTextInDuration = 0.25F;
    private readonly float mainTextOutDuration = 0.25F;
    private readonly Ease mainTextInEase = Ease.EaseInBack;
    private readonly Ease mainTextOutEase = Ease.EaseOutBounce;

    /// <summary>
    /// Shared by the AlwaysRun, ShowHints and ShowSubtitles check marks; checkOutKeyFrame uses the
    /// sound switch's out timings.
    /// </summary>
    private Animate.SequenceKeyFrame checkInKeyFrame, checkOutKeyFrame;
    private readonly float alwaysRunInDuration = 0.25F;
    private readonly float alwaysRunOutDuration = 0.25F;
    private readonly Ease alwaysRunInEase = Ease.EaseInBack;
    private readonly Ease alwaysRunOutEase = Ease.EaseOutBounce;
    private Animate.SequenceKeyFrame soundOnOffKeyFrame;
    private readonly float soundOnOffInDuration = 0.25F;
    private readonly float soundOnOffOutDuration = 0.25F;
    private readonly Ease soundOnOffInEase = Ease.EaseInBack;
    private readonly Ease soundOnOffOutEase = Ease.EaseOutBounce;

    /// <summary>
    /// Lerp factor per second. Each frame moves Time.deltaTime * 15 of the remaining distance,
    /// about a quarter at 60 fps.
    /// </summary>
    private readonly float volumeLerpSpeed = 15F;

    /// <summary>
    /// Music slider. Cursor world x minus 151 is clamped to -4.6..4.56 for the pointer, and the
    /// knob's local z angle spans -3.5..5 degrees across the volume range.
    /// </summary>
    private ClampValues mVolPointerPosClamp = new ClampValues(-4.6F, 4.56F, 151F);
    private bool changeMVol = false;
    private Transform mVolPointer;
    private Vector3 mVolPointerLPos;
    private ClampValues mVolRotClamp = new ClampValues(-3.5F, 5F);
    private Vector3 mVolLRot;
    
    /// <summary>
    /// Sfx and speech slider, with the same layout as the music slider: pointer -4.8..4.86 after
    /// subtracting 151, and knob angle -3..3 degrees.
    /// </summary>
    private ClampValues sSVolPointerPosClamp = new ClampValues(-4.8F, 4.86F, 151F);
    private bool changeSSVol = false;
    private Transform sSVolPointer;
    private Vector3 sSVolPointerLPos;
    private ClampValues sSVolRotClamp = new ClampValues(-3F, 3F);
    private Vector3 sSVolLRot;

    /// <summary>
    /// Scratch state for ResolutionFocusCoroutine. focusResBtnParent is the collider transform
    /// under the cursor on layer 20, or null when there is none. The matching button scales toward
    /// reslScaleOut and the others toward reslScaleIn.
    /// </summary>
    private Vector3 cursorPos;
    private Ray resRay;
    private RaycastHit[] resRaycastHit;
    private Transform focusResBtnParent;
    private float focusLerpSpeed = 10F;
    private Vector3 reslScaleOut = new Vector3(1.25F, 1.25F, 1F);
    private Vector3 reslScaleIn = Vector3.one;

    /// <summary>
    /// Scale tweens for the resolution popup: out grows it to 1, in shrinks it to 0.
    /// </summary>
    private Animate.SequenceKeyFrame resPopupKeyFrame;
    private readonly float resPopupOutDuration = 0.5F;
    private readonly Ease resPopupOutEase = Ease.EaseOutBack;
    private readonly float resPopupInDuration = 0.5F;
    private readonly Ease resPopupInEase = Ease.EaseInBack;
    /// <summary>
    /// Total countdown. ShowResolutionPopupCoroutine shows 10 down to 0 and waits a tenth of this,
    /// 0.5 s, after each of the 11 values, so the automatic revert comes about 5.5 s after the
    /// popup finishes opening.
    /// </summary>
    private readonly float resPopupDisplayTime = 5F;

    private Animate.SequenceKeyFrame exitPopupKeyFrame;
    private readonly float exitPopupOutDuration = 0.5F;
    private readonly Ease exitPopupOutEase = Ease.EaseOutBack;
    private readonly float exitPopupInDuration = 0.5F;
    private readonly Ease exitPopupInEase = Ease.EaseInBack;

    private Animate.SequenceKeyFrame hintPopupKeyFrame;
    private readonly float hintPopupOutDuration = 0.5F;
    private readonly Ease hintPopupOutEase = Ease.EaseOutBack;
    private readonly float hintPopupInDuration = 0.5F;
    private readonly Ease hintPopupInEase = Ease.EaseInBack;

    public Transform resolutionTick;
    /// <summary>
    /// Local Y target for resolutionTick, one per resolution. SwitchResolution looks the new
    /// resolution up here, so every GameResolutions member needs an entry.
    /// </summary>
    private Dictionary<GameResolutions, float> resTickDict = new Dictionary<GameResolutions, float>()
    {
        {GameResolutions.res1024x768, 23F},
        {GameResolutions.res1152x864, 21.7F},
        {GameResolutions.res1024x600, 20.15F},
        {GameResolutions.res1280x720, 18.74F},
        {GameResolutions.res1280x768, 17.27F},
        {GameResolutions.res1280x800, 16.05F},
        {GameResolutions.res1280x854, 15F},
        {GameResolutions.res1280x960, 13.98F},
        {GameResolutions.res1280x1024, 12.85F},
        {GameResolutions.res1366x768, 11.91F},
        {GameResolutions.res1440x900, 10.86F},
        {GameResolutions.res1600x900, 9.76F},
        {GameResolutions.res1600x1200, 8.71F},
        {GameResolutions.res1680x1050, 7.89F},
        {GameResolutions.res1920x1080, 7.127F},
        {GameResolutions.res1920x1200, 6.11F},
    };
    /// <summary>
    /// Tick tween: shrink, move, grow back.
    /// </summary>
    private Animate.SequenceKeyFrame resTickKeyFrame;
    private readonly float resTickInDuration = 0.25F;
    private readonly Ease resTickInEase = Ease.EaseInBack;
    private readonly float resTickOutDuration = 0.25F;
    private readonly Ease resTickOutEase = Ease.EaseOutBounce;

    /// <summary>
    /// Each *InfoTexts array holds Polish at index 0 and the text for any other language at index
    /// 1.
    /// </summary>
    public GUIText resPopupInfo;
    public GUIText resPopupStopwatch;
    public string[] resPopupInfoTexts;
    public GUIText exitPopupInfo;
    public string[] exitPopupInfoTexts;
    public GUIText hintPopupInfo;
    public string[] hintPopupInfoTexts;
    /// <summary>
    /// Shows GameConfig.Version as three dotted parts, set in Start.
    /// </summary>
    public GUIText guiVer;

    /// <summary>
    /// A volume under 0.01 counts as silent. When both volumes drop under it with sound on, the
    /// sound switch turns off. Raising either above it with sound off turns sound on.
    /// </summary>
    private readonly float soundsOffValue = 0.01F;

    /// <summary>
    /// Cached SoundSystem.Instance from Start. The volume coroutines and SwitchLanguage call
    /// through it, so they must not run before Start.
    /// </summary>
    private SoundSystem soundSystemScript;

    /// <summary>
    /// Two clones of the chosen slot's location image made by LoadGameEffect.
    /// </summary>
    private GameObject[] effectObj;
    public Material ParticleMat;
    /// <summary>
    /// Easing delegate at index 2 of Animate.FloatDelegates, called as (elapsed, start, delta,
    /// duration).
    /// </summary>
    protected EaseFloat easeFunc = Animate.FloatDelegates[2];

    /// <summary>
    /// Set by a press on the sound switch while sound is on, or by a slider reaching silence.
    /// AnimSoundOnOffButtonOut acts only when it is set and clears it, so one press toggles the
    /// switch once.
    /// </summary>
    private bool allowToSwitchSoundOption = false;
    /// <summary>
    /// -1 until the first sample plays. The sfx slider starts a new sample only when this one is no
    /// longer playing.
    /// </summary>
    private int lastSoundClip = -1;

    public Animation creditsText;
    public Animation2D resumeText;
    /// <summary>
    /// Where the credits text returns when the Credits board is left.
    /// </summary>
    private Vector3 creditsTextStartLPos = new Vector3(102.2917F, -104F, 0.5F);

    /// <summary>
    /// Animation2D of the pressed popup button. TouchUp resets this one even if the finger is
    /// released over the other button.
    /// </summary>
    private Animation2D resPopupBtnAnn;
    /// <summary>
    /// A TouchUp is honoured only after a TouchDown on this popup, so a release that started
    /// elsewhere does nothing.
    /// </summary>
    private bool resBtnTouched = false;
    /// <summary>
    /// Set to 1 just before a revert. It lets the next non-popup SwitchResolution call
    /// Screen.SetResolution once, then resets to 0.
    /// </summary>
    private int lastres = 0;

    private Animation2D exitPopupBtnAnn;
    private bool exitBtnTouched = false;

    private Animation2D hintPopupBtnAnn;
    private bool hintBtnTouched = false;
    
    /// <summary>
    /// Builds both lookup tables here, ahead of Start, and restores a size from PlayerPrefs.
    /// FirstRun 0 reads the Width/Height keys, any other value reads the confirmed WidthC/HeightC
    /// keys. A missing key gives 0x0, which matches no resolution and changes nothing.
    /// </summary>
    private void Awake()
    {
        GatherAvailableResolutions();
        GatherAvailableCameraSpots();
        Application.targetFrameRate = 60;
        
       
        if (PlayerPrefs.GetInt("FirstRun", 0) == 0)
        {
            SwitchResolution(PlayerPrefs.GetInt("Width", 0), PlayerPrefs.GetInt("Height", 0));
        }
        else
        {
            SwitchResolution(PlayerPrefs.GetInt("WidthC", 0), PlayerPrefs.GetInt("HeightC", 0));
        }
        // Reset to 0 each launch. MainButton_TouchDown and the popup's Yes set it to 1, so the
        // next launch restores the confirmed WidthC/HeightC size.
        PlayerPrefs.SetInt("FirstRun", 0);
        
        
    }

    /// <summary>
    /// Order matters here: GameConfig is read before the toggles are forced to match it, and the
    /// popups are collapsed before their buttons are attached. The resolution buttons are first all
    /// put on layer 2 and then moved back only when the display reports that exact size.
    /// </summary>
    private void Start()
    {
        guiVer.text = string.Format("Version {0}.{1}.{2}", GameConfig.Version[0], GameConfig.Version[1], GameConfig.Version[2]);
        AdventureManager.ClearInstance();
        optionsButtonsG = new GameObject[16];
        // Grab Screen Information       
        
        screenResolutions = Screen.resolutions;

        // SetFontSizes runs first but only schedules the sizing, so the fonts follow any
        // resolution Awake just requested.
        CursorUI.Instance.Cursor = CursorType.Normal;
        SetFontSizes();
        GameConfig.ReadOptionValues();
        AdventureManager.Instance.Messages = AdventureManager.Instance.LoadMessages();
        currentLanguage = GameConfig.Language;
        soundSystemScript = SoundSystem.Instance;
        // Both calls move the camera instantly and only the second one, Main, decides where it
        // ends.
        SetCameraPosition(Boards.Continue, true);
        SetCameraPosition(Boards.Main, true);
        // Forced, so it runs with currentBoard already Main and sets the text frames directly
        // without tweens.
        SwitchLanguage(currentLanguage, true);

        
        // force=true sets each check mark scale directly: 1 when on, 0 when off.
        SwitchAlwaysRunFlag(GameConfig.AlwaysRun, true);
        SwitchShowSubtitleFlag(GameConfig.ShowSubtitles, true);
        SwitchShowHintsFlag(GameConfig.HintOn, true);

        // Current and last volumes both start from the saved settings. The forced sound call then
        // starts the sliders toward these values, or toward 0 when sound is off.
        currentMusicVolume = GameConfig.MusicVolume;
        lastMusicVolume = GameConfig.MusicVolume;
        currentSfxVolume = GameConfig.SpeechVolume;
        lastSfxVolume = GameConfig.SpeechVolume;
        SwitchDisableSoundsFlag(GameConfig.SoundOn, true);

        SetResolutionPopup();
        SetExitPopup();
        SetHintPopup();

        AttachMainButtons();
        AttachContinueButtons();
        AttachOptionButtons();
        AttachCreditsButtons();
        AttachResolutionPopupButtons();
        AttachExitPopupButtons();
        AttachHintPopupButtons();
        UpdateAllSlots();

        // Moves every resolution button and its parent to layer 2, Unity's Ignore Raycast layer,
        // so neither is hit by touches or by the layer-20 focus raycast. The next loop restores
        // the supported ones.
        for (ushort index = 0; index < resolutionsDict.Count; index++)
        {
            optionsButtons[index].gameObject.layer = 2;
            optionsButtons[index].gameObject.transform.parent.gameObject.layer = 2;
            optionsButtonsG[index] = optionsButtons[index].gameObject.transform.parent.gameObject;
        }

        // lol counts the resolution buttons that match a reported display mode.
        int lol=0;
        // For each resolution button, scans Screen.resolutions for an exact width and height
        // match. A match puts the button on layer 0 and its parent on layer 20, the layer
        // ResolutionFocusCoroutine casts against, and stops the scan. Each earlier non-match sets
        // ResolutionInactive, and a later match replaces it with ResolutionActive.
        for (ushort index = 0; index < resolutionsDict.Count; index++)
        {
            for (ushort sIndex = 0; sIndex < screenResolutions.Length; sIndex++)
            {
                if (resolutionsDict[(GameResolutions)index].GetWidth == screenResolutions[sIndex].width)
                {
                    if (resolutionsDict[(GameResolutions)index].GetHeight == screenResolutions[sIndex].height)
                    {
                        optionsButtons[index].gameObject.layer = 0;
                        optionsButtons[index].gameObject.transform.parent.gameObject.layer =20;
                        optionsButtons[index].gameObject.renderer.sharedMaterial = ResolutionActive;
                        lol++;
                        break;
                    }
                }
                optionsButtons[index].gameObject.renderer.sharedMaterial = ResolutionInactive;
            }
        }

        // If no listed size is reported, the first button (1024x768) gets the active material and
        // a focusable parent, and 1024x768 is forced without a popup.
        if (lol ==0)
        {
            optionsButtons[0].gameObject.renderer.sharedMaterial = ResolutionActive;
            optionsButtons[0].gameObject.transform.parent.gameObject.layer = 20;
            SwitchResolution(GameResolutions.res1024x768, false, true);
        }
    }
    /// <summary>
    /// Defers the sizing by 0.03 s through Invoke. Callers use it right after Screen.SetResolution,
    /// so Screen.height is read after that call.
    /// </summary>
    private void SetFontSizes()
    {
        this.Invoke("SetFontSizesDelay", 0.03F);
    }
    /// <summary>
    /// Scales fonts against a 768-pixel-high reference. At 1152 pixels high the popup texts get
    /// floor(45 * 1152 / 768) = 67, the hint text 67 - floor(8 * 1.5) = 55, and slot texts floor(20
    /// * 1.5) = 30.
    /// </summary>
    private void SetFontSizesDelay()
    {
        int s = Mathf.FloorToInt(45F * Screen.height / 768F);
        resPopupInfo.fontSize = s;
        resPopupStopwatch.fontSize = s;
        exitPopupInfo.fontSize = s;
        hintPopupInfo.fontSize = s - Mathf.FloorToInt(8F * Screen.height / 768F);
        s = Mathf.FloorToInt(20 * Screen.height / 768F);
        for (int index = 0; index < slots.Length; index++)
        {
            slots[index].uiMessage.fontSize = s;
        }


    }

    /// <summary>
    /// Refreshes each slot label from the stored saves. It runs once, from Start.
    /// </summary>
    private void UpdateAllSlots()
    {
        for (int index = 0; index < slots.Length; index++)
        {
            UpdateSlot(index);
        }
    }

    /// <summary>
    /// Marks a slot empty: LoadSaveGame refuses it, its text becomes message 61 and its location
    /// image goes to frame 0.
    /// </summary>
    private void MakeSlotInvalid(StorageSlot slot)
    {
        slot.Valid = false;
        slot.uiMessage.text = AdventureManager.Instance.Messages.Messages[61];
        slot.locAnn.SetFrame(0);
    }

    /// <summary>
    /// Places the slot's GUIText at the viewport point of its helper object, then fills it from the
    /// save header. An empty slot 0 also sets the Resume label frame and unhooks the Resume button,
    /// so Resume does nothing without a quick save.
    /// </summary>
    private void UpdateSlot(int idx)
    {
        StorageSlot slot = slots[idx];

        Vector3 position = (slots[idx]).GUITextHelper.transform.position;
        position = Camera.mainCamera.WorldToViewportPoint(position);
        (((slots[idx]).uiMessage).transform).position = position;

        if (!AdventureManager.Instance.IsSlotOccupied(idx))
        {
            MakeSlotInvalid(slot);
            if (idx == 0)
            {
                resumeText.SetFrame(currentLanguage == SystemLanguage.Polish ? 0 : 2);
                mainButtons[(int)MainButtons.Resume].TouchDown -= MainButton_TouchDown;
                mainButtons[(int)MainButtons.Resume].TouchUp -= MainButton_TouchUp;
                mainButtons[(int)MainButtons.Resume].FocusOn -= Button_FocusOn;
                mainButtons[(int)MainButtons.Resume].FocusOff -= Button_FocusOff;
            }
            return;
        }
        slot.Valid = true;

        // The save is a Base64 string in PlayerPrefs under the slot's save name. Only the header
        // is read: revision, location and episode as Int32, then the save time as an Int64 Windows
        // file time, in that order.
        byte[] fromData = Convert.FromBase64String(PlayerPrefs.GetString(AdventureManager.Instance.GetSaveGamePathName(idx)));
        using (MemoryStream memStream = new MemoryStream(fromData))
        using (GameBinaryReader reader = new GameBinaryReader(memStream))
        {
            int revision = reader.ReadInt32();
            slot.location = (Location)reader.ReadInt32();
            slot.episode = (Episode)reader.ReadInt32();
            slot.date = reader.ReadInt64();
            reader.Close();
        }
        StringBuilder sb = new StringBuilder();
        // Slot 0 is labelled QUICK SAVE. Other slots show their number and location name, for
        // example "2. " followed by the location message.
        if (idx == 0)
        {
            sb.Append("QUICK SAVE");
        }
        else
        {
            sb.Append(idx);
            sb.Append(". ");
            sb.Append(AdventureManager.Instance.Messages.Messages[NotesUILoadSave.LocationToMessage(slot.location)]);
        }
        sb.Append("\n");
        // Second line is message 62 followed by the episode. The third line turns the UTC file
        // time into local time with the short "g" pattern, date plus hours and minutes.
        sb.AppendFormat("{0}: {1}\n", AdventureManager.Instance.Messages.Messages[62],
            NotesUILoadSave.GetLogicEpisode(slot.episode));
        sb.Append(DateTime.FromFileTimeUtc(slot.date).ToLocalTime().ToString("g"));
        slot.locAnn.SetFrame(NotesUILoadSave.LocationToFrame(slot.location));
        slot.uiMessage.text = sb.ToString();
        
    }

    /// <summary>
    /// Hooks the four events on each main button. DetachMainButtons removes the same handlers.
    /// </summary>
    private void AttachMainButtons()
    {
        for (ushort bIndex = 0; bIndex < mainButtons.Length; bIndex++)
        {
            mainButtons[bIndex].TouchDown += MainButton_TouchDown;
            mainButtons[bIndex].TouchUp += MainButton_TouchUp;
            mainButtons[bIndex].FocusOn += Button_FocusOn;
            mainButtons[bIndex].FocusOff += Button_FocusOff;
        }
    }
    /// <summary>
    /// Shared hover handler for every board. It shows the Item cursor and stops and replays the
    /// focus sound for each newly hovered button.
    /// </summary>
    private void Button_FocusOn(ObserverCollider collider)
    {
        CursorUI.Instance.Cursor = CursorType.Item;
        SoundSystem.Instance.StopEvent(SoundSystemEvents.TasksSpeech.Tasks.snd_focus);
        SoundSystem.Instance.PlayEventOnce(SoundSystemEvents.TasksSpeech.Tasks.snd_focus);

    }
    private void Button_FocusOff(ObserverCollider collider)
    {
        CursorUI.Instance.Cursor = CursorType.Normal;
    }
    private void DetachMainButtons()
    {
        for (ushort bIndex = 0; bIndex < mainButtons.Length; bIndex++)
        {
            mainButtons[bIndex].TouchDown -= MainButton_TouchDown;
            mainButtons[bIndex].TouchUp -= MainButton_TouchUp;
            mainButtons[bIndex].FocusOn -= Button_FocusOn;
            mainButtons[bIndex].FocusOff -= Button_FocusOff;
        }
    }
    /// <summary>
    /// Any main-button press sets FirstRun to 1, so the next launch restores the confirmed
    /// WidthC/HeightC size. The touched collider's index is then cast to MainButtons.
    /// </summary>
    private void MainButton_TouchDown(ObserverTouch touch)
    {
        PlayerPrefs.SetInt("FirstRun", 1);
        for (ushort bIndex = 0; bIndex < mainButtons.Length; bIndex++)
        {
            if (touch.TouchCollider.Equals(mainButtons[bIndex]))
            {
                MainButton_Action(ButtonPhases.TouchDown, (MainButtons)bIndex);
                break;
            }
        }
    }
    private void MainButton_TouchUp(ObserverTouch touch)
    {
        for (ushort bIndex = 0; bIndex < mainButtons.Length; bIndex++)
        {
            if (touch.TouchCollider.Equals(mainButtons[bIndex]))
            {
                MainButton_Action(ButtonPhases.TouchUp, (MainButtons)bIndex);
                break;
            }
        }
    }
    /// <summary>
    /// Ignored unless the Main board is active and no camera move is playing. TouchDown shows the
    /// button's highlight renderer and plays the click; TouchUp hides it and runs the command.
    /// </summary>
    private void MainButton_Action(ButtonPhases buttonPhase, MainButtons mainButton)
    {
        if (this.currentBoard != Boards.Main)
        {
            return;
        }
        if (Animate.Instance.IsPlaying(this.cameraKeyFrame))
        {
            return;
        }

        switch (buttonPhase)
        {
            case ButtonPhases.TouchDown:
                SoundSystem.Instance.PlayEventOnce(SoundSystemEvents.TasksSpeech.Tasks.snd_wybor_ikony_2);
                this.mainButtons[(int)mainButton].renderer.enabled = true;
                break;
            case ButtonPhases.TouchUp:
                // The language buttons keep their renderer as it is, because SwitchLanguage uses
                // it to mark the selected language.
                if (mainButton != MainButtons.EnglishLanguage && mainButton != MainButtons.PolishLanguage)
                {
                    this.mainButtons[(int)mainButton].renderer.enabled = false;
                }
                switch (mainButton)
                {
                    case MainButtons.Continue:
                        this.GoToContinueBoard();
                        break;
                    case MainButtons.Credits:
                        this.GoToCreditsBoard();
                        break;
                    case MainButtons.EnglishLanguage:
                        this.SwitchLanguage(SystemLanguage.English, false);
                        break;
                    case MainButtons.Exit:
                        this.ShowExitPopup();
                        break;
                    // New Game opens the hint question first, and its answer starts the game.
                    case MainButtons.NewGame:
                        this.ShowHintPopup();
                        break;
                    case MainButtons.Options:
                        this.GoToOptionsBoard();
                        break;
                    case MainButtons.PolishLanguage:
                        this.SwitchLanguage(SystemLanguage.Polish, false);
                        break;
                    case MainButtons.Resume:
                        this.ResumeGame();
                        break;
                }
                break;
        }
    }
    /// <summary>
    /// Loads slot 0, the quick save. It can only be reached while slot 0 was occupied at Start,
    /// because UpdateSlot unhooks Resume otherwise.
    /// </summary>
    private void ResumeGame()
    {
        AdventureManager.ClearMelrinoScene = true;
        AdventureManager.Instance.LoadGame(0);
    }
    /// <summary>
    /// Sets the intro movie as the next thing to play, with MovieBackLocation set to loadingScene.
    /// It stores the intro scene name for the current language under GameConfig.LoadScenePrefs and
    /// loads MelrinoScene.
    /// </summary>
    private void StartNewGame()
    {
        AdventureManager.Instance.CurrentLocation = Location.Epizod; // beginning
        AdventureManager.Instance.MovieIndex = Movies.Intro;
        AdventureManager.Instance.MovieBackLocation = Location.loadingScene;
        AdventureManager.ClearMelrinoScene = true;
        PlayerPrefs.SetString(GameConfig.LoadScenePrefs, AdventureManager.GetMovieSceneName(Movies.Intro, GameConfig.Language));
        Application.LoadLevel(GameConfig.MelrinoScene);
    }
    /// <summary>
    /// Asks SwitchBoard for the Main board. It refuses while a camera move plays and when coming
    /// from the resolution popup.
    /// </summary>
    private void GoToMainBoard()
    {
        if (!this.SwitchBoard(Boards.Main))
        {
            return;
        }
    }

    private void AttachContinueButtons()
    {
        for (ushort cIndex = 0; cIndex < continueButtons.Length; cIndex++)
        {
            continueButtons[cIndex].TouchDown += ContinueButton_TouchDown;
            continueButtons[cIndex].TouchUp += ContinueButton_TouchUp;
            continueButtons[cIndex].FocusOn += Button_FocusOn;
            continueButtons[cIndex].FocusOff += Button_FocusOff;
        }
    }
    private void DetachContinueButtons()
    {
        for (ushort cIndex = 0; cIndex < continueButtons.Length; cIndex++)
        {
            continueButtons[cIndex].TouchDown -= ContinueButton_TouchDown;
            continueButtons[cIndex].TouchUp -= ContinueButton_TouchUp;
            continueButtons[cIndex].FocusOn -= Button_FocusOn;
            continueButtons[cIndex].FocusOff -= Button_FocusOff;
        }
    }
    private void ContinueButton_TouchDown(ObserverTouch touch)
    {
        for (ushort cIndex = 0; cIndex < continueButtons.Length; cIndex++)
        {
            if (touch.TouchCollider.Equals(continueButtons[cIndex]))
            {
                ContinueButton_Action(ButtonPhases.TouchDown, (ContinueButtons)cIndex);
                break;
            }
        }
    }
    private void ContinueButton_TouchUp(ObserverTouch touch)
    {
        for (ushort cIndex = 0; cIndex < continueButtons.Length; cIndex++)
        {
            if (touch.TouchCollider.Equals(continueButtons[cIndex]))
            {
                ContinueButton_Action(ButtonPhases.TouchUp, (ContinueButtons)cIndex);
                break;
            }
        }
    }
    /// <summary>
    /// Only Back gives press feedback. The save buttons act on TouchUp alone.
    /// </summary>
    private void ContinueButton_Action(ButtonPhases buttonPhase, ContinueButtons continuebutton)
    {
        if (this.currentBoard != Boards.Continue)
        {
            return;
        }
        if (Animate.Instance.IsPlaying(this.cameraKeyFrame))
        {
            return;
        }

        switch (buttonPhase)
        {
            case ButtonPhases.TouchDown:
                if (continuebutton == ContinueButtons.Back)
                {
                    SoundSystem.Instance.PlayEventOnce(SoundSystemEvents.TasksSpeech.Tasks.snd_wybor_ikony_2);
                    this.continueButtons[(int)ContinueButtons.Back].renderer.enabled = true;
                }
                break;
            case ButtonPhases.TouchUp:
                switch (continuebutton)
                {
                    case ContinueButtons.Back:
                        this.continueButtons[(int)ContinueButtons.Back].renderer.enabled = false;
                        this.GoToMainBoard();
                        break;
                    case ContinueButtons.Save1:
                    case ContinueButtons.Save2:
                    case ContinueButtons.Save3:
                    case ContinueButtons.Save4:
                    case ContinueButtons.Save5:
                    case ContinueButtons.Save6:
                        // Save1 to Save6 map to slot indices 0 to 5, so Save1 loads the quick save,
                        // the slot that Resume loads too.
                        LoadSaveGame((((int)continuebutton) - (int)ContinueButtons.Save1));
                        break;
                }
                break;
        }
    }
    /// <summary>
    /// Empty slots are ignored. The load effect is started by name, after the continue buttons are
    /// detached.
    /// </summary>
    private void LoadSaveGame(int slot)
    {
        if (!slots[slot].Valid)
            return;
        DetachContinueButtons(); // disable clicking save later
        StartCoroutine("LoadGameEffect", slot);
    }
    /// <summary>
    /// Waits a frame, plays the load sound, and places two clones of the slot's location image 0.5
    /// in front of it, shifted 0.2 right and 0.2 down. Over one second, with the cursor locked, it
    /// eases the _TintColor alpha of ParticleMat from 0 toward 0.25, then unlocks the cursor and
    /// loads the slot.
    /// </summary>
    private IEnumerator LoadGameEffect(int slotIdx)
    {
        yield return 0;

        StorageSlot slot = slots[slotIdx];
        effectObj = new GameObject[2];
        SoundSystem.Instance.PlayEventOnce(SoundSystemEvents.TasksSpeech.Tasks.snd_load);

        GameObject go = Instantiate(slot.locAnn.gameObject, slot.locAnn.transform.position,
            slot.locAnn.transform.rotation) as GameObject;
        effectObj[0] = go;
        go.transform.parent = slot.locAnn.gameObject.transform.parent;
        Vector3 pos = go.transform.localPosition;
        pos.z -= 0.5F;
        pos.x += 0.2F;
        go.transform.localPosition = pos;
        // sharedMaterial points both clones at ParticleMat itself, so each tint change below
        // affects both clones and any other object using that material.
        go.renderer.sharedMaterial = ParticleMat;
        go = Instantiate(slot.locAnn.gameObject, slot.locAnn.transform.position,
            slot.locAnn.transform.rotation) as GameObject;
        effectObj[1] = go;
        go.transform.parent = slot.locAnn.gameObject.transform.parent;
        pos = go.transform.localPosition;
        pos.z -= 0.5F;
        pos.y -= 0.2F;
        go.transform.localPosition = pos;
        go.renderer.sharedMaterial = ParticleMat;
        float elapsed = 0;
        float startAlpha = 0.0f;
        float deltaAlpha = 0.25f;
        float duration = 1;
        Color curColor = new Color(1f, 1f, 1f, startAlpha);
        CursorUI.Instance.Locked = true;
        ParticleMat.SetColor("_TintColor", curColor);
        while (elapsed < duration)
        {
            yield return 0;
            elapsed += Time.deltaTime;
            curColor.a = easeFunc(elapsed, startAlpha, deltaAlpha, duration);
            ParticleMat.SetColor("_TintColor", curColor);
        }
        // One more evaluation after the loop, with elapsed at or past the one-second duration,
        // sets the alpha the ease gives for the end time.
        curColor.a = easeFunc(elapsed, startAlpha, deltaAlpha, duration);
        ParticleMat.SetColor("_TintColor", curColor);
        CursorUI.Instance.Locked = false;
        AdventureManager.Instance.LoadGame(slotIdx);
    }
    private void GoToContinueBoard()
    {
        if (!this.SwitchBoard(Boards.Continue))
        {
            return;
        }
    }

    /// <summary>
    /// Hooks the four events on each options button, including the sixteen resolution buttons.
    /// DetachOptionButtons removes them.
    /// </summary>
    private void AttachOptionButtons()
    {
        for (ushort oIndex = 0; oIndex < optionsButtons.Length; oIndex++)
        {
            optionsButtons[oIndex].TouchDown += OptionsButton_TouchDown;
            optionsButtons[oIndex].TouchUp += OptionsButton_TouchUp;
            optionsButtons[oIndex].FocusOn += Button_FocusOn;
            optionsButtons[oIndex].FocusOff += Button_FocusOff;
        }
    }
    private void DetachOptionButtons()
    {
        for (ushort oIndex = 0; oIndex < optionsButtons.Length; oIndex++)
        {
            optionsButtons[oIndex].TouchDown -= OptionsButton_TouchDown;
            optionsButtons[oIndex].TouchUp -= OptionsButton_TouchUp;
            optionsButtons[oIndex].FocusOn -= Button_FocusOn;
            optionsButtons[oIndex].FocusOff -= Button_FocusOff;
        }
    }
    private void OptionsButton_TouchDown(ObserverTouch touch)
    {
        for (ushort roIndex = 0; roIndex < optionsButtons.Length; roIndex++)
        {
            if (touch.TouchCollider.Equals(optionsButtons[roIndex]))
            {
                OptionButton_Action(ButtonPhases.TouchDown, (OptionsButtons)roIndex);
                break;
            }
        }
    }
    private void OptionsButton_TouchUp(ObserverTouch touch)
    {
        for (ushort erIndex = 0; erIndex < optionsButtons.Length; erIndex++)
        {            
            if (touch.TouchCollider.Equals(optionsButtons[erIndex]))
            {
                OptionButton_Action(ButtonPhases.TouchUp, (OptionsButtons)erIndex);
                break;
            }
        }
    }
    /// <summary>
    /// Ignored off the Options board or during a camera move. On TouchDown the check boxes may
    /// shrink their mark, the sound switch may turn on, and the sliders start a drag coroutine that
    /// runs until TouchUp clears its flag. On TouchUp the check boxes flip, the switch may turn off
    /// and the drags end.
    /// </summary>
    private void OptionButton_Action(ButtonPhases buttonPhase, OptionsButtons optionsButton)
    {
        if (this.currentBoard != Boards.Options)
        {
            return;
        }
        if (Animate.Instance.IsPlaying(this.cameraKeyFrame))
        {
            return;
        }

        switch (buttonPhase)
        {
            case ButtonPhases.TouchDown:
                 SoundSystem.Instance.PlayEventOnce(SoundSystemEvents.TasksSpeech.Tasks.snd_wybor_ikony_2);
                switch (optionsButton)
                {
                    case OptionsButtons.AlwaysRun:
                        this.AnimButtonIn(OptionsButtons.AlwaysRun);
                        break;
                    case OptionsButtons.ShowHints:
                        this.AnimButtonIn(OptionsButtons.ShowHints);
                        break;
                    case OptionsButtons.ShowSubtitles:
                        this.AnimButtonIn(OptionsButtons.ShowSubtitles);
                        break;
                    case OptionsButtons.Back:
                        this.optionsButtons[(int)OptionsButtons.Back].renderer.enabled = true;
                        break;
                    case OptionsButtons.SoundsOnOff:
                        this.AnimSoundOnOffButtonIn();
                        break;
                    // The drag coroutine loops while changeMVol is true, so the flag must be set
                    // before it starts; TouchUp clears it to end the drag.
                    case OptionsButtons.MusicVolume:
                        this.changeMVol = true;
                        this.StartCoroutine(this.MusicVolumeCoroutine());
                        break;
                    case OptionsButtons.SfxSpeechVolume:
                        this.changeSSVol = true;
                        this.StartCoroutine(this.SfxSpeechVolumeCoroutine());
                        break;
                    // Each resolution button maps to the GameResolutions member of the same
                    // ordinal and requests the change through the confirmation popup.
                    case OptionsButtons.Resolution1:
                        this.SwitchResolution(GameResolutions.res1024x768, true, false);
                        break;
                    case OptionsButtons.Resolution2:
                        this.SwitchResolution(GameResolutions.res1152x864, true, false);
                        break;
                    case OptionsButtons.Resolution3:
                        this.SwitchResolution(GameResolutions.res1024x600, true, false);
                        break;
                    case OptionsButtons.Resolution4:
                        this.SwitchResolution(GameResolutions.res1280x720, true, false);
                        break;
                    case OptionsButtons.Resolution5:
                        this.SwitchResolution(GameResolutions.res1280x768, true, false);
                        break;
                    case OptionsButtons.Resolution6:
                        this.SwitchResolution(GameResolutions.res1280x800, true, false);
                        break;
                    case OptionsButtons.Resolution7:
                        this.SwitchResolution(GameResolutions.res1280x854, true, false);
                        break;
                    case OptionsButtons.Resolution8:
                        this.SwitchResolution(GameResolutions.res1280x960, true, false);
                        break;
                    case OptionsButtons.Resolution9:
                        this.SwitchResolution(GameResolutions.res1280x1024, true, false);
                        break;
                    case OptionsButtons.Resolution10:
                        this.SwitchResolution(GameResolutions.res1366x768, true, false);
                        break;
                    case OptionsButtons.Resolution11:
                        this.SwitchResolution(GameResolutions.res1440x900, true, false);
                        break;
                    case OptionsButtons.Resolution12:
                        this.SwitchResolution(GameResolutions.res1600x900, true, false);
                        break;
                    case OptionsButtons.Resolution13:
                        this.SwitchResolution(GameResolutions.res1600x1200, true, false);
                        break;
                    case OptionsButtons.Resolution14:
                        this.SwitchResolution(GameResolutions.res1680x1050, true, false);
                        break;
                    case OptionsButtons.Resolution15:
                        this.SwitchResolution(GameResolutions.res1920x1080, true, false);
                        break;
                    case OptionsButtons.Resolution16:
                        this.SwitchResolution(GameResolutions.res1920x1200, true, false);
                        break;
                }
                break;
            case ButtonPhases.TouchUp:
                switch (optionsButton)
                {
                    case OptionsButtons.AlwaysRun:
                        this.AnimButtonOut(OptionsButtons.AlwaysRun);
                        break;
                    case OptionsButtons.ShowHints:
                        this.AnimButtonOut(OptionsButtons.ShowHints);
                        break;
                    case OptionsButtons.ShowSubtitles:
                        this.AnimButtonOut(OptionsButtons.ShowSubtitles);
                        break;
                    case OptionsButtons.Back:
                        this.optionsButtons[(int)OptionsButtons.Back].renderer.enabled = false;
                        this.GoToMainBoard();
                        break;
                    case OptionsButtons.SoundsOnOff:
                        this.AnimSoundOnOffButtonOut();
                        break;
                    case OptionsButtons.MusicVolume:
                        this.changeMVol = false;
                        break;
                    case OptionsButtons.SfxSpeechVolume:
                        this.changeSSVol = false;
                        break;
                }
                break;
        }
    }
    /// <summary>
    /// Also starts the hover scaling, which stops by itself when currentBoard leaves Options.
    /// </summary>
    private void GoToOptionsBoard()
    {
        if (!this.SwitchBoard(Boards.Options))
        {
            return;
        }
        this.StartCoroutine(this.ResolutionFocusCoroutine());
    }
    /// <summary>
    /// Non-forced calls work only on the Options board and only when the value changes, otherwise
    /// they return false; the check mark is left to the tweens in AnimButtonIn/Out. Forced calls,
    /// from Start, set the mark scale directly to 0 or 1. Both paths write the value to
    /// GameConfig.AlwaysRun.
    /// </summary>
    private bool SwitchAlwaysRunFlag(bool flag, bool force)
    {

        if (!force)
        {
            if (this.currentBoard != Boards.Options)
            {
                return false;
            }
            else if (this.alwaysRunFlag == flag)
            {
                return false;
            }
            else
            {
                this.alwaysRunFlag = flag;
            }
        }
        else
        {
            if (force)
            {
                if (!flag)
                {
                    this.optionsButtons[(int)OptionsButtons.AlwaysRun].transform.GetChild(0).localScale = new Vector3(0F, 0F, 1F);
                }
                else
                {
                    if (flag)
                    {
                        this.optionsButtons[(int)OptionsButtons.AlwaysRun].transform.GetChild(0).localScale = Vector3.one;
                    }
                }
            }
            this.alwaysRunFlag = flag;
        }
        GameConfig.AlwaysRun = flag;
        return true;
    }
    /// <summary>
    /// Same rules as SwitchAlwaysRunFlag, for subtitles. The result goes to
    /// GameConfig.ShowSubtitles.
    /// </summary>
    private bool SwitchShowSubtitleFlag(bool flag, bool force)
    {
        if (!force)
        {
            if (this.currentBoard != Boards.Options)
            {
                return false;
            }
            else if (this.showSubtitleFlag == flag)
            {
                return false;
            }
            else
            {
                this.showSubtitleFlag = flag;
            }
        }
        else
        {
            if (force)
            {
                if (!flag)
                {
                    this.optionsButtons[(int)OptionsButtons.ShowSubtitles].transform.GetChild(0).localScale = new Vector3(0F, 0F, 1F);
                }
                else
                {
                    if (flag)
                    {
                        this.optionsButtons[(int)OptionsButtons.ShowSubtitles].transform.GetChild(0).localScale = Vector3.one;
                    }
                }
            }
            this.showSubtitleFlag = flag;
        }
        GameConfig.ShowSubtitles = this.showSubtitleFlag;
        return true;
    }
    /// <summary>
    /// Same rules as SwitchAlwaysRunFlag, for hints. The result goes to GameConfig.HintOn.
    /// </summary>
    private bool SwitchShowHintsFlag(bool flag, bool force)
    {
        if (!force)
        {
            if (this.currentBoard != Boards.Options)
            {
                return false;
            }
            else if (this.showHintsFlag == flag)
            {
                return false;
            }
            else
            {
                this.showHintsFlag = flag;
            }
        }
        else
        {
            if (force)
            {
                if (!flag)
                {
                    this.optionsButtons[(int)OptionsButtons.ShowHints].transform.GetChild(0).localScale = new Vector3(0F, 0F, 1F);
                }
                else
                {
                    if (flag)
                    {
                        this.optionsButtons[(int)OptionsButtons.ShowHints].transform.GetChild(0).localScale = Vector3.one;
                    }
                }
            }
            this.showHintsFlag = flag;
        }
        GameConfig.HintOn = this.showHintsFlag;
        return true;
    }
    /// <summary>
    /// On press, shrinks the check mark (child 0) to zero only when that option is on. Pressing an
    /// option that is off leaves the mark alone, and AnimButtonOut grows it on release.
    /// </summary>
    private void AnimButtonIn(OptionsButtons optionButton)
    {
        if (this.currentBoard != Boards.Options)
        {
            return;
        }

        switch (optionButton)
        {
            case OptionsButtons.AlwaysRun:
                if (!this.alwaysRunFlag)
                {
                    return;
                }
                break;
            case OptionsButtons.ShowHints:
                if (!this.showHintsFlag)
                {
                    return;
                }
                break;
            case OptionsButtons.ShowSubtitles:
                if (!this.showSubtitleFlag)
                {
                    return;
                }
                break;
            default:
                return;
        }

        this.checkInKeyFrame = new Animate.SequenceKeyFrame(200,
            new Animate.SimultaneousKeyFrame(201,
                new Animate.ScaleToLocalX(202, optionsButtons[(int)optionButton].transform.GetChild(0), 0F, alwaysRunInDuration, alwaysRunInEase),
                new Animate.ScaleToLocalY(203, optionsButtons[(int)optionButton].transform.GetChild(0), 0F, alwaysRunInDuration, alwaysRunInEase)));
        Animate.Instance.StartKeyFrame(checkInKeyFrame);
    }
    /// <summary>
    /// Flips the option on release. Turning off returns early because AnimButtonIn already shrank
    /// the mark; turning on grows it back to scale 1.
    /// </summary>
    private void AnimButtonOut(OptionsButtons optionButton)
    {
        if (this.currentBoard != Boards.Options)
        {
            return;
        }

        switch (optionButton)
        {
            case OptionsButtons.AlwaysRun:
                if (this.alwaysRunFlag)
                {
                    this.SwitchAlwaysRunFlag(false, false);
                    return;
                }
                else
                {
                    this.SwitchAlwaysRunFlag(true, false);
                }
                break;
            case OptionsButtons.ShowHints:
                if (this.showHintsFlag)
                {
                    this.SwitchShowHintsFlag(false, false);
                    return;
                }
                else
                {
                    this.SwitchShowHintsFlag(true, false);
                }
                break;
            case OptionsButtons.ShowSubtitles:
                if (this.showSubtitleFlag)
                {
                    this.SwitchShowSubtitleFlag(false, false);
                    return;
                }
                else
                {
                    this.SwitchShowSubtitleFlag(true, false);
                }
                break;
            default:
                return;
        }

        this.checkOutKeyFrame = new Animate.SequenceKeyFrame(210,
            new Animate.SimultaneousKeyFrame(211,
                new Animate.ScaleToLocalX(212, optionsButtons[(int)optionButton].transform.GetChild(0), 1F, soundOnOffOutDuration, soundOnOffOutEase),
                new Animate.ScaleToLocalY(213, optionsButtons[(int)optionButton].transform.GetChild(0), 1F, soundOnOffOutDuration, soundOnOffOutEase)));
        Animate.Instance.StartKeyFrame(checkOutKeyFrame);
    }

    /// <summary>
    /// true turns sound on, false turns it off. A non-forced change needs the Options board and a
    /// real change: off starts both target-volume coroutines toward 0, on toward lastMusicVolume
    /// and lastSfxVolume. A forced call, from Start, also sets the switch mark, which shows at
    /// scale 1 while sound is off.
    /// </summary>
    private bool SwitchDisableSoundsFlag(bool flag, bool force)
    {
        if (!force)
        {
            if (this.currentBoard != Boards.Options)
            {
                return false;
            }
            else if (this.disableSoundsFlag == flag)
            {
                return false;
            }
            else
            {
                this.disableSoundsFlag = flag;
                if (!flag)
                {
                    // The target-volume coroutines end when a drag starts or when
                    // disableSoundsFlag differs from its value when they began, so a later toggle
                    // stops an earlier fade.
                    this.StartCoroutine(this.MusicVolumeCoroutine(0F));
                    this.StartCoroutine(this.SfxSpeechVolumeCoroutine(0F));
                }
                else
                {
                    if (flag)
                    {
                        this.StartCoroutine(this.MusicVolumeCoroutine(this.lastMusicVolume));
                        this.StartCoroutine(this.SfxSpeechVolumeCoroutine(this.lastSfxVolume));
                    }
                }
            }
        }
        else
        {
            if (force)
            {
                if (!flag)
                {
                    this.optionsButtons[(int)OptionsButtons.SoundsOnOff].transform.GetChild(0).localScale = Vector3.one;
                    this.StartCoroutine(this.MusicVolumeCoroutine(0F));
                    this.StartCoroutine(this.SfxSpeechVolumeCoroutine(0F));
                }
                else
                {
                    if (flag)
                    {
                        this.optionsButtons[(int)OptionsButtons.SoundsOnOff].transform.GetChild(0).localScale = new Vector3(0F, 0F, 1F);
                        this.StartCoroutine(this.MusicVolumeCoroutine(this.currentMusicVolume));
                        this.StartCoroutine(this.SfxSpeechVolumeCoroutine(this.currentSfxVolume));
                    }
                }
                this.disableSoundsFlag = flag;
            }
        }
        return true;
    }
    /// <summary>
    /// Press on the sound switch. If sound is off it turns sound on and shrinks the mark. If sound
    /// is on it only arms allowToSwitchSoundOption, and the release turns sound off.
    /// </summary>
    private void AnimSoundOnOffButtonIn()
    {
        if (this.currentBoard != Boards.Options)
        {
            return;
        }

        // With both remembered volumes near zero the press returns here, before either path, so
        // the switch does not react in either direction.
        if (Mathf.Approximately(this.lastMusicVolume, 0F) && Mathf.Approximately(this.lastSfxVolume, 0F))
        {
            return;
        }

        if (this.disableSoundsFlag)
        {
            this.allowToSwitchSoundOption = true;
            return;
        }

        if (!this.SwitchDisableSoundsFlag(true, false))
        {
            return;
        }

        this.soundOnOffKeyFrame = new Animate.SequenceKeyFrame(220,
            new Animate.SimultaneousKeyFrame(221,
                new Animate.ScaleToLocalX(222, optionsButtons[(int)OptionsButtons.SoundsOnOff].transform.GetChild(0), 0F, soundOnOffInDuration, soundOnOffInEase),
                new Animate.ScaleToLocalY(223, optionsButtons[(int)OptionsButtons.SoundsOnOff].transform.GetChild(0), 0F, soundOnOffInDuration, soundOnOffInEase)));
        Animate.Instance.StartKeyFrame(soundOnOffKeyFrame);
    }
    /// <summary>
    /// Release on the sound switch. It turns sound off and grows the mark, but only when a press or
    /// a slider reaching silence armed it.
    /// </summary>
    private void AnimSoundOnOffButtonOut()
    {
        if (this.currentBoard != Boards.Options)
        {
            return;
        }

        if (!this.allowToSwitchSoundOption)
        {
            return;
        }

        this.allowToSwitchSoundOption = false;

        if (!this.SwitchDisableSoundsFlag(false, false))
        {
            return;
        }

        this.soundOnOffKeyFrame = new Animate.SequenceKeyFrame(220,
            new Animate.SimultaneousKeyFrame(221,
                new Animate.ScaleToLocalX(222, optionsButtons[(int)OptionsButtons.SoundsOnOff].transform.GetChild(0), 1F, soundOnOffOutDuration, soundOnOffOutEase),
                new Animate.ScaleToLocalY(223, optionsButtons[(int)OptionsButtons.SoundsOnOff].transform.GetChild(0), 1F, soundOnOffOutDuration, soundOnOffOutEase)));
        Animate.Instance.StartKeyFrame(soundOnOffKeyFrame);
    }
    /// <summary>
    /// Runs from a TouchDown on the music slider until TouchUp clears changeMVol. Each frame the
    /// volume comes from the pointer's eased position, not the raw cursor: pointer x -4.6 gives 0,
    /// 0 gives 4.6 / 9.16 ≈ 0.50, and 4.56 gives 1. The knob turns in proportion, and the value
    /// goes straight to GameConfig and the sound system.
    /// </summary>
    private IEnumerator MusicVolumeCoroutine()
    {
        if (this.currentBoard != Boards.Options)
        {
            yield break;
        }
        else if (this.mVolPointer == null)
        {
            // The pointer is found on first use. Its starting local position supplies the y and z
            // kept for all later moves.
            this.mVolPointer = this.optionsButtons[(int)OptionsButtons.MusicVolume].transform.GetChild(0);
            this.mVolPointerLPos = this.mVolPointer.localPosition;
        }

        // Touching the music slider with sound off turns sound on first. lastSfxVolume is set to
        // the current sfx level so the restore leaves the other slider where it is.
        if (!this.disableSoundsFlag)
        {
            this.lastSfxVolume = this.currentSfxVolume;
            this.AnimSoundOnOffButtonIn();
        }

        while (this.changeMVol)
        {
            Vector3 mDragPos = this.menuCamera.ScreenToWorldPoint(Input.mousePosition);
            this.mVolPointerLPos.x = mDragPos.x;
            this.mVolPointerLPos.x -= this.mVolPointerPosClamp.GetCenter;
            this.mVolPointerLPos.x = Mathf.Clamp(this.mVolPointerLPos.x, this.mVolPointerPosClamp.GetMin, this.mVolPointerPosClamp.GetMax);
            this.mVolPointer.localPosition = Vector3.Lerp(this.mVolPointer.localPosition, this.mVolPointerLPos, Time.deltaTime * this.volumeLerpSpeed);
            this.currentMusicVolume = (this.mVolPointer.localPosition.x - this.mVolPointerPosClamp.GetMin) / this.mVolPointerPosClamp.GetRange;
            this.lastMusicVolume = this.currentMusicVolume;
            this.mVolLRot.z = this.mVolRotClamp.GetMin + this.mVolRotClamp.GetRange * this.currentMusicVolume;
            this.optionsButtons[(int)OptionsButtons.MusicVolume].transform.localEulerAngles = this.mVolLRot;
			
			GameConfig.MusicVolume = currentMusicVolume;
			soundSystemScript.SetMusicVolume(currentMusicVolume);

            
            // With sound off, dragging music to 0.01 or above turns sound back on. With sound on,
            // both volumes under 0.01 turn it off and set GameConfig.SoundOn false.
            if (!this.disableSoundsFlag)
            {
                if (this.currentMusicVolume >= this.soundsOffValue)
                {
                    GameConfig.SoundOn = true;
                    this.lastSfxVolume = this.currentSfxVolume;
                    this.AnimSoundOnOffButtonIn();
                }
            }
            else
            {
                if (this.disableSoundsFlag)
                {
                    if (this.currentMusicVolume < this.soundsOffValue && this.currentSfxVolume < this.soundsOffValue)
                    {
                        GameConfig.SoundOn = false;
                        this.allowToSwitchSoundOption = true;
                        this.AnimSoundOnOffButtonOut();
                    }
                }
            }
            
            yield return 0;
        }
    }
    /// <summary>
    /// Eases the music volume toward a target and places pointer and knob from the volume, the
    /// reverse of the drag mapping: pointer x = min + range * volume, so 0.5 gives -4.6 + 4.58 =
    /// -0.02. It ends when the value is approximately the target.
    /// </summary>
    private IEnumerator MusicVolumeCoroutine(float musicVolume)
    {
        if (this.mVolPointer == null)
        {
            this.mVolPointer = this.optionsButtons[(int)OptionsButtons.MusicVolume].transform.GetChild(0);
            this.mVolPointerLPos = this.mVolPointer.localPosition;
        }
        bool soundsFlag = this.disableSoundsFlag;
        while (!this.changeMVol && soundsFlag == this.disableSoundsFlag)
        {
            this.currentMusicVolume = Mathf.Lerp(this.currentMusicVolume, musicVolume, Time.deltaTime * this.volumeLerpSpeed);
            this.mVolPointerLPos.x = this.mVolPointerPosClamp.GetMin + this.mVolPointerPosClamp.GetRange * this.currentMusicVolume;
            this.mVolPointer.localPosition = this.mVolPointerLPos;
            this.mVolLRot.z = this.mVolRotClamp.GetMin + this.mVolRotClamp.GetRange * this.currentMusicVolume;
            this.optionsButtons[(int)OptionsButtons.MusicVolume].transform.localEulerAngles = this.mVolLRot;
			GameConfig.MusicVolume = currentMusicVolume;
			soundSystemScript.SetMusicVolume(currentMusicVolume);
            if (Mathf.Approximately(this.currentMusicVolume, musicVolume))
            {
                yield break;
            }
            yield return 0;
        }
    }
    /// <summary>
    /// Same as the music drag, without the initial switch-on step. It also plays one of eight
    /// speech samples, from kr_dod63a to kr_dod63a + 7, whenever the previous one has finished.
    /// </summary>
    private IEnumerator SfxSpeechVolumeCoroutine()
    {
        if (this.currentBoard != Boards.Options)
        {
            yield break;
        }
        else if (this.sSVolPointer == null)
        {
            this.sSVolPointer = this.optionsButtons[(int)OptionsButtons.SfxSpeechVolume].transform.GetChild(0);
            this.sSVolPointerLPos = this.sSVolPointer.localPosition;
        }

        while (this.changeSSVol)
        {
            Vector3 mDragPos = this.menuCamera.ScreenToWorldPoint(Input.mousePosition);
            this.sSVolPointerLPos.x = mDragPos.x;
            this.sSVolPointerLPos.x -= this.sSVolPointerPosClamp.GetCenter;
            this.sSVolPointerLPos.x = Mathf.Clamp(this.sSVolPointerLPos.x, this.sSVolPointerPosClamp.GetMin, this.sSVolPointerPosClamp.GetMax);
            this.sSVolPointer.localPosition = Vector3.Lerp(this.sSVolPointer.localPosition, this.sSVolPointerLPos, Time.deltaTime * this.volumeLerpSpeed);
            this.currentSfxVolume = (this.sSVolPointer.localPosition.x - this.sSVolPointerPosClamp.GetMin) / this.sSVolPointerPosClamp.GetRange;
            this.lastSfxVolume = this.currentSfxVolume;
            this.sSVolLRot.z = this.sSVolRotClamp.GetMin + this.sSVolRotClamp.GetRange * this.currentSfxVolume;
            this.optionsButtons[(int)OptionsButtons.SfxSpeechVolume].transform.localEulerAngles = this.sSVolLRot;

            GameConfig.SpeechVolume = currentSfxVolume;
            soundSystemScript.SetVolume(currentSfxVolume);
            if (!soundSystemScript.IsPlaying(lastSoundClip))
            {
                lastSoundClip = SoundSystemEvents.TasksSpeech.Tasks.kr_dod63a + UnityEngine.Random.Range(0, 8);
                soundSystemScript.PlayEventOnce(lastSoundClip);
            }
            if (!this.disableSoundsFlag)
            {
                if (this.currentSfxVolume >= this.soundsOffValue)
                {
                    GameConfig.SoundOn = true;
                    this.lastMusicVolume = this.currentMusicVolume;
                    this.AnimSoundOnOffButtonIn();
                }
            }
            else
            {
                if (this.disableSoundsFlag)
                {
                    if (this.currentMusicVolume < this.soundsOffValue && this.currentSfxVolume < this.soundsOffValue)
                    {
                        GameConfig.SoundOn = false;
                        this.allowToSwitchSoundOption = true;
                        this.AnimSoundOnOffButtonOut();
                    }
                }
            }
            yield return 0;
        }
    }
    /// <summary>
    /// Same as the music target coroutine, for the sfx and speech volume. The parameter is the
    /// target level.
    /// </summary>
    private IEnumerator SfxSpeechVolumeCoroutine(float musicVolume)
    {
        if (this.sSVolPointer == null)
        {
            this.sSVolPointer = this.optionsButtons[(int)OptionsButtons.SfxSpeechVolume].transform.GetChild(0);
            this.sSVolPointerLPos = this.sSVolPointer.localPosition;
        }
        bool soundsFlag = this.disableSoundsFlag;
        while (!this.changeSSVol && soundsFlag == this.disableSoundsFlag)
        {
            this.currentSfxVolume = Mathf.Lerp(this.currentSfxVolume, musicVolume, Time.deltaTime * this.volumeLerpSpeed);
            this.sSVolPointerLPos.x = this.sSVolPointerPosClamp.GetMin + this.sSVolPointerPosClamp.GetRange * this.currentSfxVolume;
            this.sSVolPointer.localPosition = this.sSVolPointerLPos;
            this.sSVolLRot.z = this.sSVolRotClamp.GetMin + this.sSVolRotClamp.GetRange * this.currentSfxVolume;
            this.optionsButtons[(int)OptionsButtons.SfxSpeechVolume].transform.localEulerAngles = this.sSVolLRot;
			GameConfig.SpeechVolume = currentSfxVolume;
			soundSystemScript.SetVolume(currentSfxVolume);
            if (Mathf.Approximately(this.currentSfxVolume, musicVolume))
            {
                yield break;
            }
            yield return 0;
        }
    }

    /// <summary>
    /// While Options is active, each frame casts a ray forward from the cursor's world point, 100
    /// units long, against layer 20 only, where Start put the parents of supported resolution
    /// buttons. Element 0 of the hits becomes the focused parent. Each resolution button eases
    /// toward scale 1.25 if its parent is focused and back to 1 otherwise.
    /// </summary>
    private IEnumerator ResolutionFocusCoroutine()
    {
        while (this.currentBoard == Boards.Options)
        {
            this.cursorPos = this.menuCamera.ScreenToWorldPoint(Input.mousePosition);
            this.resRay = new Ray(this.cursorPos, Vector3.forward);
            this.resRaycastHit = Physics.RaycastAll(this.resRay, 100F, 1 << 20);
            if (this.resRaycastHit.Length > 0)
            {
                if (!this.resRaycastHit[0].collider.transform.Equals(this.focusResBtnParent))
                {
                    this.focusResBtnParent = this.resRaycastHit[0].collider.transform;
                }
            }
            else
            {
                this.focusResBtnParent = null;
            }

            for (ushort i = 0; i <= (ushort)OptionsButtons.Resolution16; i++)
            {
                if (this.optionsButtons[i].transform.parent.Equals(this.focusResBtnParent))
                {
                    this.optionsButtons[i].transform.localScale = Vector3.Lerp(this.optionsButtons[i].transform.localScale, this.reslScaleOut, Time.deltaTime * this.focusLerpSpeed);
                }
                else
                {
                    this.optionsButtons[i].transform.localScale = Vector3.Lerp(this.optionsButtons[i].transform.localScale, this.reslScaleIn, Time.deltaTime * this.focusLerpSpeed);
                }
            }

            yield return 0;
        }
    }
    /// <summary>
    /// Applies the size again after 0.01 s with the given fullscreen flag. SwitchResolution sets
    /// the size windowed first and then fullscreen through this.
    /// </summary>
    private IEnumerator resolutionDelay(int w,int h,bool bo)
    {
        yield return new WaitForSeconds(0.01f);
        Screen.SetResolution(w, h, bo);
    }
    /// <summary>
    /// Without force, choosing the current resolution returns false. With displayPopup the size
    /// changes only if the popup opens. In that case lastResolution keeps the old size for a revert
    /// and FirstRun stays 0 until the popup's Yes. Without the popup the size is recorded, and the
    /// screen is resized only when the non-popup check below and lastres both allow it.
    /// </summary>
    private bool SwitchResolution(GameResolutions resolution, bool displayPopup, bool force)
    {
        if (!force && this.currentResolution == resolution)
        {
            Debug.Log("k");
            return false;
        }

        if (displayPopup)
        {
            if (ShowResolutionPopup())
            {
                PlayerPrefs.SetInt("FirstRun", 0);
                lastResolution = currentResolution;
                this.currentResolution = resolution;
                Screen.SetResolution((int)this.resolutionsDict[this.currentResolution].GetWidth, (int)this.resolutionsDict[this.currentResolution].GetHeight, false);
                StartCoroutine(resolutionDelay((int)this.resolutionsDict[this.currentResolution].GetWidth, (int)this.resolutionsDict[this.currentResolution].GetHeight, true));
                SetFontSizes();
            }
        }
        else
        {
            // Only runs the rollback branch when the saved confirmed width or height differs
            // from the current screen size. If both match, the resolution is recorded
            // without touching the screen.
            if (PlayerPrefs.GetInt("WidthC") != Screen.width || PlayerPrefs.GetInt("HeightC") != Screen.height)
            {
                // Resizes only on a revert, flagged by lastres. Startup and the shortcut just
                // record the size here.
                this.currentResolution = resolution;
                if (lastres == 1)//definiuj poprzednia zeby przy load i new nie zmieniać rozdzeilczosci
                {
                    lastResolution = resolution;
                    // Keeps Screen.fullScreen, so the revert does not change between windowed and
                    // fullscreen.
                    Screen.SetResolution((int)this.resolutionsDict[resolution].GetWidth, (int)this.resolutionsDict[resolution].GetHeight, Screen.fullScreen);
                    lastres = 0;
                }
                SetFontSizes();
            }
            else
            {
                this.currentResolution = resolution;
                SetFontSizes();
            }
        }

        // Tick tween: shrink to 0, move to this resolution's Y from resTickDict in 0.1 s, then
        // grow back to 1.
        resTickKeyFrame = new Animate.SequenceKeyFrame(240,
            new Animate.SimultaneousKeyFrame(241,
                new Animate.ScaleToLocalX(242, resolutionTick, 0F, resTickInDuration, resTickInEase),
                new Animate.ScaleToLocalY(243, resolutionTick, 0F, resTickInDuration, resTickInEase)),
            new Animate.MoveToLocalY(244,resolutionTick, resTickDict[resolution], 0.1F, Ease.Linear),
            new Animate.SimultaneousKeyFrame(245,
                new Animate.ScaleToLocalX(246, resolutionTick, 1F, resTickOutDuration, resTickOutEase),
                new Animate.ScaleToLocalY(247, resolutionTick, 1F, resTickOutDuration, resTickOutEase)));
        Animate.Instance.StartKeyFrame(resTickKeyFrame);
        return true;
    }
    /// <summary>
    /// Finds the GameResolutions of exactly this size and forces it without a popup, also setting
    /// TickRun to 1. A size not in the table, such as the 0x0 of a missing key, changes nothing.
    /// </summary>
    private void SwitchResolution(int resWidth, int resHeight)
    {
        for (ushort res = 0; res < resolutionsDict.Count; res++)
        {
            if ((int)resolutionsDict[(GameResolutions)res].GetWidth == resWidth)
            {
                if ((int)resolutionsDict[(GameResolutions)res].GetHeight == resHeight)
                {
                    PlayerPrefs.SetInt("TickRun", 1);
                    SwitchResolution((GameResolutions)res, false, true);
                    SetFontSizes();
                    break;
                }
            }
        }
    }
    private void AttachCreditsButtons()
    {
        for (ushort cIndex = 0; cIndex < creditsButtons.Length; cIndex++)
        {
            creditsButtons[cIndex].TouchDown += CreditsButton_TouchDown;
            creditsButtons[cIndex].TouchUp += CreditsButton_TouchUp;
            creditsButtons[cIndex].FocusOn += Button_FocusOn;
            creditsButtons[cIndex].FocusOff += Button_FocusOff;
        }
    }
    private void DetachCreditsButtons()
    {
        for (ushort cIndex = 0; cIndex < creditsButtons.Length; cIndex++)
        {
            creditsButtons[cIndex].TouchDown -= CreditsButton_TouchDown;
            creditsButtons[cIndex].TouchUp -= CreditsButton_TouchUp;
            creditsButtons[cIndex].FocusOn -= Button_FocusOn;
            creditsButtons[cIndex].FocusOff -= Button_FocusOff;
        }
    }
    private void CreditsButton_TouchDown(ObserverTouch touch)
    {
        for (ushort cIndex = 0; cIndex < creditsButtons.Length; cIndex++)
        {
            if (touch.TouchCollider.Equals(creditsButtons[cIndex]))
            {
                CreditsButton_Action(ButtonPhases.TouchDown, (CreditsButtons)cIndex);
                break;
            }
        }
    }
    private void CreditsButton_TouchUp(ObserverTouch touch)
    {
        for (ushort cIndex = 0; cIndex < creditsButtons.Length; cIndex++)
        {
            if (touch.TouchCollider.Equals(creditsButtons[cIndex]))
            {
                CreditsButton_Action(ButtonPhases.TouchUp, (CreditsButtons)cIndex);
                break;
            }
        }
    }
    /// <summary>
    /// Ignored off the Credits board or during a camera move. The only button, Back, highlights on
    /// press and returns to Main on release.
    /// </summary>
    private void CreditsButton_Action(ButtonPhases buttonPhase, CreditsButtons creditsButton)
    {
        if (this.currentBoard != Boards.Credits)
        {
            return;
        }
        if (Animate.Instance.IsPlaying(this.cameraKeyFrame))
        {
            return;
        }

        switch (buttonPhase)
        {
            case ButtonPhases.TouchDown:
                this.creditsButtons[(int)creditsButton].renderer.enabled = true;
                SoundSystem.Instance.PlayEventOnce(SoundSystemEvents.TasksSpeech.Tasks.snd_wybor_ikony_2);
                break;
            case ButtonPhases.TouchUp:
                this.creditsButtons[(int)creditsButton].renderer.enabled = false;
                if (creditsButton == CreditsButtons.Back)
                {
                    this.GoToMainBoard();
				}
                break;
        }
    }
    private void GoToCreditsBoard()
    {
        if (!this.SwitchBoard(Boards.Credits))
        {
            return;
        }
    }
    /// <summary>
    /// Invoked by SwitchBoard after cameraDuration, when the camera has reached the Credits spot.
    /// </summary>
    private void DisplayCreditsText()
    {
        this.StartCoroutine(this.DisplayCreditsGUICoroutine());
    }
    /// <summary>
    /// Replays the Scroll clip whenever it ends while Credits is active. On leaving it stops the
    /// clip and moves the text back to its start for the next visit.
    /// </summary>
    private IEnumerator DisplayCreditsGUICoroutine()
    {
        while (this.currentBoard == Boards.Credits)
        {
            if (!this.creditsText.isPlaying)
            {
                this.creditsText.Play("Scroll");
            }
            yield return 0;
        }
        this.creditsText.Stop();
        this.creditsText.transform.localPosition = this.creditsTextStartLPos;
    }

    private void AttachResolutionPopupButtons()
    {
        for (ushort rIndex = 0; rIndex < resolutionPopupButtons.Length; rIndex++)
        {
            resolutionPopupButtons[rIndex].TouchDown += ResolutionPopupButton_TouchDown;
            resolutionPopupButtons[rIndex].TouchUp += ResolutionPopupButton_TouchUp;
            resolutionPopupButtons[rIndex].FocusOn += Button_FocusOn;
            resolutionPopupButtons[rIndex].FocusOff += Button_FocusOff;
        }
    }
    private void DetachResolutionPopupButtons()
    {
        for (ushort rIndex = 0; rIndex < resolutionPopupButtons.Length; rIndex++)
        {
            resolutionPopupButtons[rIndex].TouchDown -= ResolutionPopupButton_TouchDown;
            resolutionPopupButtons[rIndex].TouchUp -= ResolutionPopupButton_TouchUp;
            resolutionPopupButtons[rIndex].FocusOn -= Button_FocusOn;
            resolutionPopupButtons[rIndex].FocusOff -= Button_FocusOff;
        }
    }
    private void ResolutionPopupButton_TouchDown(ObserverTouch touch)
    {
        for (ushort rIndex = 0; rIndex < resolutionPopupButtons.Length; rIndex++)
        {
            if (touch.TouchCollider.Equals(resolutionPopupButtons[rIndex]))
            {
                ResolutionPopupButton_Action(ButtonPhases.TouchDown, (ResolutionPopupButtons)rIndex);
                break;
            }
        }
    }
    private void ResolutionPopupButton_TouchUp(ObserverTouch touch)
    {
        for (ushort rIndex = 0; rIndex < resolutionPopupButtons.Length; rIndex++)
        {
            if (touch.TouchCollider.Equals(resolutionPopupButtons[rIndex]))
            {
                ResolutionPopupButton_Action(ButtonPhases.TouchUp, (ResolutionPopupButtons)rIndex);
                break;
            }
        }
    }
    /// <summary>
    /// Ignored off the popup or while its scale tween plays. No hides the popup and reverts to
    /// lastResolution, with lastres set so the screen is really resized. Yes keeps the new size and
    /// saves it as WidthC/HeightC with FirstRun 1 for the next launch.
    /// </summary>
    private void ResolutionPopupButton_Action(ButtonPhases buttonPhase, ResolutionPopupButtons resolutionPopupButton)
    {
        if (this.currentBoard != Boards.ResolutionPopup)
        {
            return;
        }
        if (Animate.Instance.IsPlaying(this.resPopupKeyFrame))
        {
            return;
        }

        switch (buttonPhase)
        {
            case ButtonPhases.TouchDown:
                 SoundSystem.Instance.PlayEventOnce(SoundSystemEvents.TasksSpeech.Tasks.snd_wybor_ikony_2);
                this.resPopupBtnAnn = this.resolutionPopupButtons[(int)resolutionPopupButton].GetComponent(typeof(Animation2D)) as Animation2D;
                this.resPopupBtnAnn.SetFrame(1);
                resBtnTouched = true;
                break;
            case ButtonPhases.TouchUp:
                if (!resBtnTouched) return;
                resBtnTouched = false;
                this.resPopupBtnAnn.SetFrame(0);
                switch (resolutionPopupButton)
                {
                    case ResolutionPopupButtons.No:
                        this.HideResolutionPopup();
                        // lastres must be set before the call, because SwitchResolution reads it
                        // to decide whether to resize.
                        lastres = 1;
                        SwitchResolution(lastResolution, false, false);
                        break;
                    case ResolutionPopupButtons.Yes:       
                        this.HideResolutionPopup();       
                        PlayerPrefs.SetInt("FirstRun", 1);
                        PlayerPrefs.SetInt("WidthC", (int)resolutionsDict[currentResolution].GetWidth);
                        PlayerPrefs.SetInt("HeightC", (int)resolutionsDict[currentResolution].GetHeight);
                        break;
                }
                break;
        }
    }
    /// <summary>
    /// Collapsed to zero scale with texts hidden. SwitchBoard grows it to 1 when shown.
    /// </summary>
    private void SetResolutionPopup()
    {
        this.resolutionPopup.localScale = new Vector3(0F, 0F, 1F);
        this.resPopupInfo.material.color = Color.black;
        this.resPopupStopwatch.material.color = Color.black;
        this.resPopupInfo.enabled = false;
        this.resPopupStopwatch.enabled = false;
    }
    /// <summary>
    /// Returns false when SwitchBoard refuses: not on Options, or a camera move playing. The caller
    /// then skips the change. The countdown starts by name so HideResolutionPopup can stop it.
    /// </summary>
    private bool ShowResolutionPopup()
    {
        if (!this.SwitchBoard(Boards.ResolutionPopup))
        {
            return false;
        }

        
            this.StartCoroutine("ShowResolutionPopupCoroutine");
        
        return true;
    }
    /// <summary>
    /// Back to Options with the shrink tween. It stops the countdown, hides the texts and restarts
    /// hover scaling, which ended when the board became ResolutionPopup.
    /// </summary>
    private void HideResolutionPopup()
    {
        if (!this.SwitchBoard(Boards.Options))
        {
            return;
        }
        this.StopCoroutine("ShowResolutionPopupCoroutine");
        this.resPopupInfo.enabled = false;
        this.resPopupStopwatch.enabled = false;
        this.StartCoroutine(this.ResolutionFocusCoroutine());
    }
    /// <summary>
    /// Waits for the grow tween and quits if the popup closed meanwhile. It then shows the
    /// localised text and counts down from 10. With no answer it reverts to lastResolution and
    /// hides the popup.
    /// </summary>
    private IEnumerator ShowResolutionPopupCoroutine()
    {
        while (Animate.Instance.IsPlaying(this.resPopupKeyFrame))
        {
            if (this.currentBoard != Boards.ResolutionPopup)
            {
                yield break;
            }
            yield return 0;
        }

        this.resPopupInfo.enabled = true;
        this.resPopupStopwatch.enabled = true;

        this.resPopupInfo.text = this.resPopupInfoTexts[this.currentLanguage == SystemLanguage.Polish ? 0 : 1];

        int i = 10;
        while (i >= 0)
        {
            this.resPopupStopwatch.text = i.ToString();
            yield return new WaitForSeconds(this.resPopupDisplayTime / 10F);
            i--;
        }
        lastres = 1;
        SwitchResolution(lastResolution, false, false);
        this.HideResolutionPopup();
    }

    private void AttachExitPopupButtons()
    {
        for (ushort rIndex = 0; rIndex < exitPopupButtons.Length; rIndex++)
        {
            exitPopupButtons[rIndex].TouchDown += ExitPopupButton_TouchDown;
            exitPopupButtons[rIndex].TouchUp += ExitPopupButton_TouchUp;
            exitPopupButtons[rIndex].FocusOn += Button_FocusOn;
            exitPopupButtons[rIndex].FocusOff += Button_FocusOff;
        }
    }
    private void DetachExitPopupButtons()
    {
        for (ushort rIndex = 0; rIndex < exitPopupButtons.Length; rIndex++)
        {
            exitPopupButtons[rIndex].TouchDown -= ExitPopupButton_TouchDown;
            exitPopupButtons[rIndex].TouchUp -= ExitPopupButton_TouchUp;
            exitPopupButtons[rIndex].FocusOn -= Button_FocusOn;
            exitPopupButtons[rIndex].FocusOff -= Button_FocusOff;
        }
    }
    private void ExitPopupButton_TouchDown(ObserverTouch touch)
    {
        for (ushort rIndex = 0; rIndex < exitPopupButtons.Length; rIndex++)
        {
            if (touch.TouchCollider.Equals(exitPopupButtons[rIndex]))
            {
                ExitPopupButton_Action(ButtonPhases.TouchDown, (ExitPopupButtons)rIndex);
                break;
            }
        }
    }
    private void ExitPopupButton_TouchUp(ObserverTouch touch)
    {
        for (ushort rIndex = 0; rIndex < exitPopupButtons.Length; rIndex++)
        {
            if (touch.TouchCollider.Equals(exitPopupButtons[rIndex]))
            {
                ExitPopupButton_Action(ButtonPhases.TouchUp, (ExitPopupButtons)rIndex);
                break;
            }
        }
    }
    /// <summary>
    /// Ignored off the popup or while its scale tween plays. Yes quits the application on release,
    /// No returns to Main.
    /// </summary>
    private void ExitPopupButton_Action(ButtonPhases buttonPhase, ExitPopupButtons exitPopupButton)
    {
        if (this.currentBoard != Boards.ExitPopup)
        {
            return;
        }
        if (Animate.Instance.IsPlaying(this.exitPopupKeyFrame))
        {
            return;
        }

        switch (buttonPhase)
        {
            case ButtonPhases.TouchDown:
                 SoundSystem.Instance.PlayEventOnce(SoundSystemEvents.TasksSpeech.Tasks.snd_wybor_ikony_2);
                this.exitPopupBtnAnn = this.exitPopupButtons[(int)exitPopupButton].GetComponent(typeof(Animation2D)) as Animation2D;
                this.exitPopupBtnAnn.SetFrame(1);
                exitBtnTouched = true;
                break;
            case ButtonPhases.TouchUp:
                if (!exitBtnTouched) return;
                exitBtnTouched = false;
                this.exitPopupBtnAnn.SetFrame(0);
                switch (exitPopupButton)
                {
                    case ExitPopupButtons.No:
                        this.HideExitPopup();
                        break;
                    case ExitPopupButtons.Yes:
                        Application.Quit();
                        break;
                }
                break;
        }
    }
    /// <summary>
    /// Collapsed to zero scale with its text hidden, like the resolution popup.
    /// </summary>
    private void SetExitPopup()
    {
        this.exitPopup.localScale = new Vector3(0F, 0F, 1F);
        this.exitPopupInfo.material.color = Color.black;
        this.exitPopupInfo.enabled = false;
    }
    /// <summary>
    /// Opens only from Main. The text is shown by a named coroutine after the grow tween.
    /// </summary>
    private void ShowExitPopup()
    {
        if (!this.SwitchBoard(Boards.ExitPopup))
        {
            return;
        }

        
            this.StartCoroutine("ShowExitPopupCoroutine");
        
    }
    /// <summary>
    /// Shrinks the popup back to Main, stops the pending text coroutine and hides the text.
    /// </summary>
    private void HideExitPopup()
    {
        if (!this.SwitchBoard(Boards.Main))
        {
            return;
        }
        this.StopCoroutine("ShowExitPopupCoroutine");
        this.exitPopupInfo.enabled = false;
    }
    /// <summary>
    /// Waits for the grow tween, quits if the popup closed meanwhile, then shows the localised
    /// question.
    /// </summary>
    private IEnumerator ShowExitPopupCoroutine()
    {
        while (Animate.Instance.IsPlaying(this.exitPopupKeyFrame))
        {
            if (this.currentBoard != Boards.ExitPopup)
            {
                yield break;
            }
            yield return 0;
        }

        this.exitPopupInfo.text = this.exitPopupInfoTexts[this.currentLanguage == SystemLanguage.Polish ? 0 : 1];
        this.exitPopupInfo.enabled = true;
    }

    private void AttachHintPopupButtons()
    {
        for (ushort rIndex = 0; rIndex < hintPopupButtons.Length; rIndex++)
        {
            hintPopupButtons[rIndex].TouchDown += HintPopupButton_TouchDown;
            hintPopupButtons[rIndex].TouchUp += HintPopupButton_TouchUp;
            hintPopupButtons[rIndex].FocusOn += Button_FocusOn;
            hintPopupButtons[rIndex].FocusOff += Button_FocusOff;
        }
    }
    private void DetachHintPopupButtons()
    {
        for (ushort rIndex = 0; rIndex < hintPopupButtons.Length; rIndex++)
        {
            hintPopupButtons[rIndex].TouchDown -= HintPopupButton_TouchDown;
            hintPopupButtons[rIndex].TouchUp -= HintPopupButton_TouchUp;
            hintPopupButtons[rIndex].FocusOn -= Button_FocusOn;
            hintPopupButtons[rIndex].FocusOff -= Button_FocusOff;
        }
    }
    private void HintPopupButton_TouchDown(ObserverTouch touch)
    {
        for (ushort rIndex = 0; rIndex < exitPopupButtons.Length; rIndex++)
        {
            if (touch.TouchCollider.Equals(hintPopupButtons[rIndex]))
            {
                HintPopupButton_Action(ButtonPhases.TouchDown, (HintPopupButtons)rIndex);
                break;
            }
        }
    }
    private void HintPopupButton_TouchUp(ObserverTouch touch)
    {
        for (ushort rIndex = 0; rIndex < exitPopupButtons.Length; rIndex++)
        {
            if (touch.TouchCollider.Equals(hintPopupButtons[rIndex]))
            {
                HintPopupButton_Action(ButtonPhases.TouchUp, (HintPopupButtons)rIndex);
                break;
            }
        }
    }
    /// <summary>
    /// Both answers start a new game and differ only in GameConfig.HintOn. Neither closes the popup
    /// first, since StartNewGame loads another level.
    /// </summary>
    private void HintPopupButton_Action(ButtonPhases buttonPhase, HintPopupButtons hintPopupButton)
    {
        if (this.currentBoard != Boards.HintPopup)
        {
            return;
        }
        if (Animate.Instance.IsPlaying(this.hintPopupKeyFrame))
        {
            return;
        }

        switch (buttonPhase)
        {
            case ButtonPhases.TouchDown:
                SoundSystem.Instance.PlayEventOnce(SoundSystemEvents.TasksSpeech.Tasks.snd_wybor_ikony_2);
                this.hintPopupBtnAnn = this.hintPopupButtons[(int)hintPopupButton].GetComponent(typeof(Animation2D)) as Animation2D;
                this.hintPopupBtnAnn.SetFrame(1);
                hintBtnTouched = true;
                break;
            case ButtonPhases.TouchUp:
                if (!hintBtnTouched) return;
                hintBtnTouched = false;
                this.hintPopupBtnAnn.SetFrame(0);
                switch (hintPopupButton)
                {
                    case HintPopupButtons.No:
                        GameConfig.HintOn = false;
                        this.StartNewGame();
                        break;
                    case HintPopupButtons.Yes:
                        GameConfig.HintOn = true;
                        this.StartNewGame();
                        break;
                }
                break;
        }
    }
    /// <summary>
    /// Collapsed to zero scale with its text hidden.
    /// </summary>
    private void SetHintPopup()
    {
        this.hintPopup.localScale = new Vector3(0F, 0F, 1F);
        this.hintPopupInfo.material.color = Color.black;
        this.hintPopupInfo.enabled = false;
    }
    private void ShowHintPopup()
    {
        if (!this.SwitchBoard(Boards.HintPopup))
        {
            return;
        }


        this.StartCoroutine("ShowHintPopupCoroutine");

    }
    private void HideHintPopup()
    {
        if (!this.SwitchBoard(Boards.Main))
        {
            return;
        }
        this.StopCoroutine("ShowHintPopupCoroutine");
        this.hintPopupInfo.enabled = false;
    }
    /// <summary>
    /// Waits for the grow tween, quits if the popup closed meanwhile, then shows the localised
    /// question.
    /// </summary>
    private IEnumerator ShowHintPopupCoroutine()
    {
        while (Animate.Instance.IsPlaying(this.hintPopupKeyFrame))
        {
            if (this.currentBoard != Boards.HintPopup)
            {
                yield break;
            }
            yield return 0;
        }

        this.hintPopupInfo.text = this.hintPopupInfoTexts[this.currentLanguage == SystemLanguage.Polish ? 0 : 1];
        this.hintPopupInfo.enabled = true;
    }

    /// <summary>
    /// Callback handed to InvokeDelagate in SwitchBoard: listed before the move when leaving
    /// Continue and after it when entering.
    /// </summary>
    void OnContiuneChanged(int id, object param)
    {
    }


    /// <summary>
    /// Refuses a switch to the current board or any switch during a camera move. Main to Continue
    /// moves the camera along x; Options and Credits move along y. Popups scale between 0 and 1
    /// without moving the camera, set currentBoard themselves and return. Camera moves fall through
    /// to the end. Any other pair returns false, for example Continue to Options.
    /// </summary>
    private bool SwitchBoard(Boards expectedBoard)
    {
        if (this.currentBoard == expectedBoard)
        {
            return false;
        }
        if (Animate.Instance.IsPlaying(this.cameraKeyFrame))
        {
            return false;
        }

        switch (expectedBoard)
        {
            case Boards.Main:
                // The resolution popup closes only to Options, so Main cannot be reached from it.
                if (this.currentBoard == Boards.ResolutionPopup)
                {
                    return false;
                }
                switch (this.currentBoard)
                {
                    case Boards.Continue:
                        this.cameraKeyFrame = new Animate.SequenceKeyFrame(100,

                        new Animate.InvokeDelagate(-1, OnContiuneChanged, false),
                        new Animate.MoveToLocalX(101, this.menuCamera.transform, this.cameraMoveDestinationsDict[Boards.Main].x, this.cameraDuration, this.cameraEase));
                        break;
                    case Boards.Credits:
                        this.cameraKeyFrame = new Animate.SequenceKeyFrame(100,
                            new Animate.MoveToLocalY(101, this.menuCamera.transform, this.cameraMoveDestinationsDict[Boards.Main].y, this.cameraDuration, this.cameraEase));
                        break;
                    case Boards.Options:
                        this.cameraKeyFrame = new Animate.SequenceKeyFrame(100,
                            new Animate.MoveToLocalY(101, this.menuCamera.transform, this.cameraMoveDestinationsDict[Boards.Main].y, this.cameraDuration, this.cameraEase));
                        break;
                    case Boards.ExitPopup:
                        this.exitPopupKeyFrame = new Animate.SequenceKeyFrame(250,
                            new Animate.SimultaneousKeyFrame(251,
                                new Animate.ScaleToLocalX(252, this.exitPopup, 0F, this.exitPopupInDuration, this.exitPopupInEase),
                                new Animate.ScaleToLocalY(253, this.exitPopup, 0F, this.exitPopupInDuration, this.exitPopupInEase)));
                        this.currentBoard = Boards.Main;
                        Animate.Instance.StartKeyFrame(this.exitPopupKeyFrame);
                        return true;
                    case Boards.HintPopup:
                        this.hintPopupKeyFrame = new Animate.SequenceKeyFrame(550,
                            new Animate.SimultaneousKeyFrame(551,
                                new Animate.ScaleToLocalX(552, this.hintPopup, 0F, this.hintPopupInDuration, this.hintPopupInEase),
                                new Animate.ScaleToLocalY(553, this.hintPopup, 0F, this.hintPopupInDuration, this.hintPopupInEase)));
                        this.currentBoard = Boards.Main;
                        Animate.Instance.StartKeyFrame(this.hintPopupKeyFrame);
                        return true;
                }
                break;
            // Continue, Credits, Exit and Hint are reachable only from Main.
            case Boards.Continue:
                if (this.currentBoard != Boards.Main)
                {
                    return false;
                }
                this.cameraKeyFrame = new Animate.SequenceKeyFrame(100,
                    new Animate.MoveToLocalX(101, this.menuCamera.transform, this.cameraMoveDestinationsDict[Boards.Continue].x, this.cameraDuration, this.cameraEase),
                    new Animate.InvokeDelagate(-1, OnContiuneChanged, true));
                break;
            // Options is reached from Main by a camera move, or from the resolution popup by
            // shrinking it without moving the camera.
            case Boards.Options:
                if (this.currentBoard != Boards.Main && this.currentBoard != Boards.ResolutionPopup)
                {
                    return false;
                }
                
                switch (this.currentBoard)
                {
                    case Boards.Main:
                        this.cameraKeyFrame = new Animate.SequenceKeyFrame(100,
                            new Animate.MoveToLocalY(101, this.menuCamera.transform, this.cameraMoveDestinationsDict[Boards.Options].y, this.cameraDuration, this.cameraEase));
                        break;
                    case Boards.ResolutionPopup:
                        this.resPopupKeyFrame = new Animate.SequenceKeyFrame(230,
                            new Animate.SimultaneousKeyFrame(231,
                                new Animate.ScaleToLocalX(232, this.resolutionPopup, 0F, this.resPopupInDuration, this.resPopupInEase),
                                new Animate.ScaleToLocalY(233, this.resolutionPopup, 0F, this.resPopupInDuration, this.resPopupInEase)));
                        Animate.Instance.StartKeyFrame(this.resPopupKeyFrame);
                        this.currentBoard = Boards.Options;
                        return true;
                }
                break;
            case Boards.Credits:
                if (this.currentBoard != Boards.Main)
                {
                    return false;
                }
               
                this.cameraKeyFrame = new Animate.SequenceKeyFrame(100,
                    new Animate.MoveToLocalY(101, this.menuCamera.transform, this.cameraMoveDestinationsDict[Boards.Credits].y, this.cameraDuration, this.cameraEase));
                // The credits scroll starts after cameraDuration, when the camera move should be
                // over.
                this.Invoke("DisplayCreditsText", this.cameraDuration);
                break;
            case Boards.ResolutionPopup:
                if (this.currentBoard != Boards.Options)
                {
                    return false;
                }
                   this.resPopupKeyFrame = new Animate.SequenceKeyFrame(230,
                    new Animate.SimultaneousKeyFrame(231,
                        new Animate.ScaleToLocalX(232, this.resolutionPopup, 1F, this.resPopupOutDuration, this.resPopupOutEase),
                        new Animate.ScaleToLocalY(233, this.resolutionPopup, 1F, this.resPopupOutDuration, this.resPopupOutEase)));
                Animate.Instance.StartKeyFrame(this.resPopupKeyFrame);
                this.currentBoard = Boards.ResolutionPopup;
                return true;

            case Boards.ExitPopup:
                if (this.currentBoard != Boards.Main)
                {
                    return false;
                }

                this.exitPopupKeyFrame = new Animate.SequenceKeyFrame(250,
                    new Animate.SimultaneousKeyFrame(251,
                        new Animate.ScaleToLocalX(252, this.exitPopup, 1F, this.exitPopupOutDuration, this.exitPopupOutEase),
                        new Animate.ScaleToLocalY(253, this.exitPopup, 1F, this.exitPopupOutDuration, this.exitPopupOutEase)));
                this.currentBoard = Boards.ExitPopup;
                Animate.Instance.StartKeyFrame(this.exitPopupKeyFrame);
                return true;
            case Boards.HintPopup:
                if (this.currentBoard != Boards.Main)
                {
                    return false;
                }
                
                this.hintPopupKeyFrame = new Animate.SequenceKeyFrame(550,
                        new Animate.SimultaneousKeyFrame(551,
                            new Animate.ScaleToLocalX(552, this.hintPopup, 1F, this.hintPopupOutDuration, this.hintPopupOutEase),
                            new Animate.ScaleToLocalY(553, this.hintPopup, 1F, this.hintPopupOutDuration, this.hintPopupOutEase)));
                this.currentBoard = Boards.HintPopup;
                Animate.Instance.StartKeyFrame(this.hintPopupKeyFrame);
                return true;


            default:
                return false;
        }
        
        // Reached only by camera moves. currentBoard changes as the tween starts, and the
        // IsPlaying guards keep input out until it ends.
        Animate.Instance.StartKeyFrame(this.cameraKeyFrame);
        this.currentBoard = expectedBoard;
        return true;
	}

    /// <summary>
    /// Non-forced calls need the Main board and a real change. English hides alwaysRunInfo and
    /// lights the English button, Polish the reverse. Every child under menuTextsParent gets frame
    /// 0 for Polish and 1 otherwise, or 1/3 when named Continue. The language goes to GameConfig
    /// for text and subtitles, and the sound system reloads its assets.
    /// </summary>
    private bool SwitchLanguage(SystemLanguage expectedLanguage, bool force)
    {
        if (!force)
        {
            if (this.currentBoard != Boards.Main)
            {
                return false;
            }
            else if (this.currentLanguage == expectedLanguage)
            {
                return false;
            }
        }
        this.currentLanguage = expectedLanguage;

        switch (this.currentLanguage)
        {
            case SystemLanguage.English:
                alwaysRunInfo.SetActiveRecursively(false);
                this.mainButtons[(int)MainButtons.EnglishLanguage].renderer.enabled = true;
                this.mainButtons[(int)MainButtons.PolishLanguage].renderer.enabled = false;
                break;
            case SystemLanguage.Polish:
                alwaysRunInfo.SetActiveRecursively(true);
                this.mainButtons[(int)MainButtons.EnglishLanguage].renderer.enabled = false;
                this.mainButtons[(int)MainButtons.PolishLanguage].renderer.enabled = true;
                break;
        }

        for (ushort mtpIndex = 0; mtpIndex < this.menuTextsParent.Length; mtpIndex++)
        {
            for (ushort mtcIndex = 0; mtcIndex < this.menuTextsParent[mtpIndex].childCount; mtcIndex++)
            {
                Animation2D animation = this.menuTextsParent[mtpIndex].GetChild(mtcIndex).GetComponent(typeof(Animation2D)) as Animation2D;
                if (animation.name == "Continue")
                {
                    animation.SetFrame(this.currentLanguage == SystemLanguage.Polish? 1 : 3);
                }
                else
                {
                    animation.SetFrame(this.currentLanguage == SystemLanguage.Polish ? 0 : 1);
                }
            }
        }

        ushort index;
        if (!force)
        {
            // Restarting by name stops a half-finished run before the new one starts.
            this.StopCoroutine("AnimMainTextsCoroutine");
            this.StartCoroutine("AnimMainTextsCoroutine");
        }
        else
        {
            if (force)
            {
                // Forced calls set the main text frames directly, with the same frame rule as the
                // tweens.
                for (index = 0; index < this.mainTexts.Length; index++)
                {
                    if (this.mainTexts[index].name == "Continue")
                    {
                        (this.mainTexts[index].GetComponent(typeof(Animation2D)) as Animation2D).SetFrame(this.currentLanguage == SystemLanguage.Polish ? 1 : 3);
                    }
                    else
                    {
                        (this.mainTexts[index].GetComponent(typeof(Animation2D)) as Animation2D).SetFrame(this.currentLanguage == SystemLanguage.Polish ? 0 : 1);
                    }
                }
            }
        }
        GameConfig.Language = this.currentLanguage;
        GameConfig.SubtitlesLanguage = currentLanguage;
        soundSystemScript.InitializeAssets();
        return true;
    }
    /// <summary>
    /// For each main text builds a tween that shrinks it to 0, swaps to the language frame and
    /// grows it back. Ids come from the index: text 2 uses sequence id 2 and 30 to 36 for its
    /// parts. Starts are staggered 0.15 s apart.
    /// </summary>
    private IEnumerator AnimMainTextsCoroutine()
    {
        if (this.mainTextKeyFrame == null)
        {
            this.mainTextKeyFrame = new Animate.SequenceKeyFrame[this.mainTexts.Length];
        }

        for (ushort index = 0; index < this.mainTextKeyFrame.Length; index++)
        {
            this.mainTextKeyFrame[index] = new Animate.SequenceKeyFrame(index,
                new Animate.SimultaneousKeyFrame((index + 1) * 10,
                    new Animate.ScaleToLocalX((index + 1) * 10 + 1, this.mainTexts[index], 0F, this.mainTextInDuration, this.mainTextInEase),
                    new Animate.ScaleToLocalY((index + 1) * 10 + 2, this.mainTexts[index], 0F, this.mainTextInDuration, this.mainTextInEase)
                ),
                new Animate.SetFrameKeyFrame((index + 1) * 10 + 3, this.mainTexts[index], this.mainTexts[index].name == "Continue" ? (this.currentLanguage == SystemLanguage.Polish ? 1 : 3) : (this.currentLanguage == SystemLanguage.Polish ? 0 : 1)),
                new Animate.SimultaneousKeyFrame((index + 1) * 10 + 4,
                    new Animate.ScaleToLocalX((index + 1) * 10 + 5, this.mainTexts[index], 1F, this.mainTextOutDuration, this.mainTextOutEase),
                    new Animate.ScaleToLocalY((index + 1) * 10 + 6, this.mainTexts[index], 1F, this.mainTextOutDuration, this.mainTextOutEase)
                ));
            Animate.Instance.StartKeyFrame(this.mainTextKeyFrame[index]);
            yield return new WaitForSeconds(0.15F);
        }
    }

    /// <summary>
    /// Runs once and parses each enum name into a size, for example res1366x768 into 1366 and 768.
    /// Convert.ToUInt32 throws for a name that does not fit the pattern.
    /// </summary>
    private void GatherAvailableResolutions()
    {
        if (this.resolutionsDict != null)
        {
            return;
        }

        this.resolutionsDict = new Dictionary<GameResolutions, ResolutionValues>();

        foreach (GameResolutions res in Enum.GetValues(typeof(GameResolutions)))
        {
            string resName = Enum.GetName(typeof(GameResolutions), res);
            string[] resSplit = resName.Split(resSplitValues, StringSplitOptions.RemoveEmptyEntries);
            uint resWidth = Convert.ToUInt32(resSplit[0]);
            uint resHeight = Convert.ToUInt32(resSplit[1]);
            this.resolutionsDict.Add(res, new ResolutionValues(resWidth, resHeight));
        }
    }
    /// <summary>
    /// Runs once and falls back to Camera.main when no camera is assigned. The board with each
    /// index gets that background's renderer bounds centre, or its position if it has no renderer.
    /// z is replaced by the camera's z so camera moves keep their depth.
    /// </summary>
    private void GatherAvailableCameraSpots()
    {
        if (this.cameraMoveDestinationsDict != null)
        {
            return;
        }
        if (this.menuCamera == null)
        {
            this.menuCamera = Camera.main;
        }

        this.cameraMoveDestinationsDict = new Dictionary<Boards, Vector3>();
        for (ushort mbIndex = 0; mbIndex < this.menuBackgrounds.Length; mbIndex++)
        {
            Boards b = (Boards)mbIndex;
            Vector3 destination;
            if (this.menuBackgrounds[mbIndex].renderer != null)
            {
                destination = this.menuBackgrounds[mbIndex].renderer.bounds.center;
            }
            else
            {
                destination = this.menuBackgrounds[mbIndex].position;
            }
            destination.z = this.menuCamera.transform.position.z;
            this.cameraMoveDestinationsDict.Add(b, destination);
        }
    }

    /// <summary>
    /// Moves the camera instantly to a board's spot. It does nothing for a board without a spot or
    /// when force is false.
    /// </summary>
    private void SetCameraPosition(Boards destinationBoard, bool force)
    {
        if (!this.cameraMoveDestinationsDict.ContainsKey(destinationBoard))
        {
            return;
        }

        if (!force)
        {
            return;
        }
        else
        {
            if (force)
            {
                this.menuCamera.transform.position = this.cameraMoveDestinationsDict[destinationBoard];
            }
        }
    }
    /// <summary>
    /// Keyboard shortcut polled each frame. While a shift key is held, typed characters gather in
    /// inputCharList and are checked against inputStringPattern. A mismatch clears the list, and
    /// reaching the pattern's last character forces 1024x768 without a popup. Releasing shift
    /// clears the list. It is skipped while the resolution popup is open or 1024x768 is already
    /// current.
    /// </summary>
    private void SetDefaultResolution()
    {
        if (this.currentBoard == Boards.ResolutionPopup)
        {
            return;
        }
        if (this.currentResolution == GameResolutions.res1024x768)
        {
            return;
        }

        if (!Input.GetKey("left shift") && !Input.GetKey("right shift"))
        {
            if (this.inputCharList.Count > 0)
            {
                this.inputCharList.Clear();
            }
            return;
        }

        foreach (char c in Input.inputString)
        {
            inputCharList.Add(c);
        }

        if (this.inputCharList.Count > 0)
        {

            for (ushort co = 0; co < this.inputCharList.Count; co++)
            {

                if (co < this.inputStringPattern.Length)//porownuj prefiks
                {
                    if (!this.inputCharList[co].Equals(this.inputStringPattern[co]))
                    {
                        this.inputCharList.Clear();
                        break;
                    }
                }
                // With the one-character pattern "R", the first matching character (co 0) already
                // meets this test, so shift+R triggers the reset.
                if (co == this.inputStringPattern.Length - 1)
                {
                    this.inputCharList.Clear();
                    this.SwitchResolution(GameResolutions.res1024x768, false, true);
                }
            }
        }
    }

    /// <summary>
    /// Characters to type with shift held.
    /// </summary>
    private string inputStringPattern = "R";

    private List<char> inputCharList = new List<char>();

    /// <summary>
    /// Each frame re-projects every slot helper into viewport coordinates, where GUIText positions
    /// live, so the labels follow the 3D slots while the camera moves.
    /// </summary>
    private void UpdateSlotGUI()
    {
        for (int index = 0; index < slots.Length; index++)
        {
            slots[index].uiMessage.transform.position = Camera.mainCamera.WorldToViewportPoint(slots[index].GUITextHelper.transform.position);
        }
    }

    /// <summary>
    /// Runs the label alignment and the shortcut check each frame, on every board.
    /// </summary>
    private void Update()
    {
        UpdateSlotGUI();
        SetDefaultResolution();
    }
}
