using UnityEngine;

/// <summary>
/// Drives this room's NPC as a state machine. The Trigger attributes move it from spawned in
/// episode 2, through two item-driven states, to finished, or hide it in episode 5. The Verb
/// attributes route each Use or UseWith to the handler for the current state, and that handler
/// plays a cutscene. Entering the room creates or reuses the cached scene object, layers its
/// animations and attaches it; leaving detaches and cleans it.
/// </summary>
[AdventureItem(AdventureItemType.Burmistrz)]
public class BurmistrzSiedzibaWnetrze : AdventureNPC
{
	public BurmistrzSiedzibaWnetrze() : base(Location.SiedzibaBurmistrza, AdventureItemType.Burmistrz)
	{}
	
	/// <summary>
	/// Both this constructor and Write defer to the base class, so the NPC saves no fields of its
	/// own.
	/// </summary>
	public BurmistrzSiedzibaWnetrze(GameBinaryReader reader) : base(reader)
	{}
	
	public override void Write(GameBinaryWriter writer)
	{
		base.Write(writer);
	}
	
	#region states and transitions
	
	[Trigger(AdventureState.ItemNotSpawnedYet,      AdventureTrigger.StartEpisode2,              AdventureState.NPCSpawned)]
	[Trigger(AdventureState.NPCSpawned,             AdventureTrigger.Verb_BurmistrzSerTake,      AdventureState.NPCBurmistrzSerTake)]
	[Trigger(AdventureState.NPCBurmistrzSerTake,    AdventureTrigger.Verb_BurmistrzAparatUse,    AdventureState.NPCFinished)]
	[Trigger(AdventureState.Any,                    AdventureTrigger.StartEpisode5,              AdventureState.ItemHidden)]
	public void ItemAllowedTransitions(StateEventArgs args)
	{}
	
	#endregion
	
	
	#region verb methods
	
	[Verb(AdventureVerb.Use, AdventureState.NPCSpawned)] 
	public void Use1(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(SiedzibaConsts.Cutscenes.Burmistrz_talk_1);
	}
	
	[Verb(AdventureVerb.Use, AdventureState.NPCBurmistrzSerTake)] 
	public void Use2(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(SiedzibaConsts.Cutscenes.Burmistrz_talk_2);
	}
	
	[Verb(AdventureVerb.Use, AdventureState.NPCFinished)] 
	public void Use3(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(SiedzibaConsts.Cutscenes.Burmistrz_talk_2);
	}
	
	/// <summary>
	/// While spawned, only Ser plays its cutscene; any other item gets the shared KretesNoCanDo
	/// refusal.
	/// </summary>
	[Verb(AdventureVerb.UseWith, AdventureState.NPCSpawned)] 
	public void UseWith1(VerbEventArgs args)
	{
		if (args.UseWith.Item == AdventureItemType.Ser)
		{
			CutsceneScript.PlayCutsceneOnce(SiedzibaConsts.Cutscenes.ser_give);
		}
		else
		{
			CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
		}
	}
	
	[Verb(AdventureVerb.UseWith, AdventureState.NPCBurmistrzSerTake)] 
	public void UseWith2(VerbEventArgs args)
	{
		if (args.UseWith.Item == AdventureItemType.AparatSiedziba)
		{
			CutsceneScript.PlayCutsceneOnce(SiedzibaConsts.Cutscenes.Burmistrz_useAparat);
		}
		else
		{
			CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
		}
	}
	
	[Verb(AdventureVerb.UseWith, AdventureState.NPCFinished)] 
	public void UseWith3(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
	}
	
	#endregion
	
	
	#region enter/leave location methods
	
    [Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        if (location == Location.SiedzibaBurmistrza)
        {
			InitItem(location);
        }
    }
    private void InitItem(Location location)
	{
		GameObject obj = null;
		// first appearance from scene
        if (ManagerScript.CurrentScene.SceneObjects[SiedzibaConsts.Objects.BurmistrzObject] == null)
		{
			// Runs only while the BurmistrzObject slot is empty, so the NPC is created once and
			// later entries reuse the stored object.
			obj = ManagerScript.InstantiateNPC(Item, SiedzibaConsts.Objects.burmistrzStart);
			ManagerScript.CurrentScene.SceneObjects[SiedzibaConsts.Objects.BurmistrzObject] = obj; // finding the scene object once during episode
		}
        else
		{
			obj = ManagerScript.CurrentScene.SceneObjects[SiedzibaConsts.Objects.BurmistrzObject];
		}
		InitComponents(obj);
						
		// Idle loops on layer -1, below every other clip here, so a layer 1 clip such as Gada
		// overrides it while playing and Idle shows again afterwards.
		NPCAnimation[BurmistrzAnimations.Idle].wrapMode = WrapMode.Loop;	//common from birth
		NPCAnimation[BurmistrzAnimations.Idle].layer = -1;
		
		// Because Talk is additive on layer 2, it adds onto the Idle or layer 1 clip underneath
		// instead of replacing it.
		NPCAnimation[BurmistrzAnimations.Talk].blendMode = AnimationBlendMode.Additive;
		NPCAnimation[BurmistrzAnimations.Talk].layer = 2;
		NPCAnimation[BurmistrzAnimations.Talk].wrapMode = WrapMode.Loop;

		NPCAnimation[BurmistrzAnimations.Patrzy].layer = 1;
		NPCAnimation[BurmistrzAnimations.Gada].layer = 1;
		NPCAnimation[BurmistrzAnimations.IdleSer].layer = 1;
		NPCAnimation[BurmistrzAnimations.GadaSer].layer = 1;
		NPCAnimation[BurmistrzAnimations.GryzieSer].layer = 1;

		NPCAnimation.SyncLayer(-1);
		NPCAnimation.Play(BurmistrzAnimations.Idle);
		
		AttachObject();
		
		// opcja na restore
		if (CurrentState == AdventureState.ItemHidden)
		{
			// In ItemHidden the object is kept but stopped, and moved to a fixed distant position
			// rather than destroyed.
			NPCAnimation.Stop();
			obj.transform.position = new Vector3(1000, 100, -100);
		}
	}
	
  	/// <summary>
  	/// There is no location check, so leaving any location detaches and cleans the NPC.
  	/// </summary>
  	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation(Location location)
	{
		DetachObject();
		CleanObject();
	}
	
	#endregion
}
