/*
 * Handles trash entering a carriage's trigger zone: it scores the item against the carriage type,
 * lights a result lamp for one second, plays an impact sound and then removes the item. A match
 * raises the collected count, while a mismatch or a catch by a None zone lowers the chances, each
 * through the SortowniaScript instance. Voice lines are drawn from shuffle bags, each filled with
 * a consecutive range of SoundSystem event ids. A bag is drawn at random without replacement,
 * refilled when empty, and never repeats its last id. Voice playback is skipped while any
 * SoundSystem sound plays.
 */
using UnityEngine;
using System.Collections.Generic;

public class CarriageTriggerScript : MonoBehaviour 
{
	/// <summary>
	/// Values are compared with TrashScript.trashId as ints, so their order must agree with the ids
	/// trash objects carry; None marks a zone that matches no trash type.
	/// </summary>
	public enum CarriageID // rodzaje przedzialow na smieci
	{
		Paper,
		Glass,
		Iron,
		Organic,
		Plastic,
		None
	}
	
	public CarriageID carriageId;
	public ParticleEmitter trashParticleEmitter;
	public GameObject lampTrue;
	public GameObject lampFalse;
	/// <summary>
	/// Set on each trigger entry by the GetComponent check and used for the rest of that call.
	/// </summary>
	private TrashScript trashScript;
	
	/// <summary>
	/// Scratch values shared by all bags; only the last* fields carry memory from one draw to the
	/// next.
	/// </summary>
	private int randomSndListIndex = 0;
	private int sndEvent = 0;
	
	private List<int> catchedAssignedSndList;
	private int lastCatchedAssignedSnd;
	
	private List<int> catchedRndSndList;
	private int lastCatchedRndSnd;
	
	private List<int> wrongSndList;
	private int lastWrongSnd;
	
	private List<int> dropedSndList;
	private int lastDropedSnd;
	
	private List<int> wrongDropedSndList;
	private int lastWrongDropedSnd;

	void OnTriggerEnter(Collider kolider)
	{ 
		// Colliders without a TrashScript are ignored, with no sound, lamp or score change.
		if ((trashScript = kolider.GetComponent(typeof(TrashScript)) as TrashScript) == null) 
		{ //sprawdzanie czy to smieci
			return;
		}

		//particle
		if(trashParticleEmitter != null)
			trashParticleEmitter.Emit();
		
		//czyszczenie ewentualnego playowania
		if (this.IsInvoking("DisableLamps"))
			this.CancelInvoke("DisableLamps");

		//szuraniedwiekupodloga
		switch(trashScript.trashId)
		{
		// Impact sound chosen by trash type; ids outside these five cases play nothing here.
		case (int)CarriageTriggerScript.CarriageID.Glass:            
			SortowniaScript.Instance.oneShotAudioSource.PlayOneShot(SortowniaScript.Instance.oneShotSounds[2]);
			break;
		case (int)CarriageTriggerScript.CarriageID.Iron:
			SortowniaScript.Instance.oneShotAudioSource.PlayOneShot(SortowniaScript.Instance.oneShotSounds[4]);
			break;
		case (int)CarriageTriggerScript.CarriageID.Plastic:
		case (int)CarriageTriggerScript.CarriageID.Organic:
		case (int)CarriageTriggerScript.CarriageID.Paper:
			SortowniaScript.Instance.oneShotAudioSource.PlayOneShot(SortowniaScript.Instance.oneShotSounds[6]);
			break;
		}
		
		if (lampTrue != null && lampFalse != null) 	//jesli obie lampki sa na miejscu
		{
			// Clears both lamps first so that only the lamp for this item shows.
			DisableLamps();
			
			// CompareTo returns 0 only when the trash id equals this carriage's id taken as an
			// int.
			if (trashScript.trashId.CompareTo((int)carriageId) == 0) 
			{
				lampTrue.renderer.enabled = true;
				SortowniaScript.Instance.IncreaseTrashCollectedNumber();
				PlayCatchedTrashSound();
			} 
			else 
			{
				lampFalse.renderer.enabled = true;
				SortowniaScript.Instance.DecreaseChancesNumber();
				PlayWrongTrashSound();
			}

			// Because a pending call was cancelled above, rapid catches keep the lamp lit for a
			// full second after the latest one.
			this.Invoke("DisableLamps", 1f);
		}
		
		if (carriageId == CarriageTriggerScript.CarriageID.None) 
		{
			SortowniaScript.Instance.oneShotAudioSource.PlayOneShot(SortowniaScript.Instance.oneShotSounds[1]);
			SortowniaScript.Instance.DecreaseChancesNumber();
			PlayDropedTrashSound();
		}
		
		// Removal comes last, after trashId has been read for the sound and the scoring.
		trashScript.RemoveTrash();

	}

