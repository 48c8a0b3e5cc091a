/*
 * Duck item at GniazdoSzczurow, moved through a chain of states by triggers: taking it leads to
 * ItemTaken, the plaster mix to KaczkaZaplastrowana, pumping to KaczkaNapompowana, and the
 * Verb_KrolKretowZKaczka step to ItemFinished. The plaster and pumping steps change the first UI
 * frame from the 58 set in the constructor to 59 and then to 60. The scene object is looked up on
 * each entry to the location; it is attached only while spawned and is hidden otherwise.
 */
using System.Linq;
using UnityEngine;

[AdventureItemAttribute(AdventureItemType.Kaczka)]
public class Kaczka : AdventureItem
{
    /// <summary>
    /// Scene object of the duck; it is set in InitItem and cleared on leaving, and ItemTaken needs
    /// it to be set.
    /// </summary>
    GameObject kaczka;

    public Kaczka()
        : base(Location.GniazdoSzczurow, AdventureItemType.Kaczka, ObjectType.Item, AdventureItemFlags.CanHighlight, new int[] { 58 })
    {

    }

    public Kaczka(GameBinaryReader reader)
        : base(reader)
    {

    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode6, AdventureState.ItemSpawned)]
    public void ItemAllowedTransitions(StateEventArgs args) { }

    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_KaczaUse, AdventureState.ItemTaken)]
    public void ItemTake(StateEventArgs args)
    {
    }

    [State(AdventureState.ItemTaken, StateMode.Enter)]
    public void ItemTaken(StateEventArgs args)
    {
        // Hides the duck in the scene once it is taken; this relies on kaczka having been set on
        // entering the location.
        kaczka.SetActiveRecursively(false);
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void PerformVerb(VerbEventArgs args)
    {
        // Falls back to the refusal cutscene when the take cutscene returns BadSurface.
        if (CutsceneScript.PlayCutsceneOnce(GniazdoSzczurowConsts.Cutscenes.kaczka_take) == CutsceneStatus.BadSurface)
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
        }
    }

    [Verb(AdventureVerb.UseWith, AdventureState.Any)]
    public void DontUseWith(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
    }

    [Trigger(AdventureState.ItemTaken, AdventureTrigger.Verb_KaczkaPlasterMix, AdventureState.KaczkaZaplastrowana)]
    public void KaczkaZaklejona(StateEventArgs args)
    {
        UIFrames[0] = 59;
    }

    [Trigger(AdventureState.KaczkaZaplastrowana, AdventureTrigger.Verb_KaczkaPompowanie, AdventureState.KaczkaNapompowana)]
    public void KaczkaNapompowana(StateEventArgs args)
    {
        UIFrames[0] = 60;
    }

    [Trigger(AdventureState.KaczkaNapompowana, AdventureTrigger.Verb_KrolKretowZKaczka, AdventureState.ItemFinished)]
    public void KaczkaOddanaKrolowi(StateEventArgs args)
    {
    }

    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        if (location == this.ItemLocation)
            InitItem();
    }

    private void InitItem()
    {
        // A duck still in ItemSpawned jumps straight to KaczkaZaplastrowana when the Plaster item
        // is already finished, which skips ItemTaken, so the frame change of KaczkaZaklejona is made here.
        if (CurrentState == AdventureState.ItemSpawned && AdventureManager.Instance.CheckItemState(AdventureItemType.Plaster, AdventureState.ItemFinished))
        {
            UIFrames[0] = 59;
            CurrentState = AdventureState.KaczkaZaplastrowana;
        }

        kaczka = ManagerScript.CurrentScene.Colliders[GniazdoSzczurowConsts.Colliders.kaczka].gameObject;

        if (CurrentState == AdventureState.ItemSpawned)
        {
            AddGraphicsObjects(ManagerScript.CurrentScene.Colliders[GniazdoSzczurowConsts.Colliders.kaczka]);
            AttachObject();
        }
        else
        {
            // In any state other than ItemSpawned the duck is hidden and gets no collider.
            kaczka.SetActiveRecursively(false);
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        kaczka = null;
        DetachObject();
        CleanObject();
    }
}
