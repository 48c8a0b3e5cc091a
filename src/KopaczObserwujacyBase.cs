/*
 * Prepares this NPC in a scene. InitNPC reuses or spawns the object in a CurrentScene.SceneObjects
 * slot, binds its components, layers its clips, plays idle and attaches the object. Unlike
 * AlfredoBase and FernandoBase, it does no Teleport, look-at or idle-cutscene setup.
 */
#region

using UnityEngine;

#endregion

public class KopaczObserwujacyBase : AdventureNPC {
    public KopaczObserwujacyBase(Location location, AdventureItemType item) : base(location, item, ObjectType.NPC,
                                                                                   NPCFlags.HasAnimations |
                                                                                   NPCFlags.Clickable) {}

    public KopaczObserwujacyBase(GameBinaryReader reader) : base(reader) {}

    public override void Write(GameBinaryWriter writer) {
        base.Write(writer);
    }

    /// <summary>
    /// An empty slot triggers a spawn at startPosIdx and caches the result; an occupied slot is
    /// reused and startPosIdx is ignored.
    /// </summary>
    public void InitNPC(int objectIdx, int startPosIdx) {
        GameObject obj = null;
        if (ManagerScript.CurrentScene.SceneObjects[objectIdx] == null) {
            obj = ManagerScript.InstantiateNPC(Item, startPosIdx);
            ManagerScript.CurrentScene.SceneObjects[objectIdx] = obj;
        } else {
            obj = ManagerScript.CurrentScene.SceneObjects[objectIdx];
        }

        InitComponents(obj);
        NPCAnimation[KopaczObserwujacyAnimations.Idle].wrapMode = WrapMode.Loop;
        NPCAnimation[KopaczObserwujacyAnimations.Idle].layer = -2;
        NPCAnimation[KopaczObserwujacyAnimations.Walk].wrapMode = WrapMode.Loop;
        NPCAnimation[KopaczObserwujacyAnimations.Walk].layer = -1;
        NPCAnimation[KopaczObserwujacyAnimations.Talk].blendMode = AnimationBlendMode.Additive;
        NPCAnimation[KopaczObserwujacyAnimations.Talk].wrapMode = WrapMode.Loop;
        NPCAnimation[KopaczObserwujacyAnimations.Talk].layer = 2;
        NPCAnimation[KopaczObserwujacyAnimations.Gada].layer = 1;
        // Obserwuje loops on layer 1, so once played it keeps priority over idle and walk until it
        // is stopped; Gada and Drapie_sie keep their imported wrap mode.
        NPCAnimation[KopaczObserwujacyAnimations.Obserwuje].wrapMode = WrapMode.Loop;
        NPCAnimation[KopaczObserwujacyAnimations.Obserwuje].layer = 1;
        NPCAnimation[KopaczObserwujacyAnimations.Drapie_sie].layer = 1;
        NPCAnimation.Play(KopaczObserwujacyAnimations.Idle);
        AttachObject();
    }
}
