/*
 * Gear wheel at GniazdoSzczurow that lowers KrolKretow one floor per use. The floors are tracked
 * as ItemSpawned, then Krol_1pietro, Krol_2pietro and Krol_3pietro, and Verb_KrolRestart returns
 * to ItemSpawned from any floor. Each use checks one entry of the Wajcha item's WajchaStan array,
 * in reverse order as the floors go down, and plays either the next descent cutscene or the
 * refusal. The Wajcha instance is looked up on entering the location and dropped on leaving, so
 * the use handlers depend on the player being here.
 */
using System.Linq;

[AdventureItemAttribute(AdventureItemType.KoloZebate)]
public class KoloZebate : AdventureItem
{

    //przechowa item wajcha
    Wajcha wajcha;

    public KoloZebate()
        : base(Location.GniazdoSzczurow, AdventureItemType.KoloZebate, ObjectType.Item, AdventureItemFlags.CanHighlight, null)
    {

    }

    public KoloZebate(GameBinaryReader reader)
        : base(reader)
    {

    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode6, AdventureState.ItemSpawned)]
    public void ItemAllowedTransitions(StateEventArgs args) { }

    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_KrolKretowZjazd, AdventureState.Krol_1pietro)]
    [Trigger(AdventureState.Krol_1pietro, AdventureTrigger.Verb_KrolKretowZjazd, AdventureState.Krol_2pietro)]
    [Trigger(AdventureState.Krol_2pietro, AdventureTrigger.Verb_KrolKretowZjazd, AdventureState.Krol_3pietro)]
    public void Krol_Pietro(StateEventArgs args)
    {
    }

    [Trigger(AdventureState.Krol_1pietro, AdventureTrigger.Verb_KrolRestart, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.Krol_2pietro, AdventureTrigger.Verb_KrolRestart, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.Krol_3pietro, AdventureTrigger.Verb_KrolRestart, AdventureState.ItemSpawned)]
    public void KrolRestart(StateEventArgs args)
    {
    }

    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void PerformVerb_0_Pietro(VerbEventArgs args)
    {
        // From the top state the descent needs lever entry 2; the next two floors need entry 1 and
        // then entry 0.
        if (wajcha.WajchaStan[2])
        {
            CutsceneScript.PlayCutsceneOnce(GniazdoSzczurowConsts.Cutscenes.zjazd_krola_1);
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
        }
    }

    [Verb(AdventureVerb.Use, AdventureState.Krol_1pietro)]
    public void PerformVerb_1_Pietro(VerbEventArgs args)
    {
        if (wajcha.WajchaStan[1])
        {
            CutsceneScript.PlayCutsceneOnce(GniazdoSzczurowConsts.Cutscenes.zjazd_krola_2);
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
        }
    }

    [Verb(AdventureVerb.Use, AdventureState.Krol_2pietro)]
    public void PerformVerb_2_Pietro(VerbEventArgs args)
    {
        if (wajcha.WajchaStan[0])
        {
            CutsceneScript.PlayCutsceneOnce(GniazdoSzczurowConsts.Cutscenes.zjazd_krola_3);
        }
        else
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
        }
    }

    [Verb(AdventureVerb.Use, AdventureState.Krol_3pietro)]
    public void PerformVerb_3_Pietro(VerbEventArgs args)
    {
        // No descent cutscene exists for the last floor; the refusal plays only once KrolKretow is
        // in KrolZjechal, and otherwise the click does nothing.
        if (AdventureManager.Instance.CheckItemState(AdventureItemType.KrolKretow, AdventureState.KrolZjechal))
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
        }
    }

    [Verb(AdventureVerb.UseWith, AdventureState.Any)]
    public void DontUseWith(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
    }

    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        if (location == this.ItemLocation)
            InitItem();
    }

    private void InitItem()
    {
        // Once the item is in Krol_3pietro, the wheel gets no collider and wajcha is not fetched.
        if (CurrentState != AdventureState.Krol_3pietro)
        {
            {
                AddGraphicsObjects(ManagerScript.CurrentScene.Colliders[GniazdoSzczurowConsts.Colliders.kolo]);
                AttachObject();
                // Fetched on each entry; the use handlers for the first three states dereference
                // it.
                wajcha = ManagerScript.GetAdventureItem(AdventureItemType.Wajcha) as Wajcha;
            }
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        DetachObject();
        wajcha = null;
        CleanObject();
    }
}
