/*
 * Drives the elephant item that receives the other objects. It becomes clickable on
 * Verb_ElephantTask, and UseWith picks a cutscene from the offered item and the count elemNr. On
 * Verb_SlonGrotaUse it reparents itself and ReksioObject under wazRoot, and it ends on
 * Verb_WazWyplucie. elemNr is the only extra field saved; the reader constructor and Write handle
 * it after the base data. On each entry into GrotaWeza, InitItem restores colliders and chooses
 * the walker path from elemNr and the states of other items.
 */
using System;
using System.Linq;

/// <summary>
/// SlonGrota
/// </summary>
[AdventureItem(AdventureItemType.SlonGrota)]
public class SlonGrota : AdventureItem
{
    /// <summary>
    /// Count of steps done. It decides both which items UseWith accepts and which path InitItem
    /// chooses, and a new instance starts at 0.
    /// </summary>
    int elemNr;

    #region Init
    public SlonGrota()
        : base(
            Location.GrotaWeza,
            AdventureItemType.SlonGrota,
            ObjectType.Item,
            AdventureItemFlags.CanHighlight,
            null)
    {
    }
    public SlonGrota(GameBinaryReader reader)
        : base(reader)
    {
        // Read after the base data, in the same order Write uses. If either side changed order
        // alone, saved games would be misread.
        elemNr = reader.ReadInt32();
    }

    #region flags

    /// <summary>
    /// Each flag is true only at exactly its count: with elemNr 2, beczka_2 is true and beczka_1
    /// and beczka_3 are false.
    /// </summary>
    public bool beczka_1
    {
        get { return elemNr == 1; }
    }
    public bool beczka_2
    {
        get { return elemNr == 2; }
    }
    public bool beczka_3
    {
        get { return elemNr == 3; }
    }
    public bool beczka_4
    {
        get { return elemNr == 4; }
    }
    #endregion

    /// <summary>
    /// Raises the count by one with no upper limit. No method in this class calls it, so UseWith
    /// itself never advances the step.
    /// </summary>
    public void elemIncrement()
    {
        elemNr++;
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
        // Written after the base data so the reader constructor finds it at the matching point.
        writer.Write(elemNr);
    }
    #endregion

    #region -- States, Triggers and Verbs --
    /// <summary>
    /// Both ItemNotSpawnedYet and ItemSpawned lead to ItemUsed, so the reparenting happens whether
    /// or not the elephant was spawned.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.Verb_SlonGrotaUse, AdventureState.ItemUsed)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_SlonGrotaUse, AdventureState.ItemUsed)]
    public void ZjedzeniePrzezWeza(StateEventArgs args)
    {
        // Making wazRoot the parent of slonRoot and ReksioObject makes both follow wazRoot's
        // transform from now on.
        ManagerScript.CurrentScene.SceneObjects[GrotaWezaConsts.Objects.slonRoot].transform.parent =
        ManagerScript.CurrentScene.SceneObjects[GrotaWezaConsts.Objects.wazRoot].transform;
        ManagerScript.CurrentScene.SceneObjects[GrotaWezaConsts.Objects.ReksioObject].transform.parent =
        ManagerScript.CurrentScene.SceneObjects[GrotaWezaConsts.Objects.wazRoot].transform;
    }

    [Trigger(AdventureState.ItemUsed, AdventureTrigger.Verb_WazWyplucie, AdventureState.ItemFinished)]
    public void ItemAllowedTransitions(StateEventArgs args)
    {
    }

