/*
 * PralkaZsyp is a Zsyp item whose look in the Zsyp and GrotaWeza scenes follows its state. Its
 * Trigger attributes allow StartEpisode4 to spawn it, its take verb to take it, its use verb to
 * mark it used, and the cave use verb to finish it. EnterLocation picks the setup for whichever
 * scene is entered, and that setup reads CurrentState to decide what to show. LeaveLocation
 * forgets the cached objects and detaches the item.
 */
using System.Linq;
using UnityEngine;

[AdventureItemAttribute(AdventureItemType.PralkaZsyp)]
public class PralkaZsyp : AdventureItem
{
    //VARS
    #region VARS
    GameObject pralka = null;
    /// <summary>
    /// Cave objects, looked up fresh by InitItemGrota on each entry to GrotaWeza.
    /// </summary>
    GameObject pralkaSlon = null;
    GameObject pralkaSlonZamkniecie = null;
    #endregion
    //INIT
    #region INIT
    public PralkaZsyp()
        : base(
            Location.Zsyp,
            AdventureItemType.PralkaZsyp,
            ObjectType.Item,
            AdventureItemFlags.CanHighlight,
            new int[] { 47 }
            )
    {
    }

    /// <summary>
    /// Loading restores only what the base reads, matching Write, which adds nothing of its own.
    /// </summary>
    public PralkaZsyp(GameBinaryReader reader)
        : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }
    #endregion
    //TRANSITIONS
    #region TRANSITIONS
    [Trigger(AdventureState.ItemUsed, AdventureTrigger.Verb_SlonGrotaUse, AdventureState.ItemFinished)]
    [Trigger(AdventureState.ItemTaken, AdventureTrigger.Verb_PralkaZsypUse, AdventureState.ItemUsed)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode4, AdventureState.ItemSpawned)]
    public void ItemAllowedTransitions(StateEventArgs args)
    {
    }

    /// <summary>
    /// An empty handler: the attribute alone declares the move from ItemSpawned to ItemTaken.
    /// </summary>
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_PralkaZsypTake, AdventureState.ItemTaken)]
    public void TakePralka(StateEventArgs args)
    {
    }
    #endregion
    //VERBS
    #region VERBS
    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void First(VerbEventArgs args)
    {
        // The handler runs for Use only while the item is ItemSpawned.
        CutsceneManager.Instance.PlayCutsceneOnce(ZsypConsts.Cutscenes.pralka_take);
    }
    #endregion
    //ADDITIONAL
    #region ADDITIONAL
    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        // Entering any other location leaves every field null.
        if (location == ItemLocation)
            InitItemZsyp();
        else if (location == Location.GrotaWeza)
            InitItemGrota();
    }

    private void InitItemZsyp()
    {
        //pralka
        pralka = ManagerScript.CurrentScene.Colliders[ZsypConsts.Colliders.pralka].gameObject;

        // ItemSpawned makes the collider clickable through AddGraphicsObjects and AttachObject.
        // Taken, used and finished states deactivate it together with its children, so it never
        // reappears.
        switch (CurrentState)
        {
            case AdventureState.ItemSpawned:
                this.AddGraphicsObjects(
                    new ObserverCollider[]
                    {
                        ManagerScript.CurrentScene.Colliders[ZsypConsts.Colliders.pralka]
                    }
                    );
                this.AttachObject();
                break;
            case AdventureState.ItemTaken:
                pralka.SetActiveRecursively(false);
                break;
            case AdventureState.ItemUsed:
                pralka.SetActiveRecursively(false);
                break;
            case AdventureState.ItemFinished:
                pralka.SetActiveRecursively(false);
                break;
        }
    }

    private void InitItemGrota()
    {
        pralkaSlon = ManagerScript.CurrentScene.SceneObjects[GrotaWezaConsts.Objects.pralkaSlon].gameObject;
        pralkaSlonZamkniecie = ManagerScript.CurrentScene.SceneObjects[GrotaWezaConsts.Objects.zamkniecieSlon].gameObject;


        switch (CurrentState)
        {
            case AdventureState.ItemSpawned:
                pralkaSlon.SetActiveRecursively(false);
                pralkaSlonZamkniecie.SetActiveRecursively(false);
                break;
            case AdventureState.ItemTaken:
                pralkaSlon.SetActiveRecursively(false);
                pralkaSlonZamkniecie.SetActiveRecursively(false);
                break;
            case AdventureState.ItemUsed:
                // In ItemUsed, pralkaSlon stays as the scene has it, and the closing piece stays
                // active with an x scale of 0, which flattens it to zero width. Every other listed
                // state deactivates both objects instead.
                pralkaSlonZamkniecie.transform.localScale = new Vector3(0, 1, 1);
                break;
            case AdventureState.ItemFinished:
                pralkaSlon.SetActiveRecursively(false);
                pralkaSlonZamkniecie.SetActiveRecursively(false);
                break;
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        // Nulling here makes a stale reference from the previous scene impossible; both setups
        // look the objects up again.
        pralka = null;
        pralkaSlon = null;
        pralkaSlonZamkniecie = null;
        DetachObject();
        CleanObject();
    }
    #endregion
}
