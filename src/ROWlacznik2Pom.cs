/*
 * Keeps a scene toggle in the RuchOporu location in step with this item's state machine. The Use
 * handlers flip the Swiatlo2PomOn and Swiatlo2PomOff scene objects and the RBlaskZarowki3Pom glow
 * renderer, then fire the matching On or Off trigger and play the shared snd_wlacznik sound.
 * Whether a toggle is allowed depends on which walker path the hero is on, read fresh on every
 * Use. InitItem, run on entering the item's location, redraws the same objects from the saved
 * CurrentState, so the visuals in each Use branch and in InitItem must be kept alike.
 */
using System;
using UnityEngine;

[AdventureItem(AdventureItemType.ROWlacznik2Pom)]
public class ROWlacznik2Pom : AdventureItem
{
    /// <summary>
    /// Index of the hero's walker in the scene's Walkers array. It is set at the top of each toggle
    /// handler and read only there, and Write does not store it.
    /// </summary>
    int pathId;

    public ROWlacznik2Pom()
        : base(Location.RuchOporu, AdventureItemType.ROWlacznik2Pom, ObjectType.Item, AdventureItemFlags.Default) { }

    public ROWlacznik2Pom(GameBinaryReader reader)
        : base(reader) { }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    #region Available transitions
    /// <summary>
    /// ItemSpawned goes to On once, and nothing leads back to it, so after the first On trigger the
    /// item only alternates between On and Off.
    /// </summary>
    [Trigger(AdventureState.RO_Swiatlo2PomOn, AdventureTrigger.Verb_ROSwiatlo2Pom_Off, AdventureState.RO_Swiatlo2PomOff)]
    [Trigger(AdventureState.RO_Swiatlo2PomOff, AdventureTrigger.Verb_ROSwiatlo2Pom_On, AdventureState.RO_Swiatlo2PomOn)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_ROSwiatlo2Pom_On, AdventureState.RO_Swiatlo2PomOn)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.ItemSpawned)]
    public void AvailableTransitions(StateEventArgs args) { }
    #endregion

    #region Spawn
    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void Spawned_Use(VerbEventArgs args)
    {

        // True only while both other switches are still in ItemSpawned, so the cutscene goes with
        // the first of the three switches to be used.
        if (ManagerScript.CheckItemState(AdventureItemType.ROWlacznik3Pom, AdventureState.ItemSpawned) && ManagerScript.CheckItemState(AdventureItemType.ROWlacznik4Pom, AdventureState.ItemSpawned))
        {
            // Podpalanie dwoch zarowek
            CutsceneScript.PlayCutsceneOnce(RuchOporuConsts.Cutscenes.epizod2_swiatloOn_talk_1);
        }
        
        // From ItemSpawned the switch only turns on, with no walker path check, unlike the later
        // toggles.
        ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Swiatlo2PomOn].gameObject.SetActiveRecursively(true);
        ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Swiatlo2PomOff].gameObject.SetActiveRecursively(false);
        // The glow is shown only while ROZarowka3Pom is not in ItemTaken.
        if (!ManagerScript.CheckItemState(AdventureItemType.ROZarowka3Pom, AdventureState.ItemTaken))
        {
            ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.RBlaskZarowki3Pom].renderer.enabled = true;
        }

        // Moves ItemSpawned to RO_Swiatlo2PomOn, so the next Use is handled by SwiatloOn_Use.
        ManagerScript.Trigger(AdventureTrigger.Verb_ROSwiatlo2Pom_On);

        SoundSystem.Instance.PlayEvent(SoundSystemEvents.RuchOporuSpeech.RuchOporu.snd_wlacznik);
    }
    #endregion

    [Verb(AdventureVerb.Use, AdventureState.RO_Swiatlo2PomOn)]
    public void SwiatloOn_Use(VerbEventArgs args)
    {
        // IndexOf gives -1 for a walker not in Walkers; that only matches the check below if
        // Pomieszczenie_2 is itself -1.
        pathId = Array.IndexOf<NodeWalker>(ManagerScript.CurrentScene.Walkers, ManagerScript.CurrentHero.CurrentWalker);

        // From the Pomieszczenie_2 path the switch cannot be used, and the KretesNoCanDo cutscene
        // plays instead.
        if (pathId != RuchOporuConsts.Paths.Pomieszczenie_2)
        {
            ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Swiatlo2PomOn].gameObject.SetActiveRecursively(false);
            ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Swiatlo2PomOff].gameObject.SetActiveRecursively(true);
            // Turning off hides the glow whatever the state of ROZarowka3Pom, while turning on
            // checks it first.
            ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.RBlaskZarowki3Pom].renderer.enabled = false;

            // Moves RO_Swiatlo2PomOn to RO_Swiatlo2PomOff, so the next Use is handled by
            // SwiatloOff_Use.
            ManagerScript.Trigger(AdventureTrigger.Verb_ROSwiatlo2Pom_Off);

            SoundSystem.Instance.PlayEvent(SoundSystemEvents.RuchOporuSpeech.RuchOporu.snd_wlacznik);
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
        }
    }

    [Verb(AdventureVerb.Use, AdventureState.RO_Swiatlo2PomOff)]
    public void SwiatloOff_Use(VerbEventArgs args)
    {
        pathId = Array.IndexOf<NodeWalker>(ManagerScript.CurrentScene.Walkers, ManagerScript.CurrentHero.CurrentWalker);

        if (pathId != RuchOporuConsts.Paths.Pomieszczenie_2)
        {
            // Same visuals as Spawned_Use, including its ItemTaken check on the glow, but only
            // reached away from Pomieszczenie_2.
            ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Swiatlo2PomOn].gameObject.SetActiveRecursively(true);
            ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Swiatlo2PomOff].gameObject.SetActiveRecursively(false);
            if (!ManagerScript.CheckItemState(AdventureItemType.ROZarowka3Pom, AdventureState.ItemTaken))
            {
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.RBlaskZarowki3Pom].renderer.enabled = true;
            }

            ManagerScript.Trigger(AdventureTrigger.Verb_ROSwiatlo2Pom_On);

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
            // Only the item's own location is set up; entering any other location does nothing
            // here.
            InitItem();
        }
    }

    void InitItem()
    {
        this.AddGraphicsObjects(new ObserverCollider[] {
            ManagerScript.CurrentScene.Colliders [RuchOporuConsts.Colliders.Wlacznik2Pom]
        });
        AttachObject();

        // In Episode5 the switch is forced on and the collider at GraphicsObjects[0] is
        // deactivated. The trigger comes before the switch so that, if it takes effect at once,
        // CurrentState already reads On there; from RO_Swiatlo2PomOn the table has no On
        // transition, so the trigger then changes nothing.
        if (ManagerScript.CurrentEpisode == Episode.Episode5)
        {
            ManagerScript.Trigger(AdventureTrigger.Verb_ROSwiatlo2Pom_On);
            GraphicsObjects[0].gameObject.SetActiveRecursively(false);
        }

        // States not listed, such as ItemNotSpawnedYet, leave the scene objects as they are.
        switch (CurrentState)
        {
            case AdventureState.RO_Swiatlo2PomOff:
            // ItemSpawned is drawn like Off, since the switch has not been used yet.
            case AdventureState.ItemSpawned:
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Swiatlo2PomOn].gameObject.SetActiveRecursively(false);
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Swiatlo2PomOff].gameObject.SetActiveRecursively(true);
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.RBlaskZarowki3Pom].renderer.enabled = false;
                break;

            case AdventureState.RO_Swiatlo2PomOn:
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Swiatlo2PomOn].gameObject.SetActiveRecursively(true);
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Swiatlo2PomOff].gameObject.SetActiveRecursively(false);
                // Unlike the Use handlers, both branches set the glow here, so entering in the On
                // state always gives it a defined value.
                if (!ManagerScript.CheckItemState(AdventureItemType.ROZarowka3Pom, AdventureState.ItemTaken))
                {
                    ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.RBlaskZarowki3Pom].renderer.enabled = true;
                }
                else
                {
                    ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.RBlaskZarowki3Pom].renderer.enabled = false;
                }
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
