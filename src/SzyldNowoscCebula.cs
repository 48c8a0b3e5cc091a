/*
 * Shop sign item that spawns when episode 3 starts. On entry, ItemSpawned leaves the cebulaReklama
 * and cebulaNowoscWarzywo objects as the scene has them. In any other state, which before episode
 * 3 is ItemNotSpawnedYet, both objects are deactivated.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.SzyldNowoscCebula)]
public class SzyldNowoscCebula : AdventureItem
{
   
	#region Ctor
    public SzyldNowoscCebula() : base(Location.Rynek, AdventureItemType.SzyldNowoscCebula, ObjectType.Item, AdventureItemFlags.CanHighlight, null) { }
    public SzyldNowoscCebula(GameBinaryReader reader) : base(reader) { }
	#endregion

	#region Writer
	public override void Write(GameBinaryWriter writer)
	{
		base.Write(writer);
	}
	#endregion
	
	#region Trigger
	
	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.ItemSpawned)]
    public void Epsiode3(StateEventArgs args){}
	#endregion
	
	#region Verbs
	[Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
	public void PerformVerb(VerbEventArgs args){}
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
        // The advert is looked up from SceneObjects slot cebulaReklama (22) on each entry and not
        // kept in a field, so no reference carries over between visits.
        GameObject reklama = ManagerScript.CurrentScene.SceneObjects[RynekConsts.Objects.cebulaReklama];
        if (CurrentState == AdventureState.ItemSpawned)
        {

		}
		else
		{
            ManagerScript.CurrentScene.SceneObjects[RynekConsts.Objects.cebulaNowoscWarzywo].SetActiveRecursively(false);
            reklama.SetActiveRecursively(false);
        }
	}
	
	[Verb( AdventureVerb.LeaveLocation, AdventureState.Any )]
	public void LeaveLocation( Location location )
	{
		DetachObject();
		CleanObject();
	}
	#endregion
}
