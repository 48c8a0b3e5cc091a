/*
 * Combining DJTrawnik with DJWorekZNasionami sets the Zasiane flag on the scene's DJSluzyScript
 * component and plays a cutscene; any other item plays KretesNoCanDo. DJWajcha and DJZawor fetch
 * the same component, so the flag is state shared with them. This class's Write saves only the
 * base state, not the flag.
 */
using System.Linq;
using UnityEngine;

[AdventureItem(AdventureItemType.DJTrawnik)]
public class DJTrawnik : AdventureItem
{
	private DJSluzyScript sluzyScript;

	public DJTrawnik()
			: base(Location.DnoJeziora, AdventureItemType.DJTrawnik, ObjectType.Item, AdventureItemFlags.CanHighlight,
				null)
	{
	}

	public DJTrawnik(GameBinaryReader reader)
			: base(reader)
	{
	}

	public override void Write(GameBinaryWriter writer)
	{
		base.Write(writer);
	}

	[Trigger(AdventureState.ItemNotSpawnedYet,			AdventureTrigger.StartEpisode5,					AdventureState.ItemSpawned)]

	[Trigger(AdventureState.ItemSpawned,				AdventureTrigger.Verb_DJTrawnik_Talk1,				AdventureState.ItemState1)]

	public void AvailableTransitions(StateEventArgs args)
	{
	}

	/// <summary>
	/// Plain Use in ItemSpawned is handled, but the handler does nothing.
	/// </summary>
	[Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
	public void Spawned(VerbEventArgs args)
	{
	}

	/// <summary>
	/// Accepted in both ItemSpawned and ItemState1. The seed branch changes no state here, so
	/// repeating the combination sets the flag again and replays the cutscene.
	/// </summary>
	[Verb(AdventureVerb.UseWith, AdventureState.ItemSpawned)]
	[Verb(AdventureVerb.UseWith, AdventureState.ItemState1)]
	public void PerformUseWith1(VerbEventArgs args)
	{
		if (args.UseWith.Item == AdventureItemType.DJWorekZNasionami)
		{
			sluzyScript.Zasiane = true;
			CutsceneScript.PlayCutsceneOnce(DnoJezioraConsts.Cutscenes.epizod5_trawa_talk_1);
		}
		else
		{
			CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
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
		AddGraphicsObjects(ManagerScript.CurrentScene.Colliders[DnoJezioraConsts.Colliders.Trawnik]);
		AttachObject();
	}

	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation(Location location)
	{
		sluzyScript = null;
		DetachObject();
		CleanObject();
	}
}
