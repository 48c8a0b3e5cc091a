/*
 * An item that uses an existing scene collider as its graphics only while in ItemSpawned, playing
 * one cutscene on Use and refusing every item. In any other state on entry, that collider's object
 * is deactivated, so the episode 3 move to ItemFinished removes it from the scene.
 */

/// <summary>
/// Przedmiot krzyza na siedzibach w i3
/// </summary>
[AdventureItemAttribute(AdventureItemType.KrzyzPSB)]
public class KrzyzPSB : AdventureItem
{
    #region Episode 1
    /// <summary>
    /// Uses CanHighlight and passes null instead of a frame array.
    /// </summary>
    public KrzyzPSB()
        : base(Location.PrzedSiedzibaBurmistrza, AdventureItemType.KrzyzPSB, ObjectType.Item, AdventureItemFlags.CanHighlight, null)
    { }

    public KrzyzPSB(GameBinaryReader reader)
        : base(reader)
    { }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }
    #endregion

    #region Episode 2
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
    public void E2AllowedTransitions(StateEventArgs args)
    {

    }
    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void PerformUse(VerbEventArgs args)
    {
        CutsceneManager.Instance.PlayCutsceneOnce(PSBConsts.Cutscenes.epizod2_krzyz_talk_1);
    }

    [Verb(AdventureVerb.UseWith, AdventureState.ItemSpawned)]
    public void PerformUseWith(VerbEventArgs args)
    {
        CutsceneManager.Instance.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
    }
    #endregion

    #region Episode 3
    /// <summary>
    /// The episode 3 start finishes the item from ItemSpawned or ItemNotSpawnedYet, so it is hidden
    /// on every later entry.
    /// </summary>
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.StartEpisode3, AdventureState.ItemFinished)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.ItemFinished)]
    public void E3AllowedTransitions(StateEventArgs args)
    {

    }
    #endregion

    #region Common/Adventure Item functions
    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        // Builds only when the location entered is the item's own, because the collider lookup
        // needs this scene's collider table.
        if (location == ItemLocation)
        {
            InitItem();
        }
    }

    private void InitItem()
    {
        if (CurrentState == AdventureState.ItemSpawned)
        {
            // Registers the scene's own ZnakMaszyny collider as the item's graphics and then
            // attaches it. No new object is created.
            AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[PSBConsts.Colliders.ZnakMaszyny] });
            AttachObject();
        }
        else
        {
            // Turns off the collider's game object and its children. This covers both the
            // not-yet-spawned and the finished states.
            ManagerScript.CurrentScene.Colliders[PSBConsts.Colliders.ZnakMaszyny].gameObject.SetActiveRecursively(false);
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();
    }
    #endregion
}
