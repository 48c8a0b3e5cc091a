/*
 * Runs the moving-tentacle matching puzzle. The player uses tentacle items on six scene slots.
 * Each correct pairing plays a cutscene and marks that slot in a six-bit array, which is saved
 * with the item. When all six bits are set, CheckAllOpen fires Verb_MackiGotowe, which moves this
 * item to ItemReady and also readies WazDrzwiZoladek. On each entry to the location, InitItem
 * rebuilds the slots from CurrentState and the saved bits, LeaveLocation tears them down again,
 * and hint markers are placed over each slot collider that passes IsHintObjectVisible.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[AdventureItem(AdventureItemType.MackiRuchome)]
public class MackiRuchome : AdventureItem
{
    /// <summary>
    /// One flag per slot, indexed like the positions in MackiDobre and like the order in which
    /// InitItem adds slot colliders; a set bit means that slot already received its correct
    /// tentacle.
    /// </summary>
    protected BitArray mackiZebrane;

    public MackiRuchome()
        : base(Location.WnetrzeWeza, AdventureItemType.MackiRuchome, ObjectType.Item, AdventureItemFlags.CanHighlight, null)
    {
        // Six slots, all starting unset; CheckAllOpen loops over this length, so it must match the
        // six colliders InitItem walks.
        mackiZebrane = new BitArray(6);
    }

    public MackiRuchome(GameBinaryReader reader) : base(reader)
    {
        // Read after the base fields, mirroring Write; the two must keep the same order or the
        // saved data is read back shifted.
        mackiZebrane = reader.ReadBitArray();
    }

    /// <summary>
    /// Maps slot position to the tentacle index that belongs there: slots 0, 1 and 2 take the same
    /// index, slot 3 wants index 4, slot 4 wants index 5 and slot 5 wants index 3.
    /// </summary>
    public static int[] MackiDobre = {0, 1, 2, 4, 5, 3};
    
    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);

        writer.Write(mackiZebrane);
    }

    /// <summary>
    /// The attributes form this item's state table and the empty body only carries them: episode 4
    /// spawns it, the six slot-use triggers keep it in ItemSpawned, Verb_MackiGotowe moves it to
    /// ItemReady and Verb_MackaSrodek_1_Use finishes it.
    /// </summary>
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode4, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Macka_Ruchoma_1_Use, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Macka_Ruchoma_2_Use, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Macka_Ruchoma_3_Use, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Macka_Ruchoma_5_Use, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Macka_Ruchoma_6_Use, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_Macka_Ruchoma_8_Use, AdventureState.ItemSpawned)]
    [Trigger(AdventureState.ItemSpawned, AdventureTrigger.Verb_MackiGotowe, AdventureState.ItemReady)]
    [Trigger(AdventureState.ItemReady, AdventureTrigger.Verb_MackaSrodek_1_Use, AdventureState.ItemFinished)]

    public void AvailableTransitions(StateEventArgs args)
    {
    }

        /// <summary>
        /// Using a slot on its own, without a tentacle, only plays the refusal cutscene.
        /// </summary>
        [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void Spawned_Use(VerbEventArgs args)
    {
        CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
    }

        /// <summary>
        /// Handles one tentacle-on-slot drop and records it only when the tentacle belongs in that
        /// slot.
        /// </summary>
        [Verb(AdventureVerb.UseWith, AdventureState.ItemSpawned)]
        public void Spawned_UseWith(VerbEventArgs args)
        {
            // Slot number of the clicked collider, taken from its position in GraphicsObjects,
            // which InitItem fills in slot order.
            int sourceIndex = System.Array.IndexOf(GraphicsObjects, args.Source);
            // Tentacle index from the held item's type; for example, an item type value of 233
            // gives 4.
            int mackaIndex = (int)(args.UseWith.Item - 229);

            // Reverse lookup of the slot this tentacle belongs in: mackaIndex 4 gives 3, so only
            // the fourth slot (sourceIndex 3) accepts it.
            int goodIndex = System.Array.IndexOf(MackiDobre, mackaIndex);

            if (goodIndex == sourceIndex)
            {
                // The use cutscene is chosen by slot; if it reports BadSurface the refusal plays
                // instead and the slot stays unmarked, so the player can try again.
                if (CutsceneScript.PlayCutsceneOnce(WWConsts.Cutscenes.Macka1_Use + goodIndex) == CutsceneStatus.BadSurface)
                {
                    CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
                }
                else
                {
                    // Marked only after the cutscene started, then the whole set is checked
                    // straight away.
                    mackiZebrane[goodIndex] = true;
                    CheckAllOpen();
                }

            }
            else
            {
                CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
            }
        }

        private void CheckAllOpen()
        {
            // Returns at the first unset slot, so the trigger below fires only when all six are
            // set.
            for (int i = 0; i < mackiZebrane.Length; ++i)
            {
                if (!mackiZebrane[i])
                {
                    return;
                }
            }
            // Moves this item to ItemReady and, through its own trigger table, WazDrzwiZoladek as
            // well.
            ManagerScript.Trigger(AdventureTrigger.Verb_MackiGotowe);
        }

    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        // EnterLocation is dispatched in every state, so this check keeps entries to other
        // locations from touching these slots.
        if (location == ItemLocation)
        {
          InitItem();
        }
    }

    private void InitItem()
    {
        // Restores the slots' look from CurrentState and mackiZebrane on every entry.
        switch (CurrentState)
        {
            case AdventureState.ItemSpawned:
                // Every slot collider is added in order i = 0..5, so the GraphicsObjects index
                // equals the slot number. Unfilled slots keep their collider but hide its
                // renderer; filled ones move to layer 2 (Unity's Ignore Raycast layer by default)
                // and show animation frame 3.
                for (int i = 0; i < 6; ++i)
                {
                    if (!mackiZebrane[i])
                    {
                        AddGraphicsObjects(ManagerScript.CurrentScene.Colliders[WWConsts.Colliders.MackaRuchoma1 + i]);
                        ManagerScript.CurrentScene.Colliders[WWConsts.Colliders.MackaRuchoma1 + i].gameObject.renderer.enabled = false;
                    }
                    else
                    {
                        AddGraphicsObjects(ManagerScript.CurrentScene.Colliders[WWConsts.Colliders.MackaRuchoma1 + i]);
                        ManagerScript.CurrentScene.Colliders[WWConsts.Colliders.MackaRuchoma1 + i].gameObject.layer = 2;
                        ManagerScript.CurrentScene.Animations[WWConsts.Animations.MackaRuchomaAnn1 + i].SetFrame(3);
                    }
                }

                // Only this branch adds graphics objects and calls AttachObject.
                AttachObject();
                break;

            // Finished: scene collider 0 is switched off together with its children.
            case AdventureState.ItemFinished:
                ManagerScript.CurrentScene.Colliders[0].gameObject.SetActiveRecursively(false);
                break;
            // Ready: all six slots are shown filled and moved to layer 2, and scene collider 0 is
            // switched on; the step from here to ItemFinished comes from Verb_MackaSrodek_1_Use.
            case AdventureState.ItemReady:
                for (int i = 0; i < 6; ++i)
                {
                    ManagerScript.CurrentScene.Colliders[WWConsts.Colliders.MackaRuchoma1 + i].gameObject.layer = 2;
                    ManagerScript.CurrentScene.Animations[WWConsts.Animations.MackaRuchomaAnn1 + i].SetFrame(AnimationEvents.WnetrzeWeza.scena.macka1 + i, 3);
                }
                ManagerScript.CurrentScene.Colliders[0].gameObject.SetActiveRecursively(true);
                break;

        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        // Runs in every state, detaching before cleaning, so the next entry starts again from
        // InitItem.
        DetachObject();
        CleanObject();
    }

    /// <summary>
    /// Adds one hint marker per visible graphics object to anns and returns true only if at least
    /// one was added; with no graphics objects it returns false at once.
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
            // Created at the object's world position with the 2D world's rotation, then shifted by
            // HintUILocalPositionDelta along its own axes.
            GameObject uiEntry = Object.Instantiate(hintPrefab, position, ManagerScript.Swiat2D.transform.localRotation) as GameObject;
            uiEntry.transform.Translate(HintUILocalPositionDelta);
            // With no parent yet, localPosition equals the world position, so the half-size
            // offsets below work in world units.
            position = uiEntry.transform.localPosition;
            Bounds bounds = GraphicsObjects[i].collider.bounds;

            // The four flags apply independently: DownHalfY on a collider 2 units tall lowers the
            // marker by 1, and DownHalfY together with UpHalfY cancel out.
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
            // Starts collapsed to zero width and height.
            uiEntry.transform.localScale = new Vector3(0f, 0f, 1f);
       
            // Parented last; setting transform.parent in Unity keeps the world position, so the
            // marker stays where it was placed and follows the slot.
            uiEntry.transform.parent = GraphicsObjects[i].transform;
            anns.Add(uiEntry.GetComponent(typeof(Animation2D)) as Animation2D);
        }

        return anns.Count > before;
    }
    
    /// <summary>
    /// Overrides the base test so markers are made only for active slot objects whose layer is
    /// not in the 4096 mask, that is not layer 12.
    /// </summary>
    override public bool IsHintObjectVisible(ObserverCollider collider)
    {
        return collider.gameObject.active && ((1 << collider.gameObject.layer) & 4096) == 0;
    }
}
