/*
 * Runs a photo-inspection screen: the player taps one photo in a stack, the photos slide aside,
 * and that photo's detail, check-box and tick objects are switched on. Other scripts report found
 * or focused details through CheckPhotoDetail and CheckFocusDetail. A found detail is flagged in
 * detailsFoundList, saved through AdventureManager, and counted in lupaTriggersDict. When those
 * counters reach fixed values, adventure triggers fire and follow-up speech is queued. Initialize
 * must run first: it builds the per-photo lists from numbered child objects, loads saved progress,
 * and picks the starting state per episode. Update then reads taps only while state is Play. The
 * speech methods share sndEvent, the last chosen sound event, to stop it, to avoid repeating it,
 * and to step through line ranges.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class PhotosScript : MonoBehaviour
{
	/////////////////Features//////////////////////
	public enum State
	{
		/// <summary>
		/// GetTouchInput ignores taps unless state is Play, and Freeze is the enum's default value,
		/// so taps stay blocked until SwitchEpisode or an opening-speech coroutine sets Play.
		/// </summary>
		Freeze,
		Play,
		End
	}
	
	//Lupa Triggers Kind
	public enum LupaTriggers
	{
		/// <summary>
		/// The declared order fixes each value's integer, Xavier 0 through Kostium 5.
		/// GetLupaTriggersValues casts its loop index to this enum and passes the same index to
		/// CheckLupaTriggerValue, so reordering would change which saved counter each entry reads.
		/// </summary>
		Xavier,
		Krol,
		Szczury,
		Burmistrz,
		Przejscie,
		Kostium
	}
	
	private enum HelpState
	{
		/// <summary>
		/// Hidden is the default, so the help counts as not shown until DisplayHelp switches it to
		/// Shown.
		/// </summary>
		Hidden,
		Shown
	}
	//////////////////////////////////////////////
	
	////////////////Variables/////////////////////
	//ID
	private static PhotosScript instance;
	/// <summary>
	/// Public and serialized, so the Inspector can give a starting value. Code here only assigns
	/// Play or Freeze.
	/// </summary>
	public State state;
	/// <summary>
	/// Set only by InitializeThis when FindObjectOfType returns a PhotosScript.
	/// SetHelpStartupValues and DisplayHelp do nothing while it is false.
	/// </summary>
	private bool initialized;
	
	//Photos
	public PhotoScript[] photo;
	/// <summary>
	/// Index into photo and into every per-photo list. SetCurrentPhotoValues sets it to
	/// photo.Length, one past the last index, to mean no photo is open; PhotoCoroutine tests this
	/// before closing anything.
	/// </summary>
	private ushort currentPhotoNumber;
	/// <summary>
	/// Four corners of photosAreaRect, scaled down by 10 into world units, used only to draw the
	/// debug outline.
	/// </summary>
	private Vector3[] photosAreaPoint;
	/// <summary>
	/// Stored at ten times world scale. GetTouchInput multiplies the touch's world point by 10
	/// before Contains, and SetPhotosArea divides the corners by 10, so both stay in step.
	/// </summary>
	private Rect photosAreaRect = new Rect(-213.3f, -89.1f, 126, 232); // Photos area rect
	public bool drawPhotoAera = true; // To draw photo's area gizmos or not
	private Color photoAeraColor = Color.green;	// Aera's gizmos color

	//Detail
	public Transform photoDetails;
	/// <summary>
	/// One entry per photo index. Key is the child object named after that index; Value holds its
	/// children in name order "0", "1", and so on. Detail index j means the same detail in
	/// checkBoxesList, ticksList and detailsFoundList.
	/// </summary>
	private List<KeyValuePair<GameObject, List<GameObject>>> detailsList; // Photos' details lists
	public Transform photoCheckBoxes;
	/// <summary>
	/// Same layout as detailsList, holding the ObserverCollider of each check box. PhotoCoroutine
	/// subscribes to these colliders only while their photo is open.
	/// </summary>
	private List<KeyValuePair<GameObject, List<ObserverCollider>>> checkBoxesList; // Photos' check boxes lists
	public Transform photoTicks;
	/// <summary>
	/// Same layout as detailsList. The tick count per photo also sets the size of that photo's
	/// array in detailsFoundList.
	/// </summary>
	private List<KeyValuePair<GameObject, List<GameObject>>> ticksList; // Photos' details control ticks lists
	/// <summary>
	/// Running count per category, loaded from AdventureManager at start and raised in
	/// IncreaseLupaTriggersValue. EnableTrigger and PlayLupaTriggerSpeech compare it with fixed
	/// thresholds.
	/// </summary>
	private Dictionary<LupaTriggers, int> lupaTriggersDict;	// Dictionary with event's Lupa triggers 
	/// <summary>
	/// One bool array per photo, true where the detail has been found; filled from saved data in
	/// GetFoundDetails.
	/// </summary>
	private List<bool[]> detailsFoundList; // List of photos' details found or not
	
	private Ray ray;
	private RaycastHit[] raycastHit;
	private Vector3 touchPosition;
	/// <summary>
	/// True while PhotoCoroutine is switching photos. It stops a second switch from starting and
	/// stops check-box taps from acting on a half-changed photo.
	/// </summary>
	private bool changingPhoto;
	
	/// <summary>
	/// Id of the last sound event chosen. It is stopped before new speech, excluded by the random
	/// pickers so the same line does not play twice in a row, and used as a cursor by
	/// PlayPhotoFoundDetailSpeech on photo 0.
	/// </summary>
	private int sndEvent;
	/// <summary>
	/// Follow-up lines queued by PlayLupaTriggerSpeech and played in order.
	/// </summary>
	private List<int> sndEventsList;
	public AudioSource oneShotAudioSource;
	public AudioClip detailFoundClip;
	
	//Help
	public AudioClip helpOutClip;
	private HelpState helpState;
	public GameObject help;
	public Animation2D[] helpAnn;
	private Animate.SequenceKeyFrame helpSeqKeyFrame;
	private Ease helpSeqInEase;
	/// <summary>
	/// Used both as the delay before the help grows and as the wait in HideHelpCoroutine. Polling
	/// for the closing tap therefore begins as the grow animation starts.
	/// </summary>
	private float helpSeqOutDelayTime = 1;
	private Ease helpSeqOutEase = Ease.EaseOutElastic;
	private float helpSeqOutDuration = 1.5f;
	private float helpSeqInDuration = 0.5f;

	// Focus/Unfocus
	private bool detailDisplayed;
	/// <summary>
	/// The object passed to the last CheckFocusDetail call. A repeat of the same object returns -1,
	/// so its speech is not restarted every time it is reported.
	/// </summary>
	private GameObject lastFocusedDetail;
	
	// Speech
	private List<int> photoRandomSpeechList;
	/// <summary>
	/// Pool of no-detail lines still unplayed in the current cycle; refilled when empty.
	/// </summary>
	private List<int> noDetailSpeechList;
	/// <summary>
	/// True while follow-up trigger speech is queued or playing. CheckFocusDetail, PlayPhotoSpeech
	/// and PlayPhotoFoundDetailSpeech return early while it is set, so they do not talk over it.
	/// </summary>
	private bool playLupaTriggerSpeech;
	/////////////////////////////////////
	
	/////////////////Properties//////////
	public static PhotosScript Instance
	{
		get
		{
			// Null until Initialize has run InitializeThis.
			return instance;
		}
	}
	/////////////////////////////////////
	
	/////////////////Public///////////////////
	public void Initialize()
	{
		// Order matters here. SetDetailsFoundList sizes its arrays from ticksList, so
		// SetPhotoTicks must come first. SwitchEpisode reaches DisplayHelp, which reads
		// detailsFoundList[0]. GetLupaTriggersValues loops up to the dictionary's Count, so
		// SetLupaTriggersDict must fill it first or no saved values load.
		InitializeThis();
		
		// Fills photosAreaPoint from photosAreaRect for the debug outline.
		SetPhotosArea();
		
		// Marks no photo as open, so the first selection skips the closing half of PhotoCoroutine.
		SetCurrentPhotoValues();
		
		// Each Set method returns at once if its list already exists, so a second Initialize keeps
		// the built lists and the found flags as they are and does not reload them from the save.
		SetPhotoDetails();
		SetPhotoCheckBoxes();
		SetPhotoTicks();
		SetDetailsFoundList();
		SetLupaTriggersDict();
		
		SetHelpStartupValues();
		
		// Hides photos and sets state for the current episode; it may start the help and an
		// opening speech.
		SwitchEpisode();
		
		// Runs on every Initialize and overwrites the counters with the saved values.
		GetLupaTriggersValues();
	}
	
	public void CheckPhotoDetail(GameObject detail)
	{
		// Finds the index of detail within the open photo's list by equality; that index is then
		// used in all four per-photo lists. For a detail not yet found, the counter goes up before
		// the speech and the found flag is set before the speech. This order matters because
		// PlayPhotoNewDetailSpeech runs the threshold and all-found checks against that state.
		int detailNr = 10;
		
		// Detail number
		for(ushort i = 0; i < detailsList[currentPhotoNumber].Value.Count; i++)
		{
			// Equals on the stored object compares it with the object the caller reported, so the
			// caller must pass the same object held in detailsList, not a child or a collider's
			// own object.
			if(detailsList[currentPhotoNumber].Value[i].Equals(detail))
			{
				detailNr = i;
				break;
			}
		}
		
		// If corresponding photo's detail is not found already
		if(!detailsFoundList[currentPhotoNumber][detailNr])
		{
			// Increase lupa trigger's value
			IncreaseLupaTriggersValue(detailNr);
			
			// Disable photo detail
			detailsList[currentPhotoNumber].Value[detailNr].transform.gameObject.active = false;
			
			// Enable ticks 
			ticksList[currentPhotoNumber].Value[detailNr].SetActiveRecursively(true);
			
			// Found corresponding detail number
			detailsFoundList[currentPhotoNumber][detailNr] = true;
			
			// Play Lupa's speech
			PlayPhotoNewDetailSpeech(detailNr);
			
			// Save found detail
			AdventureManager.Instance.SaveLupaDetail(currentPhotoNumber, detailNr);
			
			// The confirmation sound is a one-shot on its own AudioSource, so it plays on top of
			// the speech started just above.
			oneShotAudioSource.PlayOneShot(detailFoundClip);
		}
		else
		{
			// A detail already found gets a reminder line instead of a second count or save.
			PlayPhotoFoundDetailSpeech(detailNr);
		}
	}
	
	/// <summary>
	/// Return values: -3 while trigger speech is pending or when the object is not a detail of the
	/// open photo; -1 when it is the same object as last time; -2 when the detail is already found.
	/// Otherwise it returns the length of the focus speech it starts. lastFocusedDetail is updated
	/// before the search, so even an unmatched object counts as the last one focused.
	/// </summary>
	public float CheckFocusDetail(GameObject detail)
	{
		if(playLupaTriggerSpeech) return -3;

		// Check if detail is focused
		GameObject currentFocusedDetail = detail;
		
		// The null test avoids calling Equals on a null reference on the first call.
		if(lastFocusedDetail != null)
			if(lastFocusedDetail.Equals(currentFocusedDetail)) return -1;
		
		lastFocusedDetail = currentFocusedDetail;
		
		for(ushort i = 0; i < detailsList[currentPhotoNumber].Value.Count; i++)
		{
			if(detailsList[currentPhotoNumber].Value[i].Equals(detail))
			{
				if(detailsFoundList[currentPhotoNumber][i])
					return -2;
				
				// Return speech's audio source lenght
				return PlayPhotoFocusedDetailSpeech(i);
			}
		}

		return -3;
	}
	
	/// <summary>
	/// Maps a newly found detail of the open photo to a category. Each hit updates three places:
	/// the local dictionary, AdventureManager's saved counter, and a Trigger field on a task item
	/// fetched with FindItem. Photo 0 has no case, and detail 0 of photos 4 and 5 has an empty
	/// case, so those finds change no counter.
	/// </summary>
	private void IncreaseLupaTriggersValue(int detailNr)
	{
		switch(currentPhotoNumber)
		{
			// Photo 1: details 0 and 1 count for Xavier, details 2, 3 and 5 for Krol, and detail 4
			// for Szczury.
			case 1:
				switch(detailNr)
				{
					case 0:
					case 1:
						lupaTriggersDict[LupaTriggers.Xavier]++;
						
						AdventureManager.Instance.IncreaseLupaTriggerValue(LupaTriggers.Xavier);
						
						(AdventureManager.Instance.FindItem(AdventureItemType.E6_UwolnicKrolaTask) as E6_UwolnicKrolaTask).TriggerXavier += 1;
						break;
					case 2:
					case 3:
					case 5:
						lupaTriggersDict[LupaTriggers.Krol]++;
						
						AdventureManager.Instance.IncreaseLupaTriggerValue(LupaTriggers.Krol);
						
						(AdventureManager.Instance.FindItem(AdventureItemType.E6_UwolnicKrolaTask) as E6_UwolnicKrolaTask).TriggerKrol += 1;
						break;
					case 4:
						lupaTriggersDict[LupaTriggers.Szczury]++;
						
						AdventureManager.Instance.IncreaseLupaTriggerValue(LupaTriggers.Szczury);
						
						(AdventureManager.Instance.FindItem(AdventureItemType.E6_ZdemaskowacBurmistrzaTask) as E6_ZdemaskowacBurmistrzaTask).TriggerSzczury += 1;
						break;
				}
				break;
			// Photo 2: details 0 and 2 count for Krol, detail 1 for Kostium, detail 4 for
			// Burmistrz, and detail 3 for nothing.
			case 2:
				switch(detailNr)
				{
					case 0:
					case 2:
						lupaTriggersDict[LupaTriggers.Krol]++;
						
						AdventureManager.Instance.IncreaseLupaTriggerValue(LupaTriggers.Krol);
						
						(AdventureManager.Instance.FindItem(AdventureItemType.E6_UwolnicKrolaTask) as E6_UwolnicKrolaTask).TriggerKrol += 1;
						break;
					case 1:
						lupaTriggersDict[LupaTriggers.Kostium]++;
						
						AdventureManager.Instance.IncreaseLupaTriggerValue(LupaTriggers.Kostium);
						
						(AdventureManager.Instance.FindItem(AdventureItemType.E6_ZdemaskowacBurmistrzaTask) as E6_ZdemaskowacBurmistrzaTask).TriggerKostium += 1;
						break;
					case 4:
						lupaTriggersDict[LupaTriggers.Burmistrz]++;
						
						AdventureManager.Instance.IncreaseLupaTriggerValue(LupaTriggers.Burmistrz);
						
						(AdventureManager.Instance.FindItem(AdventureItemType.E6_ZdemaskowacBurmistrzaTask) as E6_ZdemaskowacBurmistrzaTask).TriggerBurmistrz += 1;
						break;
				}
				break;
			case 3:
				switch(detailNr)
				{
					case 0:
					case 1:
						lupaTriggersDict[LupaTriggers.Xavier]++;
						
						AdventureManager.Instance.IncreaseLupaTriggerValue(LupaTriggers.Xavier);
						
						(AdventureManager.Instance.FindItem(AdventureItemType.E6_UwolnicKrolaTask) as E6_UwolnicKrolaTask).TriggerXavier += 1;
						break;
					case 2:
					case 3:
						lupaTriggersDict[LupaTriggers.Szczury]++;
						
						AdventureManager.Instance.IncreaseLupaTriggerValue(LupaTriggers.Szczury);
						
						(AdventureManager.Instance.FindItem(AdventureItemType.E6_ZdemaskowacBurmistrzaTask) as E6_ZdemaskowacBurmistrzaTask).TriggerSzczury += 1;
						break;
				}
				break;
			case 4:
				switch(detailNr)
				{
					case 0:
						break;
					case 1:
					case 2:
						lupaTriggersDict[LupaTriggers.Przejscie]++;
						
						AdventureManager.Instance.IncreaseLupaTriggerValue(LupaTriggers.Przejscie);
						
						(AdventureManager.Instance.FindItem(AdventureItemType.E6_UwolnicKrolaTask) as E6_UwolnicKrolaTask).TriggerPrzejscie += 1;
						break;
					// Detail 3 of photo 4 counts for two categories at once, Przejscie and
					// Kostium.
					case 3:
						lupaTriggersDict[LupaTriggers.Przejscie]++;
						
						AdventureManager.Instance.IncreaseLupaTriggerValue(LupaTriggers.Przejscie);
						
						(AdventureManager.Instance.FindItem(AdventureItemType.E6_UwolnicKrolaTask) as E6_UwolnicKrolaTask).TriggerPrzejscie += 1;

						lupaTriggersDict[LupaTriggers.Kostium]++;
						
						AdventureManager.Instance.IncreaseLupaTriggerValue(LupaTriggers.Kostium);
						
						(AdventureManager.Instance.FindItem(AdventureItemType.E6_ZdemaskowacBurmistrzaTask) as E6_ZdemaskowacBurmistrzaTask).TriggerKostium += 1;
						break;
					case 4:
						lupaTriggersDict[LupaTriggers.Burmistrz]++;
						
						AdventureManager.Instance.IncreaseLupaTriggerValue(LupaTriggers.Burmistrz);
						
						(AdventureManager.Instance.FindItem(AdventureItemType.E6_ZdemaskowacBurmistrzaTask) as E6_ZdemaskowacBurmistrzaTask).TriggerBurmistrz += 1;
						break;
				}
				break;
			case 5:
				switch(detailNr)
				{
					case 0:
						break;
					case 1:
						// Detail 1 of photo 5 adds 2 to the local Szczury count and to the task
						// field, so it can reach the Szczury threshold from one lower.
						lupaTriggersDict[LupaTriggers.Szczury] += 2;
						
						AdventureManager.Instance.IncreaseLupaTriggerValue(LupaTriggers.Szczury);
						
						(AdventureManager.Instance.FindItem(AdventureItemType.E6_ZdemaskowacBurmistrzaTask) as E6_ZdemaskowacBurmistrzaTask).TriggerSzczury += 2;
						break;
					case 2:
					case 3:
						lupaTriggersDict[LupaTriggers.Krol]++;
						
						AdventureManager.Instance.IncreaseLupaTriggerValue(LupaTriggers.Krol);
						
						(AdventureManager.Instance.FindItem(AdventureItemType.E6_UwolnicKrolaTask) as E6_UwolnicKrolaTask).TriggerKrol += 1;
						break;
				}
				break;
		}
	}
	
	/// <summary>
	/// Reached only through PlayLupaTriggerSpeechDegie while photo 1 to 4 is open, after a detail
	/// is announced. The first two tests use equality, so Xavier at 4 or Krol at 5 fires its
	/// trigger on each such call while the count stays at that value. The Kostium test reads the
	/// task item's field, not the dictionary.
	/// </summary>
	private void EnableTrigger()
	{
		if(lupaTriggersDict[LupaTriggers.Xavier] == 4)
		{
			AdventureManager.Instance.Trigger(AdventureTrigger.Verb_E6_XavierTask_Start);
		}
		
		if(lupaTriggersDict[LupaTriggers.Krol] == 5)
		{
			AdventureManager.Instance.Trigger(AdventureTrigger.Verb_E5_GdzieSzaletTask_Start);
		}
		
		if((AdventureManager.Instance.FindItem(AdventureItemType.E6_ZdemaskowacBurmistrzaTask) as E6_ZdemaskowacBurmistrzaTask).TriggerKostium >= 6)
		{
			AdventureManager.Instance.Trigger(AdventureTrigger.Verb_E5_MagnesTask_Start);
		}
		
		// Once both task-start triggers are enabled in AdventureManager, two further triggers
		// fire. This holds whether they were enabled just now or earlier.
		if(AdventureManager.Instance.TriggerEnabled(AdventureTrigger.Verb_E5_GdzieSzaletTask_Start) && AdventureManager.Instance.TriggerEnabled(AdventureTrigger.Verb_E6_XavierTask_Start))
		{
			AdventureManager.Instance.Trigger(AdventureTrigger.Verb_E6_ZdemaskowacBurmistrzaTask_Start);
			AdventureManager.Instance.Trigger(AdventureTrigger.Verb_E5_BadaniePuszki_Done);
		}
	}
	
	/// <summary>
	/// Called from PlayPhotoNewDetailSpeech for photo 5. It fires the trigger only when every flag
	/// of photo 5 is true and returns at the first one still false.
	/// </summary>
	private void EnableXavierTrigger()
	{
		if(currentPhotoNumber == 5)
		{
			for(int i = 0; i < detailsFoundList[5].Length; i++)
			{
				if(detailsFoundList[5][i] == false)
				{
					return;	
				}
			}
			
			AdventureManager.Instance.Trigger(AdventureTrigger.Verb_ZdjecieXavieraDone);
		}
	}
	
	/// <summary>
	/// Starting from a zero scale lets DisplayHelp's scale animation grow the help from nothing to
	/// full size.
	/// </summary>
	private void SetHelpStartupValues()
	{
		if(!initialized) return;
		
		help.transform.localScale = new Vector3(0, 0, 1);
		help.SetActiveRecursively(false);			
	}
	
	/// <summary>
	/// Shows the help only if it is hidden and no detail of photo 0 has been found, and returns
	/// whether it started. The sequence waits helpSeqOutDelayTime, scales X and Y to 1 together,
	/// and then calls HelpSequenceFinished with Shown to start the animations. HideHelpCoroutine
	/// runs alongside to wait for the closing tap.
	/// </summary>
	private bool DisplayHelp()
	{
		if(!initialized) return false;
		
		// Display help if not displayed yet
		if(helpState != HelpState.Hidden)
			return false;
		
		// Display help is they are not anything found yet
		for(ushort i = 0; i < detailsFoundList[0].Length; i++)
		{
			if(detailsFoundList[0][i])
				return false;				
		}
		
		helpState = HelpState.Shown;
		help.SetActiveRecursively(true);

		// Animations are rewound to frame 0 here and only played once the grow sequence finishes.
		for(int i = 0; i < helpAnn.Length; i++)
			helpAnn[i].SetFrame(0);
		
		// Boxed into the keyframe as an object; HelpSequenceFinished casts it back to pick its
		// branch.
		HelpState param = HelpState.Shown;
		helpSeqKeyFrame = new Animate.SequenceKeyFrame(0,
		new Animate.IAnimateKeyFrame[] 
		{
			new Animate.DelayKeyframe(1, helpSeqOutDelayTime),
			new Animate.SimultaneousKeyFrame(2, 
			new Animate.IAnimateKeyFrame[]
			{
				new Animate.ScaleToLocalX(3, help.transform, 1, helpSeqOutDuration, helpSeqOutEase),
				new Animate.ScaleToLocalY(4, help.transform, 1, helpSeqOutDuration, helpSeqOutEase)
			}
			),
			new Animate.InvokeDelagate(5, HelpSequenceFinished, param)
		}
		);
		
		Animate.Instance.StartKeyFrame(helpSeqKeyFrame);

		StartCoroutine(HideHelpCoroutine());
		return true;
	}
	
	/// <summary>
	/// Waits the same delay as the grow sequence and plays the help sound, then polls once per
	/// frame while the help is shown. On the first frame with the mouse button held or any touch,
	/// it stops the animations and starts a shrink to zero. That shrink ends in
	/// HelpSequenceFinished with Hidden. helpState is still Shown during the shrink, so the loop is
	/// left by yield break, not by its condition.
	/// </summary>
	private IEnumerator HideHelpCoroutine()
	{
		yield return new WaitForSeconds(helpSeqOutDelayTime);
		

		oneShotAudioSource.PlayOneShot(helpOutClip);
		
		while(helpState == HelpState.Shown)
		{
			// GetMouseButton is true on every frame the button is held, so a press still held when
			// polling starts closes the help at once.
			if(Input.GetMouseButton(0) || Input.touchCount > 0)
			{	
				for(int i = 0; i < helpAnn.Length; i++)
					helpAnn[i].Stop();

				HelpState param = HelpState.Hidden;
				helpSeqKeyFrame = new Animate.SequenceKeyFrame(0,
				new Animate.IAnimateKeyFrame[] 
				{
					new Animate.SimultaneousKeyFrame(1, 
					new Animate.IAnimateKeyFrame[]
					{
						new Animate.ScaleToLocalX(2, help.transform, 0, helpSeqInDuration, helpSeqInEase),
						new Animate.ScaleToLocalY(3, help.transform, 0, helpSeqInDuration, helpSeqInEase)
					}
					),
					new Animate.InvokeDelagate(4, HelpSequenceFinished, param)
				}
				);
				
				Animate.Instance.StartKeyFrame(helpSeqKeyFrame);
				yield break;
			}
			else
			{
				// Yielding 0 resumes the loop on the next frame.
				yield return 0;
			}
		}
	}
	
	/// <summary>
	/// Hidden deactivates the help and sets helpState back to Hidden, which lets DisplayHelp show
	/// it again while nothing on photo 0 is found. Shown starts the help animations once the grow
	/// sequence is done. The id argument is not used.
	/// </summary>
	void HelpSequenceFinished(int id, object param)
	{
		switch((HelpState)param)
		{				
			case HelpState.Hidden: help.SetActiveRecursively(false);
				helpState = HelpState.Hidden;
				break;
				
			case HelpState.Shown: 
					for(int i = 0; i < helpAnn.Length; i++)
						helpAnn[i].Play();
				break;
		}
	}
			
	/// <summary>
	/// Episode 3 keeps only photo 0. Episode 5 hides photo 0 and, unless the Xavier photo trigger
	/// is enabled, photo 5 as well. In Episode 5, state becomes Play only when the opening speech
	/// coroutine ends; any other episode goes to Play at once.
	/// </summary>
	private void SwitchEpisode()
	{
		switch(AdventureManager.Instance.CurrentEpisode)
		{
			case Episode.Episode3:
				for(int i = 1; i < photo.Length; i++)
				{
					photo[i].gameObject.SetActiveRecursively(false);
				}
			
				// DisplayHelp is evaluated first, so the help shows whenever its own checks pass,
				// whatever the trigger. The opening speech plays only if the help started and the
				// trigger is not enabled; otherwise taps are allowed at once.
				if(DisplayHelp() && !AdventureManager.Instance.TriggerEnabled(AdventureTrigger.Verb_E3_RuchOporuPojmany))
				{
					StartCoroutine(PlayEpisode3OpeningSpeech());
				}
				else
				{
					state = State.Play;
				}
				
				break;
			case Episode.Episode5:
				// The trigger picks which photos stay, which opening line plays, and which item
				// leaves the UI.
				bool triggerEnabled = AdventureManager.Instance.TriggerEnabled(AdventureTrigger.Verb_ZdjecieXavieraTake);
				if(!triggerEnabled)
				{
					photo[0].gameObject.SetActiveRecursively(false);
					photo[5].gameObject.SetActiveRecursively(false);
					
					StartCoroutine(PlayEpisode5OpeningSpeech());
					
					AdventureManager.Instance.RemoveItemUI(AdventureItemType.Pudelko);
				}
				else if(triggerEnabled == true)
				{
					photo[0].gameObject.SetActiveRecursively(false);
	
					StartCoroutine(PlayEpisode5XavierOpeningSpeech());
				
					AdventureManager.Instance.RemoveItemUI(AdventureItemType.ZdjecieSklepienie);
				}

				break;
			default:
				state = State.Play;
				break;
		}
	}
	
	/// <summary>
	/// Taps stay blocked for the length of the opening line, read from the sound event, before
	/// state becomes Play; the two Episode 5 coroutines below work the same way.
	/// </summary>
	private IEnumerator PlayEpisode3OpeningSpeech()
	{
		SoundSystem.Instance.PlayEventOnce(SoundSystemEvents.LupaSpeech.Lupa.al_lp001);
		
		yield return new WaitForSeconds(SoundSystem.Instance.FindEvent(SoundSystemEvents.LupaSpeech.Lupa.al_lp001).Length);
		
		state = State.Play;
	}
	
	private IEnumerator PlayEpisode5OpeningSpeech()
	{
		SoundSystem.Instance.PlayEventOnce(SoundSystemEvents.LupaSpeech.Lupa.kr_lp040);
		
		yield return new WaitForSeconds(SoundSystem.Instance.FindEvent(SoundSystemEvents.LupaSpeech.Lupa.kr_lp040).Length);
		
		state = State.Play;
	}
	
	private IEnumerator PlayEpisode5XavierOpeningSpeech()
	{
		SoundSystem.Instance.PlayEventOnce(SoundSystemEvents.LupaSpeech.Lupa.kr_lp106);
		
		yield return new WaitForSeconds(SoundSystem.Instance.FindEvent(SoundSystemEvents.LupaSpeech.Lupa.kr_lp106).Length);
		
		state = State.Play;
	}
	///////////////////////////////////////////
	
	///////////////////////Private/////////////
	private void InitializeThis()
	{
		// instance becomes whatever PhotosScript FindObjectOfType returns, which is not
		// necessarily this component if several are active.
		if(initialized) return;
		
		instance = FindObjectOfType(typeof(PhotosScript)) as PhotosScript;
		
		if(instance) initialized = true;
		
		else return;
	}
	
	/// <summary>
	/// Subscribed by PhotoCoroutine to the open photo's check boxes only. The index of the matching
	/// collider is the detail index. Taps during a photo change are ignored.
	/// </summary>
	private void CheckBox_TouchDown(ObserverTouch touch)
	{		
		if(changingPhoto == true) return;
		
		// Check boxes
		for(ushort i = 0; i < checkBoxesList[currentPhotoNumber].Value.Count; i++)
		{
			if(touch.TouchCollider == checkBoxesList[currentPhotoNumber].Value[i])
			{
				CheckBox_Action(i);
				return;
			}
		}
	}		

	/// <summary>
	/// For a detail not yet found, it plays a hint chosen by box index alone, so every photo uses
	/// the same six hints. A box index above 5 leaves sndEvent unchanged and replays the previous
	/// event. For a found detail, it toggles the detail's renderer and replays the new-detail
	/// speech. That replay also reruns the trigger checks and schedules PlayLupaTriggerSpeech
	/// again.
	/// </summary>
	private void CheckBox_Action(ushort checkBoxNumber)
	{
		bool detailFound = detailsFoundList[currentPhotoNumber][checkBoxNumber];
		
		//////////////////////
		// If detail not found
		if(!detailFound)
		{
			// A hint never interrupts: it is skipped while any sound is playing.
			if(SoundSystem.Instance.AnyIsPlaying) return;
			
			switch(checkBoxNumber)
			{
				case 0: sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp002;
					break;
				case 1: sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp003;
					break;
				case 2: sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp004;
					break;
				case 3: sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp005;
					break;
				case 4: sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp006;
					break;
					
				case 5: sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp007;
					break;
			}

			SoundSystem.Instance.PlayEventOnce(sndEvent);
		}
		//////////////////
		// If detail found display or not display
		else if(detailFound == true)
		{
			// Display detail is it's hided
			detailDisplayed = detailsList[currentPhotoNumber].Value[checkBoxNumber].renderer.enabled;

			// Change details visibility
			detailsList[currentPhotoNumber].Value[checkBoxNumber].renderer.enabled = !detailDisplayed;

			// Play Lupa's speech
			this.PlayPhotoNewDetailSpeech(checkBoxNumber);
		}		
	}
	
	/// <summary>
	/// photo.Length is one past the last valid index and serves as the no-photo-open marker.
	/// </summary>
	private void SetCurrentPhotoValues()
	{
		currentPhotoNumber = (ushort)photo.Length;
	}
	
	/// <summary>
	/// Returns early if the lists already exist. It activates the whole hierarchy, then reads
	/// children by name, "0" up to childCount-1, under each photo parent named the same way. Names
	/// must be consecutive from "0", because FindChild returns null for a missing name and the next
	/// access would throw. At the end each photo's parent is deactivated again, so nothing shows
	/// until PhotoCoroutine opens a photo.
	/// </summary>
	private void SetPhotoDetails()
	{
		// If photo details lists are created already
		if(detailsList != null) return;
		
		detailsList = new List<KeyValuePair<GameObject, List<GameObject>>>();

		// Look for photo Lupa details
		photoDetails.gameObject.SetActiveRecursively(true);
		
		for(ushort i = 0; i < photoDetails.childCount; i++)
		{
			Transform photoDetailsParent = photoDetails.FindChild(i.ToString());
			
			List<GameObject> localDetailsList = new List<GameObject>();
			
			for(ushort j = 0; j < photoDetailsParent.childCount; j++)
			{
				GameObject photoDetail = photoDetailsParent.FindChild(j.ToString()).gameObject;

				localDetailsList.Add(photoDetail);
			}
			
			KeyValuePair<GameObject, List<GameObject>> detailsPair = new KeyValuePair<GameObject, List<GameObject>>(photoDetailsParent.gameObject, localDetailsList);
			
			detailsList.Add(detailsPair);
		}
		
		for(ushort i = 0; i < detailsList.Count; i++)
		{
			detailsList[i].Key.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// Same walk as SetPhotoDetails, but it keeps each child's ObserverCollider, which is what
	/// CheckBox_TouchDown compares against the touched collider.
	/// </summary>
	private void SetPhotoCheckBoxes()
	{
		// If photo check boxes lists are created already
		if(this.checkBoxesList != null) return;
		
		this.checkBoxesList = new List<KeyValuePair<GameObject, List<ObserverCollider>>>();

		// Look for photo check boxes
		photoCheckBoxes.gameObject.SetActiveRecursively(true);

		for(ushort i = 0; i < photoCheckBoxes.childCount; i++)
		{
			Transform photoCheckBoxesParent = photoCheckBoxes.FindChild(i.ToString());
			
			List<ObserverCollider> localCheckBoxesList = new List<ObserverCollider>();
			
			for(ushort j = 0; j < photoCheckBoxesParent.childCount; j++)
			{
				ObserverCollider photoCheckBoxCollider = photoCheckBoxesParent.FindChild(j.ToString()).GetComponent(typeof(ObserverCollider)) as ObserverCollider;
				
				localCheckBoxesList.Add(photoCheckBoxCollider);
			}
			
			KeyValuePair<GameObject, List<ObserverCollider>> checkBoxesPair = new KeyValuePair<GameObject, List<ObserverCollider>>(photoCheckBoxesParent.gameObject, localCheckBoxesList);
			
			checkBoxesList.Add(checkBoxesPair);
		}
		
		for(ushort i = 0; i < checkBoxesList.Count; i++)
		{
			checkBoxesList[i].Key.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// Same walk as SetPhotoDetails for the tick objects.
	/// </summary>
	private void SetPhotoTicks()
	{
		// If photo ticks lists are created already
		if(this.ticksList != null) return;
		
		this.ticksList = new List<KeyValuePair<GameObject, List<GameObject>>>();

		// Look for photo ticks
		photoTicks.gameObject.SetActiveRecursively(true);

		for(ushort i = 0; i < photoTicks.childCount; i++)
		{
			Transform photoTicksParent = photoTicks.FindChild(i.ToString());
			
			List<GameObject> localTicksList = new List<GameObject>();
			
			for(ushort j = 0; j < photoTicksParent.childCount; j++)
			{
				GameObject photoTick = photoTicksParent.FindChild(j.ToString()).gameObject;

				localTicksList.Add(photoTick);
			}
			
			KeyValuePair<GameObject, List<GameObject>> ticksPair = new KeyValuePair<GameObject, List<GameObject>>(photoTicksParent.gameObject, localTicksList);
			
			ticksList.Add(ticksPair);
		}
		
		for(ushort i = 0; i < ticksList.Count; i++)
		{
			ticksList[i].Key.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// Must run after SetPhotoTicks: each photo's array gets one flag per tick, so the tick count
	/// defines how many details a photo has. It then loads saved flags, but only on first creation.
	/// </summary>
	private void SetDetailsFoundList()
	{
		// If photo details found list is created already
		if(detailsFoundList != null) return;
		
		detailsFoundList = new List<bool[]>();
		
		for(ushort i = 0; i < ticksList.Count; i++)
		{
			bool[] detailsFoundBoolArray = new bool[ticksList[i].Value.Count];
			
			detailsFoundList.Add(detailsFoundBoolArray);
		}
		
		GetFoundDetails();
	}
	
	/// <summary>
	/// Asks AdventureManager for every photo and detail pair, so the saved progress must use the
	/// same photo and detail indices as these lists.
	/// </summary>
	private void GetFoundDetails()
	{
		for(int i = 0; i < detailsFoundList.Count; i++)
		{
			for(int j = 0; j < detailsFoundList[i].Length; j++)
			{
				detailsFoundList[i][j] = AdventureManager.Instance.CheckLupaDetail(i, j);
			}
		}
	}
	
	/// <summary>
	/// Adds one zero entry per LupaTriggers value; the Count of this dictionary then bounds
	/// GetLupaTriggersValues.
	/// </summary>
	private void SetLupaTriggersDict()
	{
		if(lupaTriggersDict != null) return;
		
		// Add lupa triggers to dictionary
		lupaTriggersDict = new Dictionary<LupaTriggers, int>();
		
		foreach(LupaTriggers triggers in Enum.GetValues(typeof(LupaTriggers)))
		{
			lupaTriggersDict.Add(triggers, 0);
		}
	}
	
	/// <summary>
	/// Walks indices 0 to Count-1 and casts each to LupaTriggers. This matches the enum only while
	/// its values stay 0 to 5 in declared order.
	/// </summary>
	private void GetLupaTriggersValues()
	{
		for(ushort i = 0; i < lupaTriggersDict.Count; i++)
		{
			lupaTriggersDict[(LupaTriggers)i] = AdventureManager.Instance.CheckLupaTriggerValue(i);
		}
	}
	
	/// <summary>
	/// Corners run from top-left clockwise. With the rect at x -213.3, y -89.1, width 126 and
	/// height 232, corner 0 is (-213.3, 142.9) and corner 2 is (-87.3, -89.1) before the division.
	/// After dividing by 10 they become (-21.33, 14.29) and (-8.73, -8.91); z stays 0.
	/// </summary>
	private void SetPhotosArea()
	{
		// The array is created once and reused, so repeated calls only overwrite the corners.
		if(photosAreaPoint == null) photosAreaPoint = new Vector3[4];
		
		photosAreaPoint[0].x = photosAreaRect.x;
		photosAreaPoint[0].y = photosAreaRect.y + photosAreaRect.height;
		
		photosAreaPoint[1].x = photosAreaRect.x + photosAreaRect.width;
		photosAreaPoint[1].y = photosAreaRect.y + photosAreaRect.height;
		
		photosAreaPoint[2].x = photosAreaRect.x + photosAreaRect.width;
		photosAreaPoint[2].y = photosAreaRect.y;
		
		photosAreaPoint[3].x = photosAreaRect.x;
		photosAreaPoint[3].y = photosAreaRect.y;
		
		for(ushort i = 0; i < photosAreaPoint.Length; i++)
		{
			photosAreaPoint[i] /= 10;
		}
	}
	
	/// <summary>
	/// Debug.DrawLine lines last one frame, which is why Update calls this every frame.
	/// </summary>
	private void DrawPhotosArea()
	{
		if(!drawPhotoAera) return;
		
		Debug.DrawLine(photosAreaPoint[0], photosAreaPoint[1], photoAeraColor);
		Debug.DrawLine(photosAreaPoint[1], photosAreaPoint[2], photoAeraColor);
		Debug.DrawLine(photosAreaPoint[2], photosAreaPoint[3], photoAeraColor);
		Debug.DrawLine(photosAreaPoint[3], photosAreaPoint[0], photoAeraColor);
	}
	
	/// <summary>
	/// Finds which photo owns the hit object. Tapping the photo already open does nothing; any
	/// other photo starts PhotoCoroutine.
	/// </summary>
	private void SetSelectedPhoto(GameObject selection)
	{
		for(ushort i = 0; i < photo.Length; i++)
		{
			if(selection == photo[i].gameObject)
			{
				if(currentPhotoNumber == i) return;

				StartCoroutine(PhotoCoroutine(i));
				break;
			}
		}
	}
	
	/// <summary>
	/// The mouse position is turned into a world point and scaled by 10 to match photosAreaRect,
	/// whose Contains uses only x and y. Inside the area, a ray is cast up to 100 units against
	/// layer 15 only. RaycastAll returns hits in no set order, so they are sorted by distance and
	/// the nearest collider is taken.
	/// </summary>
	private void GetTouchInput()
	{
		if(state != State.Play) return;

		touchPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition) * 10;

		if(Input.GetMouseButtonDown(0))
		{
			if (!photosAreaRect.Contains(touchPosition)) return;
			
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			raycastHit = Physics.RaycastAll(ray, 100, 1 << 15);
			
			Array.Sort(raycastHit, delegate(RaycastHit a, RaycastHit b) { return a.distance.CompareTo(b.distance); });
			
			if(raycastHit.Length > 0) SetSelectedPhoto(raycastHit[0].collider.gameObject);
		}
	}
	
	/// <summary>
	/// Photos are stacked by index. To show photo n, every photo above n slides out, and closing
	/// reverses that. Example with six photos, switching from 4 to 1: if photo 5 is active, photo 4
	/// runs PhotoIn and waits 0.25 s; then photo 5 moves back in. Opening 1: if photo 2 is active,
	/// photo 1 runs PhotoOut and waits 0.25 s; then photos 5, 4, 3 and 2 move out 0.1 s apart.
	/// </summary>
	private IEnumerator PhotoCoroutine(ushort selectedPhoto)
	{
		// Lock changing
		if(changingPhoto == true) yield break;

		// Set before the first yield, so a second selection made during the animation leaves at
		// the first check; it is cleared only when the coroutine reaches its end.
		changingPhoto = true;
		
		// Close actual photo
		if(currentPhotoNumber < photo.Length)
		{
			// This closing block runs only when a photo is open. Right after Initialize,
			// currentPhotoNumber equals photo.Length and the whole block is skipped, including
			// list lookups that would be out of range at that index.
			if(currentPhotoNumber < photo.Length - 1)
				if(photo[currentPhotoNumber + 1].gameObject.active)
				{
					photo[currentPhotoNumber].PhotoIn();
					yield return new WaitForSeconds(0.25f);
				}
			
			for(ushort i = (ushort)(photo.Length - 1); i > currentPhotoNumber; i--)
			{
				photo[i].MovePhotoIn();
				yield return new WaitForSeconds(0.1f);
			}
			
			// Handlers are removed before the groups are deactivated, so a closed photo's check
			// boxes can no longer reach CheckBox_TouchDown.
			for(ushort i = 0; i < checkBoxesList[currentPhotoNumber].Value.Count; i++)
			{
				checkBoxesList[currentPhotoNumber].Value[i].TouchDown -= CheckBox_TouchDown;
			}

			detailsList[currentPhotoNumber].Key.SetActiveRecursively(false);
			checkBoxesList[currentPhotoNumber].Key.SetActiveRecursively(false);
			ticksList[currentPhotoNumber].Key.SetActiveRecursively(false);
		}
		
		// Play photo speech
		PlayPhotoSpeech(selectedPhoto);

		// Open selected photo
		if(selectedPhoto < photo.Length - 1) 
			if(photo[selectedPhoto + 1].gameObject.active) 
			{
				photo[selectedPhoto].PhotoOut();
				yield return new WaitForSeconds(0.25f);
			}
		
		for(ushort i = (ushort)(photo.Length - 1); i > selectedPhoto; i--)
		{
			photo[i].MovePhotoOut();
			yield return new WaitForSeconds(0.1f);
		}

		// MagnifierScript is told about the new photo before its details, boxes and ticks are
		// activated.
		MagnifierScript.Instance.ChangePhoto(selectedPhoto);
		detailsList[selectedPhoto].Key.SetActiveRecursively(true);
		checkBoxesList[selectedPhoto].Key.SetActiveRecursively(true);
		ticksList[selectedPhoto].Key.SetActiveRecursively(true);
		
		for(ushort i = 0; i < checkBoxesList[selectedPhoto].Value.Count; i++)
		{
			checkBoxesList[selectedPhoto].Value[i].TouchDown += CheckBox_TouchDown;
		}

		// Activating the parents recursively switched every child on. This pass uses the found
		// flags to hide ticks of details not yet found and to switch off detail objects already
		// found, as CheckPhotoDetail does when a detail is found.
		for(ushort i = 0; i < ticksList[selectedPhoto].Value.Count; i++)
		{
			if(detailsFoundList[selectedPhoto][i] == false)
			{
				ticksList[selectedPhoto].Value[i].SetActiveRecursively(false);
			}
			else
			{
				detailsList[selectedPhoto].Value[i].transform.gameObject.active = false;
			}
		}

		// The index changes only after the new photo is fully set up, so check-box taps and detail
		// checks keep using the old photo until then.
		currentPhotoNumber = selectedPhoto;
		changingPhoto = false;
	}
	
	/// <summary>
	/// Skipped while trigger speech is pending. Random.Range(0, 2) on integers returns 0 or 1, so
	/// the assigned line and a random general line each have an even chance.
	/// </summary>
	private void PlayPhotoSpeech(ushort selectedPhoto)
	{
		if(playLupaTriggerSpeech) return;
		
		// Sound system
		if(SoundSystem.Instance.AnyIsPlaying)
		{
			SoundSystem.Instance.StopEvent(sndEvent);
		}
		
		if(UnityEngine.Random.Range(0, 2) == 0)
		{ 
			PlayPhotoAssignedSpeech(selectedPhoto);
		}
		else
		{ 
			PlayPhotoRandomSpeech();
		}
	}
	
	/// <summary>
	/// Photo 0 has no line of its own and falls back to a random general line. An index above 5
	/// leaves sndEvent unchanged and replays it.
	/// </summary>
	private void PlayPhotoAssignedSpeech(ushort selectedPhoto)
	{
		switch(selectedPhoto)
		{
			case 0: PlayPhotoRandomSpeech();
				return;
			
			case 1: sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp041;
				break;
			
			case 2: sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp043;
				break;
			
			case 3: sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp042;
				break;
			
			case 4: sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp044;
				break;
			
			case 5: sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp045;
				break;
		}
		
		SoundSystem.Instance.PlayEventOnce(sndEvent);
	}
	
	/// <summary>
	/// The pool holds every event id from kr_lp046 to kr_lp048 inclusive, which assumes those ids
	/// are consecutive integers. Each pick is removed from the pool, so each line plays once per
	/// cycle before the pool refills. A pick equal to the last played event is rerolled, so a
	/// refill cannot start with the line that just ended the previous cycle.
	/// </summary>
	private void PlayPhotoRandomSpeech()
	{
		if(photoRandomSpeechList == null) photoRandomSpeechList = new List<int>();
		
		// Refill general sounds when all were played
		if(photoRandomSpeechList.Count == 0)
		{
			for(int i = SoundSystemEvents.LupaSpeech.Lupa.kr_lp046; i <= SoundSystemEvents.LupaSpeech.Lupa.kr_lp048; i++)
			{
				photoRandomSpeechList.Add(i);
			}
		}
		
		int sndEventIndex;
		
		do
		{
			sndEventIndex = UnityEngine.Random.Range(0, photoRandomSpeechList.Count); 
		}while(photoRandomSpeechList[sndEventIndex] == sndEvent);
		
		sndEvent = photoRandomSpeechList[sndEventIndex];
		
		photoRandomSpeechList.RemoveAt(sndEventIndex);
		
		SoundSystem.Instance.PlayEventOnce(sndEvent);
	}
	
	/// <summary>
	/// Called from outside when a look finds nothing. It stays silent while any sound is playing or
	/// when currentPhotoNumber is 6. The range used for the pool depends on the Episode 3 trigger
	/// at refill time only. A change of that trigger takes effect once the current pool is used up.
	/// </summary>
	public void PlayNoDetailSpeech()
	{
		if(SoundSystem.Instance.AnyIsPlaying) return;
		
		if(currentPhotoNumber == 6) return;
		
		if(noDetailSpeechList == null) noDetailSpeechList = new List<int>();
		
		if(noDetailSpeechList.Count == 0)
		{
			// For Episode 3
			bool ruchOporu = AdventureManager.Instance.TriggerEnabled(AdventureTrigger.Verb_E3_RuchOporuPojmany);
			
			if(ruchOporu == false)
			{
				for(int i = SoundSystemEvents.LupaSpeech.Lupa.kr_lp031; i <= SoundSystemEvents.LupaSpeech.Lupa.fe_lp035; i++)
				{
					noDetailSpeechList.Add(i);
				}
			}
			else if(ruchOporu == true)				
			{
				for(int i = SoundSystemEvents.LupaSpeech.Lupa.kr_lp031; i <= SoundSystemEvents.LupaSpeech.Lupa.kr_lp033; i++)
				{
					noDetailSpeechList.Add(i);
				}
			}
		}
		
		int sndEventIndex;
		
		do
		{
			sndEventIndex = UnityEngine.Random.Range(0, noDetailSpeechList.Count); 
		}while(noDetailSpeechList[sndEventIndex] == sndEvent);
		
		sndEvent = noDetailSpeechList[sndEventIndex];
		
		noDetailSpeechList.RemoveAt(sndEventIndex);
		
		SoundSystem.Instance.PlayEventOnce(sndEvent);
	}

	/// <summary>
	/// Stops the current event, picks the line for the open photo and detail, and runs the trigger
	/// checks. It then plays the line and schedules PlayLupaTriggerSpeech to run after that line's
	/// length. Unlike the other speech methods, it does not check playLupaTriggerSpeech, so a new
	/// find always gets its line.
	/// </summary>
	private void PlayPhotoNewDetailSpeech(int detailNr)
	{
		// Sound system
		if(SoundSystem.Instance.AnyIsPlaying)
		{
			SoundSystem.Instance.StopEvent(sndEvent);
		}
		
		switch(currentPhotoNumber)
		{
			// When photo 0
			case 0: 
				switch(detailNr)
				{
					// When detail 0
					case 0: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp008;
						break;
					
					// When detail 1
					case 1: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp009;
						break;
					
					// When detail 2
					case 2: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp010;
						break;
					
					// When detail 3
					case 3: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp011;
						break;
					
					// When detail 4
					case 4: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp012;
						break;
					
					// When detail 5
					case 5: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp013;
						break;
				}
				break;
			
			// When photo 1
			case 1: 
				switch(detailNr)
				{
					// When detail 0
					case 0: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp049;
						break;
					
					// When detail 1
					case 1: 
							// Some lines depend on a related detail of another photo. Photo 1
							// detail 1 pairs with photo 3 detail 1, photo 1 detail 3 with photo 2
							// detail 2, and photo 4 detail 2 with photo 4 detail 1. The same pairs
							// recur in the found and focused speech tables.
							if(detailsFoundList[3][1] == true)
								sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp051;
							else
								sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp050;
						break;
					
					// When detail 2
					case 2: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp052;
						break;
					
					// When detail 3
					case 3: 
							if(detailsFoundList[2][2] == true)
								sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp054;
							else
								sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp053;
						break;
					
					// When detail 4
					case 4: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp055;
						break;
					
					// When detail 5
					case 5: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp056;
						break;
				}
				break;
			
			// When photo 2
			case 2: 
				switch(detailNr)
				{
					// When detail 0
					case 0: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp057;
						break;
					
					// When detail 1
					case 1: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp058;
						break;
					
					// When detail 2
					case 2: 
							if(detailsFoundList[1][3] == true)
								sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp060;
							else
								sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp059;
						break;
					
					// When detail 3
					case 3: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp061;
						break;
					
					// When detail 4
					case 4: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp062;
						break;
				}
				break;
			
			// When photo 3
			case 3: 
				switch(detailNr)
				{
					// When detail 0
					case 0: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp063;
						break;
					
					// When detail 1
					case 1: 
							if(detailsFoundList[1][1] == true)
								sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp065;
							else
								sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp064;
						break;
					
					// When detail 2
					case 2: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp066;
						break;
					
					// When detail 3
					case 3: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp067;
						break;
				}
				break;
			
			// When photo 4
			case 4: 
				switch(detailNr)
				{
					// When detail 0
					case 0: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp068;
						break;
					
					// When detail 1
					case 1: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp069;
						break;
					
					// When detail 2
					case 2: 
							if(detailsFoundList[4][1] == true)
								sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp071;
							else
								sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp070;
						break;
					
					// When detail 3
					case 3: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp072;
						break;
					
					// When detail 4
					case 4: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp073;
						break;
				}
				break;
				
			// When photo 5
			case 5: 
				switch(detailNr)
				{
					// When detail 0
					case 0: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp107;
						break;
					
					// When detail 1
					case 1: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp108;
						break;
					
					// When detail 2
					case 2: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp109;
						break;
					
					// When detail 3
					case 3: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp110;
						break;
				}
				// Runs after the found flag was set in CheckPhotoDetail, so the detail just found
				// already counts toward the all-found test for photo 5.
				EnableXavierTrigger();
				break;
		}
		
		PlayLupaTriggerSpeechDegie(detailNr);
		
		SoundSystem.Instance.PlayEventOnce(sndEvent);
		
		StartCoroutine(PlayLupaTriggerSpeech(SoundSystem.Instance.FindEvent(sndEvent).Length, detailNr));
	}
	
	/// <summary>
	/// Photo 0 fires its trigger once every detail is found. Photos 1 to 4 run EnableTrigger. Photo
	/// 5 does nothing here because EnableXavierTrigger handles it.
	/// </summary>
	private void PlayLupaTriggerSpeechDegie(int detailNr)
	{
		switch(currentPhotoNumber)
		{
			case 0:
				//If found all
				for(ushort i = 0; i < detailsFoundList[0].Length; i++)
				{
					if(detailsFoundList[0][i] == false)
						return;
				}
				
				AdventureManager.Instance.Trigger(AdventureTrigger.Verb_ROAlfredoFernandoTalk4);
				break;
			case 1:
			case 2:
			case 3:
			case 4:
				EnableTrigger();
				break;
			case 5:
				break;
		}
	}
	
	/// <summary>
	/// Replays speech for a detail already found. On photo 0 each detail owns a range of event ids.
	/// If sndEvent is already inside that detail's range, it moves one step forward; otherwise it
	/// starts at the range's first id. For detail 0, repeated taps play kr_lp014, then the next
	/// ids, up to kr_lp016. There the upper test fails and the next tap returns to kr_lp014. This
	/// relies on each range being consecutive ids.
	/// </summary>
	private void PlayPhotoFoundDetailSpeech(int detailNr)
	{
		if(playLupaTriggerSpeech) return;
		
		// Sound system
		if(SoundSystem.Instance.AnyIsPlaying)
		{
			SoundSystem.Instance.StopEvent(sndEvent);
		}
		
		switch(currentPhotoNumber)
		{
			// When photo 0
			case 0: 
				switch(detailNr)
				{
					// When detail 0
					case 0: 
						{
							// A sndEvent left over from another detail's range or any other line
							// fails this test, so switching details restarts at the first line of
							// the new range.
							if(sndEvent >= SoundSystemEvents.LupaSpeech.Lupa.kr_lp014 && sndEvent < SoundSystemEvents.LupaSpeech.Lupa.kr_lp016)
								sndEvent++;
							else
								sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp014;
						}
						break;
					
					// When detail 1
					case 1: 
						{
							if(sndEvent >= SoundSystemEvents.LupaSpeech.Lupa.kr_lp017 && sndEvent < SoundSystemEvents.LupaSpeech.Lupa.fe_lp020)
								sndEvent++;
							else
								sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp017;
						}
						break;
					
					// When detail 2
					case 2: 
						{
							if(sndEvent >= SoundSystemEvents.LupaSpeech.Lupa.kr_lp021 && sndEvent < SoundSystemEvents.LupaSpeech.Lupa.al_lp022)
								sndEvent++;
							else
								sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp021;
						}
						break;
					
					// When detail 3
					case 3: 
						{
							if(sndEvent >= SoundSystemEvents.LupaSpeech.Lupa.kr_lp023 && sndEvent < SoundSystemEvents.LupaSpeech.Lupa.fe_lp024)
								sndEvent++;
							else
								sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp023;
						}
						break;
					
					// When detail 4
					case 4: 
						{
							if(sndEvent >= SoundSystemEvents.LupaSpeech.Lupa.kr_lp025 && sndEvent < SoundSystemEvents.LupaSpeech.Lupa.fe_lp028)
								sndEvent++;
							else
								sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp025;
						}
						break;
					
					// When detail 5
					case 5: 
						{
							if(sndEvent >= SoundSystemEvents.LupaSpeech.Lupa.kr_lp029 && sndEvent < SoundSystemEvents.LupaSpeech.Lupa.fe_lp030)
								sndEvent++;
							else
								sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp029;
						}
						break;
				}
				break;
			
			// When photo 1
			case 1: 
				switch(detailNr)
				{
					// When detail 0
					case 0: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp074;
						break;
					
					// When detail 1
					case 1: 
							if(detailsFoundList[3][1] == true)
								sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp076;
							else
								sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp075;
						break;
					
					// When detail 2
					case 2: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp077;
						break;
					
					// When detail 3
					case 3: 
							if(detailsFoundList[2][2] == true)
								sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp079;
							else
								sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp078;
						break;
					
					// When detail 4
					case 4: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp080;
						break;
					
					// When detail 5
					case 5: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp081;
						break;
				}
				break;
			
			// When photo 2
			case 2: 
				switch(detailNr)
				{
					// When detail 0
					case 0: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp082;
						break;
					
					// When detail 1
					case 1: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp083;
						break;
					
					// When detail 2
					case 2: 
							if(detailsFoundList[1][3] == true)
								sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp085;
							else
								sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp084;
						break;
					
					// When detail 3
					case 3: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp086;
						break;
					
					// When detail 4
					case 4: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp087;
						break;
				}
				break;
			
			// When photo 3
			case 3: 
				switch(detailNr)
				{
					// When detail 0
					case 0: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp088;
						break;
					
					// When detail 1
					case 1: 
							if(detailsFoundList[1][1] == true)
								sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp090;
							else
								sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp089;
						break;
					
					// When detail 2
					case 2: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp091;
						break;
					
					// When detail 3
					case 3: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp092;
						break;
				}
				break;
			
			// When photo 4
			case 4: 
				switch(detailNr)
				{
					// When detail 0
					case 0: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp093;
						break;
					
					// When detail 1
					case 1: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp094;
						break;
					
					// When detail 2
					case 2: 
							if(detailsFoundList[4][1] == true)
								sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp096;
							else
								sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp095;
						break;
					
					// When detail 3
					case 3: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp097;
						break;
					
					// When detail 4
					case 4: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp098;
						break;
				}
				break;
				
			// When photo 5
			case 5: 
				switch(detailNr)
				{
					// When detail 0
					case 0: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp111;
						break;
					
					// When detail 1
					case 1: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp112;
						break;
					
					// When detail 2
					case 2: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp113;
						break;
					
					// When detail 3
					case 3: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp114;
						break;
				}
				break;
		}
				
		SoundSystem.Instance.PlayEventOnce(sndEvent);
	}
	
	/// <summary>
	/// Uses the same lines as PlayPhotoFoundDetailSpeech for photos 1 to 5. For photo 0 it uses the
	/// first id of each detail's range. It returns that event's length in seconds to
	/// CheckFocusDetail.
	/// </summary>
	private float PlayPhotoFocusedDetailSpeech(int detailNr)
	{
		// Sound system
		if(SoundSystem.Instance.AnyIsPlaying)
		{
			SoundSystem.Instance.StopEvent(sndEvent);
		}
		
		switch(currentPhotoNumber)
		{
			// When photo 0
			case 0: 
				switch(detailNr)
				{
					// When detail 0
					case 0: sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp014;
						break;
					
					// When detail 1
					case 1: sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp017;
						break;
					
					// When detail 2
					case 2: sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp021;
						break;
					
					// When detail 3
					case 3: sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp023;
						break;
					
					// When detail 4
					case 4: sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp025;
						break;
					
					// When detail 5
					case 5: sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp029;
						break;
				}
				break;
			
			// When photo 1
			case 1: 
				switch(detailNr)
				{
					// When detail 0
					case 0: sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp074;
						break;
					
					// When detail 1
					case 1: sndEvent = detailsFoundList[3][1] ? SoundSystemEvents.LupaSpeech.Lupa.kr_lp076 : SoundSystemEvents.LupaSpeech.Lupa.kr_lp075;
						break;
					
					// When detail 2
					case 2: sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp077;
						break;
					
					// When detail 3
					case 3: sndEvent = detailsFoundList[2][2] ? SoundSystemEvents.LupaSpeech.Lupa.kr_lp079 : SoundSystemEvents.LupaSpeech.Lupa.kr_lp078;
						break;
					
					// When detail 4
					case 4: sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp080;
						break;
					
					// When detail 5
					case 5: sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp081;
						break;
				}
				break;
			
			// When photo 2
			case 2: 
				switch(detailNr)
				{
					// When detail 0
					case 0: sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp082;
						break;
					
					// When detail 1
					case 1: sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp083;
						break;
					
					// When detail 2
					case 2: sndEvent = detailsFoundList[1][3] ? SoundSystemEvents.LupaSpeech.Lupa.kr_lp085 : SoundSystemEvents.LupaSpeech.Lupa.kr_lp084;
						break;
					
					// When detail 3
					case 3: sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp086;
						break;
					
					// When detail 4
					case 4: sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp087;
						break;
				}
				break;
			
			// When photo 3
			case 3: 
				switch(detailNr)
				{
					// When detail 0
					case 0: sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp088;
						break;
					
					// When detail 1
					case 1: sndEvent = detailsFoundList[1][1] ? SoundSystemEvents.LupaSpeech.Lupa.kr_lp090 : SoundSystemEvents.LupaSpeech.Lupa.kr_lp089;
						break;
					
					// When detail 2
					case 2: sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp091;
						break;
					
					// When detail 3
					case 3: sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp092;
						break;
				}
				break;
			
			// When photo 4
			case 4: 
				switch(detailNr)
				{
					// When detail 0
					case 0: sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp093;
						break;
					
					// When detail 1
					case 1: sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp094;
						break;
					
					// When detail 2
					case 2: sndEvent = detailsFoundList[4][1] ? SoundSystemEvents.LupaSpeech.Lupa.kr_lp096 : SoundSystemEvents.LupaSpeech.Lupa.kr_lp095;
						break;
					
					// When detail 3
					case 3: sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp097;
						break;
					
					// When detail 4
					case 4: sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp098;
						break;
				}
				break;
				
			// When photo 5
			case 5: 
				switch(detailNr)
				{
					// When detail 0
					case 0: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp111;
						break;
					
					// When detail 1
					case 1: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp112;
						break;
					
					// When detail 2
					case 2: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp113;
						break;
					
					// When detail 3
					case 3: 
							sndEvent = SoundSystemEvents.LupaSpeech.Lupa.kr_lp114;
						break;
				}
				break;
		}
		
		SoundSystem.Instance.PlayEventOnce(sndEvent);
		
		return SoundSystem.Instance.FindEvent(sndEvent).Length;
	}
	
	/// <summary>
	/// Waits for the detail line plus half a second, then decides on follow-up lines.
	/// currentPhotoNumber is read after the wait, so it is the photo open at that moment. Each
	/// category queues its line only when its count equals its threshold exactly. The thresholds
	/// are Xavier 4, Krol 5, Szczury 3, Kostium 7, Burmistrz 2 and Przejscie 2. On photo 0, two
	/// lines are queued once every detail is found.
	/// </summary>
	private IEnumerator PlayLupaTriggerSpeech(float waitTime, int detailNr)
	{
		yield return new WaitForSeconds(waitTime + 0.5f);
		
		if(sndEventsList == null) sndEventsList = new List<int>();
		
		sndEventsList.Clear();

		// The flag is cleared first and set again only if a line is queued. While it is set, the
		// focus, photo and found-detail speech methods stay silent.
		playLupaTriggerSpeech = false;
		
		switch(currentPhotoNumber)
		{
			case 0:
				for(ushort i = 0; i < detailsFoundList[0].Length; i++)
				{
					if(detailsFoundList[0][i] == false)
						yield break;
				}
				
				sndEventsList.Add(SoundSystemEvents.LupaSpeech.Lupa.kr_lp037);
				sndEventsList.Add(SoundSystemEvents.LupaSpeech.Lupa.al_lp038);
				playLupaTriggerSpeech = true;
				break;
			case 1:
				switch(detailNr)
				{
					case 0:
					case 1:
						if(lupaTriggersDict[LupaTriggers.Xavier] == 4)
						{
							sndEventsList.Add(SoundSystemEvents.LupaSpeech.Lupa.kr_lp099);
							playLupaTriggerSpeech = true;
						}
						break;
					case 2:
					case 3:
					case 5:
						if(lupaTriggersDict[LupaTriggers.Krol] == 5)
						{
							sndEventsList.Add(SoundSystemEvents.LupaSpeech.Lupa.kr_lp100);
							playLupaTriggerSpeech = true;
						}
						break;
					case 4:
						if(lupaTriggersDict[LupaTriggers.Szczury] == 3)
						{
							sndEventsList.Add(SoundSystemEvents.LupaSpeech.Lupa.kr_lp101);
							playLupaTriggerSpeech = true;
						}
						break;
				}
				break;
			case 2:
				switch(detailNr)
				{
					case 0:
					case 2:
						if(lupaTriggersDict[LupaTriggers.Krol] == 5)
						{
							sndEventsList.Add(SoundSystemEvents.LupaSpeech.Lupa.kr_lp100);
							playLupaTriggerSpeech = true;
						}
						break;
					case 1:
						if(lupaTriggersDict[LupaTriggers.Kostium] == 7)
						{
							sndEventsList.Add(SoundSystemEvents.LupaSpeech.Lupa.kr_lp104);
							playLupaTriggerSpeech = true;
						}
						break;
					case 4:
						if(lupaTriggersDict[LupaTriggers.Burmistrz] == 2)
						{
							sndEventsList.Add(SoundSystemEvents.LupaSpeech.Lupa.kr_lp102);
							playLupaTriggerSpeech = true;
						}
						break;
				}
				break;
			case 3:
				switch(detailNr)
				{
					case 0:
					case 1:
						if(lupaTriggersDict[LupaTriggers.Xavier] == 4)
						{
							sndEventsList.Add(SoundSystemEvents.LupaSpeech.Lupa.kr_lp099);
							playLupaTriggerSpeech = true;
						}
						break;
					case 2:
					case 3:
						if(lupaTriggersDict[LupaTriggers.Szczury] == 3)
						{
							sndEventsList.Add(SoundSystemEvents.LupaSpeech.Lupa.kr_lp101);
							playLupaTriggerSpeech = true;
						}
						break;
				}
				break;
			case 4:
				switch(detailNr)
				{
					case 0:
						break;
					case 1:
					case 2:
						if(lupaTriggersDict[LupaTriggers.Przejscie] == 2)
						{
							sndEventsList.Add(SoundSystemEvents.LupaSpeech.Lupa.kr_lp103);
							playLupaTriggerSpeech = true;
						}
						break;
					case 3:
						if(lupaTriggersDict[LupaTriggers.Przejscie] == 2)
						{
							sndEventsList.Add(SoundSystemEvents.LupaSpeech.Lupa.kr_lp103);
							playLupaTriggerSpeech = true;
						}
						if(lupaTriggersDict[LupaTriggers.Kostium] == 7)
						{
							sndEventsList.Add(SoundSystemEvents.LupaSpeech.Lupa.kr_lp104);
							playLupaTriggerSpeech = true;
						}
						break;
					case 4:
						if(lupaTriggersDict[LupaTriggers.Burmistrz] == 2)
						{
							sndEventsList.Add(SoundSystemEvents.LupaSpeech.Lupa.kr_lp102);
							playLupaTriggerSpeech = true;
						}
						break;
				}
				break;
			case 5:
				switch(detailNr)
				{
					case 0:
						break;
					case 1:
						if(lupaTriggersDict[LupaTriggers.Szczury] == 3)
						{
							sndEventsList.Add(SoundSystemEvents.LupaSpeech.Lupa.kr_lp101);
							playLupaTriggerSpeech = true;
						}
						break;
					case 2:
					case 3:
						if(lupaTriggersDict[LupaTriggers.Krol] == 5)
						{
							sndEventsList.Add(SoundSystemEvents.LupaSpeech.Lupa.kr_lp100);
							playLupaTriggerSpeech = true;
						}
						break;
				}
				break;
		}

		// Play speech
		if(playLupaTriggerSpeech)
		{
			// If another sound started during the wait, the queued lines are dropped, not played
			// over it.
			if(SoundSystem.Instance.AnyIsPlaying)
				{
					playLupaTriggerSpeech = false;
					
					yield break;
				}
			
			// Lines play one after another, each waiting its own length.
			for(ushort i = 0; i < sndEventsList.Count; i++)
			{
				SoundSystem.Instance.PlayEventOnce(sndEventsList[i]);
				yield return new WaitForSeconds(SoundSystem.Instance.FindEvent(sndEventsList[i]).Length);
			}
				
			playLupaTriggerSpeech = false;
			
			// Storing the last queued line lets later StopEvent calls and the repeat checks in the
			// random pickers refer to it.
			sndEvent = sndEventsList[sndEventsList.Count - 1];
		}
	}
	
	private void FreezeGame()
	{
		// GetTouchInput ignores taps outside Play, and MagnifierScript is frozen alongside.
		state = State.Freeze;
		
		MagnifierScript.Instance.FreezeGame();
	}
	
	private void UnfreezeGame()
	{
		state = State.Play;
		
		MagnifierScript.Instance.UnfreezeGame();
	}
	
	/// <summary>
	/// Runs only for developers. GetKey is true on every frame a key is held, so a block repeats
	/// each frame while its key is down. Each return inside a block leaves the whole method, which
	/// skips the later keys too. Keys 1, 2 and 3 mark photo 0, photos 1 to 4, and photo 5 as fully
	/// found, save each flag, and show ticks and renderers on the open photo.
	/// </summary>
	private void Cheats()
	{
		if(detailsFoundList == null) return;
		
		if(Input.GetKey(KeyCode.Alpha1))
		{
			if(photo[0].gameObject.active == false) return;
			
			if(detailsFoundList.Count < 1) return;
					
			for(ushort i = 0; i < detailsFoundList[0].Length; i++)
			{
				detailsFoundList[0][i] = true;
				AdventureManager.Instance.SaveLupaDetail(0, i);
				
				if(currentPhotoNumber == 0)
				{
					detailsList[0].Value[i].renderer.enabled = true;
					ticksList[0].Value[i].SetActiveRecursively(true);
				}
			}

			AdventureManager.Instance.Trigger(AdventureTrigger.Verb_ROAlfredoFernandoTalk4);
		}
		
		if(Input.GetKey(KeyCode.Alpha2))
		{
			if(photo[1].gameObject.active == false) return;
			
			if(detailsFoundList.Count < 2) return;
					
			for(ushort i = 0; i < detailsFoundList[1].Length; i++)
			{
				detailsFoundList[1][i] = true;
				AdventureManager.Instance.SaveLupaDetail(1, i);
				
				if(currentPhotoNumber == 1)
				{
					detailsList[1].Value[i].renderer.enabled = true;
					ticksList[1].Value[i].SetActiveRecursively(true);
				}
			}
			
			if(detailsFoundList.Count < 3) return;
					
			for(ushort i = 0; i < detailsFoundList[2].Length; i++)
			{
				detailsFoundList[2][i] = true;
				AdventureManager.Instance.SaveLupaDetail(2, i);
				
				if(currentPhotoNumber == 2)
				{
					detailsList[2].Value[i].renderer.enabled = true;
					ticksList[2].Value[i].SetActiveRecursively(true);
				}
			}
			
			if(detailsFoundList.Count < 4) return;
					
			for(ushort i = 0; i < detailsFoundList[3].Length; i++)
			{
				detailsFoundList[3][i] = true;
				AdventureManager.Instance.SaveLupaDetail(3, i);
				
				if(currentPhotoNumber == 3)
				{
					detailsList[3].Value[i].renderer.enabled = true;
					ticksList[3].Value[i].SetActiveRecursively(true);
				}
			}
			
			if(detailsFoundList.Count < 5) return;
					
			for(ushort i = 0; i < detailsFoundList[4].Length; i++)
			{
				detailsFoundList[4][i] = true;
				AdventureManager.Instance.SaveLupaDetail(4, i);
				
				if(currentPhotoNumber == 4)
				{
					detailsList[4].Value[i].renderer.enabled = true;
					ticksList[4].Value[i].SetActiveRecursively(true);
				}
			}
			
			(AdventureManager.Instance.FindItem(AdventureItemType.E6_UwolnicKrolaTask) as E6_UwolnicKrolaTask).TriggerKrol = 5;
			(AdventureManager.Instance.FindItem(AdventureItemType.E6_UwolnicKrolaTask) as E6_UwolnicKrolaTask).TriggerPrzejscie = 3;
			(AdventureManager.Instance.FindItem(AdventureItemType.E6_UwolnicKrolaTask) as E6_UwolnicKrolaTask).TriggerXavier = 4;
			(AdventureManager.Instance.FindItem(AdventureItemType.E6_ZdemaskowacBurmistrzaTask) as E6_ZdemaskowacBurmistrzaTask).TriggerBurmistrz = 2;
			(AdventureManager.Instance.FindItem(AdventureItemType.E6_ZdemaskowacBurmistrzaTask) as E6_ZdemaskowacBurmistrzaTask).TriggerKostium = 2;
			(AdventureManager.Instance.FindItem(AdventureItemType.E6_ZdemaskowacBurmistrzaTask) as E6_ZdemaskowacBurmistrzaTask).TriggerSzczury = 3;
			
			AdventureManager.Instance.SaveLupaTriggerValue(LupaTriggers.Xavier, 4);
			AdventureManager.Instance.SaveLupaTriggerValue(LupaTriggers.Krol, 5);
			AdventureManager.Instance.SaveLupaTriggerValue(LupaTriggers.Szczury, 3);
			AdventureManager.Instance.SaveLupaTriggerValue(LupaTriggers.Kostium, 2);
			AdventureManager.Instance.SaveLupaTriggerValue(LupaTriggers.Burmistrz, 2);
			AdventureManager.Instance.SaveLupaTriggerValue(LupaTriggers.Przejscie, 3);

			AdventureManager.Instance.Trigger(AdventureTrigger.Verb_E6_XavierTask_Start);
			AdventureManager.Instance.Trigger(AdventureTrigger.Verb_E5_GdzieSzaletTask_Start);
			
			if(lupaTriggersDict[LupaTriggers.Kostium] == 7)
				AdventureManager.Instance.Trigger(AdventureTrigger.Verb_E5_MagnesTask_Start);
		}
		
		if(Input.GetKey(KeyCode.Alpha3))
		{
			if(photo[5].gameObject.active == false) return;
			
			if(detailsFoundList.Count < 6) return;
					
			for(ushort i = 0; i < detailsFoundList[5].Length; i++)
			{
				AdventureManager.Instance.SaveLupaDetail(5, i);
				detailsFoundList[5][i] = true;
				
				if(currentPhotoNumber == 5)
				{
					detailsList[5].Value[i].renderer.enabled = true;
					ticksList[5].Value[i].SetActiveRecursively(true);
				}
			}
			
			// Episode 5 - XAVIER's task
			if(AdventureManager.Instance.CheckItemState(AdventureItemType.E5_ZdjecieXavieraTask, AdventureState.ItemTaken))
			{
				AdventureManager.Instance.RemoveItemUI(AdventureItemType.ZdjecieSklepienie);
				
				AdventureManager.Instance.Trigger(AdventureTrigger.Verb_E5_OdkrycieDnaJeziora);
				AdventureManager.Instance.Trigger(AdventureTrigger.Verb_ZdjecieXavieraDone);
			}
		}
	}
	///////////////////////////////////////////

	///////////////////////Unity///////////////
	private void Update()
	{
		// Reads taps every frame; GetTouchInput itself returns unless state is Play.
		GetTouchInput();
		
		// Redraws the debug outline each frame when drawPhotoAera is on.
		DrawPhotosArea();
	
		// Cheats
		if(AdventureManager.IsDeveloper)
		{
			Cheats();
		}
	}
	///////////////////////////////////////////
}
