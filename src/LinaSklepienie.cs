/*
 * Handles an object in this room that the player can use or combine with DJMagnes. Use plays
 * lina_first_ask until Verb_SklepienieLinaFirst moves the state to ItemState1, and plays lina_ask
 * after that. Once Verb_WysypiskoReksioLastTalk sets ItemReady from any state, Use plays
 * KretesNoCanDo. Combining with DJMagnes picks a cutscene from the Reksio item's state.
 */
using UnityEngine;

[AdventureItemAttribute(AdventureItemType.LinaSklepienie)]
public class LinaSklepienie : AdventureItem
{

	public LinaSklepienie()
		: base(Location.Sklepienie, AdventureItemType.LinaSklepienie, ObjectType.Item, AdventureItemFlags.CanHighlight)
    {
		// Shifts the hint UI 2 units along negative local x from where it would otherwise sit.
		HintUILocalPositionDelta = new Vector3(-2,0,0);
    }

	public LinaSklepienie(GameBinaryReader reader)
        : base(reader)
    {

    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }
	
	[Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_SklepienieLinaFirst, AdventureState.ItemState1)]
	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode5, AdventureState.ItemSpawned)]
	[Trigger(AdventureState.Any, AdventureTrigger.Verb_WysypiskoReksioLastTalk, AdventureState.ItemReady)]
    public void ItemAllowedTransitions(StateEventArgs args)
    {
    }


    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void PerformVerb(VerbEventArgs args)
    {
		CutsceneScript.PlayCutsceneOnce(SklepienieConsts.Cutscenes.lina_first_ask);
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemState1)]
    public void PerformVerb1(VerbEventArgs args)
    {
		CutsceneScript.PlayCutsceneOnce(SklepienieConsts.Cutscenes.lina_ask);
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemReady)]
    public void PerformVerb2(VerbEventArgs args)
    {
		CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
    }

    [Verb(AdventureVerb.UseWith, AdventureState.Any)]
    public void UseWith(VerbEventArgs args)
    {
		if (args.UseWith.Item == AdventureItemType.DJMagnes)
        {
			// When Reksio is in ItemState3, ItemState4 or ItemState5, this plays
			// Kretes_Lina_talk_1, _2 or _3. Any other Reksio state falls through the switch and
			// plays nothing.
			switch( ManagerScript.FindItem(AdventureItemType.Reksio).CurrentState )
			  {
				case AdventureState.ItemState3:
					CutsceneScript.PlayCutsceneOnce(SklepienieConsts.Cutscenes.Kretes_Lina_talk_1);
					break;
				case AdventureState.ItemState4:
					CutsceneScript.PlayCutsceneOnce(SklepienieConsts.Cutscenes.Kretes_Lina_talk_2);
					break;
				case AdventureState.ItemState5:
					CutsceneScript.PlayCutsceneOnce(SklepienieConsts.Cutscenes.Kretes_Lina_talk_3);
					break;
			  };

        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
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
        // This is not gated on CurrentState, so the collider is live even in ItemNotSpawnedYet,
        // where no Use handler matches.
        AddGraphicsObjects(new ObserverCollider[]{
            ManagerScript.CurrentScene.Colliders[SklepienieConsts.Colliders.lina]
        });
        AttachObject();
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();
    }
}
