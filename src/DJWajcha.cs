/*
 * The item stays in ItemNotSpawnedYet through StartEpisode5 and spawns only on
 * Verb_E5_MagnesTask_Start, answering Use with KretesNoCanDo until then. Once it has spawned, Use
 * asks the scene's DJSluzyScript whether the switch is allowed and picks a cutscene from the
 * answer. SwitchWajcha forwards to the same component.
 */
using System.Linq;
using UnityEngine;

[AdventureItem(AdventureItemType.DJWajcha)]
public class DJWajcha : AdventureItem
{
	private DJSluzyScript sluzyScript;

	public DJWajcha()
			: base(Location.DnoJeziora, AdventureItemType.DJWajcha, ObjectType.Item,
				AdventureItemFlags.CanHighlight, null)
	{
	}

	public DJWajcha(GameBinaryReader reader)
			: base(reader)
	{
	}

	public override void Write(GameBinaryWriter writer)
	{
		base.Write(writer);
	}

	/// <summary>
	/// Relies on InitItem having set sluzyScript, so it can be called only while the location is
	/// loaded.
	/// </summary>
	public void SwitchWajcha()
	{
		sluzyScript.SwitchWajcha();
	}

	/// <summary>
	/// Giving StartEpisode5 the same source and target state keeps the item unspawned when the
	/// episode starts.
	/// </summary>
	[Trigger(AdventureState.ItemNotSpawnedYet,		AdventureTrigger.StartEpisode5,						AdventureState.ItemNotSpawnedYet)]

	[Trigger(AdventureState.ItemNotSpawnedYet,		AdventureTrigger.Verb_E5_MagnesTask_Start,			AdventureState.ItemSpawned)]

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
		// firstCheck is always true, so the branches reduce to this: false plays
		// epizod5_wajcha_use_2 and true plays epizod5_wajcha_use_1.
		bool secondCheck = sluzyScript.CanSwitchWajcha();

		if (!secondCheck)
		{
			CutsceneScript.PlayCutsceneOnce(DnoJezioraConsts.Cutscenes.epizod5_wajcha_use_2);
		}
		else if (secondCheck == firstCheck)
		{
			CutsceneScript.PlayCutsceneOnce(DnoJezioraConsts.Cutscenes.epizod5_wajcha_use_1);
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
		AddGraphicsObjects(ManagerScript.CurrentScene.Colliders[DnoJezioraConsts.Colliders.Wajcha]);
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
