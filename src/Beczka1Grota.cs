/*
 * Follows one pickable object in GrotaWeza through its declared states. It spawns on
 * StartEpisode4, is taken on its own Take trigger, becomes used on its Use trigger, and finishes
 * on Verb_SlonGrotaUse, the same trigger that moves SlonGrota to ItemUsed. Each time the player
 * enters GrotaWeza, InitItem looks up the scene objects and shows or hides them to match the
 * current state. Leaving drops those references and detaches the item, and Write stores nothing
 * beyond the base data.
 */
using System.Linq;

/// <summary>
/// Beczka1Grota
/// </summary>
[AdventureItem(AdventureItemType.Beczka1Grota)]
public class Beczka1Grota : AdventureItem
{
    /// <summary>
    /// Object behind the beczka1 collider. It is set on entering the location and cleared on
    /// leaving, so it is null while the player is elsewhere.
    /// </summary>
    UnityEngine.GameObject beczka;
    /// <summary>
    /// Copies on the elephant side of the scene. They are hidden in every listed state except
    /// ItemUsed.
    /// </summary>
    UnityEngine.GameObject beczkaSlon;
    UnityEngine.GameObject beczkaSlonBloker;

    #region Init

    public Beczka1Grota()
        : base(
            Location.GrotaWeza,
            AdventureItemType.Beczka1Grota,
            ObjectType.Item,
            AdventureItemFlags.CanHighlight,
            new int[] { 44 })
    {
    }
    public Beczka1Grota(GameBinaryReader reader)
        : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    #endregion

    #region -- States, Triggers and Verbs --

    /// <summary>
    /// These transitions need no extra work, so the attributes alone declare them. A used item
    /// stays in ItemUsed until the shared Verb_SlonGrotaUse trigger finishes it.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode4, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemTaken, AdventureTrigger.Verb_Beczka1GrotaUse, AdventureState.ItemUsed)]
    [Trigger(AdventureState.ItemUsed, AdventureTrigger.Verb_SlonGrotaUse, AdventureState.ItemFinished)]
    public void ItemAllowedTransitions(StateEventArgs args)
    {
    }

    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Beczka1GrotaTake, AdventureState.ItemTaken)]
    public void TakeBeczka(StateEventArgs args)
    {
    }

    /// <summary>
    /// Bound to ItemSpawned only, so once the item is taken this Use verb no longer plays the
    /// cutscene.
    /// </summary>
    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void First(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(GrotaWezaConsts.Cutscenes.beczka1_take);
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
        beczka = ManagerScript.CurrentScene.Colliders[GrotaWezaConsts.Colliders.beczka1].gameObject;
        beczkaSlon = ManagerScript.CurrentScene.SceneObjects[GrotaWezaConsts.Objects.beczka1Slon];
        beczkaSlonBloker = ManagerScript.CurrentScene.SceneObjects[GrotaWezaConsts.Objects.blokerBeczka1];

        // States not listed, such as ItemNotSpawnedYet, change nothing and leave every object as
        // the scene loaded it.
        switch (CurrentState)
        {
            case AdventureState.ItemSpawned:
                beczkaSlon.SetActiveRecursively(false);
                beczkaSlonBloker.SetActiveRecursively(false);
                // Only the spawned state registers the collider and attaches the item, so it can
                // be clicked only while it still lies in the scene.
                AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[GrotaWezaConsts.Colliders.beczka1] });
                AttachObject();
                break;
            case AdventureState.ItemTaken:
                beczkaSlon.SetActiveRecursively(false);
                beczkaSlonBloker.SetActiveRecursively(false);
                beczka.SetActiveRecursively(false);
                break;
            // Hides just the loose object and leaves the elephant-side copy and its blocker as
            // loaded.
            case AdventureState.ItemUsed:
                beczka.SetActiveRecursively(false);
                break;
            case AdventureState.ItemFinished:
                beczkaSlon.SetActiveRecursively(false);
                beczkaSlonBloker.SetActiveRecursively(false);
                beczka.SetActiveRecursively(false);
                break;
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        beczka = null;
        beczkaSlon = null;
        beczkaSlonBloker = null;

        // LeaveLocation does not check which location was left, so this runs on every location
        // change.
        DetachObject();
        CleanObject();
    }
    #endregion

}
