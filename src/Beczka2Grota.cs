/*
 * Follows the second pickable object in GrotaWeza through its declared states. It spawns on
 * StartEpisode4, is taken, then used on Verb_Beczka2GrotaUse, and finishes when Verb_SlonGrotaUse
 * fires. InitItem runs on each entry into GrotaWeza, fetches the scene objects, and shows or hides
 * them according to CurrentState. LeaveLocation clears the fields and detaches the item, and Write
 * adds nothing to the base data.
 */
using System.Linq;

/// <summary>
/// Beczka2Grota
/// </summary>
[AdventureItem(AdventureItemType.Beczka2Grota)]
public class Beczka2Grota : AdventureItem
{
    /// <summary>
    /// Object behind the beczka2 collider, valid only between entering and leaving the location.
    /// </summary>
    UnityEngine.GameObject beczka;
    /// <summary>
    /// Elephant-side copy and its blocker. ItemUsed is the only listed state that does not hide
    /// them.
    /// </summary>
    UnityEngine.GameObject beczkaSlon;
    UnityEngine.GameObject beczkaSlonBloker;

    #region Init
    public Beczka2Grota()
        : base(
            Location.GrotaWeza,
            AdventureItemType.Beczka2Grota,
            ObjectType.Item,
            AdventureItemFlags.CanHighlight,
            new int[] { 44 })
    {
    }
    public Beczka2Grota(GameBinaryReader reader)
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
    /// Empty bodies: the attributes alone declare these transitions. The last one is shared with
    /// the other GrotaWeza items, so one Verb_SlonGrotaUse finishes all of them that are in
    /// ItemUsed.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode4, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemTaken, AdventureTrigger.Verb_Beczka2GrotaUse, AdventureState.ItemUsed)]
    [Trigger(AdventureState.ItemUsed, AdventureTrigger.Verb_SlonGrotaUse, AdventureState.ItemFinished)]
    public void ItemAllowedTransitions(StateEventArgs args)
    {
    }

    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Beczka2GrotaTake, AdventureState.ItemTaken)]
    public void TakeBeczka(StateEventArgs args)
    {
    }

    /// <summary>
    /// Plays the take cutscene only while the item is still in ItemSpawned.
    /// </summary>
    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void First(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(GrotaWezaConsts.Cutscenes.beczka2_take);
    }

    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        // The verb is bound for any location, so this check keeps InitItem from running in other
        // scenes.
        if (location == ItemLocation)
        {
            InitItem();
        }
    }

    private void InitItem()
    {
        beczka = ManagerScript.CurrentScene.Colliders[GrotaWezaConsts.Colliders.beczka2].gameObject;
        beczkaSlon = ManagerScript.CurrentScene.SceneObjects[GrotaWezaConsts.Objects.beczka2Slon];
        beczkaSlonBloker = ManagerScript.CurrentScene.SceneObjects[GrotaWezaConsts.Objects.blokerBeczka2];

        switch (CurrentState)
        {
            // The collider is registered and attached only here, which makes the item clickable
            // before it is taken and at no later point.
            case AdventureState.ItemSpawned:
                beczkaSlon.SetActiveRecursively(false);
                beczkaSlonBloker.SetActiveRecursively(false);
                AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[GrotaWezaConsts.Colliders.beczka2] });
                AttachObject();
                break;
            case AdventureState.ItemTaken:
                beczkaSlon.SetActiveRecursively(false);
                beczkaSlonBloker.SetActiveRecursively(false);
                beczka.SetActiveRecursively(false);
                break;
            // In ItemUsed only the loose object is hidden, so the copy and blocker stay as the
            // scene loaded them.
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

        // Runs for any location left, since no location check is made here.
        DetachObject();
        CleanObject();
    }
    #endregion

}