    /// <summary>
    /// Turns back on the slon collider that InitItem hid while the elephant was unspawned. It then
    /// registers and attaches the collider at once, because InitItem runs only on the next entry
    /// into the location.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.Verb_ElephantTask, AdventureState.ItemSpawned)]
    public void SpawningItem(StateEventArgs args)
    {
        ManagerScript.CurrentScene.Colliders[GrotaWezaConsts.Colliders.slon].gameObject.SetActiveRecursively(true);
        AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[GrotaWezaConsts.Colliders.slon] });
        AttachObject();
    }

    /// <summary>
    /// Acts only in ItemSpawned. The ladder accepts items by elemNr: 0–3 Beczka1Grota,
    /// Beczka2Grota, BeczkaWisoka or BeczkaZsyp; 4 PralkaZsyp; 5 MiskaZsyp; 6–7 Sedes1Zsyp or
    /// Sedes2Zsyp. Then 8–12 takes either Talerz, either Narta or RuraGrota, and 13 takes
    /// MiotlaGrota; from 14 on nothing happens. For example, elemNr 5 offered Talerz1Grota plays a
    /// bad_elephant cutscene.
    /// </summary>
    [Verb(AdventureVerb.UseWith, AdventureState.ItemSpawned)]
    public void UseWith(VerbEventArgs args)
    {
        if (elemNr < 4)
        {
            // Within one step any listed item is accepted, in any order, and this method never
            // changes elemNr.
            switch (args.UseWith.Item)
            {
                case AdventureItemType.Beczka1Grota:
                    CutsceneScript.PlayCutsceneOnce(GrotaWezaConsts.Cutscenes.beczka1_put);
                    break;
                case AdventureItemType.Beczka2Grota:
                    CutsceneScript.PlayCutsceneOnce(GrotaWezaConsts.Cutscenes.beczka2_put);
                    break;
                case AdventureItemType.BeczkaWisoka:
                    CutsceneScript.PlayCutsceneOnce(GrotaWezaConsts.Cutscenes.beczka3_put);
                    break;
                case AdventureItemType.BeczkaZsyp:
                    CutsceneScript.PlayCutsceneOnce(GrotaWezaConsts.Cutscenes.beczka4_put);
                    break;
                default:
                    // Random.Range(0, 2f) returns a float from 0 to 2, so each of the two
                    // bad_elephant cutscenes is chosen about half the time.
                    if (UnityEngine.Random.Range(0, 2f) > 1) CutsceneScript.PlayCutsceneOnce(GrotaWezaConsts.Cutscenes.bad_elephant_manuel);
                    else CutsceneScript.PlayCutsceneOnce(GrotaWezaConsts.Cutscenes.bad_elephant_reksio);
                    break;
            }
        }
        else if (elemNr < 5)
        {
            switch (args.UseWith.Item)
            {
                case AdventureItemType.PralkaZsyp:
                    CutsceneScript.PlayCutsceneOnce(GrotaWezaConsts.Cutscenes.pralka_put);
                    // Adds the pralka collider next to the elephant's and attaches again so it can
                    // be clicked. On re-entry, InitItem adds it back only if Verb_PralkaZsypUse is
                    // enabled.
                    AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[GrotaWezaConsts.Colliders.pralka] });
                    AttachObject();
                    break;
                default:
                    if (UnityEngine.Random.Range(0, 2f) > 1) CutsceneScript.PlayCutsceneOnce(GrotaWezaConsts.Cutscenes.bad_elephant_manuel);
                    else CutsceneScript.PlayCutsceneOnce(GrotaWezaConsts.Cutscenes.bad_elephant_reksio);
                    break;
            }
        }
        else if (elemNr < 6)
        {
            switch (args.UseWith.Item)
            {
                case AdventureItemType.MiskaZsyp:
                    CutsceneScript.PlayCutsceneOnce(GrotaWezaConsts.Cutscenes.miska_put);
                    // Same pattern for miska: on re-entry it is added back only if
                    // Verb_MiskaZsypUse is enabled.
                    AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[GrotaWezaConsts.Colliders.miska] });
                    AttachObject();
                    break;
                default:
                    if (UnityEngine.Random.Range(0, 2f) > 1) CutsceneScript.PlayCutsceneOnce(GrotaWezaConsts.Cutscenes.bad_elephant_manuel);
                    else CutsceneScript.PlayCutsceneOnce(GrotaWezaConsts.Cutscenes.bad_elephant_reksio);
                    break;
            }
        }
        else if (elemNr < 8)
        {
            switch (args.UseWith.Item)
            {
                case AdventureItemType.Sedes1Zsyp:
                    CutsceneScript.PlayCutsceneOnce(GrotaWezaConsts.Cutscenes.sedes1_put);
                    break;
                case AdventureItemType.Sedes2Zsyp:
                    CutsceneScript.PlayCutsceneOnce(GrotaWezaConsts.Cutscenes.sedes2_put);
                    break;
                default:
                    if (UnityEngine.Random.Range(0, 2f) > 1) CutsceneScript.PlayCutsceneOnce(GrotaWezaConsts.Cutscenes.bad_elephant_manuel);
                    else CutsceneScript.PlayCutsceneOnce(GrotaWezaConsts.Cutscenes.bad_elephant_reksio);
                    break;
            }
        }
        else if (elemNr < 13)
        {
            switch (args.UseWith.Item)
            {
                case AdventureItemType.Talerz1Grota:
                    CutsceneScript.PlayCutsceneOnce(GrotaWezaConsts.Cutscenes.talerz1_put);
                    break;
                case AdventureItemType.Talerz2Grota:
                    CutsceneScript.PlayCutsceneOnce(GrotaWezaConsts.Cutscenes.talerz2_put);
                    break;
                case AdventureItemType.Narta1Zsyp:
                    CutsceneScript.PlayCutsceneOnce(GrotaWezaConsts.Cutscenes.narta1_put);
                    break;
                case AdventureItemType.Narta2Zsyp:
                    CutsceneScript.PlayCutsceneOnce(GrotaWezaConsts.Cutscenes.narta2_put);
                    break;
                case AdventureItemType.RuraGrota:
                    CutsceneScript.PlayCutsceneOnce(GrotaWezaConsts.Cutscenes.rura_put);
                    break;
                default:
                    if (UnityEngine.Random.Range(0, 2f) > 1) CutsceneScript.PlayCutsceneOnce(GrotaWezaConsts.Cutscenes.bad_elephant_manuel);
                    else CutsceneScript.PlayCutsceneOnce(GrotaWezaConsts.Cutscenes.bad_elephant_reksio);
                    break;
            }
        }
        else if (elemNr < 14)
        {
            switch (args.UseWith.Item)
            {
                case AdventureItemType.MiotlaGrota:
                    CutsceneScript.PlayCutsceneOnce(GrotaWezaConsts.Cutscenes.miotla_put);
                    break;
                default:
                    if (UnityEngine.Random.Range(0, 2f) > 1) CutsceneScript.PlayCutsceneOnce(GrotaWezaConsts.Cutscenes.bad_elephant_manuel);
                    else CutsceneScript.PlayCutsceneOnce(GrotaWezaConsts.Cutscenes.bad_elephant_reksio);
                    break;
            }
        }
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
        // While unspawned the slon collider is hidden; SpawningItem turns it back on.
        if (CurrentState == AdventureState.ItemNotSpawnedYet)
        {
            ManagerScript.CurrentScene.Colliders[GrotaWezaConsts.Colliders.slon].gameObject.SetActiveRecursively(false);
        }
        else if (CurrentState == AdventureState.ItemSpawned)
        {
            AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[GrotaWezaConsts.Colliders.slon] });
            // The extra colliders are added only when their trigger is enabled, so a step that was
            // not reached adds nothing.
            if (ManagerScript.TriggerEnabled(AdventureTrigger.Verb_PralkaZsypUse))
            {
                AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[GrotaWezaConsts.Colliders.pralka] });
            }
            if (ManagerScript.TriggerEnabled(AdventureTrigger.Verb_MiskaZsypUse))
            {
                AddGraphicsObjects(new ObserverCollider[] { ManagerScript.CurrentScene.Colliders[GrotaWezaConsts.Colliders.miska] });
            }
            AttachObject();
            // Path by elemNr: 0 is SciezkaNormalna, 1–5 SciezkaBeczki, 6–7 SciezkaMiska. From 8 on
            // it is SciezkaRury if RuraGrota, Narta1Zsyp or Narta2Zsyp is used, otherwise
            // SciezkaMiska. For example, elemNr 9 with only Talerz items used gives SciezkaMiska.
            if (elemNr == 0)
            {
                ManagerScript.CurrentWalker = ManagerScript.CurrentScene.Walkers[GrotaWezaConsts.Path.SciezkaNormalna];
            }
            else if (elemNr < 6)
            {
                ManagerScript.CurrentWalker = ManagerScript.CurrentScene.Walkers[GrotaWezaConsts.Path.SciezkaBeczki];
            }
            else if (elemNr < 8)
            {
                ManagerScript.CurrentWalker = ManagerScript.CurrentScene.Walkers[GrotaWezaConsts.Path.SciezkaMiska];
            }
            else if (ManagerScript.CheckItemState(AdventureItemType.RuraGrota, AdventureState.ItemUsed) ||
                ManagerScript.CheckItemState(AdventureItemType.Narta1Zsyp, AdventureState.ItemUsed) ||
                ManagerScript.CheckItemState(AdventureItemType.Narta2Zsyp, AdventureState.ItemUsed))
            {
                ManagerScript.CurrentWalker = ManagerScript.CurrentScene.Walkers[GrotaWezaConsts.Path.SciezkaRury];
            }
            else ManagerScript.CurrentWalker = ManagerScript.CurrentScene.Walkers[GrotaWezaConsts.Path.SciezkaMiska];
        }
        else if (CurrentState == AdventureState.ItemUsed || CurrentState == AdventureState.ItemFinished)
        {
            // Once used or finished, the slon collider stays hidden.
            ManagerScript.CurrentScene.Colliders[GrotaWezaConsts.Colliders.slon].gameObject.SetActiveRecursively(false);
        }

    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        // No scene objects are held in fields here, so no references need clearing.
        DetachObject();
        CleanObject();
    }
    #endregion

}
