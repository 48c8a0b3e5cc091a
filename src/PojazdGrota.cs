/*
 * Keeps pojazd, dziura and the wysiegnik animation in step with a state chain. The chain starts at
 * Verb_Wybuch, moves to ItemMixed on Verb_ElephantTask, and ends on Verb_SlonGrotaUse. No collider
 * is registered here, so this item only changes how the scene looks. InitItem runs on each entry
 * into GrotaWeza and hides objects or sets an animation frame by state.
 */
using System.Linq;

/// <summary>
/// PojazdGrota
/// </summary>
[AdventureItem(AdventureItemType.PojazdGrota)]
public class PojazdGrota : AdventureItem
{
    UnityEngine.GameObject pojazd;
    UnityEngine.GameObject dziura;
    Animation2D wysiegnik;

    #region Init
    public PojazdGrota()
        : base(
            Location.GrotaWeza,
            AdventureItemType.PojazdGrota,
            ObjectType.Item,
            AdventureItemFlags.CanHighlight,
            null)
    {
    }
    public PojazdGrota(GameBinaryReader reader)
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
    /// Unlike the other GrotaWeza items, this one does not spawn at episode start; it spawns only
    /// on Verb_Wybuch.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.Verb_Wybuch, AdventureState.ItemSpawned)]
    public void Wybuch(StateEventArgs args)
    {
    }

    /// <summary>
    /// Verb_ManuelUse leads back to ItemSpawned, so the transition is declared without changing
    /// state.
    /// </summary>
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_ManuelUse, AdventureState.ItemSpawned)]
    public void showElements(StateEventArgs args)
    {
    }

    /// <summary>
    /// Verb_ElephantTask also spawns SlonGrota, so both items move on the same trigger.
    /// </summary>
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_ElephantTask, AdventureState.ItemMixed)]
    [Trigger(AdventureState.ItemMixed, AdventureTrigger.Verb_SlonGrotaUse, AdventureState.ItemFinished)]
    public void SpawningItem(StateEventArgs args)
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
        pojazd = ManagerScript.CurrentScene.SceneObjects[GrotaWezaConsts.Objects.pojazd];
        dziura = ManagerScript.CurrentScene.SceneObjects[GrotaWezaConsts.Objects.dziura];
        wysiegnik = ManagerScript.CurrentScene.Animations[GrotaWezaConsts.Animations.wysiegnik];

        switch (CurrentState)
        {
            // Before Verb_Wybuch all three objects are hidden. Later states never hide dziura
            // again, so it stays as loaded.
            case AdventureState.ItemNotSpawnedYet:
                pojazd.SetActiveRecursively(false);
                dziura.SetActiveRecursively(false);
                wysiegnik.Hide();
                break;
            case AdventureState.ItemSpawned:
                // ItemSpawned and ItemMixed differ only in the wysiegnik frame shown: 0 or 9.
                wysiegnik.SetFrame(0);
                break;
            case AdventureState.ItemMixed:
                wysiegnik.SetFrame(9);
                break;
            // The finished state hides pojazd and wysiegnik but keeps dziura shown.
            case AdventureState.ItemFinished:
                pojazd.SetActiveRecursively(false);
                wysiegnik.Hide();
                break;
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        //attention ! dont set pojazd and dziura to null !
        DetachObject();
        // No field is cleared, so the references stay until the next InitItem replaces them.
        CleanObject();
    }
    #endregion

}
