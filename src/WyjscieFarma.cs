/*
 * Controls the exit toward the farm. StartEpisode2 spawns it and Verb_E2_FarmaTask_Start makes it
 * ready. While it is spawned, Use plays the refusal cutscene; once ready, Use plays tunelnafarme.
 * On entering the location the farma collider is registered and attached in every state. The zawal
 * object is left as placed only in ItemSpawned and is deactivated otherwise, including before
 * spawning.
 */
using UnityEngine;

/// <summary>
/// Custom item class for wyjscie do Farmy.
/// </summary>
[AdventureItemAttribute(AdventureItemType.WyjscieFarma)]
public class WyjscieFarma : AdventureItem
{
	private GameObject zawal;

	/// <summary>
	/// Initializes a new instance of the <see cref="WyjscieFarma"/> class.
	/// </summary>
	public WyjscieFarma()
		: base(Location.Wysypisko, AdventureItemType.WyjscieFarma, ObjectType.Item, AdventureItemFlags.CanHighlight, null)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="WyjscieFarma"/> class.
	/// </summary>
	/// <param name="reader">Reader.</param>
	public WyjscieFarma(GameBinaryReader reader)
		: base(reader)
	{
	}

	/// <summary>
	/// Writes the saved game.
	/// </summary>
	/// <param name="writer">Writer.</param>
	public override void Write(GameBinaryWriter writer)
	{
		base.Write(writer);
	}
	#region callbacks

	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
	[Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_E2_FarmaTask_Start, AdventureState.ItemReady)]
	public void ItemAllowedTransitions(StateEventArgs args) {}

	[Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
	public void Talk0(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
	}

	[Verb(AdventureVerb.Use, AdventureState.ItemReady)]
	public void Talk1(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.tunelnafarme);
	}

	[Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
	public void EnterLocation(Location location)
	{
		if(location == this.ItemLocation) InitItem();
	}

	private void InitItem()
	{
		// zawal is cached for the else branch and released again in LeaveLocation.
		this.zawal = ManagerScript.CurrentScene.SceneObjects[WysypiskoConsts.Objects.zawal];
		// Both branches attach the same farma collider and differ only in zawal. For example,
		// ItemReady hides it, while ItemSpawned keeps it as the scene has it.
		if(this.CurrentState == AdventureState.ItemSpawned)
		{
			this.AddGraphicsObjects(new ObserverCollider[]{ManagerScript.CurrentScene.Colliders[WysypiskoConsts.Colliders.farma]});
			AttachObject();
		}
		else
		{
			this.AddGraphicsObjects(new ObserverCollider[]{ManagerScript.CurrentScene.Colliders[WysypiskoConsts.Colliders.farma]});
			AttachObject();
			this.zawal.SetActiveRecursively(false);
		}
	}

	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation(Location location)
	{
		DetachObject();
		// Released so the item keeps no scene object after leaving.
		this.zawal = null;
		CleanObject();
	}
	#endregion
}
