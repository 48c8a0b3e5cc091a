/*
 * Poster on the square, backed by the plakat1 collider. It spawns with episode 2, answers Use with
 * a one-shot cutscene and is hidden once taken. InitItem resolves the collider's GameObject into
 * plakat2 on each entry to the square, and ItemTaken then deactivates that object, so ItemTaken
 * depends on plakat2 having been set by an earlier entry.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.PlakatRynek)]
public class RynekPlakat : AdventureItem
{
    GameObject plakat2; 
     
	#region Ctor
    public RynekPlakat() : base(Location.Rynek, AdventureItemType.PlakatRynek, ObjectType.Item, AdventureItemFlags.CanHighlight, new int[] { (int)TalkType.Item19 }) { }
    public RynekPlakat(GameBinaryReader reader) : base(reader) { }
	#endregion

	#region Writer
	public override void Write(GameBinaryWriter writer)
	{
		base.Write(writer);
	}
	#endregion
	
	#region Trigger
	
	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_RynekPlakat3Take, AdventureState.ItemTaken)]
	public void ItemAllowedTransitions(StateEventArgs args){}
	#endregion
	
	#region State
	[State(AdventureState.ItemTaken, StateMode.Enter)]
	public void ItemTaken(StateEventArgs args)
	{
        plakat2.SetActiveRecursively(false);
	}
	#endregion
	
	#region Verbs
	[Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
	public void PerformVerb(VerbEventArgs args)
	{
        // If the poster cutscene reports BadSurface, the generic KretesNoCanDo cutscene plays
        // instead; any other status plays nothing more.
        if(CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.epizod2_Plakat_talk_1) == CutsceneStatus.BadSurface)
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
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
        plakat2 = ManagerScript.CurrentScene.Colliders[RynekConsts.Colliders.plakat1].gameObject;
        if (CurrentState == AdventureState.ItemSpawned)
        {
            // The collider is registered as a graphics object and attached only while the item is
            // ItemSpawned. Before spawning or after taking, the whole poster hierarchy is
            // deactivated instead.
            AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[RynekConsts.Colliders.plakat1] });
            AttachObject();
		}
        else
        {
            plakat2.SetActiveRecursively(false);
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
