/*
 * Narta2Zsyp is an item of the Zsyp location whose visibility in two scenes follows its state. Its
 * Trigger attributes set the path: ItemNotSpawnedYet to ItemSpawned on StartEpisode4, to ItemTaken
 * on its take verb, to ItemUsed on its use verb, and to ItemFinished on the cave use verb. Each
 * time a location is entered, EnterLocation runs the Zsyp or GrotaWeza setup, which reads
 * CurrentState and then registers, attaches or deactivates scene objects. LeaveLocation drops the
 * cached objects and detaches the item, so the setup has to run again on the next entry.
 */
using System.Linq;
using UnityEngine;

[AdventureItemAttribute(AdventureItemType.Narta2Zsyp)]
public class Narta2Zsyp : AdventureItem
{
    //VARS
    #region VARS
    GameObject narta2 = null;
    /// <summary>
    /// Cave objects, set only by InitItemGrota and valid only while that scene is loaded.
    /// </summary>
    GameObject narta2Slon = null;
    GameObject ruryBloker = null;
    #endregion
    //INIT
    #region INIT
    public Narta2Zsyp()
        : base(
            Location.Zsyp,
            AdventureItemType.Narta2Zsyp,
            ObjectType.Item,
            AdventureItemFlags.CanHighlight,
            new int[] { 50 }
            )
    {
    }

    /// <summary>
    /// Restores a saved item. Write only calls the base, so this class adds nothing to the save
    /// data. Its GameObject fields are rebuilt on each scene entry.
    /// </summary>
    public Narta2Zsyp(GameBinaryReader reader)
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
    [Trigger(AdventureState.ItemTaken, AdventureTrigger.Verb_Narta2ZsypUse, AdventureState.ItemUsed)]
    [Trigger(AdventureState.ItemUsed, AdventureTrigger.Verb_SlonGrotaUse, AdventureState.ItemFinished)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode4, AdventureState.ItemSpawned)]
    public void ItemAllowedTransitions(StateEventArgs args)
    {
    }

    /// <summary>
    /// The body does nothing; the take transition comes from the attribute alone.
    /// </summary>
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Narta2ZsypTake, AdventureState.ItemTaken)]
    public void TakeNarta2(StateEventArgs args)
    {
    }
    #endregion
    //VERBS
    #region VERBS
    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void First(VerbEventArgs args)
    {
        // The Verb attribute limits this handler to the ItemSpawned state, so a taken item cannot
        // play the take cutscene again.
        CutsceneManager.Instance.PlayCutsceneOnce(ZsypConsts.Cutscenes.narta2_take);
    }
    #endregion
    //ADDITIONAL
    #region ADDITIONAL
    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        // Any location other than the item's own and GrotaWeza matches neither branch and leaves
        // all three fields null.
        if (location == ItemLocation)
            InitItemZsyp();
        else if (location == Location.GrotaWeza)
            InitItemGrota();
    }

    private void InitItemZsyp()
    {
        //narta
        narta2 = ManagerScript.CurrentScene.Colliders[ZsypConsts.Colliders.narta2].gameObject;
        // Only ItemSpawned registers the collider and attaches the item for clicking. Every later
        // state deactivates the collider's object and its children, so a taken item stays gone
        // when the scene is entered again. ItemNotSpawnedYet matches no case and leaves the scene
        // as loaded.
        switch (CurrentState)
        {
            case AdventureState.ItemSpawned:
                this.AddGraphicsObjects(
                    new ObserverCollider[]
                    {
                        ManagerScript.CurrentScene.Colliders[ZsypConsts.Colliders.narta2]
                    }
                    );
                this.AttachObject();
                break;
            case AdventureState.ItemTaken:
                narta2.SetActiveRecursively(false);
                break;
            case AdventureState.ItemUsed:
                narta2.SetActiveRecursively(false);
                break;
            case AdventureState.ItemFinished:
                narta2.SetActiveRecursively(false);
                break;
        }
    }

    private void InitItemGrota()
    {
        narta2Slon = ManagerScript.CurrentScene.SceneObjects[GrotaWezaConsts.Objects.narta2Slon].gameObject;
        ruryBloker = ManagerScript.CurrentScene.SceneObjects[GrotaWezaConsts.Objects.blokerRury];

        // Both cave objects are hidden in every listed state except ItemUsed. They are therefore
        // visible only between using the ski and the cave use that finishes it. ItemNotSpawnedYet
        // hits no case.
        switch (CurrentState)
        {
            case AdventureState.ItemSpawned:
                narta2Slon.SetActiveRecursively(false);
                ruryBloker.SetActiveRecursively(false);
                break;
            case AdventureState.ItemTaken:
                narta2Slon.SetActiveRecursively(false);
                ruryBloker.SetActiveRecursively(false);
                break;
            case AdventureState.ItemUsed:
                break;
            case AdventureState.ItemFinished:
                narta2Slon.SetActiveRecursively(false);
                ruryBloker.SetActiveRecursively(false);
                break;
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        // Clearing the references keeps this item from touching objects of a scene that is being
        // unloaded.
        narta2 = null;
        narta2Slon = null;
        ruryBloker = null;
        DetachObject();
        CleanObject();
    }
    #endregion
}
