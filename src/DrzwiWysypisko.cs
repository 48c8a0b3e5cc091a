/*
 * Drives the junkyard door. It starts hidden in Episodes 2 and 3, becomes usable when the Episode
 * 3 search task starts, and becomes used once opened. Starting Episode 5 forces it to used. On
 * entry it attaches the closed-door collider and then sets up the visuals for the saved state. For
 * the used state it snaps the opening animation to its last frame, so a reload shows the door
 * already open without replaying it.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.DrzwiWysypisko)]
public class DrzwiWysypisko : AdventureItem
{
	#region Constructor
	public DrzwiWysypisko()
		: base(Location.Wysypisko, AdventureItemType.DrzwiWysypisko, ObjectType.Item, AdventureItemFlags.CanHighlight)
	{
		// Gives the door the shared door hint gizmo. The vector below sets its local offset.
		HintGizmo = AdventureManager.HintDoors;
		HintUILocalPositionDelta = new Vector3(2.23f, 2.04f, -27.06f);
	}

	public DrzwiWysypisko(GameBinaryReader reader)
		: base(reader)
	{
	}

	public override void Write(GameBinaryWriter writer)
	{
		//Tell the super class to write
		base.Write(writer);
	}
	#endregion

	#region Transitions
	/// <summary>
	/// From any state, Episode 5 start forces ItemUsed, so the door is open there even if it was
	/// never opened in Episode 3.
	/// </summary>
	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.ItemHidden)]
	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemHidden)]
	[Trigger(AdventureState.ItemHidden, AdventureTrigger.Verb_E3_OdszukacRuchuOporuTask_Start, AdventureState.ItemReady)]
	[Trigger(AdventureState.ItemReady, AdventureTrigger.Verb_DrzwiWysypiskoUse, AdventureState.ItemUsed)]
	[Trigger(AdventureState.Any,AdventureTrigger.StartEpisode5,AdventureState.ItemUsed)]
	public void ItemAllowedTransitions(StateEventArgs args)
	{
	}
	#endregion

	#region Verbs
	/// <summary>
	/// Only in ItemReady does Use play the opening cutscene. Once used, ItemEnterRuchOporu handles
	/// Use instead.
	/// </summary>
	[Verb(AdventureVerb.Use, AdventureState.ItemReady)]
	public void ItemReady(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.drzwi_open);
	}

	/// <summary>
	/// Bound to every state, so using any item on the door always plays the refusal.
	/// </summary>
	[Verb(AdventureVerb.UseWith, AdventureState.Any)]
	public void ItemReadyUseWith(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
	}

	[Verb(AdventureVerb.Use, AdventureState.ItemUsed)]
	public void ItemEnterRuchOporu(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.enter_ruch_oporu);
	}

	[Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
	public void EnterLocation(Location location)
	{
		if (location == ItemLocation)
		{
			InitItem();
		}
	}

	private void InitItem()
	{
		// The collider is attached in every state. The hidden state only changes its layer.
		this.AddGraphicsObjects(new ObserverCollider[]{ManagerScript.CurrentScene.Colliders[WysypiskoConsts.Colliders.drzwi_close]});
		this.AttachObject();


		if (CurrentState == AdventureState.ItemHidden)
		{
			this.SetLayer(11);
		}
		else if (CurrentState == AdventureState.ItemReady)
		{
			// The ready and used states both activate przyslonka. Only the used state also poses
			// the door.
			ManagerScript.CurrentScene.SceneObjects[WysypiskoConsts.Objects.przyslonka].SetActiveRecursively(true);
		}
		else if(CurrentState == AdventureState.ItemUsed)
		{
			ManagerScript.CurrentScene.SceneObjects[WysypiskoConsts.Objects.przyslonka].SetActiveRecursively(true);

			// Enables the wy_drzwi_open clip at normalizedTime 1 with full weight, and Sample
			// applies that end pose once. Disabling it afterwards stops the clip from playing on,
			// so the door stays posed open.
			Animation a = ManagerScript.CurrentScene.SceneObjects[WysypiskoConsts.Objects.dooranim].animation;
			AnimationState s = a["wy_drzwi_open"];
			s.enabled = true;
			s.normalizedTime = 1;
			s.weight = 1;
			a.Sample();
			s.enabled = false;
		}
	}

	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation(Location location)
	{
		this.DetachObject();
		this.CleanObject();
	}
	#endregion 


	#region StateEvents
	#endregion

	#region EventHandlers
	#endregion 
}
