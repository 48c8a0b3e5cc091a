/*
 * Drives Ramon much as Lucinda's script drives her, but he answers only when the player controls
 * the scene's first walker. Trigger attributes on empty methods chain his states through episode
 * 2: a talk, then the ZadanieSer task, then ZadanieBataty and its completion. They start episode 3
 * with that task done and step through three states in episode 5. Each Use or UseWith handler
 * picks a cutscene for one or more of those states. On entering his location, InitItem creates or
 * reuses his scene object, builds a layered animation setup and registers three ambient idles;
 * leaving the location detaches and cleans the object.
 */
using UnityEngine;

/// <summary>
/// Clip names looked up on Ramon's Animation component. InitItem uses all six without null checks,
/// so each must exist on his model.
/// </summary>
public class RamonAnimations
{
    public static readonly string Idle = "idle";
    public static readonly string Talk = "talk";
    public static readonly string Przeszkadzajka = "przeszkadzajka";
    public static readonly string Przeszkadzajka1 = "przeszkadzajka1";
    public static readonly string Gada = "gada";
    public static readonly string Czyszczenie = "czyszczenie";
}

[AdventureItem(AdventureItemType.RamonRynek)]
public class RamonRynek : AdventureNPC
{
	public GameObject charcterObject;
	
	public RamonRynek()
		: base(Location.Rynek, AdventureItemType.RamonRynek)
	{
	}
	
	public RamonRynek(GameBinaryReader reader)
		: base(reader)
	{
	}
	
	public override void Write(GameBinaryWriter writer)
	{
		base.Write(writer);
	}
	
	/// <summary>
	/// Ids for the three ambient idle cutscenes registered in InitItem; Lucinda's idles use 1090
	/// and 1091.
	/// </summary>
	private const int IdleCutscene1Id = 1080;
	private const int IdleCutscene2Id = 1081;
	private const int IdleCutscene3Id = 1082;
	
	//		Puszczanie pokoju
	[Trigger(AdventureState.Rynek_RamonAfterTalk1, AdventureTrigger.Verb_E2_PieniadzeTask_Start, AdventureState.Rynek_RamonZadanieSer)]
	[Trigger(AdventureState.NPCSpawned, AdventureTrigger.Verb_E2_PieniadzeTask_Start, AdventureState.Rynek_RamonZadanieSer)]
	
	[Trigger(AdventureState.NPCSpawned, AdventureTrigger.Verb_RynekRamonTalk1, AdventureState.Rynek_RamonAfterTalk1)]
	
	
	[Trigger(AdventureState.Rynek_RamonZadanieSer, AdventureTrigger.Verb_E2_FarmaTask_Start, AdventureState.Rynek_RamonZadanieBataty)]
	[Trigger(AdventureState.Rynek_RamonZadanieBataty, AdventureTrigger.Verb_E2_FarmaTask_Done, AdventureState.Rynek_RamonZadanieBatatyDone)]
	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode2, AdventureState.NPCSpawned)]
	
	public void Epsiode2(StateEventArgs args)
    {
    }
	
	//		Rozmowa z Ramonem
    [Verb(AdventureVerb.Use, AdventureState.NPCSpawned)]
    public void RamonTalk1(VerbEventArgs args)
    {
		// Ramon answers only the scene's first walker; any other walker gets the refusal cutscene.
		if (ManagerScript.CurrentWalker == ManagerScript.CurrentScene.Walkers[0])
		CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.epizod2_ramon_talk_1);
		else
		CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
	}
	
	[Verb(AdventureVerb.Use, AdventureState.Rynek_RamonAfterTalk1)]
    public void RamonTalk2(VerbEventArgs args)
    {
		if (ManagerScript.CurrentWalker == ManagerScript.CurrentScene.Walkers[0])
		CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.epizod2_ramon_talk_2);
		else
		CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
	}
	
	/// <summary>
	/// In these two states the first walker gets a Cebula-specific reply, and every other item gets
	/// the generic useItem_1 reply rather than a refusal.
	/// </summary>
	[Verb(AdventureVerb.UseWith, AdventureState.Rynek_RamonAfterTalk1)]
	[Verb(AdventureVerb.UseWith, AdventureState.NPCSpawned)]
    public void PerformUseWith(VerbEventArgs args)
    {
		if (ManagerScript.CurrentWalker == ManagerScript.CurrentScene.Walkers[0])
		{
		if (args.UseWith.Item == AdventureItemType.Cebula)
		CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.epizod2_ramon_useCebula_1);
		else
		CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.epizod2_ramon_useItem_1);
		}
		else
		{
		CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
		}
	}
	
	//		Ramon Zadanie 1
	[Verb(AdventureVerb.Use, AdventureState.Rynek_RamonZadanieSer)]
    public void RamonSer0(VerbEventArgs args)
    {
		if (ManagerScript.CurrentWalker == ManagerScript.CurrentScene.Walkers[0])
		CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.epizod2_ramon_talk_3);
		else
		CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
	}
	
	/// <summary>
	/// The item is not inspected here: during ZadanieSer any item gets the generic reply.
	/// </summary>
	[Verb(AdventureVerb.UseWith, AdventureState.Rynek_RamonZadanieSer)]
    public void ZadanieSerWith(VerbEventArgs args)
	{
		if (ManagerScript.CurrentWalker == ManagerScript.CurrentScene.Walkers[0])
		CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.epizod2_ramon_useItem_1);
		else
		CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
	}
	
	//		Ramon Zadanie 2
	[Verb(AdventureVerb.Use, AdventureState.Rynek_RamonZadanieBataty)]
	public void RamonBataty0(VerbEventArgs args)
    {
		if (ManagerScript.CurrentWalker == ManagerScript.CurrentScene.Walkers[0])
		CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.epizod2_ramon_talk_4);
		else
		CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
	}
	
	[Verb(AdventureVerb.UseWith, AdventureState.Rynek_RamonZadanieBataty)]
	public void ZadanieBatatyWith(VerbEventArgs args)
    {
		if (ManagerScript.CurrentWalker == ManagerScript.CurrentScene.Walkers[0])
		{
		// Only Bataty gets the task reply; for example, using Cebula in this state plays useItem_1
		// instead.
		if (args.UseWith.Item == AdventureItemType.Bataty)
		CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.epizod2_ramon_useBataty_1);
		else
		CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.epizod2_ramon_useItem_1);
		}
		else
		{
		CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
		}
	}
	
	//		Ramon Zadanie 2 Zrobione
	[Verb(AdventureVerb.Use, AdventureState.Rynek_RamonZadanieBatatyDone)]
	public void PoBatatach(VerbEventArgs args)
    {
		if (ManagerScript.CurrentWalker == ManagerScript.CurrentScene.Walkers[0])
		CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.epizod2_ramon_talk_5);
		else
		CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
	}
	
	[Verb(AdventureVerb.UseWith, AdventureState.Rynek_RamonZadanieBatatyDone)]
	public void PoBatatachUseWith(VerbEventArgs args)
    {
		// After the Bataty task, every item gets the generic reply.
		if (ManagerScript.CurrentWalker == ManagerScript.CurrentScene.Walkers[0])
		CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.epizod2_ramon_useItem_1);
		else
		CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
	}
	
	
