/*
 * Drives the same On/Off toggle for Swiatlo3PomOn, Swiatlo3PomOff and the swiatlo_3Pom object,
 * tied to the state of the ROZarowka3Pom item. Each toggle handler reads the hero's walker path.
 * Away from Pomieszczenie_3 the switch toggles, but turning it on is refused once the bulb item is
 * ItemTaken or ItemFinished. On that path it can only be turned off, and only while the bulb item
 * is in RO_Zarowka3PomTake. InitItem redraws the objects from CurrentState when the item's
 * location is entered, and LeaveLocation releases them.
 */
using System;
using UnityEngine;

[AdventureItem(AdventureItemType.ROWlacznik3Pom)]
public class ROWlacznik3Pom : AdventureItem
{
    /// <summary>
    /// Walker index of the hero, refreshed at the top of each toggle handler; Write does not store
    /// it.
    /// </summary>
    int pathId;

    public ROWlacznik3Pom()
        : base(Location.RuchOporu, AdventureItemType.ROWlacznik3Pom, ObjectType.Item, AdventureItemFlags.Default) { }

    public ROWlacznik3Pom(GameBinaryReader reader)
        : base(reader) { }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    #region Available transitions
    /// <summary>
    /// Same shape as the other switches: StartEpisode3 spawns the item, ItemSpawned goes one way to
    /// On, then On and Off alternate.
    /// </summary>
    [Trigger(AdventureState.RO_Swiatlo3PomOff, AdventureTrigger.Verb_ROSwiatlo3Pom_On, AdventureState.RO_Swiatlo3PomOn)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_ROSwiatlo3Pom_On, AdventureState.RO_Swiatlo3PomOn)]
    [Trigger(AdventureState.RO_Swiatlo3PomOn, AdventureTrigger.Verb_ROSwiatlo3Pom_Off, AdventureState.RO_Swiatlo3PomOff)]
    public void AvailableTransitions(StateEventArgs args) { }
    #endregion

    #region Spawn
    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void Spawned_Use(VerbEventArgs args)
    {
        // Checks the other two switches, so the cutscene plays only when this is the first of the
        // three to leave ItemSpawned.
        if (ManagerScript.CheckItemState(AdventureItemType.ROWlacznik2Pom, AdventureState.ItemSpawned) && ManagerScript.CheckItemState(AdventureItemType.ROWlacznik4Pom, AdventureState.ItemSpawned))
        {
            // Podpalanie dwoch zarowek
            CutsceneScript.PlayCutsceneOnce(RuchOporuConsts.Cutscenes.epizod2_swiatloOn_talk_1);
        }

        // The first switch-on has no walker path check and no check on ROZarowka3Pom.
        ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Swiatlo3PomOn].gameObject.SetActiveRecursively(true);
        ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Swiatlo3PomOff].gameObject.SetActiveRecursively(false);

        // Moves ItemSpawned to RO_Swiatlo3PomOn.
        ManagerScript.Trigger(AdventureTrigger.Verb_ROSwiatlo3Pom_On);

        SoundSystem.Instance.PlayEvent(SoundSystemEvents.RuchOporuSpeech.RuchOporu.snd_wlacznik);
    }
    #endregion

    [Verb(AdventureVerb.Use, AdventureState.RO_Swiatlo3PomOn)]
    public void SwiatloOn_Use(VerbEventArgs args)
    {
        // IndexOf gives -1 when the hero's walker is not in Walkers; that value goes through the
        // same comparison as any other index.
        pathId = Array.IndexOf<NodeWalker>(ManagerScript.CurrentScene.Walkers, ManagerScript.CurrentHero.CurrentWalker);

        // Away from Pomieszczenie_3 the switch simply turns off.
        if (pathId != RuchOporuConsts.Paths.Pomieszczenie_3)
        {
            ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Swiatlo3PomOn].gameObject.SetActiveRecursively(false);
            ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Swiatlo3PomOff].gameObject.SetActiveRecursively(true);

            ManagerScript.Trigger(AdventureTrigger.Verb_ROSwiatlo3Pom_Off);

            SoundSystem.Instance.PlayEvent(SoundSystemEvents.RuchOporuSpeech.RuchOporu.snd_wlacznik);
        }
        else if (ManagerScript.CheckItemState(AdventureItemType.ROZarowka3Pom, AdventureState.RO_Zarowka3PomTake))
        {
            // On Pomieszczenie_3, turning off is allowed only while ROZarowka3Pom is in
            // RO_Zarowka3PomTake, which its table reaches on StartEpisode5; this branch also hides
            // swiatlo_3Pom.
            ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Swiatlo3PomOn].gameObject.SetActiveRecursively(false);
            ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Swiatlo3PomOff].gameObject.SetActiveRecursively(true);

            ManagerScript.Trigger(AdventureTrigger.Verb_ROSwiatlo3Pom_Off);

            ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.swiatlo_3Pom].gameObject.SetActiveRecursively(false);

            SoundSystem.Instance.PlayEvent(SoundSystemEvents.RuchOporuSpeech.RuchOporu.snd_wlacznik);
        }
        else
        {
            // On this path, any other state of ROZarowka3Pom is refused.
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
        }
    }

    [Verb(AdventureVerb.Use, AdventureState.RO_Swiatlo3PomOff)]
    public void SwiatloOff_Use(VerbEventArgs args)
    {
        pathId = Array.IndexOf<NodeWalker>(ManagerScript.CurrentScene.Walkers, ManagerScript.CurrentHero.CurrentWalker);

        // On Pomieszczenie_3 the switch can never be turned on.
        if (pathId != RuchOporuConsts.Paths.Pomieszczenie_3)
        {
            // Once the bulb item is taken or finished the switch stays off: for example, with
            // ROZarowka3Pom in ItemTaken, a Use from any path plays KretesNoCanDo.
            if (!ManagerScript.CheckItemState(AdventureItemType.ROZarowka3Pom, AdventureState.ItemTaken) && !ManagerScript.CheckItemState(AdventureItemType.ROZarowka3Pom, AdventureState.ItemFinished) )
            {
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Swiatlo3PomOn].gameObject.SetActiveRecursively(true);
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Swiatlo3PomOff].gameObject.SetActiveRecursively(false);

                // Moves RO_Swiatlo3PomOff back to RO_Swiatlo3PomOn.
                ManagerScript.Trigger(AdventureTrigger.Verb_ROSwiatlo3Pom_On);

                SoundSystem.Instance.PlayEvent(SoundSystemEvents.RuchOporuSpeech.RuchOporu.snd_wlacznik);
            }
            else
            {
                CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
            }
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
            // Scene setup runs only for the item's own location.
            InitItem();
        }
    }

    void InitItem()
    {
        this.AddGraphicsObjects(new ObserverCollider[] {
            ManagerScript.CurrentScene.Colliders [RuchOporuConsts.Colliders.Wlacznik3Pom]
        });
        AttachObject();

        // ItemNotSpawnedYet and any other unlisted state leave the scene objects untouched.
        switch (CurrentState)
        {
            case AdventureState.RO_Swiatlo3PomOff:
            // ItemSpawned is drawn as Off, with swiatlo_3Pom hidden.
            case AdventureState.ItemSpawned:
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Swiatlo3PomOn].gameObject.SetActiveRecursively(false);
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Swiatlo3PomOff].gameObject.SetActiveRecursively(true);
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.swiatlo_3Pom].gameObject.SetActiveRecursively(false);
                break;

            case AdventureState.RO_Swiatlo3PomOn:
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Swiatlo3PomOn].gameObject.SetActiveRecursively(true);
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Swiatlo3PomOff].gameObject.SetActiveRecursively(false);
                // swiatlo_3Pom follows the switch here; ROZarowka3Pom's own InitItem hides it
                // again when that item is ItemTaken or ItemFinished.
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.swiatlo_3Pom].gameObject.SetActiveRecursively(true);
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