	void DisableLamps()
	{
		// Also invoked by name from OnTriggerEnter, so renaming it breaks the delayed reset; it
		// expects both lamps to be assigned.
		lampTrue.renderer.enabled = lampFalse.renderer.enabled = false;
	}
	
	private void PlayCatchedTrashSound()
	{
		if(SoundSystem.Instance.AnyIsPlaying)
			return;
		
		// Random.Range with ints excludes the upper bound, giving 0 or 1 with equal chance, so the
		// default case never runs.
		int randomSndFunction = Random.Range(0,2);
		switch(randomSndFunction)
		{
			case 0: PlayCatchedRandomTrashSound(); break;
			case 1: PlayCatchedAssignedTrashSound(); break;
			default: break;
		}
	}
	
	private void PlayCatchedAssignedTrashSound()
	{
		if(catchedAssignedSndList == null)
			catchedAssignedSndList = new List<int>();
		
		if(catchedAssignedSndList.Count == 0)
		{
			// Each carriage type maps to its own inclusive range of event ids, which the loop
			// below adds one by one, so the ids in each range must be consecutive.
			int startEvent = 0, endEvent = 0;
			switch(carriageId)
			{
			case CarriageTriggerScript.CarriageID.Paper: 
				startEvent = SoundSystemEvents.SortowniaSpeech.Sortownia.kr_sr004;
				endEvent = SoundSystemEvents.SortowniaSpeech.Sortownia.kr_sr007;
				break;
			case CarriageTriggerScript.CarriageID.Glass: 
				startEvent = SoundSystemEvents.SortowniaSpeech.Sortownia.kr_sr008;
				endEvent = SoundSystemEvents.SortowniaSpeech.Sortownia.kr_sr011;
				break;
			case CarriageTriggerScript.CarriageID.Iron:
				startEvent = SoundSystemEvents.SortowniaSpeech.Sortownia.kr_sr012;
				endEvent = SoundSystemEvents.SortowniaSpeech.Sortownia.kr_sr015;
				break;
			case CarriageTriggerScript.CarriageID.Organic:
				startEvent = SoundSystemEvents.SortowniaSpeech.Sortownia.kr_sr016;
				endEvent = SoundSystemEvents.SortowniaSpeech.Sortownia.kr_sr019;
				break;
			case CarriageTriggerScript.CarriageID.Plastic:
				startEvent = SoundSystemEvents.SortowniaSpeech.Sortownia.kr_sr020;
				endEvent = SoundSystemEvents.SortowniaSpeech.Sortownia.kr_sr023;
				break;
			case CarriageTriggerScript.CarriageID.None:
			default: break; 
			}
			for(int i = startEvent; i <= endEvent; i++)
			{
				catchedAssignedSndList.Add(i);
			}
		}
		
		// Redraws until the pick differs from the last played id, so two catches in a row never
		// hear the same line from this bag.
		do
		{
			randomSndListIndex = Random.Range(0, catchedAssignedSndList.Count);
		}
		while(catchedAssignedSndList[randomSndListIndex] == lastCatchedAssignedSnd);
		sndEvent = catchedAssignedSndList[randomSndListIndex];
		// Removing the pick empties the bag once every id has played, which triggers the refill
		// above on the next call.
		catchedAssignedSndList.RemoveAt(randomSndListIndex);
		SoundSystem.Instance.PlayEventOnce(sndEvent);
		lastCatchedAssignedSnd = sndEvent;
		
	}
	
	private void PlayCatchedRandomTrashSound()
	{
		
		if(catchedRndSndList == null)
			catchedRndSndList = new List<int>();
		
		if(catchedRndSndList.Count == 0)
		{
			// Generic catch lines shared by all carriage types, with their own bag and last-played
			// memory.
			for(int i = SoundSystemEvents.SortowniaSpeech.Sortownia.kr_sr024; i <= SoundSystemEvents.SortowniaSpeech.Sortownia.kr_sr028; i++)
			{
				catchedRndSndList.Add(i);
			}
		}
		
		do
		{
			randomSndListIndex = Random.Range(0, catchedRndSndList.Count);
		}
		while(catchedRndSndList[randomSndListIndex] == lastCatchedRndSnd);
		sndEvent = catchedRndSndList[randomSndListIndex];
		catchedRndSndList.RemoveAt(randomSndListIndex);
		SoundSystem.Instance.PlayEventOnce(sndEvent);
		lastCatchedRndSnd = sndEvent;
		
	}
	
