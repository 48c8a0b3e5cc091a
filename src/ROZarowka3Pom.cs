/*
 * Controls an item in RuchOporu that the hero can take only at a later stage. StartEpisode3 spawns
 * it, StartEpisode5 makes it takeable, Verb_ROZarowka3Pom_Take marks it ItemTaken, and
 * Verb_ROZarowkaNaLampka marks it ItemFinished. Take_Use checks the hero's walker path and picks
 * one of two cutscenes from ROWlacznik3Pom's state. Entering ItemTaken hides the item along with
 * the glow and light objects that the switch items also drive, and entering ItemFinished shows the
 * Biurko collider's renderer. InitItem reapplies these visuals from CurrentState when the location
 * is entered.
 */
using System;
using UnityEngine;

[AdventureItem(AdventureItemType.ROZarowka3Pom)]
public class ROZarowka3Pom : AdventureItem
{
    /// <summary>
    /// Walker index of the hero, set by Take_Use for its path check; Write does not store it.
    /// </summary>
    int pathId;

    public ROZarowka3Pom()
        : base(Location.RuchOporu, AdventureItemType.ROZarowka3Pom, ObjectType.Item, AdventureItemFlags.CanHighlight, new int[] {26}) { }

    public ROZarowka3Pom(GameBinaryReader reader)
        : base(reader) { }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    #region Available transitions
    /// <summary>
    /// The states run in a straight line with no way back: ItemNotSpawnedYet, ItemSpawned,
    /// RO_Zarowka3PomTake, ItemTaken, ItemFinished.
    /// </summary>
    [Trigger(AdventureState.ItemTaken, AdventureTrigger.Verb_ROZarowkaNaLampka, AdventureState.ItemFinished)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.StartEpisode5, AdventureState.RO_Zarowka3PomTake)]
    [Trigger(AdventureState.RO_Zarowka3PomTake, AdventureTrigger.Verb_ROZarowka3Pom_Take, AdventureState.ItemTaken)]
    public void AvailableTransitions(StateEventArgs args) { }
    #endregion

    #region Spawn
    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void Spawned_Use(VerbEventArgs args)
    {
        // Before StartEpisode5 the item cannot be used, and Use only plays KretesNoCanDo.
        CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
    }
    #endregion

    #region Take
    [Verb(AdventureVerb.Use, AdventureState.RO_Zarowka3PomTake)]
    public void Take_Use(VerbEventArgs args)
    {
        // IndexOf returns -1 for a walker not in Walkers; like any other path but Pomieszczenie_3,
        // that leads to KretesNoCanDo.
        pathId = Array.IndexOf<NodeWalker>(ManagerScript.CurrentScene.Walkers, ManagerScript.CurrentHero.CurrentWalker);

        if (pathId != RuchOporuConsts.Paths.Pomieszczenie_3)
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
        }
        else
        {
            // Fires the task-start trigger only if it is not already enabled, so a repeated Use
            // does not fire it again.
            if (!ManagerScript.TriggerEnabled(AdventureTrigger.Verb_E5_NaprawaLupaTask_Start))
            {
                ManagerScript.Trigger(AdventureTrigger.Verb_E5_NaprawaLupaTask_Start);
            }

            // The cutscene depends on ROWlacznik3Pom: zarowka_take when it is in
            // RO_Swiatlo3PomOff, zarowka_take_2 in any other state.
            if (ManagerScript.CheckItemState(AdventureItemType.ROWlacznik3Pom, AdventureState.RO_Swiatlo3PomOff))
            {
                CutsceneScript.PlayCutsceneOnce(RuchOporuConsts.Cutscenes.zarowka_take);
            }
            else
            {
                CutsceneScript.PlayCutsceneOnce(RuchOporuConsts.Cutscenes.zarowka_take_2);
            }
        }
    }
    [State(AdventureState.ItemTaken, StateMode.Enter)]
    public void ItemTaken(StateEventArgs args)
    {
        // Runs on entering ItemTaken, so the visuals change at the moment the item is taken, not
        // only on a later InitItem.
        this.MainGrahicsObject.gameObject.SetActiveRecursively(false);
        ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.LBlaskZarowki3Pom].renderer.enabled = false;
        ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.RBlaskZarowki3Pom].renderer.enabled = false;
        // The switches' Use handlers check for ItemTaken before showing the glow again, so these
        // stay hidden after a toggle.
        ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.swiatlo_3Pom].gameObject.SetActiveRecursively(false);
    }
    #endregion

    #region Finish
    [State(AdventureState.ItemFinished, StateMode.Enter)]
    public void ItemFinished(StateEventArgs args)
    {
        // InitItem repeats this for a saved ItemFinished, so the renderer is back on after
        // re-entering the location.
        ManagerScript.CurrentScene.Colliders[RuchOporuConsts.Colliders.Biurko].renderer.enabled = true;
    }
    #endregion

    #region Location
    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        // Setup runs only for the item's own location.
        if (location == this.ItemLocation)
        {
            InitItem();
        }
    }

    void InitItem()
    {
        this.AddGraphicsObjects(new ObserverCollider[] {
            ManagerScript.CurrentScene.Colliders[RuchOporuConsts.Colliders.Zarowka3Pom]
        });
        AttachObject();

        switch (CurrentState)
        {
            case AdventureState.ItemSpawned:
            // In both states before the take, the scene is left as it is.
            case AdventureState.RO_Zarowka3PomTake:
                break;

            case AdventureState.ItemTaken:
                // Here the collider is deactivated, while the ItemTaken state handler deactivates
                // MainGrahicsObject instead.
                ManagerScript.CurrentScene.Colliders[RuchOporuConsts.Colliders.Zarowka3Pom].gameObject.SetActiveRecursively(false);
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.LBlaskZarowki3Pom].renderer.enabled = false;
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.RBlaskZarowki3Pom].renderer.enabled = false;
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.swiatlo_3Pom].gameObject.SetActiveRecursively(false);
                break;

            // ItemFinished repeats the ItemTaken cleanup and also shows the Biurko renderer.
            case AdventureState.ItemFinished:
                ManagerScript.CurrentScene.Colliders[RuchOporuConsts.Colliders.Zarowka3Pom].gameObject.SetActiveRecursively(false);
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.LBlaskZarowki3Pom].renderer.enabled = false;
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.RBlaskZarowki3Pom].renderer.enabled = false;
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.swiatlo_3Pom].gameObject.SetActiveRecursively(false);
                ManagerScript.CurrentScene.Colliders[RuchOporuConsts.Colliders.Biurko].renderer.enabled = true;
                break;
        }
    }
    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        // Pairs with InitItem, which adds and attaches the collider again on each entry.
        DetachObject();
        CleanObject();
    }

    #endregion

}
