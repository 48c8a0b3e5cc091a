/*
 * Compressor at GniazdoSzczurow that becomes ready for the duck after the plaster mix and is used
 * up once the duck is pumped. Its states follow the same Verb_KaczkaPlasterMix and
 * Verb_KaczkaPompowanie triggers that move Kaczka to KaczkaZaplastrowana and KaczkaNapompowana, so
 * the two items advance together. Using the compressor on its own is refused in every state.
 * Combining the duck with it picks a cutscene by state, and its collider is attached on entry
 * unless it is finished.
 */
using System.Linq;

[AdventureItemAttribute(AdventureItemType.Kompresor)]
public class Kompresor : AdventureItem
{
    public Kompresor()
        : base(Location.GniazdoSzczurow, AdventureItemType.Kompresor, ObjectType.Item, AdventureItemFlags.CanHighlight, null)
    {

    }

    public Kompresor(GameBinaryReader reader)
        : base(reader)
    {

    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    [State(AdventureState.ItemSpawned, StateMode.Enter)]
    public void SpawnItem(StateEventArgs args)
    {
    }

    [Trigger(AdventureState.KompresorGotowy, AdventureTrigger.Verb_KaczkaPompowanie, AdventureState.ItemUsed)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode6, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_KaczkaPlasterMix, AdventureState.KompresorGotowy)]
    public void ItemAllowedTransitions(StateEventArgs args) { }

    [Verb(AdventureVerb.Use, AdventureState.Any)]
    public void PerformVerb(VerbEventArgs args)
    {
        // Clicking the compressor without an item is refused whatever its state.
        CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
    }

    [Verb(AdventureVerb.UseWith, AdventureState.KompresorGotowy)]
    public void PerformVerbWith(VerbEventArgs args)
    {
        // When the compressor is ready, the duck gets the pumping cutscene and any other item is
        // refused.
        if (args.UseWith.Item == AdventureItemType.Kaczka)
        {
            if (CutsceneScript.PlayCutsceneOnce(GniazdoSzczurowConsts.Cutscenes.kaczka_pompowanie) == CutsceneStatus.BadSurface)
            {
                CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
            }
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
        }
    }

    [Verb(AdventureVerb.UseWith, AdventureState.ItemUsed)]
    public void PerformVerbWithOther(VerbEventArgs args)
    {
        // After pumping, every combination is refused.
        CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
    }

    [Verb(AdventureVerb.UseWith, AdventureState.ItemSpawned)]
    public void PerformVerbWithNoFix(VerbEventArgs args)
    {
        // Before the plaster mix, the duck gets the kaczka_ulatuje cutscene instead of being
        // pumped; any other item is refused.
        if (args.UseWith.Item == AdventureItemType.Kaczka)
        {
            if (CutsceneScript.PlayCutsceneOnce(GniazdoSzczurowConsts.Cutscenes.kaczka_ulatuje) == CutsceneStatus.BadSurface)
            {
                CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
            }
        }
        else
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
        // The collider is attached in every state except ItemFinished.
        if (this.CurrentState != AdventureState.ItemFinished)
        {
            AddGraphicsObjects(ManagerScript.CurrentScene.Colliders[GniazdoSzczurowConsts.Colliders.kompresor]);
            AttachObject();
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        CleanObject();
    }
}
