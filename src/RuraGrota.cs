/*
 * Follows the object behind the rura collider from its spawn on StartEpisode4 through taken and
 * used to finished on Verb_SlonGrotaUse. On entering GrotaWeza, InitItem fetches the loose object,
 * its ruraSlon copy and the ruryBloker object, and sets their visibility from CurrentState. When
 * RuraGrota is used, SlonGrota's InitItem selects the SciezkaRury walker from a count of 8 on.
 * Leaving clears the fields and detaches the item.
 */
using System.Linq;

/// <summary>
/// RuraGrota
/// </summary>
[AdventureItem(AdventureItemType.RuraGrota)]
public class RuraGrota : AdventureItem
{
    /// <summary>
    /// Set on entering GrotaWeza and reset to null on leaving.
    /// </summary>
    UnityEngine.GameObject rura;
    UnityEngine.GameObject ruraSlon;
    UnityEngine.GameObject ruryBloker;

    #region Init
    public RuraGrota()
        : base(
            Location.GrotaWeza,
            AdventureItemType.RuraGrota,
            ObjectType.Item,
            AdventureItemFlags.CanHighlight,
            new int[] { 43 })
    {
        // Moves the hint UI 1.5 units along x from the base position; y and z stay the same.
        HintUILocalPositionDelta = new UnityEngine.Vector3(1.5f, 0, 0);
    }
    public RuraGrota(GameBinaryReader reader)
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
    /// Transitions are declared by the attributes alone, and the body does no work. SlonGrota
    /// accepts RuraGrota while its count is from 8 to 12.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode4, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemTaken, AdventureTrigger.Verb_RuraGrotaUse, AdventureState.ItemUsed)]
    [Trigger(AdventureState.ItemUsed, AdventureTrigger.Verb_SlonGrotaUse, AdventureState.ItemFinished)]
    public void ItemAllowedTransitions(StateEventArgs args)
    {
    }

    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_RuraGrotaTake, AdventureState.ItemTaken)]
    public void TakeRura(StateEventArgs args)
    {
    }

    /// <summary>
    /// Plays the take cutscene only while the item is in ItemSpawned.
    /// </summary>
    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void First(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(GrotaWezaConsts.Cutscenes.rura_take);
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
        rura = ManagerScript.CurrentScene.Colliders[GrotaWezaConsts.Colliders.rura].gameObject;
        ruraSlon = ManagerScript.CurrentScene.SceneObjects[GrotaWezaConsts.Objects.ruraSlon];
        ruryBloker = ManagerScript.CurrentScene.SceneObjects[GrotaWezaConsts.Objects.blokerRury];

        switch (CurrentState)
        {
            // Only this state registers and attaches the collider, so the object can be clicked
            // only before it is taken.
            case AdventureState.ItemSpawned:
                ruryBloker.SetActiveRecursively(false);
                ruraSlon.SetActiveRecursively(false);
                AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[GrotaWezaConsts.Colliders.rura] });
                AttachObject();
                break;
            case AdventureState.ItemTaken:
                ruryBloker.SetActiveRecursively(false);
                ruraSlon.SetActiveRecursively(false);
                rura.SetActiveRecursively(false);
                break;
            // Hides just the loose object and leaves ruraSlon and ruryBloker as the scene loaded
            // them.
            case AdventureState.ItemUsed:
                rura.SetActiveRecursively(false);
                break;
            case AdventureState.ItemFinished:
                ruryBloker.SetActiveRecursively(false);
                ruraSlon.SetActiveRecursively(false);
                rura.SetActiveRecursively(false);
                break;
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        rura = null;
        ruraSlon = null;
        ruryBloker = null;

        // Runs whichever location was left.
        DetachObject();
        CleanObject();
    }
    #endregion

}
