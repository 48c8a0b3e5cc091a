/*
 * Tracks the object behind the miotla collider, which spawns on StartEpisode4 and moves from taken
 * to used to finished. ItemFinished comes on Verb_SlonGrotaUse, which SlonGrota also reacts to. On
 * each entry into GrotaWeza, InitItem fetches the loose object and its miotlaSlon copy and sets
 * their visibility from CurrentState. Leaving clears both fields and detaches the item.
 */
using System.Linq;

/// <summary>
/// MiotlaGrota
/// </summary>
[AdventureItem(AdventureItemType.MiotlaGrota)]
public class MiotlaGrota : AdventureItem
{
    /// <summary>
    /// Valid only while the player is in GrotaWeza; LeaveLocation resets it to null.
    /// </summary>
    UnityEngine.GameObject miotla;
    UnityEngine.GameObject miotlaSlon;

    #region Init
    public MiotlaGrota()
        : base(
            Location.GrotaWeza,
            AdventureItemType.MiotlaGrota,
            ObjectType.Item,
            AdventureItemFlags.CanHighlight,
            new int[] { 41 })
    {
    }
    public MiotlaGrota(GameBinaryReader reader)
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
    /// The attributes declare the transitions and the method body does no work. SlonGrota's UseWith
    /// accepts MiotlaGrota only when its count equals 13.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode4, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemTaken, AdventureTrigger.Verb_MiotlaGrotaUse, AdventureState.ItemUsed)]
    [Trigger(AdventureState.ItemUsed, AdventureTrigger.Verb_SlonGrotaUse, AdventureState.ItemFinished)]
    public void ItemAllowedTransitions(StateEventArgs args)
    {
    }

    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_MiotlaGrotaTake, AdventureState.ItemTaken)]
    public void TakeMiotla(StateEventArgs args)
    {
    }

    /// <summary>
    /// Bound to ItemSpawned, so after the take the Use verb here is ignored.
    /// </summary>
    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void First(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(GrotaWezaConsts.Cutscenes.miotla_take);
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
        miotla = ManagerScript.CurrentScene.Colliders[GrotaWezaConsts.Colliders.miotla].gameObject;
        miotlaSlon = ManagerScript.CurrentScene.SceneObjects[GrotaWezaConsts.Objects.miotlaSlon];

        switch (CurrentState)
        {
            // Registering and attaching the collider happens only in this state, so the item can
            // be picked only while it lies in the scene.
            case AdventureState.ItemSpawned:
                miotlaSlon.SetActiveRecursively(false);
                AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[GrotaWezaConsts.Colliders.miotla] });
                AttachObject();
                break;
            case AdventureState.ItemTaken:
                miotlaSlon.SetActiveRecursively(false);
                miotla.SetActiveRecursively(false);
                break;
            // Leaves miotlaSlon as the scene loaded it; every other listed state hides it.
            case AdventureState.ItemUsed:
                miotla.SetActiveRecursively(false);
                break;
            case AdventureState.ItemFinished:
                miotlaSlon.SetActiveRecursively(false);
                miotla.SetActiveRecursively(false);
                break;
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        miotla = null;
        miotlaSlon = null;

        // Called on every location change, because no location check is made.
        DetachObject();
        CleanObject();
    }
    #endregion

}
