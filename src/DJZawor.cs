/*
 * Gates the DJZawor item the same way as DJWajcha: it stays unspawned until
 * Verb_E5_MagnesTask_Start, and after that each Use asks the shared DJSluzyScript whether the
 * switch is allowed. A refusal plays epizod5_zawor_use_4. An allowed use draws one of three
 * cutscenes from a bag that empties and refills, and the same one never plays twice in a row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[AdventureItem(AdventureItemType.DJZawor)]
public class DJZawor : AdventureItem
{
	private DJSluzyScript sluzyScript;

	/// <summary>
	/// The bag and the last pick live only in memory. Write saves just the base state, so after a
	/// load they start fresh.
	/// </summary>
	private List<int> cutscenesList;
	private int cutsceneListIndex;
	private int lastPlayedCutscene;

	public DJZawor()
			: base(Location.DnoJeziora, AdventureItemType.DJZawor, ObjectType.Item,
				AdventureItemFlags.CanHighlight, null)
	{
	}

	public DJZawor(GameBinaryReader reader)
			: base(reader)
	{
	}

	public void SwitchZawor()
	{
		sluzyScript.SwitchZawor();
	}

	public override void Write(GameBinaryWriter writer)
	{
		base.Write(writer);
	}

	[Trigger(AdventureState.ItemNotSpawnedYet,			AdventureTrigger.StartEpisode5,						AdventureState.ItemNotSpawnedYet)]

	[Trigger(AdventureState.ItemNotSpawnedYet,			AdventureTrigger.Verb_E5_MagnesTask_Start,			AdventureState.ItemSpawned)]

	public void AvailableTransitions(StateEventArgs args)
	{
	}

	[Verb(AdventureVerb.Use, AdventureState.ItemNotSpawnedYet)]
	public void NoCanDo(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
	}

	[Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
	public void Spawned(VerbEventArgs args)
	{
		bool firstCheck = true;
		bool secondCheck = sluzyScript.CanSwitchZawor();

		if (!secondCheck)
		{
			CutsceneScript.PlayCutsceneOnce(DnoJezioraConsts.Cutscenes.epizod5_zawor_use_4);
		}
		else if (secondCheck == firstCheck)
		{
			PlayCutscene();
		}
	}

	[Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
	public void EnterLocation(Location location)
	{
		if (location == ItemLocation)
		{
			InitItem();
		}
	}

	void InitItem()
	{
		sluzyScript = ManagerScript.CurrentScene.SceneObjects[DnoJezioraConsts.Objects.SluzyScript].GetComponent(typeof(DJSluzyScript)) as DJSluzyScript;
		AddGraphicsObjects(ManagerScript.CurrentScene.Colliders[DnoJezioraConsts.Colliders.Zawor]);
		AttachObject();
	}

	void PlayCutscene()
	{
		if(cutscenesList == null)
		{
			cutscenesList = new List<int>();
			lastPlayedCutscene = 0;
		}

		if (cutscenesList.Count == 0)
		{
			cutscenesList.Add(DnoJezioraConsts.Cutscenes.epizod5_zawor_use_1);
			cutscenesList.Add(DnoJezioraConsts.Cutscenes.epizod5_zawor_use_2);
			cutscenesList.Add(DnoJezioraConsts.Cutscenes.epizod5_zawor_use_3);
		}

		// Random.Range with int bounds excludes the upper bound, so the index runs from 0 to
		// Count-1. The re-roll only matters after a refill, because the last pick has already been
		// removed. For example, if use_2 was the third play, the refilled bag re-rolls until use_1
		// or use_3 comes up.
		do
		{
			cutsceneListIndex = UnityEngine.Random.Range(0, cutscenesList.Count);
		} 
		while(lastPlayedCutscene == cutscenesList[cutsceneListIndex]);

		lastPlayedCutscene = cutscenesList[cutsceneListIndex];
		CutsceneScript.PlayCutsceneOnce(cutscenesList[cutsceneListIndex]);
		cutscenesList.RemoveAt(cutsceneListIndex);
	}

	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation(Location location)
	{
		sluzyScript = null;
		DetachObject();
		CleanObject();
	}
}
