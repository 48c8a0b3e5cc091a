/*
 * Toggles a single Swiatlo4PomOn object, together with the LBlaskZarowki3Pom glow and, while the
 * Maszyna4PomZniszczona object is active, the renderer of that object's first child. The item's
 * state moves from ItemSpawned to On, then alternates between On and Off through the Use handlers;
 * each of them fires the matching trigger and plays the switch sound. The hero may toggle only
 * from walker paths other than Pomieszczenie_4. InitItem rebuilds the same visuals from
 * CurrentState on entering the item's location, and the glow is shown only while ROZarowka3Pom is
 * not in ItemTaken.
 */
using System;
using UnityEngine;

[AdventureItem(AdventureItemType.ROWlacznik4Pom)]
public class ROWlacznik4Pom : AdventureItem
{
    /// <summary>
    /// Walker index of the hero, set in each toggle handler before the path check; Write does not
    /// store it.
    /// </summary>
    int pathId;

    public ROWlacznik4Pom()
        : base(Location.RuchOporu, AdventureItemType.ROWlacznik4Pom, ObjectType.Item, AdventureItemFlags.Default) { }

    public ROWlacznik4Pom(GameBinaryReader reader)
        : base(reader) { }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    #region Available transitions
    /// <summary>
    /// StartEpisode3 spawns the item, the first On trigger leaves ItemSpawned for good, then On and
    /// Off swap.
    /// </summary>
    [Trigger(AdventureState.RO_Swiatlo4PomOn, AdventureTrigger.Verb_ROSwiatlo4Pom_Off, AdventureState.RO_Swiatlo4PomOff)]
    [Trigger(AdventureState.RO_Swiatlo4PomOff, AdventureTrigger.Verb_ROSwiatlo4Pom_On, AdventureState.RO_Swiatlo4PomOn)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_ROSwiatlo4Pom_On, AdventureState.RO_Swiatlo4PomOn)]
    public void AvailableTransitions(StateEventArgs args) { }
    #endregion

    #region Spawn
    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void Spawned_Use(VerbEventArgs args)
    {
        // The cutscene plays only while ROWlacznik2Pom and ROWlacznik3Pom are both still in
        // ItemSpawned, that is, when this switch is used first.
        if (ManagerScript.CheckItemState(AdventureItemType.ROWlacznik2Pom, AdventureState.ItemSpawned) && ManagerScript.CheckItemState(AdventureItemType.ROWlacznik3Pom, AdventureState.ItemSpawned))
        {
            // Podpalanie dwoch zarowek
            CutsceneScript.PlayCutsceneOnce(RuchOporuConsts.Cutscenes.epizod2_swiatloOn_talk_1);
        }
        
        // There is no separate Off object here; the Off look is just Swiatlo4PomOn deactivated.
        ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Swiatlo4PomOn].gameObject.SetActiveRecursively(true);
        // Spawned_Use leaves the Maszyna4PomZniszczona child alone, unlike the toggle handlers and
        // InitItem.
        if (!ManagerScript.CheckItemState(AdventureItemType.ROZarowka3Pom, AdventureState.ItemTaken))
        {
            ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.LBlaskZarowki3Pom].renderer.enabled = true;
        }
        
        // Moves ItemSpawned to RO_Swiatlo4PomOn.
        ManagerScript.Trigger(AdventureTrigger.Verb_ROSwiatlo4Pom_On);

        SoundSystem.Instance.PlayEvent(SoundSystemEvents.RuchOporuSpeech.RuchOporu.snd_wlacznik);
    }
    #endregion

    [Verb(AdventureVerb.Use, AdventureState.RO_Swiatlo4PomOn)]
    public void SwiatloOn_Use(VerbEventArgs args)
    {
        // IndexOf returns -1 for a walker not in Walkers, and that value goes through the same
        // comparison.
        pathId = Array.IndexOf<NodeWalker>(ManagerScript.CurrentScene.Walkers, ManagerScript.CurrentHero.CurrentWalker);

        // On Pomieszczenie_4 the switch cannot be toggled, and KretesNoCanDo plays instead.
        if (pathId != RuchOporuConsts.Paths.Pomieszczenie_4)
        {
            ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Swiatlo4PomOn].gameObject.SetActiveRecursively(false);
            ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.LBlaskZarowki3Pom].renderer.enabled = false;
            // The child renderer is touched only while Maszyna4PomZniszczona is active;
            // GetChild(0) needs that object to have at least one child, or Unity throws.
            if (ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Maszyna4PomZniszczona].gameObject.active)
            {
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Maszyna4PomZniszczona].transform.GetChild(0).renderer.enabled = false;
            }

            // Moves RO_Swiatlo4PomOn to RO_Swiatlo4PomOff.
            ManagerScript.Trigger(AdventureTrigger.Verb_ROSwiatlo4Pom_Off);

            SoundSystem.Instance.PlayEvent(SoundSystemEvents.RuchOporuSpeech.RuchOporu.snd_wlacznik);
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
        }
    }

    [Verb(AdventureVerb.Use, AdventureState.RO_Swiatlo4PomOff)]
    public void SwiatloOff_Use(VerbEventArgs args)
    {
        pathId = Array.IndexOf<NodeWalker>(ManagerScript.CurrentScene.Walkers, ManagerScript.CurrentHero.CurrentWalker);

        if (pathId != RuchOporuConsts.Paths.Pomieszczenie_4)
        {
            ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Swiatlo4PomOn].gameObject.SetActiveRecursively(true);
            // Turning on checks the bulb item before showing the glow, while turning off clears
            // the glow whatever its state.
            if (!ManagerScript.CheckItemState(AdventureItemType.ROZarowka3Pom, AdventureState.ItemTaken))
            {
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.LBlaskZarowki3Pom].renderer.enabled = true;
            }
            // Same active check as on the way off, so the child renderer follows the switch only
            // while that object is active.
            if (ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Maszyna4PomZniszczona].gameObject.active)
            {
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Maszyna4PomZniszczona].transform.GetChild(0).renderer.enabled = true;
            }

            // Moves RO_Swiatlo4PomOff back to RO_Swiatlo4PomOn.
            ManagerScript.Trigger(AdventureTrigger.Verb_ROSwiatlo4Pom_On);

            SoundSystem.Instance.PlayEvent(SoundSystemEvents.RuchOporuSpeech.RuchOporu.snd_wlacznik);
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
        }
    }

    #region Location
    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        if (location == this.ItemLocation)
        {
            // Only the item's own location triggers setup.
            InitItem();
        }
    }

    void InitItem()
    {
        this.AddGraphicsObjects(new ObserverCollider[] {
            ManagerScript.CurrentScene.Colliders [RuchOporuConsts.Colliders.Wlacznik4Pom]
        });
        AttachObject();

        // Other states, such as ItemNotSpawnedYet, leave the objects as they are.
        switch (CurrentState)
        {
            case AdventureState.RO_Swiatlo4PomOff:
            // ItemSpawned shares the Off look.
            case AdventureState.ItemSpawned:
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Swiatlo4PomOn].gameObject.SetActiveRecursively(false);
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.LBlaskZarowki3Pom].renderer.enabled = false;
                if (ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Maszyna4PomZniszczona].gameObject.active)
                {
                    ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Maszyna4PomZniszczona].transform.GetChild(0).renderer.enabled = false;
                }
                break;

            case AdventureState.RO_Swiatlo4PomOn:
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Swiatlo4PomOn].gameObject.SetActiveRecursively(true);
                if (ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Maszyna4PomZniszczona].gameObject.active)
                {
                    ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Maszyna4PomZniszczona].transform.GetChild(0).renderer.enabled = true;
                }
                // The glow is set both ways here, so entering the location in the On state always
                // gives it a defined value.
                if (!ManagerScript.CheckItemState(AdventureItemType.ROZarowka3Pom, AdventureState.ItemTaken))
                {
                    ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.LBlaskZarowki3Pom].renderer.enabled = true;
                }
                else
                {
                    ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.LBlaskZarowki3Pom].renderer.enabled = false;
                }
                break;
        }
    }
    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        // Pairs with InitItem, which adds and attaches the collider again whenever the location is
        // entered.
        DetachObject();
        CleanObject();
    }
    #endregion

}
