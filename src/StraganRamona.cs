/*
 * Ramon's stall on the square, an item with three stages. It is ItemSpawned with episode 2, moves
 * to Rynek_StraganAfterTalk1 after the first Ramon talk, and reaches ItemFinished once
 * Verb_E2_FarmaTask_Done fires from either of the first two stages. Use is bound per state, so the
 * cutscene played follows the stage, while UseWith in any of the three stages plays KretesNoCanDo.
 * The stall's GameObject is read from the straganRamona collider on entry and reused by the finish
 * handler.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.StraganRamona)]
public class StraganRamona : AdventureItem
{
    GameObject stragan; 
     
	#region Ctor
    public StraganRamona() : base(Location.Rynek, AdventureItemType.StraganRamona, ObjectType.Item, AdventureItemFlags.CanHighlight, null) { }
    public StraganRamona(GameBinaryReader reader) : base(reader) { }
	#endregion

	#region Writer
	public override void Write(GameBinaryWriter writer)
	{
		base.Write(writer);
	}
	#endregion
	
	#region Trigger
	
    /// <summary>
    /// FarmaTask_Done is accepted from both the spawned and the after-talk state, so finishing the
    /// task doesn't require the second talk first.
    /// </summary>
    [Trigger(AdventureState.Rynek_StraganAfterTalk1, AdventureTrigger.Verb_E2_FarmaTask_Done, AdventureState.ItemFinished)]
	[Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_E2_FarmaTask_Done, AdventureState.ItemFinished)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_RynekRamonTalk1, AdventureState.Rynek_StraganAfterTalk1)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
	public void Epsiode2(StateEventArgs args){}
	#endregion
	
	#region State
	[State(AdventureState.ItemFinished, StateMode.Enter)]
	public void ItemFinished(StateEventArgs args)
	{
        // stragan is resolved only while in the square, so the hide is skipped elsewhere. On a
        // later entry, InitItem hides the stall because the state is no longer ItemSpawned.
        if(AdventureManager.Instance.CurrentLocation == Location.Rynek)
            stragan.SetActiveRecursively(false);
	}
	#endregion
	
	#region Verbs
	[Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
	public void RamonTalk1(VerbEventArgs args)
	{
        CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.epizod2_ramon_talk_1);
	}

    [Verb(AdventureVerb.Use, AdventureState.Rynek_StraganAfterTalk1)]
    public void RamonTalk2(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.epizod2_ramon_talk_2);
    }
    [Verb(AdventureVerb.Use, AdventureState.ItemFinished)]
    public void RamonTalkAfter(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.epizod2_ramon_talk_5);
    }

    [Verb(AdventureVerb.UseWith, AdventureState.ItemSpawned)]
    [Verb(AdventureVerb.UseWith, AdventureState.Rynek_StraganAfterTalk1)]
    [Verb(AdventureVerb.UseWith, AdventureState.ItemFinished)]
	public void PerformUseWith(VerbEventArgs args)
	{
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
        stragan = ManagerScript.CurrentScene.Colliders[RynekConsts.Colliders.straganRamona].gameObject;
        if (CurrentState == AdventureState.ItemSpawned)
        {
            AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[RynekConsts.Colliders.straganRamona] });
            AttachObject();
		}
        else
        {
            stragan.SetActiveRecursively(false);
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
