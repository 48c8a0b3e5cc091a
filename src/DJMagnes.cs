/*
 * Drives the DJMagnes item through a saved chain of states, from spawned to taken. Triggers fired
 * elsewhere advance the state, and the Use handlers only play a cutscene for the current state.
 * The state-enter handler and InitItem apply the visible effects. InitItem rebuilds the collider's
 * position and sprite visibility from the saved state on every entry to the location.
 * EnterLocation must run before anything touches the collider, and LeaveLocation detaches and
 * cleans it.
 */
using System.Linq;
using UnityEngine;

[AdventureItem(AdventureItemType.DJMagnes)]
public class DJMagnes: AdventureItem
{
	public DJMagnes()
			: base(Location.DnoJeziora, AdventureItemType.DJMagnes, ObjectType.Item,
				AdventureItemFlags.CanHighlight, new int[] { 52 })
	{

	}

	public DJMagnes(GameBinaryReader reader)
			: base(reader)
	{
	}

	public override void Write(GameBinaryWriter writer)
	{
		base.Write(writer);
	}

	/// <summary>
	/// The talk step is optional: Verb_DJMagnes_In moves to ItemState2 from either ItemSpawned or
	/// ItemState1, so ItemState1 may never be reached.
	/// </summary>
	[Trigger(AdventureState.ItemNotSpawnedYet,			AdventureTrigger.StartEpisode5,						AdventureState.ItemSpawned)]

	[Trigger(AdventureState.ItemSpawned,				AdventureTrigger.Verb_DJMagnes_Talk1,				AdventureState.ItemState1)]

	[Trigger(AdventureState.ItemSpawned,				AdventureTrigger.Verb_DJMagnes_In,					AdventureState.ItemState2)]

	[Trigger(AdventureState.ItemState1,					AdventureTrigger.Verb_DJMagnes_In,					AdventureState.ItemState2)]

	[Trigger(AdventureState.ItemState2,					AdventureTrigger.Verb_DJMagnes_Out,					AdventureState.ItemReady)]

	[Trigger(AdventureState.ItemReady,					AdventureTrigger.Verb_DJMagnes_Take,				AdventureState.ItemFinished)]

	public void AvailableTransitions(StateEventArgs args)
	{
	}

	[Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
	public void Talk1(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(DnoJezioraConsts.Cutscenes.epizod5_magnes_talk_1);
	}

	[Verb(AdventureVerb.Use, AdventureState.ItemState1)]
	public void Talk2(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(DnoJezioraConsts.Cutscenes.epizod5_magnes_talk_2);
	}

	[Verb(AdventureVerb.Use, AdventureState.ItemReady)]
	public void Ready(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(DnoJezioraConsts.Cutscenes.epizod5_magnes_take);
	}

	/// <summary>
	/// Hides the collider at the moment the take trigger fires; InitItem repeats this for loads and
	/// later visits.
	/// </summary>
	[State(AdventureState.ItemFinished, StateMode.Enter)]
	public void LupaTaken(StateEventArgs args)
	{
		ManagerScript.CurrentScene.Colliders[DnoJezioraConsts.Colliders.Magnes].gameObject.SetActiveRecursively(false);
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
		AddGraphicsObjects(ManagerScript.CurrentScene.Colliders[DnoJezioraConsts.Colliders.Magnes]);
		AttachObject();
		// Replays the visual result of steps already taken. ItemState2 and ItemReady share y
		// 12.9166 and z 4 and differ only in x (41.1666 against 94.6421). Only ItemReady swaps the
		// MagnesIn and MagnesOut children, setting their alpha to 0 and 1.
		switch (CurrentState)
		{
			case AdventureState.ItemState2:
				ManagerScript.CurrentScene.Colliders[DnoJezioraConsts.Colliders.Magnes].transform.localPosition = new Vector3(41.1666f, 12.9166f, 4f);
				break;

			case AdventureState.ItemReady:
				ManagerScript.CurrentScene.Colliders[DnoJezioraConsts.Colliders.Magnes].transform.localPosition = new Vector3(94.6421f, 12.9166f, 4f);
				ManagerScript.CurrentScene.Colliders[DnoJezioraConsts.Colliders.Magnes].transform.FindChild("MagnesIn").renderer.material.color = new Color(1f, 1f, 1f, 0f);
				ManagerScript.CurrentScene.Colliders[DnoJezioraConsts.Colliders.Magnes].transform.FindChild("MagnesOut").renderer.material.color = new Color(1f, 1f, 1f, 1f);
				break;

			case AdventureState.ItemFinished:
				ManagerScript.CurrentScene.Colliders[DnoJezioraConsts.Colliders.Magnes].gameObject.SetActiveRecursively(false);
				break;
		}
	}

	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation(Location location)
	{
		DetachObject();
		CleanObject();
	}
}
