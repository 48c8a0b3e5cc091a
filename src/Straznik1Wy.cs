/*
 * Shows the first guard at the junkyard only while the scene's AresztowanieRuchuOporu flag is set.
 * Starting Episode 3 finishes him from any state. Leaving detaches and cleans his object. The
 * class matches the second guard's apart from the scene object it uses.
 */
using UnityEngine;


[AdventureItem(AdventureItemType.Straznik1Wy)]
public class Straznik1Wy : StraznikBase
{
	#region Constructor
	public Straznik1Wy()
		: base(Location.Wysypisko, AdventureItemType.Straznik1Wy)
	{

	}

	public Straznik1Wy(GameBinaryReader reader)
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
	/// Any state moves to NPCFinished on Episode 3 start. No other transition is declared here.
	/// </summary>
	[Trigger(AdventureState.Any, AdventureTrigger.StartEpisode3, AdventureState.NPCFinished)]
	public void AvailableTransitions(StateEventArgs args)
	{

	}

	[Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
	public void EnterLocation(Location location)
	{
		// Set-up depends only on the scene flag, checked through a cast to WysypiskoScript, and
		// not on his state.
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
		// Spawns at the shared kretesStart point with -1 as the third argument, like Fernando and
		// the second guard.
		InitNPC(WysypiskoConsts.Objects.straznik1Wy, WysypiskoConsts.Objects.kretesStart, -1);
	}
	#endregion
}