	private void PlayWrongTrashSound()
	{
		if(SoundSystem.Instance.AnyIsPlaying)
			return;
		
		// Half the time the line comes from the shared wrong/drop bag, otherwise from this
		// method's own bag below.
		int randomSndFunction = Random.Range(0,2);
		bool wrongFlag = false;
		switch(randomSndFunction)
		{
			case 0: PlayWrongDropedTrashSound(); break;
			case 1: wrongFlag = true; break;
			default: break;
		}
		
		if(!wrongFlag)
			return;
		
		if(wrongSndList == null)
			wrongSndList = new List<int>();
		
		if(wrongSndList.Count == 0)
		{
			// Same id range as the bag in PlayWrongDropedTrashSound, but a separate list and last
			// id, so the two bags empty and refill independently.
			for(int i = SoundSystemEvents.SortowniaSpeech.Sortownia.kr_sr033; i <= SoundSystemEvents.SortowniaSpeech.Sortownia.kr_sr036; i++)
			{
				wrongSndList.Add(i);
			}
		}
		
		do
		{
			randomSndListIndex = Random.Range(0, wrongSndList.Count);
		}
		while(wrongSndList[randomSndListIndex] == lastWrongSnd);
		sndEvent = wrongSndList[randomSndListIndex];
		wrongSndList.RemoveAt(randomSndListIndex);
		SoundSystem.Instance.PlayEventOnce(sndEvent);
		lastWrongSnd = sndEvent;
	}
	
	private void PlayDropedTrashSound()
	{
		if(SoundSystem.Instance.AnyIsPlaying)
			return;
		
		int randomSndFunction = Random.Range(0,2);
		bool droppedFlag = false;
		switch(randomSndFunction)
		{
			case 0: PlayWrongDropedTrashSound(); break;
			case 1: droppedFlag = true; break;
			default: break;
		}
		
		if(!droppedFlag)
			return;
		
		if(dropedSndList == null)
			dropedSndList = new List<int>();
		
		if(dropedSndList.Count == 0)
		{
			// Lines played when trash is caught by a None zone.
			for(int i = SoundSystemEvents.SortowniaSpeech.Sortownia.kr_sr029; i <= SoundSystemEvents.SortowniaSpeech.Sortownia.kr_sr032; i++)
			{
				dropedSndList.Add(i);
			}
		}
		
		do
		{
			randomSndListIndex = Random.Range(0, dropedSndList.Count);
		}
		while(dropedSndList[randomSndListIndex] == lastDropedSnd);
		sndEvent = dropedSndList[randomSndListIndex];
		dropedSndList.RemoveAt(randomSndListIndex);
		SoundSystem.Instance.PlayEventOnce(sndEvent);
		lastDropedSnd = sndEvent;
	}
	
	private void PlayWrongDropedTrashSound()
	{
		// No line when one or fewer chances remain; both callers have already returned if any
		// sound was playing.
		if(SortowniaScript.Instance.chancesNumber <= 1)
			return;
		
		if(wrongDropedSndList == null)
			wrongDropedSndList = new List<int>();
		
		if(wrongDropedSndList.Count == 0)
		{
			for(int i = SoundSystemEvents.SortowniaSpeech.Sortownia.kr_sr033; i <= SoundSystemEvents.SortowniaSpeech.Sortownia.kr_sr036; i++)
			{
				wrongDropedSndList.Add(i);
			}
		}
		
		do
		{
			randomSndListIndex = Random.Range(0, wrongDropedSndList.Count);
		}
		while(wrongDropedSndList[randomSndListIndex] == lastWrongDropedSnd);
		sndEvent = wrongDropedSndList[randomSndListIndex];
		wrongDropedSndList.RemoveAt(randomSndListIndex);
		SoundSystem.Instance.PlayEventOnce(sndEvent);
		lastWrongDropedSnd = sndEvent;
	}
	
}