//		Puszczanie pokoju dalej od Ramona
	
	[Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode3, AdventureState.Rynek_RamonZadanieBatatyDone)]
	
	public void Epsiode3(StateEventArgs args)
    {
    }
	
	
	/// <summary>
	/// StartEpisode5 jumps from any state to Rynek_BiancaRamonPrzedXavier. Verb_ZdjecieXavieraDone
	/// and then Verb_E5_OdkrycieDnaJeziora each move on one state, so the three episode 5 states
	/// are reached only in this order.
	/// </summary>
	[Trigger(AdventureState.Any, AdventureTrigger.StartEpisode5, AdventureState.Rynek_BiancaRamonPrzedXavier)]
	[Trigger(AdventureState.Rynek_BiancaRamonPrzedXavier, AdventureTrigger.Verb_ZdjecieXavieraDone, AdventureState.Rynek_SergioBiancaRamonPrzedDnoJeziora)]
	[Trigger(AdventureState.Rynek_SergioBiancaRamonPrzedDnoJeziora, AdventureTrigger.Verb_E5_OdkrycieDnaJeziora, AdventureState.Rynek_SergioBiancaRamonPoDnoJeziora)]
	
	public void Epsiode5(StateEventArgs args)
	{
		
	}
	
	//		Rozmowa z Bianka episode 5
    [Verb(AdventureVerb.Use, AdventureState.Rynek_BiancaRamonPrzedXavier)]
	[Verb(AdventureVerb.Use, AdventureState.Rynek_SergioBiancaRamonPoDnoJeziora)]
	
    public void Ep5BiankaTalk1(VerbEventArgs args)
    {
		// Bound to the first and last episode 5 states, so the same talk_6 cutscene plays before
		// Verb_ZdjecieXavieraDone and after Verb_E5_OdkrycieDnaJeziora.
		if (ManagerScript.CurrentWalker == ManagerScript.CurrentScene.Walkers[0])
		CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.epizod5_ramon_talk_6);
		else
		CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
		
	}
	[Verb(AdventureVerb.Use, AdventureState.Rynek_SergioBiancaRamonPrzedDnoJeziora)]
	
    public void Ep5BiankaTalk2(VerbEventArgs args)
    {
		// The middle episode 5 state, between the two above, plays epizod5_kretes_talk_4.
		if (ManagerScript.CurrentWalker == ManagerScript.CurrentScene.Walkers[0])
		CutsceneScript.PlayCutsceneOnce(RynekConsts.Cutscenes.epizod5_kretes_talk_4);
		else
		CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.KretesNoCanDo);
		
	}
	
	
	[Verb(AdventureVerb.EnterLocation, AdventureState.Any)]
    public void EnterLocation(Location location)
    {
        // The verb is bound for any state, so this check confines setup to Ramon's own location.
        if (location == ItemLocation)
        {
			InitItem();
        }
    }
    
	private void InitItem()
	{
		GameObject charObj = null;
		
		// Reuses Ramon's object if the scene already holds one under RamonObject. Otherwise it
		// instantiates him at ramonStart and stores him there, so a later entry finds him.
		if (ManagerScript.CurrentScene.SceneObjects[RynekConsts.Objects.RamonObject] == null)
		{
			charObj = ManagerScript.InstantiateNPC(Item, RynekConsts.Objects.ramonStart);
			ManagerScript.CurrentScene.SceneObjects[RynekConsts.Objects.RamonObject] = charObj;
		}
		else
		{
			charObj = ManagerScript.CurrentScene.SceneObjects[RynekConsts.Objects.RamonObject];
		}
		
		// The chosen object, new or reused, goes through the same component setup before any
		// animation is touched.
		InitComponents(charObj);
		
		SetLayer(25);
		
		// Additive blending makes talk add on top of whatever lower layer is playing instead of
		// replacing it.
		NPCAnimation["talk"].blendMode = AnimationBlendMode.Additive;

        NPCAnimation["idle"].wrapMode = WrapMode.Loop;
		
		// Layers: idle at -1 as the base, the gada, przeszkadzajka, przeszkadzajka1 and
		// czyszczenie clips at 1 over it, and talk at 2 above all; in Unity a higher layer takes
		// weight first.
		NPCAnimation[RamonAnimations.Idle].layer = -1;
		NPCAnimation[RamonAnimations.Gada].layer = 1;
		NPCAnimation[RamonAnimations.Przeszkadzajka].layer = 1;
		NPCAnimation[RamonAnimations.Przeszkadzajka1].layer = 1;
		NPCAnimation[RamonAnimations.Czyszczenie].layer = 1;
        NPCAnimation[RamonAnimations.Talk].layer = 2;
		
		// Both idle and talk loop until they are replaced or stopped.
		NPCAnimation[RamonAnimations.Talk].wrapMode = WrapMode.Loop;
		
        NPCAnimation.Play(RamonAnimations.Idle);
        // SyncLayer(-1) keeps the animations on layer -1 in step, starting from idle.
        NPCAnimation.SyncLayer(-1);
		
		// Attached only after the animation setup; LeaveLocation detaches it again.
		AttachObject();
		
		if (HasIdleBehaviour)
		{
			// Each idle id gets its own clip: czyszczenie, przeszkadzajka and przeszkadzajka1, in
			// that order.
			ManagerScript.CutsceneScript.AddCutscenes(
				CreateRamonIdle1(IdleCutscene1Id),
				CreateRamonIdle2(IdleCutscene2Id),
				CreateRamonIdle3(IdleCutscene3Id)
				);
			EnableIdle = true;
		}
		
		// Same optional look-at setup as Lucinda's: the clip is held on its last frame and kept on
		// the base layer -1.
		if (NPCAnimation[IKAnimations.LookAtSpine] != null)
		{
			NPCAnimation[IKAnimations.LookAtSpine].wrapMode = WrapMode.ClampForever;
			NPCAnimation[IKAnimations.LookAtSpine].layer = -1;
		}
		
		if (NPCAnimation[IKAnimations.LookAtHead] != null)
		{
			NPCAnimation[IKAnimations.LookAtHead].wrapMode = WrapMode.ClampForever;
			NPCAnimation[IKAnimations.LookAtHead].layer = -1;
		}
	}
	
	/// <summary>
	/// Each builder wraps one clip in an ambient root cutscene with a single actor animation under
	/// the given id.
	/// </summary>
	protected RootCutscene CreateRamonIdle1(int id)
	{
		return new RootCutscene(id, CutsceneFlags.AmbientCutscene,
			new ActorAnimation(
				new AnimationClipInfo(Item, RamonAnimations.Czyszczenie)
			)
		);
	}
	
	protected RootCutscene CreateRamonIdle2(int id)
	{
		return new RootCutscene(id, CutsceneFlags.AmbientCutscene,
			new ActorAnimation(
				new AnimationClipInfo(Item, RamonAnimations.Przeszkadzajka)
			)
		);
	}
	
	protected RootCutscene CreateRamonIdle3(int id)
	{
		return new RootCutscene(id, CutsceneFlags.AmbientCutscene,
			new ActorAnimation(
				new AnimationClipInfo(Item, RamonAnimations.Przeszkadzajka1)
			)
		);
	}

	[Verb(AdventureVerb.LeaveLocation, AdventureState.Any)]
    public void LeaveLocation(Location location)
    {
        // Detaches before cleaning, mirroring the AttachObject call in InitItem; runs in any
        // state.
        DetachObject();
        CleanObject();
    }
}
