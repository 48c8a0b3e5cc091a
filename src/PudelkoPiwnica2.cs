/*
 * A box prop flagged Default instead of CanHighlight. It spawns at StartEpisode2 and finishes when
 * Verb_E2_WindaTask_Start fires. Its Use and UseWith handlers are registered only for
 * ItemFinished. Every entry to the room registers the dziura collider and attaches the item
 * whatever its state. In ItemFinished it also hides the skrzynia animation's object.
 */
using System.Linq;
using UnityEngine;

[AdventureItem(AdventureItemType.PudelkoPiwnica2)]
public class PudelkoPiwnica2 : AdventureItem
{
    public PudelkoPiwnica2()
        : base(Location.PiwnicaKretesa2, AdventureItemType.PudelkoPiwnica2, ObjectType.Item, AdventureItemFlags.Default)
    {
    }

    public PudelkoPiwnica2(GameBinaryReader reader)
        : base(reader)
    {
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);

    }

    /// <summary>
    /// Both transitions share one empty handler. The attributes alone declare them.
    /// </summary>
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_E2_WindaTask_Start, AdventureState.ItemFinished)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.ItemSpawned)]
    public void AvailableTransitions(StateEventArgs args)
    {
    }

    /// <summary>
    /// In ItemFinished every item used on it gets KretesNoCanDo.
    /// </summary>
    [Verb(AdventureVerb.UseWith, AdventureState.ItemFinished)]
    public void UseWith(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
    }


    [Verb(AdventureVerb.Use, AdventureState.ItemFinished)]
    public void Use(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(Piwnica2Consts.Cutscenes.dziura_use);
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
        // Runs in every state, with no state check before attaching.
        AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[Piwnica2Consts.Colliders.dziura] });
        AttachObject();

        if (CurrentState == AdventureState.ItemFinished)
        {
            // The transition hides nothing by itself, so skrzynia disappears only when the room is
            // next entered in ItemFinished.
            ManagerScript.CurrentScene.Animations[Piwnica2Consts.Animations.skrzynia].gameObject.SetActiveRecursively(false);
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();
    }
}
