/*
 * Sets up Fernando's NPC object. InitNPC reuses or spawns the object in a
 * CurrentScene.SceneObjects slot, binds its components and layers the clips: idle on -2, walk on
 * -1, gestures on 1 and additive talk on 2. It then plays idle and attaches the object. When
 * HasIdleBehaviour holds and a positive id start is given, two ambient cutscenes, each built from
 * one gesture clip, are registered with CutsceneScript, and EnableIdle is switched on.
 */
#region

using UnityEngine;

#endregion

public class FernandoBase : AdventureNPC {
    public FernandoBase(Location location, AdventureItemType item) : base(location, item, ObjectType.NPC,
                                                                          NPCFlags.HasAnimations | NPCFlags.Clickable) {}

    public FernandoBase(GameBinaryReader reader) : base(reader) {}

    public override void Write(GameBinaryWriter writer) {
        base.Write(writer);
    }

    /// <summary>
    /// Wraps one Przeszkadzajka clip, played on Item, in a cutscene flagged AmbientCutscene under
    /// the caller's id.
    /// </summary>
    protected RootCutscene CreateFernandoIdle1(int id) {
        return new RootCutscene(id, CutsceneFlags.AmbientCutscene,
                                new ActorAnimation(
                                    new AnimationClipInfo(Item, FernandoAnimations.Przeszkadzajka)));
    }

    protected RootCutscene CreateFernandoIdle2(int id) {
        return new RootCutscene(id, CutsceneFlags.AmbientCutscene,
                                new ActorAnimation(
                                    new AnimationClipInfo(Item, FernandoAnimations.RozgladaSie)));
    }

    /// <summary>
    /// idleCutsceneIdStart uses two consecutive ids: a start of 40 registers the Przeszkadzajka
    /// cutscene as 40 and the RozgladaSie one as 41; 0 or a negative value skips registration.
    /// </summary>
    public void InitNPC(int objectIdx, int startPosIdx, int idleCutsceneIdStart) {
        GameObject obj = null;
        // An occupied slot is reused as is and startPosIdx is ignored; an empty one is filled with
        // a freshly spawned object.
        if (ManagerScript.CurrentScene.SceneObjects[objectIdx] == null) {
            obj = ManagerScript.InstantiateNPC(Item, startPosIdx);
            ManagerScript.CurrentScene.SceneObjects[objectIdx] = obj;
        } else {
            obj = ManagerScript.CurrentScene.SceneObjects[objectIdx];
        }

        InitComponents(obj);
        NPCAnimation[FernandoAnimations.Idle].wrapMode = WrapMode.Loop;
        NPCAnimation[FernandoAnimations.Idle].layer = -2;
        NPCAnimation[FernandoAnimations.Walk].wrapMode = WrapMode.Loop;
        NPCAnimation[FernandoAnimations.Walk].layer = -1;
        NPCAnimation[FernandoAnimations.Talk].blendMode = AnimationBlendMode.Additive;
        NPCAnimation[FernandoAnimations.Talk].wrapMode = WrapMode.Loop;
        NPCAnimation[FernandoAnimations.Talk].layer = 2;
        NPCAnimation[FernandoAnimations.Przeszkadzajka].layer = 1;
        NPCAnimation[FernandoAnimations.Gada].layer = 1;
        NPCAnimation[FernandoAnimations.Konspira].layer = 1;
        NPCAnimation[FernandoAnimations.TakeItem].layer = 1;
        NPCAnimation[FernandoAnimations.GiveItem].layer = 1;
        NPCAnimation[FernandoAnimations.RozgladaSie].layer = 1;
        NPCAnimation[FernandoAnimations.Gada2].layer = 1;
        NPCAnimation[FernandoAnimations.Gada3].layer = 1;
        NPCAnimation.Play(FernandoAnimations.Idle);
        AttachObject();

        // EnableIdle is switched on only after the cutscenes are registered and is left unchanged
        // otherwise.
        if (HasIdleBehaviour && idleCutsceneIdStart > 0) {
            ManagerScript.CutsceneScript.AddCutscenes(
                CreateFernandoIdle1(idleCutsceneIdStart),
                CreateFernandoIdle2(idleCutsceneIdStart + 1)
                );
            EnableIdle = true;
        }

        // Fernando uses the plain IK clip names, whereas AlfredoBase looks up the AL_ variants.
        if (NPCAnimation[IKAnimations.LookAtSpine] != null) {
            NPCAnimation[IKAnimations.LookAtSpine].wrapMode = WrapMode.ClampForever;
            NPCAnimation[IKAnimations.LookAtSpine].layer = -1;
        }
        if (NPCAnimation["lookat_head"] != null) {
            NPCAnimation[IKAnimations.LookAtHead].wrapMode = WrapMode.ClampForever;
            NPCAnimation[IKAnimations.LookAtHead].layer = -1;
        }
    }
}
