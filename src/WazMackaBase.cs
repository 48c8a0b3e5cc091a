/*
 * Shared behaviour for the nine tentacle pickups Macka1 to Macka9. Each subclass passes its item
 * type, and every per-item value (UI frame, collider, take cutscene and take trigger) is derived
 * from that type's offset from Macka1. All nine take triggers appear in one state table, so
 * ExitSpawned cancels any take whose trigger does not match this item. Use plays the item's take
 * cutscene and using another item on it refuses. On entry the collider is attached while the item
 * is spawned and hidden otherwise.
 */
using System.Collections.Generic;
using UnityEngine;

public class WazMackaBase : AdventureItem
{
    /// <summary>
    /// The UI frame is computed before the base constructor runs, which is why GetUIFrame is
    /// static.
    /// </summary>
    public WazMackaBase(AdventureItemType mackaItem) : base(Location.WnetrzeWeza, mackaItem, ObjectType.Item, AdventureItemFlags.CanHighlight, GetUIFrame(mackaItem))
    {
    }

    public WazMackaBase(GameBinaryReader reader) : base(reader)
    {
    }

    /// <summary>
    /// Relies on the Macka enum values being consecutive: Macka1 gives 66, Macka4 gives 69 and
    /// Macka9 gives 74.
    /// </summary>
    public static int GetUIFrame(AdventureItemType macka)
    {
      return 66 + ((int) macka - (int) AdventureItemType.Macka1);
    }

    /// <summary>
    /// Same offset applied to the scene collider list: Macka3 maps to WWConsts.Colliders.Macka1 +
    /// 2, so the colliders must be laid out in item order.
    /// </summary>
    public static int GetColliderIndex(AdventureItemType macka)
    {
        return WWConsts.Colliders.Macka1 + ((int) macka - (int) AdventureItemType.Macka1);
    }

    /// <summary>
    /// Take cutscenes follow the same order, starting at Macka1_Take.
    /// </summary>
    public static int GetCutsceneIndex(AdventureItemType macka)
    {
        return WWConsts.Cutscenes.Macka1_Take + ((int) macka - (int) AdventureItemType.Macka1);
    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    /// <summary>
    /// One table for every subclass: any of these take triggers would move any spawned tentacle, so
    /// ExitSpawned filters them.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode4, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Macka_1_Take, AdventureState.ItemTaken)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Macka_2_Take, AdventureState.ItemTaken)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Macka_3_Take, AdventureState.ItemTaken)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Macka_4_Take, AdventureState.ItemTaken)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Macka_5_Take, AdventureState.ItemTaken)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Macka_6_Take, AdventureState.ItemTaken)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Macka_7_Take, AdventureState.ItemTaken)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Macka_8_Take, AdventureState.ItemTaken)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Macka_9_Take, AdventureState.ItemTaken)]
    public void AvailableTransitions(StateEventArgs args)
    {
    }

    [State(AdventureState.ItemSpawned, StateMode.Exit)]
    public void ExitSpawned(StateEventArgs args)
    {
        // Only the move to ItemTaken is filtered. The expected trigger uses the same offset and
        // needs the take triggers to be consecutive: for Macka5 it is Verb_Macka_1_Take + 4, that
        // is Verb_Macka_5_Take. Any other take trigger, such as Verb_Macka_2_Take, is canceled and
        // the item stays spawned.
        if (args.Destination == AdventureState.ItemTaken)
        {
            var trigger = (AdventureTrigger) ((int) AdventureTrigger.Verb_Macka_1_Take + ((int) Item - (int) AdventureItemType.Macka1));
            if (args.Trigger != trigger)
            {
                args.Canceled = true;
            }
        }
    }

    [State(AdventureState.ItemTaken, StateMode.Enter)]
    public void EnterTake(StateEventArgs args)
    {
        // The collider is hidden at the moment of taking; InitItem hides it on later entries.
        if (MainGrahicsObject != null)
        {
            MainGrahicsObject.gameObject.SetActiveRecursively(false);
        }
    }

        [Verb(AdventureVerb.UseWith, AdventureState.ItemSpawned)]
        public void Spawned_UseWith(VerbEventArgs args)
        {
            // Using another item on a tentacle still lying in the scene always refuses.
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
        }

    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void Spawned_Use(VerbEventArgs args)
    {
        // Plays the per-item take cutscene; a BadSurface result falls back to the refusal.
        if (CutsceneScript.PlayCutsceneOnce(GetCutsceneIndex(Item)) == CutsceneStatus.BadSurface)
        {
            CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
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
            // Any state other than ItemSpawned hides the collider, so a taken tentacle stays gone
            // after re-entry or a reload.
            if (CurrentState == AdventureState.ItemSpawned)
            {
              AddGraphicsObjects(ManagerScript.CurrentScene.Colliders[GetColliderIndex(Item)]);
              AttachObject();
            }
            else
            {
              ManagerScript.CurrentScene.Colliders[GetColliderIndex(Item)].gameObject.SetActiveRecursively(false);
            }
        }

        [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
        public void LeaveLocation(Location location)
        {
            // Runs in every state, so the next entry rebuilds from InitItem.
            DetachObject();
            CleanObject();
        }

    /// <summary>
    /// Places hint markers exactly as MackiRuchome does, but visibility uses the inherited
    /// IsHintObjectVisible.
    /// </summary>
    override public bool CreateHintUI(List<Animation2D> anns)
    {
        if(GraphicsObjects == null || GraphicsObjects.Length == 0)
        {
            return false;
        }
        int before = anns.Count;
        
        Object hintPrefab = ManagerScript.HintPrefabs[HintGizmo];

        for (int i = 0; i < GraphicsObjects.Length; ++i)
        {
            if (!IsHintObjectVisible(GraphicsObjects[i]))
            {
                continue;
            }

            Vector3 position = GraphicsObjects[i].transform.position;
            // Created at the object's position with the 2D world's rotation, then shifted by
            // HintUILocalPositionDelta.
            GameObject uiEntry = Object.Instantiate(hintPrefab, position, ManagerScript.Swiat2D.transform.localRotation) as GameObject;
            uiEntry.transform.Translate(HintUILocalPositionDelta);
            position = uiEntry.transform.localPosition;
            Bounds bounds = GraphicsObjects[i].collider.bounds;

            // Flag offsets are half the collider's size on each axis and add together.
            if ((ItemFlags & AdventureItemFlags.DownHalfY) == AdventureItemFlags.DownHalfY)
            {
                position.y = position.y - bounds.size.y / 2f;
            }
            if ((ItemFlags & AdventureItemFlags.UpHalfY) == AdventureItemFlags.UpHalfY)
            {
                position.y = position.y + bounds.size.y / 2f;
            }
            if ((ItemFlags & AdventureItemFlags.LeftHalfX) == AdventureItemFlags.LeftHalfX)
            {
                position.x = position.x - bounds.size.x / 2f;
            }
            if ((ItemFlags & AdventureItemFlags.RightHalfX) == AdventureItemFlags.RightHalfX)
            {
                position.x = position.x + bounds.size.x / 2f;
            }
            uiEntry.transform.localPosition = position;
            uiEntry.transform.localScale = new Vector3(0f, 0f, 1f);
       
            // Parenting last keeps the marker's world placement and ties it to the tentacle.
            uiEntry.transform.parent = GraphicsObjects[i].transform;
            anns.Add(uiEntry.GetComponent(typeof(Animation2D)) as Animation2D);
        }

        // True only if at least one visible object got a marker.
        return anns.Count > before;
    }
}
