/*
 * Tracks the DJPomnik item through talk steps. Each Use in an early state plays the next cutscene,
 * and each state entered switches off one more of the two colliders, Pomnik0 and Pomnik1. InitItem
 * rebuilds that cumulative hiding from the saved state whenever the location is entered, so the
 * scene matches even after a load. This class plays nothing for Use in ItemState2 or ItemState3.
 */
using System.Linq;
using UnityEngine;


[AdventureItem(AdventureItemType.DJPomnik)]
public class DJPomnik : AdventureItem
{
	public DJPomnik()
			: base(Location.DnoJeziora, AdventureItemType.DJPomnik, ObjectType.Item,
				AdventureItemFlags.CanHighlight, null)
	{
		// Moves the hint marker from the item's default spot by -2.5 on x and 4 on y.
		HintUILocalPositionDelta = new Vector3(-2.5f, 4.0f, 0f);
	}

	public DJPomnik(GameBinaryReader reader)
			: base(reader)
	{
	}

	public override void Write(GameBinaryWriter writer)
	{
		base.Write(writer);
	}

	[Trigger(AdventureState.ItemNotSpawnedYet,			AdventureTrigger.StartEpisode5,						AdventureState.ItemSpawned)]

	[Trigger(AdventureState.ItemSpawned,				AdventureTrigger.Verb_DJPomnik_Talk1,				AdventureState.ItemState1)]

	[Trigger(AdventureState.ItemState1,					AdventureTrigger.Verb_DJPomnik_Talk2,				AdventureState.ItemState2)]

	[Trigger(AdventureState.ItemState2,					AdventureTrigger.Verb_DJPomnik_Talk3,				AdventureState.ItemState3)]

	public void AvailableTransitions(StateEventArgs args)
	{
	}

	[Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
	public void SpawnedUse(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(DnoJezioraConsts.Cutscenes.epizod5_pomnik_talk_1);
	}

	/// <summary>
	/// Entry effects run only when the state actually changes; InitItem repeats them for states
	/// already reached on earlier visits.
	/// </summary>
	[State(AdventureState.ItemState1, StateMode.Enter)]
	public void State1Enter(StateEventArgs args)
	{
		ManagerScript.CurrentScene.Colliders[DnoJezioraConsts.Colliders.Pomnik0].gameObject.SetActiveRecursively(false);
	}

	[Verb(AdventureVerb.Use, AdventureState.ItemState1)]
	public void State1Use(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(DnoJezioraConsts.Cutscenes.epizod5_pomnik_talk_2);
	}

	[State(AdventureState.ItemState2, StateMode.Enter)]
	public void State2Enter(StateEventArgs args)
	{
		ManagerScript.CurrentScene.Colliders[DnoJezioraConsts.Colliders.Pomnik1].gameObject.SetActiveRecursively(false);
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
		AddGraphicsObjects(
			ManagerScript.CurrentScene.Colliders[DnoJezioraConsts.Colliders.Pomnik0],
			ManagerScript.CurrentScene.Colliders[DnoJezioraConsts.Colliders.Pomnik1]
		);
		AttachObject();
		// Hiding is cumulative. ItemState1 hides Pomnik0, while ItemState2 and ItemState3 hide
		// both. ItemSpawned leaves both as the scene has them.
		switch (CurrentState)
		{
			case AdventureState.ItemSpawned:
				break;

			case AdventureState.ItemState1:
				ManagerScript.CurrentScene.Colliders[DnoJezioraConsts.Colliders.Pomnik0].gameObject.SetActiveRecursively(false);
				break;

			case AdventureState.ItemState2:
				ManagerScript.CurrentScene.Colliders[DnoJezioraConsts.Colliders.Pomnik0].gameObject.SetActiveRecursively(false);
				ManagerScript.CurrentScene.Colliders[DnoJezioraConsts.Colliders.Pomnik1].gameObject.SetActiveRecursively(false);
				break;

			case AdventureState.ItemState3:
				ManagerScript.CurrentScene.Colliders[DnoJezioraConsts.Colliders.Pomnik0].gameObject.SetActiveRecursively(false);
				ManagerScript.CurrentScene.Colliders[DnoJezioraConsts.Colliders.Pomnik1].gameObject.SetActiveRecursively(false);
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
