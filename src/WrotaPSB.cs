/*
 * Handles an item that is spawned either at the start of episode 2, giving ItemSpawned, or at the
 * start of episode 3, giving ItemState1. Use and UseWith are bound only to ItemSpawned, where they
 * play epizod2_drzwi_talk_1 and KretesNoCanDo; in ItemState1 this class binds no verb handler.
 * Every visit to its location registers the Wrota collider and attaches the item, whatever the
 * state.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.WrotaPSB)]
public class WrotaPSB : AdventureItem
{
    public WrotaPSB()
        : base(Location.PrzedSiedzibaBurmistrza, AdventureItemType.WrotaPSB, ObjectType.Item, AdventureItemFlags.CanHighlight)
    {
        // The hint UI offset is set only in this new-item constructor; the reader constructor sets
        // nothing itself.
        HintUILocalPositionDelta = new Vector3(81.51f, 13.51f, 130.63f);
 	}

    public WrotaPSB(GameBinaryReader reader) : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    /***************************************************
     *************** TRIGGERS **************************
     ***************************************************/
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
    public void E2AllowedTransitions(StateEventArgs args)
    {
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void PerformUse(VerbEventArgs args)
    {
      // This uses the same cutscene index as PrzedSiedzibaDrzwi, so both items play
      // epizod2_drzwi_talk_1.
      CutsceneManager.Instance.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod2_drzwi_talk_1);
    }


    [Verb(AdventureVerb.UseWith, AdventureState.ItemSpawned)]
    public void PerformUseWith(VerbEventArgs args)
    {
        CutsceneManager.Instance.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
    }

    /***************************************************
     *************** TRIGGERS **************************
     ***************************************************/
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.ItemState1)]
	public void E3AllowedTransitions(StateEventArgs args)
    {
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
        AddGraphicsObjects(ManagerScript.CurrentScene.Colliders[PSBConsts.Colliders.Wrota]);
        // The item is attached even in ItemNotSpawnedYet and ItemState1, where no Use or UseWith
        // handler applies.
        AttachObject();
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();
    }
}
