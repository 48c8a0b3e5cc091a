/*
 * Drives the machine in room 4 of the hideout through four story states, from spawned through
 * active and inactive to destroyed, and switches which of three scene models (inactive, active,
 * destroyed) is visible. Entering the item's location runs InitItem. InitItem registers the
 * machine collider, looks up the scene's MaszynaScript and shows the model for the current state;
 * leaving the location detaches the item again. Each Use handler except the destroyed one first
 * checks that the hero stands on the room 4 walker and otherwise plays the generic refusal
 * cutscene. ShowPulpit needs InitItem to have run first, because only InitItem sets maszynaScript.
 */
using System;
using System.Linq;

[AdventureItemAttribute(AdventureItemType.ROMaszyna4Pom)]
public class ROMaszyna4Pom : AdventureItem
{
    /// <summary>
    /// Index of the hero's current walker in the scene's walker list. It is recomputed at the start
    /// of every Use handler before it is read, and Array.IndexOf gives -1 when the walker is not in
    /// the list.
    /// </summary>
    private int pathId;

    private MaszynaScript maszynaScript;

    public ROMaszyna4Pom()
        : base(Location.RuchOporu, AdventureItemType.ROMaszyna4Pom, ObjectType.Item, AdventureItemFlags.CanHighlight)
    {
    }

    public ROMaszyna4Pom(GameBinaryReader reader)
        : base(reader)
    {
    }

    /// <summary>
    /// Only the base state is saved. pathId and maszynaScript are rebuilt after loading, by the Use
    /// handlers and by InitItem.
    /// </summary>
    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);   
    }

    #region Transitions
    /// <summary>
    /// The body is empty; the Trigger attributes alone declare the state chain. For example,
    /// StartEpisode3 moves an unspawned machine to ItemSpawned, and StartEpisode5 destroys it only
    /// from the inactive state.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_E3_OtworzycZsypTask_Start, AdventureState.RO_Maszyna4PomActive)]
    [Trigger(AdventureState.RO_Maszyna4PomActive, AdventureTrigger.Verb_E3_OtworzycZsypTask_Done, AdventureState.RO_Maszyna4PomInactive)]
    [Trigger(AdventureState.RO_Maszyna4PomInactive, AdventureTrigger.StartEpisode5, AdventureState.RO_Maszyna4PomDestroyed)]
    public void AvailableTransitions(StateEventArgs args)
    {
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void Spawned_Use(VerbEventArgs args)
    {
        pathId = Array.IndexOf<NodeWalker>(ManagerScript.CurrentScene.Walkers, ManagerScript.CurrentHero.CurrentWalker);
        if (pathId != RuchOporuConsts.Paths.Pomieszczenie_4)
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(RuchOporuConsts.Cutscenes.epizod2_maszyna4Pom_talk_1);
        }
    }

    /// <summary>
    /// Shows only the active model when this state is entered live, matching what InitItem does for
    /// this state on a later entry.
    /// </summary>
    [State(AdventureState.RO_Maszyna4PomActive, StateMode.Enter)]
    public void Active(StateEventArgs args)
    {        
        ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Maszyna4PomNieaktywna].gameObject.SetActiveRecursively(false);
        ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Maszyna4PomAktywna].gameObject.SetActiveRecursively(true);
        ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Maszyna4PomZniszczona].gameObject.SetActiveRecursively(false);
                
    }

    /// <summary>
    /// Uses the script cached by InitItem, so it only works after the hero has entered this
    /// location.
    /// </summary>
    public void ShowPulpit()
    {
        maszynaScript.Show();
    }

    [Verb(AdventureVerb.Use, AdventureState.RO_Maszyna4PomActive)]
    public void Active_Use(VerbEventArgs args)
    {
        pathId = Array.IndexOf<NodeWalker>(ManagerScript.CurrentScene.Walkers, ManagerScript.CurrentHero.CurrentWalker);
        if (pathId != RuchOporuConsts.Paths.Pomieszczenie_4)
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(RuchOporuConsts.Cutscenes.epizod2_maszyna4Pom_use_1);
        }        
    }

    /// <summary>
    /// Inactive keeps the active model on screen, since there is no Enter handler for it. It
    /// differs from Active only in which talk cutscene room 4 plays.
    /// </summary>
    [Verb(AdventureVerb.Use, AdventureState.RO_Maszyna4PomInactive)]
    public void Inactive_Use(VerbEventArgs args)
    {
        pathId = Array.IndexOf<NodeWalker>(ManagerScript.CurrentScene.Walkers, ManagerScript.CurrentHero.CurrentWalker);
        if (pathId != RuchOporuConsts.Paths.Pomieszczenie_4)
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(RuchOporuConsts.Cutscenes.epizod2_maszyna4Pom_talk_3);
        }        
    }

    /// <summary>
    /// There is no room check here: a destroyed machine refuses from every walker.
    /// </summary>
    [Verb(AdventureVerb.Use, AdventureState.RO_Maszyna4PomDestroyed)]
    public void Destroyed_Use(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);       
    }

    #endregion // Transitions

    #region InitItem/CleanItem

    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        // EnterLocation fires for every location, so the item initialises only for its own;
        // LeaveLocation below has no such check.
        if (location == this.ItemLocation)
        {
            InitItem();
        }
    }

    private void InitItem()
    {
        AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[RuchOporuConsts.Colliders.Maszyna4Pom] });
        AttachObject();             

        // Looks the script up again on every entry instead of keeping it across scenes, then has
        // it set up its frames.
        maszynaScript = (MaszynaScript)UnityEngine.Object.FindObjectOfType(typeof(MaszynaScript)) as MaszynaScript;
        maszynaScript.SetMaszynaFrames(); 

        // Exactly one of the three models ends up active. ItemNotSpawnedYet matches no case, so
        // the scene's own defaults stay as they are.
        switch (CurrentState)
        {
            case AdventureState.ItemSpawned:
                //Maszyna Nieaktywna
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Maszyna4PomNieaktywna].gameObject.SetActiveRecursively(true);
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Maszyna4PomAktywna].gameObject.SetActiveRecursively(false);
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Maszyna4PomZniszczona].gameObject.SetActiveRecursively(false);                
                break;

            case AdventureState.RO_Maszyna4PomActive:
            case AdventureState.RO_Maszyna4PomInactive:
                //Maszyna Aktywna
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Maszyna4PomNieaktywna].gameObject.SetActiveRecursively(false);
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Maszyna4PomAktywna].gameObject.SetActiveRecursively(true);
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Maszyna4PomZniszczona].gameObject.SetActiveRecursively(false);
                break;

            case AdventureState.RO_Maszyna4PomDestroyed:
                //Maszyna Zniszczona
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Maszyna4PomNieaktywna].gameObject.SetActiveRecursively(false);
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Maszyna4PomAktywna].gameObject.SetActiveRecursively(false);
                ManagerScript.CurrentScene.SceneObjects[RuchOporuConsts.Objects.Maszyna4PomZniszczona].gameObject.SetActiveRecursively(true);
                break;
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();
    }
    #endregion // Init/Clean Item
}
