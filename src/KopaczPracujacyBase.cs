/*
 * Places a working NPC that has only two looping clips: the spi flag picks both the clip, Spi or
 * Operuje, and the sound event started with it. There is no idle, walk or talk setup.
 */
#region

using UnityEngine;

#endregion

public class KopaczPracujacyBase : AdventureNPC {
    public KopaczPracujacyBase(Location location, AdventureItemType item) : base(location, item, ObjectType.NPC,
                                                                                 NPCFlags.HasAnimations | NPCFlags.Clickable) {}

    public KopaczPracujacyBase(GameBinaryReader reader) : base(reader) {}

    public override void Write(GameBinaryWriter writer) {
        base.Write(writer);
    }

    public void InitNPC(int objectIdx, int startPosIdx, bool spi) {
        GameObject obj = null;
        if (ManagerScript.CurrentScene.SceneObjects[objectIdx] == null) {
            obj = ManagerScript.InstantiateNPC(Item, startPosIdx);
            ManagerScript.CurrentScene.SceneObjects[objectIdx] = obj;
        } else {
            obj = ManagerScript.CurrentScene.SceneObjects[objectIdx];
        }

        InitComponents(obj);
        // Both clips loop on the default layer, so the chosen one plays continuously after
        // InitNPC.
        NPCAnimation[KopaczPracujacyAnimations.Operuje].wrapMode = WrapMode.Loop;
        NPCAnimation[KopaczPracujacyAnimations.Spi].wrapMode = WrapMode.Loop;
        NPCAnimation.Play(spi
                              ? KopaczPracujacyAnimations.Spi
                              : KopaczPracujacyAnimations.Operuje);
        // The sound follows the same flag as the clip: true plays the Wiezienie event and false
        // the PSB one, once for each InitNPC call.
        SoundSystem.Instance.PlayEvent(spi
                                           ? SoundSystemEvents.WiezienieSpeech.Wiezienie.snd_wie_kretesspi
                                           : SoundSystemEvents.PSBSpeech.PSB.snd_psbur_mlotek);
        AttachObject();
    }
}
