/*
 * Manages the hook pickup in the junkyard. Its collider is attached only while it lies in the
 * scene, and it is hidden once taken or in any other state. Taking it is a cutscene that fires the
 * take trigger. The ItemTaken state handler then deactivates the scene object cached on entry. In
 * the inventory the hook can be mixed with BatFarma, and a separate mix trigger moves it to
 * ItemReady and changes its UI frame.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.Haczyk)]
public class Haczyk : AdventureItem
{
	/// <summary>
	/// Cached in InitItem on every entry. HaczykTaken uses it, so it relies on the location having
	/// been entered first.
	/// </summary>
	private GameObject haczyk;

	#region Constructor
	public Haczyk()
		: base(Location.Wysypisko, AdventureItemType.Haczyk, ObjectType.Item, AdventureItemFlags.CanHighlight, 40)
	{
	}

	public Haczyk(GameBinaryReader reader)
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
	/// Spawned when Episode 2 starts, and taken when Verb_HaczykTake fires from ItemSpawned.
	/// </summary>
	[Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_HaczykTake, AdventureState.ItemTaken)]
	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
	public void ItemAllowedTransitions(StateEventArgs args)
	{
	}

	[State(AdventureState.ItemReady, StateMode.Enter)]
	public void HaczykStajeSieWedka(StateEventArgs args)
	{
	}

	[State(AdventureState.ItemTaken, StateMode.Enter)]
	public void HaczykTaken(StateEventArgs args)
	{
		// Hides the hook as soon as it enters ItemTaken. The reference comes from this visit's
		// InitItem.
		haczyk.SetActiveRecursively(false);
	}

	#endregion

	#region Verbs

	[Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
	public void PerformVerb(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.haczyk_take);
	}

	/// <summary>
	/// When the mix trigger moves the hook from ItemTaken to ItemReady, the first UI frame is set
	/// to 76.
	/// </summary>
	[Trigger(AdventureState.ItemTaken, AdventureTrigger.Verb_RynekWedkaHaczykMix, AdventureState.ItemReady)]
	public void MixHaczykWedka(StateEventArgs args)
	{
		UIFrames[0] = 76;
	}


	[Verb(AdventureVerb.InventoryUseWith, AdventureState.ItemTaken)]
	public void PanelUseWith(VerbEventArgs args)
	{
		// Only BatFarma gives a mix cutscene. Every other item plays the global cannot-mix
		// cutscene.
		if (args.UseWith.Item == AdventureItemType.BatFarma)
		{
			CutsceneManager.Instance.PlayCutsceneOnce(GlobalCutscenes.MixBatHaczyk);
		}
		else
		{
			CutsceneManager.Instance.PlayCutsceneOnce(GlobalCutscenes.KretesCantMix);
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

	private void InitItem()
	{
		haczyk = ManagerScript.CurrentScene.Colliders[WysypiskoConsts.Colliders.haczyk].gameObject;

		// The collider is registered and attached only in ItemSpawned. In every other state the
		// object is deactivated instead, so a taken hook never reappears.
		if (CurrentState == AdventureState.ItemSpawned)
		{
			this.AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[WysypiskoConsts.Colliders.haczyk] });
			this.AttachObject();
		}
		else
		{
			haczyk.SetActiveRecursively(false);
		}
	}

	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation(Location location)
	{
		DetachObject();
		CleanObject();
	}
	#endregion 


	#region StateEvents
	#endregion

	#region EventHandlers
	#endregion 
}
