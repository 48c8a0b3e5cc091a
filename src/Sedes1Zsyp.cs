/*
 * Sedes1Zsyp is a Zsyp item whose presence in two scenes is derived from its state. Its Trigger
 * attributes lead from ItemNotSpawnedYet through ItemSpawned, ItemTaken and ItemUsed to
 * ItemFinished, on StartEpisode4, its take and use verbs, and the cave use verb. EnterLocation
 * sends the Zsyp and GrotaWeza entries to separate setups that read CurrentState. LeaveLocation
 * clears both cached objects and detaches the item.
 */
using System.Linq;
using UnityEngine;

[AdventureItemAttribute(AdventureItemType.Sedes1Zsyp)]
public class Sedes1Zsyp : AdventureItem
{
    #region VARS
    //VARS
    GameObject sedes1 = null;
    /// <summary>
    /// The single cave object tied to this item.
    /// </summary>
    GameObject sedes1Slon = null;
    #endregion
    //INIT
    #region INIT
    public Sedes1Zsyp()
        : base(
            Location.Zsyp,
            AdventureItemType.Sedes1Zsyp,
            ObjectType.Item,
            AdventureItemFlags.CanHighlight,
            new int[] { 48 }
            )
    {
    }

    /// <summary>
    /// No extra save data: Write delegates straight to the base.
    /// </summary>
    public Sedes1Zsyp(GameBinaryReader reader)
        : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }
    #endregion

    //TRANSITIONS
    #region TRANSITIONS
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode4, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemTaken, AdventureTrigger.Verb_Sedes1ZsypUse, AdventureState.ItemUsed)]
    [Trigger(AdventureState.ItemUsed, AdventureTrigger.Verb_SlonGrotaUse, AdventureState.ItemFinished)]
    public void ItemAllowedTransitions(StateEventArgs args)
    {
    }

    /// <summary>
    /// The transition to ItemTaken is declared by the attribute; the body is empty.
    /// </summary>
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Sedes1ZsypTake, AdventureState.ItemTaken)]
    public void TakeSedes1(StateEventArgs args)
    {
    }
    #endregion
    //VERBS
    #region VERBS
    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void First(VerbEventArgs args)
    {
        // Reachable only in ItemSpawned, per the Verb attribute.
        CutsceneManager.Instance.PlayCutsceneOnce(ZsypConsts.Cutscenes.sedes1_take);
    }
    #endregion
    //ADDITIONAL
    #region ADDITIONAL
    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        // Other locations do nothing.
        if (location == ItemLocation)
            InitItemZsyp();
        else if (location == Location.GrotaWeza)
            InitItemGrota();
    }

    private void InitItemZsyp()
    {
        //sedes
        sedes1 = ManagerScript.CurrentScene.Colliders[ZsypConsts.Colliders.sedes1].gameObject;

        // Only the spawned state exposes the collider to clicks. The three later states deactivate
        // it with its children, so a taken item is hidden again on every entry.
        switch (CurrentState)
        {
            case AdventureState.ItemSpawned:
                this.AddGraphicsObjects(
                    new ObserverCollider[]
                    {
                        ManagerScript.CurrentScene.Colliders[ZsypConsts.Colliders.sedes1]
                    }
                    );
                this.AttachObject();
                break;
            case AdventureState.ItemTaken:
                sedes1.SetActiveRecursively(false);
                break;
            case AdventureState.ItemUsed:
                sedes1.SetActiveRecursively(false);
                break;
            case AdventureState.ItemFinished:
                sedes1.SetActiveRecursively(false);
                break;
        }
    }

    private void InitItemGrota()
    {
        sedes1Slon = ManagerScript.CurrentScene.SceneObjects[GrotaWezaConsts.Objects.sedes1Slon].gameObject;


        // The cave object is left alone only in ItemUsed and deactivated in the other listed
        // states.
        switch (CurrentState)
        {
            case AdventureState.ItemSpawned:
                sedes1Slon.SetActiveRecursively(false);
                break;
            case AdventureState.ItemTaken:
                sedes1Slon.SetActiveRecursively(false);
                break;
            case AdventureState.ItemUsed:
                break;
            case AdventureState.ItemFinished:
                sedes1Slon.SetActiveRecursively(false);
                break;
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        // The references are reset so the next EnterLocation must look them up in the new scene.
        sedes1 = null;
        sedes1Slon = null;

        DetachObject();
        CleanObject();
    }
    #endregion
}
