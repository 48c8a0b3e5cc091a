/*
 * Cheese on the square, tied to scene object serObject (24) rather than to a collider. It spawns
 * with episode 2 and is taken on Verb_E2_Dostalem_Ser. The object is hidden only in ItemTaken, so
 * before episode 2 it stays as the scene shows it. InitItem attaches nothing, so leaving only
 * drops the reference and calls CleanObject.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.Ser)]
public class Ser : AdventureItem
{
    GameObject ser;

	#region Ctor
    public Ser() : base(Location.Rynek, AdventureItemType.Ser, ObjectType.Item, AdventureItemFlags.CanHighlight, new int[] { (int)TalkType.Item14 }) { }
    public Ser(GameBinaryReader reader) : base(reader) { }
	#endregion

	#region Writer
	public override void Write(GameBinaryWriter writer)
	{
		base.Write(writer);
	}
	#endregion
	
	#region Trigger
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_E2_Dostalem_Ser, AdventureState.ItemTaken)]
	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
	public void ItemAllowedTransitions(StateEventArgs args){}
	#endregion
	
	#region State
	[State(AdventureState.ItemTaken, StateMode.Enter)]
	public void ItemTaken(StateEventArgs args)
	{
        // ser is assigned only by InitItem and reset to null by LeaveLocation, so this line needs
        // the player to be in the square.
        ser.SetActiveRecursively(false);
	}
	#endregion
	
	#region Location
	[Verb( AdventureVerb.EnterLocation, AdventureState.Any )]
	public void EnterLocation( Location location )
	{
		if( location == ItemLocation )
			InitItem();
	}
	
	private void InitItem()
	{
		ser = ManagerScript.CurrentScene.SceneObjects[RynekConsts.Objects.serObject];
		if( CurrentState == AdventureState.ItemTaken )
		{
			ser.SetActiveRecursively(false);
		}
	}
	
	[Verb( AdventureVerb.LeaveLocation, AdventureState.Any )]
	public void LeaveLocation( Location location )
	{
        ser = null;
		CleanObject();
	}
	#endregion
}
