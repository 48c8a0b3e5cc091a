/*
 * Drives the Xavier character in this room. The Trigger list on Epsiode5 defines its state
 * machine, each Use handler plays the cutscene for the current state, and any UseWith plays
 * KretesNoCanDo. On entering the room, InitItem spawns or reuses the character object, sets up its
 * animation layers, starts IdleStoi with Przybija blended over it and starts a looping sound.
 * LeaveLocation stops the animation and releases the object. Nothing is set up while the state is
 * ItemFinished.
 */
using UnityEngine;

public class XavierAnimations
{
	public static readonly string IdleStoi = "idle_stoi";
	public static readonly string Gada = "gada";
	public static readonly string Idle = "idle_stoi";
	public static readonly string Talk = "talk";
	public static readonly string Przybija = "przybija"; 
	public static readonly string UderzaWPaluch = "uderza_w_paluch";
};

[AdventureItemAttribute(AdventureItemType.Xavier)]
public class XavierSklepienie : AdventureNPC
{
    public GameObject charcterObject;

    public XavierSklepienie()
        : base(Location.Sklepienie, AdventureItemType.Xavier)
	{

    }

    public XavierSklepienie(GameBinaryReader reader)
        : base(reader)
    {

    }

    public override void Write(GameBinaryWriter writer)
    {
        base.Write(writer);
    }

    /// <summary>
    /// Each attribute reads from-state, trigger, to-state, and the body is empty, so the attributes
    /// are all this method adds. Example path: ItemNotSpawnedYet goes to NPCSpawned on
    /// StartEpisode5, then to XavierTalk1 on Verb_XavierTalk1. Verb_SejfOpen from XavierTalk1 or
    /// XavierTalk2 gives XavierDisable, and Verb_ZdjecieXavieraTake from there gives XavierTalk3.
    /// The three Any rules jump from any state to XavierDisable, ItemFinished or XavierTalk4.
    /// </summary>
    [Trigger(AdventureState.Any, AdventureTrigger.Verb_E5_OdkrycieDnaJeziora, AdventureState.XavierDisable)]
	[Trigger(AdventureState.Any, AdventureTrigger.Verb_WysypiskoReksioLastTalk, AdventureState.ItemFinished)]
	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode5, AdventureState.NPCSpawned)]
	[Trigger(AdventureState.NPCSpawned, AdventureTrigger.Verb_XavierTalk1, AdventureState.XavierTalk1)]
	[Trigger(AdventureState.XavierTalk1, AdventureTrigger.Verb_XavierTalk2, AdventureState.XavierTalk2)]
	[Trigger(AdventureState.XavierTalk1, AdventureTrigger.Verb_SejfOpen, AdventureState.XavierDisable)]
	[Trigger(AdventureState.XavierTalk2, AdventureTrigger.Verb_SejfOpen, AdventureState.XavierDisable)]
	[Trigger(AdventureState.XavierDisable, AdventureTrigger.Verb_ZdjecieXavieraTake, AdventureState.XavierTalk3)]
	[Trigger(AdventureState.Any, AdventureTrigger.Verb_ZdjecieXavieraDone, AdventureState.XavierTalk4)]
    public void Epsiode5(StateEventArgs args)
    {
    }

	[Verb(AdventureVerb.Use, AdventureState.NPCSpawned)]
	public void Talk1(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(SklepienieConsts.Cutscenes.Xavier_talk_1);
	}
	[Verb(AdventureVerb.Use, AdventureState.XavierTalk1)]
	public void Talk2(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(SklepienieConsts.Cutscenes.Xavier_talk_2);
	}
	[Verb(AdventureVerb.Use, AdventureState.XavierTalk2)]
	public void Talk3(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(SklepienieConsts.Cutscenes.Xavier_talk_3);
	}
	[Verb(AdventureVerb.Use, AdventureState.XavierDisable)]
	public void Disable(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(SklepienieConsts.Cutscenes.Xavier_talk_end);
	}
	/// <summary>
	/// This handler runs in state XavierTalk3 but plays Xavier_talk_4, so from here on the cutscene
	/// numbers are one ahead of the state numbers.
	/// </summary>
	[Verb(AdventureVerb.Use, AdventureState.XavierTalk3)]
	public void Talk4(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(SklepienieConsts.Cutscenes.Xavier_talk_4);
	}
	[Verb(AdventureVerb.Use, AdventureState.XavierTalk4)]
	public void Talk5(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(SklepienieConsts.Cutscenes.Xavier_talk_5);
	}

	[Verb(AdventureVerb.UseWith, AdventureState.Any)]
	public void DontUseWith(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
	}

    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        if (location == Location.Sklepienie)
        {
            InitItem(location);
        }
    }

    
    private void InitItem(Location location)
    {
        if (CurrentState != AdventureState.ItemFinished)
        {
			GameObject character = null;
			// Reusing the instance cached in the scene slot keeps a second Xavier from spawning on
			// re-entry; otherwise the character is spawned and cached in that slot.
			if (ManagerScript.CurrentScene.SceneObjects[SklepienieConsts.Objects.XavierObject] == null)
			{
				character = ManagerScript.InstantiateNPC(Item, SklepienieConsts.Objects.XavierStart);
				ManagerScript.CurrentScene.SceneObjects[SklepienieConsts.Objects.XavierObject] = character;
			}
			else
			{
				character = ManagerScript.CurrentScene.SceneObjects[SklepienieConsts.Objects.XavierObject];
			}
			InitComponents(character);

			// The idle clips loop on layer -1, the lowest layer used here. The layer-1 clips below
			// take weight over them when they play, and Talk on layer 2 is added on top as an
			// additive blend.
			NPCAnimation[XavierAnimations.Idle].wrapMode = WrapMode.Loop;
			NPCAnimation[XavierAnimations.Idle].layer = -1;
			NPCAnimation[XavierAnimations.IdleStoi].wrapMode = WrapMode.Loop;
			NPCAnimation[XavierAnimations.IdleStoi].layer = -1;
			
			NPCAnimation[XavierAnimations.Talk].blendMode = AnimationBlendMode.Additive;
			NPCAnimation[XavierAnimations.Talk].layer = 2;
            NPCAnimation[XavierAnimations.Talk].wrapMode = WrapMode.Loop;
			
			NPCAnimation[XavierAnimations.Przybija].layer = 1;
            NPCAnimation[XavierAnimations.Przybija].wrapMode = WrapMode.Loop;
			NPCAnimation[XavierAnimations.Gada].layer = 1;
            NPCAnimation[XavierAnimations.Gada].wrapMode = WrapMode.Loop;
			NPCAnimation[XavierAnimations.UderzaWPaluch].layer = 1;
			
			// Synchronizes the playback of the clips on layer -1.
			NPCAnimation.SyncLayer(-1);
			
			// Play starts the idle on layer -1. Blend then fades Przybija in on layer 1 without
			// stopping the idle, so Przybija shows over it.
			NPCAnimation.Play(XavierAnimations.IdleStoi);
			NPCAnimation.Blend(XavierAnimations.Przybija);
			
			SoundSystem.Instance.PlayEvent(SoundSystemEvents.SklepienieSpeech.Sklepienie.sfxSklMlotekLoop);

			AttachObject();
        }
        else
        {
			
        }
    }

    [Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        // This check skips stopping the animation when there is no character object, so leaving
        // still works if InitItem set nothing up.
        if (NPCObject != null)
        {
            NPCAnimation.Stop();
            NPCObject = null;
        }

        DetachObject();
        CleanObject();
    }
}
