/*
 * Follows the object behind the talerz1 collider. It spawns on StartEpisode4, is taken on
 * Verb_Talerz1GrotaTake, used on Verb_Talerz1GrotaUse, and finished on Verb_SlonGrotaUse. On each
 * entry into GrotaWeza, InitItem fetches the loose object and its talerz1Slon copy and sets their
 * visibility by CurrentState. Leaving clears both fields and detaches the item.
 */
using System.Linq;

/// <summary>
/// Talerz1Grota
/// </summary>
[AdventureItem(AdventureItemType.Talerz1Grota)]
public class Talerz1Grota : AdventureItem
{
    /// <summary>
    /// Valid only between entering and leaving GrotaWeza.
    /// </summary>
    UnityEngine.GameObject talerz;
    UnityEngine.GameObject talerzSlon;

    #region Init
    public Talerz1Grota()
        : base(
            Location.GrotaWeza,
            AdventureItemType.Talerz1Grota,
            ObjectType.Item,
            AdventureItemFlags.CanHighlight,
            new int[] { 42 })
    {
    }
    public Talerz1Grota(GameBinaryReader reader)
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
    /// The attributes declare the transitions and the body does no work. SlonGrota accepts
    /// Talerz1Grota while its count is from 8 to 12.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode4, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemTaken, AdventureTrigger.Verb_Talerz1GrotaUse, AdventureState.ItemUsed)]
    [Trigger(AdventureState.ItemUsed, AdventureTrigger.Verb_SlonGrotaUse, AdventureState.ItemFinished)]
    public void ItemAllowedTransitions(StateEventArgs args)
    {
    }

    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Talerz1GrotaTake, AdventureState.ItemTaken)]
    public void TakeTalerz(StateEventArgs args)
    {
    }

    /// <summary>
    /// Bound to ItemSpawned, so the take cutscene can play only before the item is taken.
    /// </summary>
    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void First(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(GrotaWezaConsts.Cutscenes.talerz1_take);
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
        talerz = ManagerScript.CurrentScene.Colliders[GrotaWezaConsts.Colliders.talerz1].gameObject;
        talerzSlon = ManagerScript.CurrentScene.SceneObjects[GrotaWezaConsts.Objects.talerz1Slon];

        switch (CurrentState)
        {
            // Registering and attaching the collider happens only here, so the object can be
            // clicked only while still in the scene.
            case AdventureState.ItemSpawned:
                talerzSlon.SetActiveRecursively(false);
                AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[GrotaWezaConsts.Colliders.talerz1] });
                AttachObject();
                break;
            case AdventureState.ItemTaken:
                talerzSlon.SetActiveRecursively(false);
                talerz.SetActiveRecursively(false);
                break;
            // Leaves talerzSlon as the scene loaded it, while every other listed state hides it.
            case AdventureState.ItemUsed:
                talerz.SetActiveRecursively(false);
                break;
            case AdventureState.ItemFinished:
                talerzSlon.SetActiveRecursively(false);
                talerz.SetActiveRecursively(false);
                break;
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        talerz = null;
        talerzSlon = null;

        DetachObject();
        // Runs on every location change, since no location check is made.
        CleanObject();
    }
    #endregion

}
