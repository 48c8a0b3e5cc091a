/*
 * Sedes2Zsyp is a Zsyp item whose display in two scenes is driven by its state. The Trigger
 * attributes move it from ItemNotSpawnedYet to ItemSpawned on StartEpisode4, then to ItemTaken,
 * ItemUsed and finally ItemFinished on the cave use verb. EnterLocation dispatches to a Zsyp or
 * GrotaWeza setup, each reading CurrentState. LeaveLocation releases both objects and detaches the
 * item.
 */
using System.Linq;
using UnityEngine;

[AdventureItemAttribute(AdventureItemType.Sedes2Zsyp)]
public class Sedes2Zsyp : AdventureItem
{
    #region VARS
    //VARS
    GameObject sedes2 = null;
    /// <summary>
    /// A cave object that stays active only while the item is ItemUsed.
    /// </summary>
    GameObject sedes2Slon = null;
    #endregion
    //INIT
    #region INIT
    public Sedes2Zsyp()
        : base(
            Location.Zsyp,
            AdventureItemType.Sedes2Zsyp,
            ObjectType.Item,
            AdventureItemFlags.CanHighlight,
            new int[] { 49 }
            )
    {
    }

    /// <summary>
    /// Save loading defers to the base; this class writes nothing extra.
    /// </summary>
    public Sedes2Zsyp(GameBinaryReader reader)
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
    [Trigger(AdventureState.ItemTaken, AdventureTrigger.Verb_Sedes2ZsypUse, AdventureState.ItemUsed)]
    [Trigger(AdventureState.ItemUsed, AdventureTrigger.Verb_SlonGrotaUse, AdventureState.ItemFinished)]
    public void ItemAllowedTransitions(StateEventArgs args)
    {
    }

    /// <summary>
    /// Only the attribute matters here; it declares ItemSpawned to ItemTaken.
    /// </summary>
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Sedes2ZsypTake, AdventureState.ItemTaken)]
    public void TakeSedes2(StateEventArgs args)
    {
    }
    #endregion
    //VERBS
    #region VERBS
    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void First(VerbEventArgs args)
    {
        // Use is handled only in ItemSpawned.
        CutsceneManager.Instance.PlayCutsceneOnce(ZsypConsts.Cutscenes.sedes2_take);
    }
    #endregion
    //ADDITIONAL
    #region ADDITIONAL
    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        // Entering any location but these two leaves both fields unset.
        if (location == ItemLocation)
            InitItemZsyp();
        else if (location == Location.GrotaWeza)
            InitItemGrota();
    }

    private void InitItemZsyp()
    {
        //sedes
        sedes2 = ManagerScript.CurrentScene.Colliders[ZsypConsts.Colliders.sedes2].gameObject;

        // A spawned item gets its collider registered and attached. Taken, used and finished
        // states deactivate the object and its children, so it stays hidden.
        switch (CurrentState)
        {
            case AdventureState.ItemSpawned:
                this.AddGraphicsObjects(
                    new ObserverCollider[]
                    {
                        ManagerScript.CurrentScene.Colliders[ZsypConsts.Colliders.sedes2]
                    }
                    );
                this.AttachObject();
                break;
            case AdventureState.ItemTaken:
                sedes2.SetActiveRecursively(false);
                break;
            case AdventureState.ItemUsed:
                sedes2.SetActiveRecursively(false);
                break;
            case AdventureState.ItemFinished:
                sedes2.SetActiveRecursively(false);
                break;
        }
    }

    private void InitItemGrota()
    {
        sedes2Slon = ManagerScript.CurrentScene.SceneObjects[GrotaWezaConsts.Objects.sedes2Slon].gameObject;


        // Apart from ItemUsed, each listed state deactivates the cave object; ItemNotSpawnedYet
        // matches no case.
        switch (CurrentState)
        {
            case AdventureState.ItemSpawned:
                sedes2Slon.SetActiveRecursively(false);
                break;
            case AdventureState.ItemTaken:
                sedes2Slon.SetActiveRecursively(false);
                break;
            case AdventureState.ItemUsed:
                break;
            case AdventureState.ItemFinished:
                sedes2Slon.SetActiveRecursively(false);
                break;
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        // Released so the item never acts on objects from an unloaded scene.
        sedes2 = null;
        sedes2Slon = null;

        DetachObject();
        CleanObject();
    }
    #endregion
}
