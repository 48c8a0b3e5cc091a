/*
 * Butterfly at GniazdoSzczurow that appears when episode 6 starts, is taken through
 * Verb_MotylekTake into ItemTaken and is finished by Verb_MotylekRuraFix. Its UI frame is 62, set
 * in the constructor. On each entry the scene object is fetched; it is attached while spawned and
 * hidden in any other state. Only the base state is saved.
 */
using System.Linq;
using UnityEngine;

[AdventureItemAttribute(AdventureItemType.Motylek)]
public class Motylek : AdventureItem
{
    GameObject motylek;

    public Motylek()
        : base(Location.GniazdoSzczurow, AdventureItemType.Motylek, ObjectType.Item, AdventureItemFlags.CanHighlight, new int[] { 62 })
    {

    }

    public Motylek(GameBinaryReader reader)
        : base(reader)
    {

    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    [Trigger(AdventureState.ItemTaken, AdventureTrigger.Verb_MotylekRuraFix, AdventureState.ItemFinished)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode6, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_MotylekTake, AdventureState.ItemTaken)]
    public void ItemAllowedTransitions(StateEventArgs args) { }

    /// <summary>
    /// Combining an item with the butterfly is refused only while it is spawned; no other state has
    /// a UseWith handler here.
    /// </summary>
    [Verb(AdventureVerb.UseWith, AdventureState.ItemSpawned)]
    public void DontUseWith(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void PerformVerb(VerbEventArgs args)
    {
        // Falls back to the refusal cutscene when the take cutscene returns BadSurface.
        if (CutsceneScript.PlayCutsceneOnce(GniazdoSzczurowConsts.Cutscenes.motylek_take) == CutsceneStatus.BadSurface)
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
        }
    }

    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        if (location == this.ItemLocation)
            InitItem();
    }

    private void InitItem()
    {
        motylek = ManagerScript.CurrentScene.Colliders[GniazdoSzczurowConsts.Colliders.motylek1].gameObject;

        if (CurrentState == AdventureState.ItemSpawned)
        {
            AddGraphicsObjects(ManagerScript.CurrentScene.Colliders[GniazdoSzczurowConsts.Colliders.motylek1]);
            AttachObject();
        }
        else
        {
            // The butterfly is hidden only here, on entering the location, since no state handler
            // hides it when it is taken.
            motylek.SetActiveRecursively(false);
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        motylek = null;
        DetachObject();
        CleanObject();
    }
}
