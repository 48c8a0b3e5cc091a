/*
 * Handles the lens in room 5, which appears at the start of episode 5 and disappears once taken.
 * Using it from the room 5 walker plays the take cutscene, any other walker gets the refusal, and
 * the taken state hides its collider.
 */
using System;
using System.Linq;
using UnityEngine;

[AdventureItemAttribute(AdventureItemType.ROSoczewka)]
public class ROSoczewka : AdventureItem
{
    private int pathId;

    public ROSoczewka()
        : base(Location.RuchOporu, AdventureItemType.ROSoczewka, ObjectType.Item, AdventureItemFlags.CanHighlight, new int[] { 27 })
    {     
    }

    public ROSoczewka(GameBinaryReader reader)
        : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    #region Transitions
    /// <summary>
    /// Only these two transitions exist. The take trigger moves the lens from ItemSpawned to
    /// RO_SoczewkaTaken, whose Enter handler hides the collider.
    /// </summary>
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_ROSoczewkaTake, AdventureState.RO_SoczewkaTaken)]    
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode5, AdventureState.ItemSpawned)]
    public void ItemAllowedTransitions(StateEventArgs args)
    {        
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void ZepsutaUse(VerbEventArgs args)
    {
        pathId = Array.IndexOf<NodeWalker>(ManagerScript.CurrentScene.Walkers, ManagerScript.CurrentHero.CurrentWalker);
        if (pathId != RuchOporuConsts.Paths.Pomieszczenie_5)
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(RuchOporuConsts.Cutscenes.soczewka_take);
        }        
    }

    [State(AdventureState.RO_SoczewkaTaken, StateMode.Enter)]
    public void LupaTaken(StateEventArgs args)
    {
        ManagerScript.CurrentScene.Colliders[RuchOporuConsts.Colliders.Soczewka].gameObject.SetActiveRecursively(false);
    }

    #endregion // Transitions

    #region InitItem/CleanItem

    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        if (location == this.ItemLocation)
        {
            InitItem();
        }
    }

    private void InitItem()
    {
        // Graphics are attached only while the item has not finished, but the visibility below is
        // set either way.
        if (!this.HasFinished)
        {
            AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[RuchOporuConsts.Colliders.Soczewka] });
            AttachObject();
        }

        // Any state other than ItemSpawned hides the lens, including ItemNotSpawnedYet before
        // episode 5, so it is visible only while it can be taken.
        if (CurrentState == AdventureState.ItemSpawned)
        {
            ManagerScript.CurrentScene.Colliders[RuchOporuConsts.Colliders.Soczewka].gameObject.SetActiveRecursively(true);
        }
        else
        {
            ManagerScript.CurrentScene.Colliders[RuchOporuConsts.Colliders.Soczewka].gameObject.SetActiveRecursively(false);
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();
    }
    #endregion // Init/Clean Item
}
