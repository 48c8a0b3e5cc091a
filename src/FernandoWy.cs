/*
 * Shows the Fernando character at the junkyard only while the scene's AresztowanieRuchuOporu flag
 * is set. Starting Episode 3 moves him to NPCFinished from any state. Leaving detaches and cleans
 * his object, which pairs with the set-up done on entry.
 */
using UnityEngine;


[AdventureItem(AdventureItemType.FernandoWy)]
public class FernandoWy : FernandoBase
{
	#region Constructor
	public FernandoWy()
		: base(Location.Wysypisko, AdventureItemType.FernandoWy)
	{

	}

	public FernandoWy(GameBinaryReader reader)
		: base(reader)
	{
	}

	public override void Write(GameBinaryWriter writer)
	{
		//Tell the super class to write
		base.Write(writer);
	}
	#endregion

	#region StatesTransitions

	/// <summary>
	/// Fires from any state, so starting Episode 3 finishes him regardless of earlier progress.
	/// </summary>
	[Trigger(AdventureState.Any, AdventureTrigger.StartEpisode3, AdventureState.NPCFinished)]
	public void AvailableTransitions(StateEventArgs args)
	{
	}

	[Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
	public void EnterLocation(Location location)
	{
		// The casted scene flag alone decides whether he is set up; his own state is not checked.
		if (((WysypiskoScript)ManagerScript.CurrentScene).AresztowanieRuchuOporu)
		{
			InitItem(location);
		}
	}

	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation(Location location)
	{
		DetachObject();
		CleanObject();
	}

	#endregion 

	#region helper functions
	private void InitItem(Location location)
	{
		// Uses the kretesStart point, which the two guard classes also use, and passes -1 as the
		// third argument.
		InitNPC(WysypiskoConsts.Objects.fernandoWy, WysypiskoConsts.Objects.kretesStart, -1);
	}
	#endregion 
}
