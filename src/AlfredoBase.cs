/*
 * Sets up Alfredo as a clickable, animated NPC. InitNPC reuses or spawns the object held in a
 * CurrentScene.SceneObjects slot and binds its components. It then assigns wrap modes and layers
 * to the clips, starts idle, attaches the object and calls Teleport. Looping idle sits on layer -2
 * and walk on -1, one-shot gestures on 1 and additive talk on 2 above them. Write adds nothing to
 * what AdventureNPC stores.
 */
#region

using UnityEngine;

#endregion

public class AlfredoBase : AdventureNPC {
    public AlfredoBase(Location location, AdventureItemType item) : base(location, item, ObjectType.NPC,
                                                                         NPCFlags.HasAnimations | NPCFlags.Clickable) {}

    public AlfredoBase(GameBinaryReader reader) : base(reader) {}

    public override void Write(GameBinaryWriter writer) {
        base.Write(writer);
    }

    /// <summary>
    /// Shorthand that passes walker index 0 to Teleport.
    /// </summary>
    public void InitNPC(int objectIdx, int startPosIdx) {
        InitNPC(objectIdx, startPosIdx, 0);
    }

    public void InitNPC(int objectIdx, int startPosIdx, int walkerIdx) {
        GameObject obj = null;
        // An empty slot means the NPC has not been spawned in this scene yet; the new object is
        // stored back so a later call reuses it instead of spawning a second copy.
        if (ManagerScript.CurrentScene.SceneObjects[objectIdx] == null) {
            obj = ManagerScript.InstantiateNPC(Item, startPosIdx);
            ManagerScript.CurrentScene.SceneObjects[objectIdx] = obj;
        } else {
            obj = ManagerScript.CurrentScene.SceneObjects[objectIdx];
        }

        InitComponents(obj);
        // These clips are indexed without a null check, so each named clip must exist on the model
        // or the assignment throws a NullReferenceException.
        NPCAnimation[AlfredoAnimations.Idle].wrapMode = WrapMode.Loop;
        NPCAnimation[AlfredoAnimations.Idle].layer = -2;
        NPCAnimation[AlfredoAnimations.Walk].wrapMode = WrapMode.Loop;
        NPCAnimation[AlfredoAnimations.Walk].layer = -1;
        // Additive blending on the highest layer lets the looping talk motion add on top of
        // whatever idle, walk or gesture clip is playing rather than replacing it.
        NPCAnimation[AlfredoAnimations.Talk].blendMode = AnimationBlendMode.Additive;
        NPCAnimation[AlfredoAnimations.Talk].layer = 2;
        NPCAnimation[AlfredoAnimations.Talk].wrapMode = WrapMode.Loop;
        NPCAnimation[AlfredoAnimations.RozgladaSie].layer = 1;
        NPCAnimation[AlfredoAnimations.Moknie].layer = 1;
        NPCAnimation[AlfredoAnimations.WscieklyGora].layer = 1;
        NPCAnimation[AlfredoAnimations.CzyPada].layer = 1;
        NPCAnimation[AlfredoAnimations.Gada1].layer = 1;
        NPCAnimation[AlfredoAnimations.Gada2].layer = 1;
        NPCAnimation[AlfredoAnimations.Gada3].layer = 1;
        NPCAnimation[AlfredoAnimations.IdlePada].layer = 1;
        NPCAnimation.Play(AlfredoAnimations.Idle);
        AttachObject();
        Teleport(walkerIdx);


        // The look-at clips are optional: the Animation indexer returns null for a missing name,
        // so they are configured only when present, and ClampForever holds their last pose.
        if (NPCAnimation[IKAnimations.AL_LookAtSpine] != null) {
            NPCAnimation[IKAnimations.AL_LookAtSpine].wrapMode = WrapMode.ClampForever;
            NPCAnimation[IKAnimations.AL_LookAtSpine].layer = -1;
        }
        if (NPCAnimation[IKAnimations.AL_LookAtHead] != null) {
            NPCAnimation[IKAnimations.AL_LookAtHead].wrapMode = WrapMode.ClampForever;
            NPCAnimation[IKAnimations.AL_LookAtHead].layer = -1;
        }
    }
}
