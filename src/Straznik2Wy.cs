/*
 * Shows the second guard at the junkyard only while the scene's AresztowanieRuchuOporu flag is
 * set. Starting Episode 3 moves him to NPCFinished from any state. Leaving detaches and cleans his
 * object. Apart from its scene object, it mirrors the first guard.
 */
using UnityEngine;


[AdventureItem(AdventureItemType.Straznik2Wy)]
public class Straznik2Wy : StraznikBase
{
	#region Constructor
	public Straznik2Wy()
		: base(Location.Wysypisko, AdventureItemType.Straznik2Wy)
	{

	}
	
	public Straznik2Wy(GameBinaryReader reader) : base(reader)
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
	/// The only declared transition: starting Episode 3 finishes him from any state.
	/// </summary>
	[Trigger(AdventureState.Any, AdventureTrigger.StartEpisode3, AdventureState.NPCFinished)]
	public void AvailableTransitions(StateEventArgs args)
	{

	}

	[Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
	public void EnterLocation(Location location)
	{
		// The cast assumes the current scene is a WysypiskoScript. Set-up is skipped entirely when
		// the flag is false.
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
		// Uses the straznik2Wy scene object at the same start point shared by the other
		// arrest-scene characters.
		InitNPC(WysypiskoConsts.Objects.straznik2Wy, WysypiskoConsts.Objects.kretesStart, -1);
	}
	#endregion
}
