/*
 * Runs the DJPrzejscie item over two talk steps and swaps the PomnikTablica0 collider for
 * PomnikTablica1 when the first step is reached. On each entry to the location it fetches the
 * scene's DJPomnikScript component. A visit restored in a later state uses that component to
 * detach its arms observer collider. Use plays a different cutscene in each of the three states,
 * and the triggers that move between them are fired elsewhere.
 */
using System.Linq;
using UnityEngine;

[AdventureItem(AdventureItemType.DJPrzejscie)]
public class DJPrzejscie : AdventureItem
{
	/// <summary>
	/// Set only while the location is loaded: InitItem assigns it and LeaveLocation clears it.
	/// </summary>
	private DJPomnikScript pomnikScript;

	public DJPrzejscie()
			: base(Location.DnoJeziora, AdventureItemType.DJPrzejscie, ObjectType.Item,
				AdventureItemFlags.CanHighlight, null)
	{
	}

	public DJPrzejscie(GameBinaryReader reader)
			: base(reader)
	{
	}

	public override void Write(GameBinaryWriter writer)
	{
		base.Write(writer);
	}

	[Trigger(AdventureState.ItemNotSpawnedYet,			AdventureTrigger.StartEpisode5,		AdventureState.ItemSpawned)]

	[Trigger(AdventureState.ItemSpawned,				AdventureTrigger.Verb_DJPomnikTablica_Talk1,		AdventureState.ItemState1)]

	[Trigger(AdventureState.ItemState1,					AdventureTrigger.Verb_DJPomnikTablica_Talk2,		AdventureState.ItemState2)]

	public void AvailableTransitions(StateEventArgs args)
	{
	}

	[Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
	public void SpawnedUse(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(DnoJezioraConsts.Cutscenes.epizod5_pomnik_tablica_talk_1);
	}

	/// <summary>
	/// Swaps the two tablica colliders as the state is entered; InitItem repeats the swap on later
	/// visits.
	/// </summary>
	[State(AdventureState.ItemState1, StateMode.Enter)]
	public void State1Enter(StateEventArgs args)
	{
		ManagerScript.CurrentScene.Colliders[DnoJezioraConsts.Colliders.PomnikTablica0].gameObject.SetActiveRecursively(false);
		ManagerScript.CurrentScene.Colliders[DnoJezioraConsts.Colliders.PomnikTablica1].gameObject.SetActiveRecursively(true);
	}

	[Verb(AdventureVerb.Use, AdventureState.ItemState1)]
	public void Talk1Use(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(DnoJezioraConsts.Cutscenes.epizod5_pomnik_tablica_talk_3);
	}

	[Verb(AdventureVerb.Use, AdventureState.ItemState2)]
	public void Talk2Use(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(DnoJezioraConsts.Cutscenes.epizod5_pomnik_tablica_talk_4);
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
			ManagerScript.CurrentScene.Colliders[DnoJezioraConsts.Colliders.PomnikTablica0],
			ManagerScript.CurrentScene.Colliders[DnoJezioraConsts.Colliders.PomnikTablica1]
		);
		// Looked up by component type. The as cast yields null when the object lacks
		// DJPomnikScript, and the ItemState1/ItemState2 branch below would then throw on the call.
		pomnikScript = ManagerScript.CurrentScene.SceneObjects[DnoJezioraConsts.Objects.PomnikScript].GetComponent(typeof(DJPomnikScript)) as DJPomnikScript;
		AttachObject();
		switch (CurrentState)
		{
			case AdventureState.ItemSpawned:
				break;

			// Both later states restore the same scene: arms observer detached, tablica 0 off and
			// tablica 1 on.
			case AdventureState.ItemState1:
			case AdventureState.ItemState2:
				pomnikScript.DetachArmsObserverCollider();
				ManagerScript.CurrentScene.Colliders[DnoJezioraConsts.Colliders.PomnikTablica0].gameObject.SetActiveRecursively(false);
				ManagerScript.CurrentScene.Colliders[DnoJezioraConsts.Colliders.PomnikTablica1].gameObject.SetActiveRecursively(true);
				break;
		}
	}

	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation(Location location)
	{
		pomnikScript = null;
		DetachObject();
		CleanObject();
	}
}
