/*
 * Landfill road sign that can be taken with the Saperka item once episode 3 starts. Its triggers
 * spawn it in episode 2, make it ready in episode 3 and finish it on the sign-use trigger.
 * Entering the location attaches the sign's collider in ItemSpawned or ItemReady and hides the
 * sign otherwise. Entering ItemFinished hides the sign if the player is there and removes Saperka
 * from the UI.
 */
using System.Linq;
using UnityEngine;

[AdventureItem(AdventureItemType.ZnakWysypisko)]
public class ZnakWysypisko : AdventureItem
{
    /// <summary>
    /// Set in InitItem. ItemFinished touches it only when the player is in the item's location,
    /// where InitItem has already run.
    /// </summary>
    private GameObject znak;

    public ZnakWysypisko()
        : base(Location.Wysypisko, AdventureItemType.ZnakWysypisko, ObjectType.Item, AdventureItemFlags.CanHighlight, new int[] { 2 })
    {

    }

    public ZnakWysypisko(GameBinaryReader reader)
        : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    #region Obsługa Eventów

    #region Sceny Logiczne Rozdziału
    /// <summary>
    /// StartEpisode3 makes the sign ready from either ItemNotSpawnedYet or ItemSpawned, whether or
    /// not StartEpisode2 has fired.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.ItemReady)]
    [Trigger(AdventureState.ItemReady, AdventureTrigger.Verb_ZnakDrogowyUse, AdventureState.ItemFinished)]

    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.StartEpisode3, AdventureState.ItemReady)]
    
    public void Epsiode2(StateEventArgs args)
    {
        //Nic nie trzeba robić
    }
    #endregion

    [Verb(AdventureVerb.UseWith, AdventureState.ItemReady)]
    public void UseWith(VerbEventArgs args)
    {
        // Only Saperka takes the sign; any other item gets the refusal cutscene.
        if (args.UseWith.Item == AdventureItemType.Saperka)
        {
            CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.znak_take);
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
        }
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void PerformVerb1(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemReady)]
    public void PerformVerb2(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(WysypiskoConsts.Cutscenes.znak_use);
    }

    [State(AdventureState.ItemFinished, StateMode.Enter)]
    public void ItemFinished(StateEventArgs args)
    {
        if (ManagerScript.CurrentLocation == ItemLocation)
        {
            znak.SetActiveRecursively(false);
        }
        // Saperka leaves the UI whether or not the player is present.
        ManagerScript.RemoveItemUI(AdventureItemType.Saperka);
    }

    #region Obsługa VERB NA BIEŻĄCĄ LOKALIZACJĘ

    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        if (location == this.ItemLocation)
        {
            InitItem();
        }
    }

    #endregion

    private void InitItem()
    {
        znak = ManagerScript.CurrentScene.Colliders[WysypiskoConsts.Colliders.znak].gameObject;
        
        // In any other state, such as after the sign is taken, it is hidden and not attached.
        if (CurrentState == AdventureState.ItemSpawned || CurrentState == AdventureState.ItemReady)
        {
            AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[WysypiskoConsts.Colliders.znak] });
            AttachObject();
        }
        else
        {
            znak.SetActiveRecursively(false);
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
