/*
 * Sets up and drives the Krolewna NPC in the Wioska scene. The Trigger attributes on
 * NPCSAllowedTransitions list which triggers may move her between states. The Verb methods choose
 * a cutscene from her current state and from the item used on her. The enter and leave handlers
 * build and release her scene object. InitItem finds or spawns that object and passes it to
 * InitComponents before any NPCAnimation clip is configured. Two triggers she lists also appear in
 * other scripts: Verb_PurchawaWioskaGive in PurchawaWioska and GrotaWioska, and Verb_PuszkaUse in
 * PastoralWioska. One action can therefore advance several scripts at once.
 */
using UnityEngine;

/// <summary>
/// Clip names used as keys into NPCAnimation. Each one has to match a clip on the spawned model.
/// Otherwise the Unity Animation indexer returns null and the property assignments in InitItem
/// throw.
/// </summary>
public class KrolewnaAnimations
{
    public static readonly string Idle="idle";
    public static readonly string IdleStojac="idle_stojac";
    public static readonly string Talk="talk";
    public static readonly string Walk="walk";
    public static readonly string PoprawiaWlosy="poprawia_wlosy";
    public static readonly string Gada="gada";
    public static readonly string LapieZaGlowe="lapie_za_glowe";
    public static readonly string OddajePastoral="oddaje_pastoral";
    public static readonly string ZabawaKorona="zabawa_korona";
    public static readonly string Lot="lot";
}

[AdventureItem(AdventureItemType.Krolewna)]
public class KrolewnaWioska : AdventureNPC
{
	public KrolewnaWioska() : base(Location.Wioska, AdventureItemType.Krolewna)
	{}
	
	public KrolewnaWioska(GameBinaryReader reader) : base (reader)
	{}

	public override void Write(GameBinaryWriter writer)
	{
		base.Write(writer);
	}
	
    /// <summary>
    /// Each attribute pairs a from-state, a trigger and a to-state. Verb_KrolewnaTalk1 reaches
    /// ItemMixed from three states: TaskInProgress, TaskFinished and ItemReady. For example,
    /// Verb_SzpiegTask moves NPCSpawned to TaskInProgress, and Verb_KrolewnaTalk1 then moves it to
    /// ItemMixed without Verb_PurchawaWioskaGive ever firing.
    /// </summary>
    [Trigger(AdventureState.TaskFinished, AdventureTrigger.Verb_KrolewnaTalk, AdventureState.ItemReady)]
    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode4, AdventureState.NPCSpawned)]
    [Trigger(AdventureState.NPCSpawned, AdventureTrigger.Verb_SzpiegTask, AdventureState.TaskInProgress)]
	[Trigger(AdventureState.TaskInProgress, AdventureTrigger.Verb_PurchawaWioskaGive, AdventureState.TaskFinished)]
	[Trigger(AdventureState.TaskInProgress, AdventureTrigger.Verb_KrolewnaTalk1, AdventureState.ItemMixed)]
	[Trigger(AdventureState.TaskFinished, AdventureTrigger.Verb_KrolewnaTalk1, AdventureState.ItemMixed)]
	[Trigger(AdventureState.ItemReady, AdventureTrigger.Verb_KrolewnaTalk1, AdventureState.ItemMixed)]
    [Trigger(AdventureState.ItemMixed, AdventureTrigger.Verb_PuszkaUse, AdventureState.ItemFinished)]
	public void NPCSAllowedTransitions (StateEventArgs args)
	{
	}

	/// <summary>
	/// The Use handlers map state to cutscene one-to-one, from TaskInProgress with krolewna_talk0
	/// up to ItemFinished with krolewna_talk4.
	/// </summary>
	[Verb (AdventureVerb.Use, AdventureState.TaskInProgress)]
	public void Use0(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(WioskaConsts.Cutscenes.krolewna_talk0);	
	}

	[Verb (AdventureVerb.Use, AdventureState.TaskFinished)]
	public void Use1(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(WioskaConsts.Cutscenes.krolewna_talk1);	
	}

	[Verb (AdventureVerb.Use, AdventureState.ItemReady)]
	public void Use2(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(WioskaConsts.Cutscenes.krolewna_talk2);	
	}

	[Verb (AdventureVerb.Use, AdventureState.ItemMixed)]
	public void Use3(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(WioskaConsts.Cutscenes.krolewna_talk3);	
	}

	[Verb (AdventureVerb.Use, AdventureState.ItemFinished)]
	public void Use4(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(WioskaConsts.Cutscenes.krolewna_talk4);	
	}
	
	[Verb (AdventureVerb.UseWith, AdventureState.TaskInProgress)]
	public void UseWith0(VerbEventArgs args)
	{
		// While the task is in progress only PurchawaWioska gets its own cutscene. Any other item
		// falls through to the shared global refusal cutscene.
		if(args.UseWith.Item == AdventureItemType.PurchawaWioska)
		{
			CutsceneScript.PlayCutsceneOnce(WioskaConsts.Cutscenes.purchawa_give);
		}
		else
		{
			CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
		}
	}

	/// <summary>
	/// Two Verb attributes on one method make it answer UseWith in both TaskFinished and
	/// NPCSpawned, whatever the item.
	/// </summary>
	[Verb (AdventureVerb.UseWith, AdventureState.TaskFinished),
	 Verb (AdventureVerb.UseWith, AdventureState.NPCSpawned)]
	public void UseWith1(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
	}

	[Verb (AdventureVerb.UseWith, AdventureState.ItemReady)]
	public void UseWith2(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
	}

	[Verb (AdventureVerb.UseWith, AdventureState.ItemMixed)]
	public void UseWith3(VerbEventArgs args)
	{
		// Pudelko gets the same krolewna_use_pudelko cutscene here and in UseWith4. Her reaction
		// to it therefore stays the same after Verb_PuszkaUse moves her from ItemMixed to
		// ItemFinished.
		if(args.UseWith.Item == AdventureItemType.Pudelko)
		{
			CutsceneScript.PlayCutsceneOnce(WioskaConsts.Cutscenes.krolewna_use_pudelko);
		}
		else
		{
			CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
		}
	}

	[Verb (AdventureVerb.UseWith, AdventureState.ItemFinished)]
	public void UseWith4(VerbEventArgs args)
	{
		if(args.UseWith.Item == AdventureItemType.Pudelko)
		{
			CutsceneScript.PlayCutsceneOnce(WioskaConsts.Cutscenes.krolewna_use_pudelko);
		}
		else
		{
			CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
		}
	}
	
   	/// <summary>
   	/// This handler fires on every location change in any state. The location check keeps her from
   	/// being set up in other scenes.
   	/// </summary>
   	[Verb (AdventureVerb.EnterLocation, AdventureState.Any)]
	public void EnterLocation (Location location)
	{
		if(location == Location.Wioska)
		{
			InitItem();
		}
	}
	
	private void InitItem()
	{
        GameObject go = null;		
        // If the current scene already holds an object under KrolewnaObject, it is reused.
        // Otherwise one is spawned at krolewnaStart and stored under that key, so a later InitItem
        // in the same scene finds it and does not spawn a second copy.
        if(ManagerScript.CurrentScene.SceneObjects[WioskaConsts.Objects.KrolewnaObject] == null)
        {
            go = ManagerScript.InstantiateNPC(Item, WioskaConsts.Objects.krolewnaStart);
            ManagerScript.CurrentScene.SceneObjects[WioskaConsts.Objects.KrolewnaObject] = go;
        }
        else
        {
		    go =  ManagerScript.CurrentScene.SceneObjects[WioskaConsts.Objects.KrolewnaObject];
        }
        InitComponents(go);
		SetLayer(22);
		// Idle and IdleStojac loop on layer -1, below every other clip, so any clip on layer 1 or
		// 2 takes priority over them. Talk is additive on layer 2, so it is added on top of the
		// current pose instead of replacing it.
		NPCAnimation[KrolewnaAnimations.Idle].wrapMode=WrapMode.Loop;
		NPCAnimation[KrolewnaAnimations.Idle].layer=-1;
		NPCAnimation[KrolewnaAnimations.IdleStojac].wrapMode=WrapMode.Loop;
		NPCAnimation[KrolewnaAnimations.IdleStojac].layer=-1;
		NPCAnimation[KrolewnaAnimations.Talk].blendMode=AnimationBlendMode.Additive;
		NPCAnimation[KrolewnaAnimations.Talk].layer=2;
		NPCAnimation[KrolewnaAnimations.Walk].wrapMode=WrapMode.Loop;
		NPCAnimation[KrolewnaAnimations.Talk].wrapMode=WrapMode.Loop;
		NPCAnimation[KrolewnaAnimations.Walk].layer=1;
		NPCAnimation[KrolewnaAnimations.PoprawiaWlosy].layer=1;
		NPCAnimation[KrolewnaAnimations.LapieZaGlowe].layer=1;
		NPCAnimation[KrolewnaAnimations.ZabawaKorona].layer=2;
		NPCAnimation[KrolewnaAnimations.OddajePastoral].layer=1;
		NPCAnimation[KrolewnaAnimations.Lot].layer=1;
		NPCAnimation[KrolewnaAnimations.Gada].layer=1;
		// Keeps the playback speed of the layer -1 clips, Idle and IdleStojac, in step.
		NPCAnimation.SyncLayer(-1);
		NPCAnimation.Play(KrolewnaAnimations.Idle);
        AttachObject();
		// The ambient cutscene is added before EnableIdle is switched on. When HasIdleBehaviour is
		// false, neither step runs and she only loops Idle.
		if(HasIdleBehaviour)
		{
			ManagerScript.CutsceneScript.AddCutscenes(new RootCutscene[]{CreateKrolewnaIdle1(1060)});
            EnableIdle=true;
		}
	}

	/// <summary>
	/// Builds a root cutscene flagged AmbientCutscene, with the given id and one actor step that
	/// plays ZabawaKorona on this item. InitItem passes 1060.
	/// </summary>
	protected RootCutscene CreateKrolewnaIdle1(int id)
	{
		return new RootCutscene(id, CutsceneFlags.AmbientCutscene, new Cutscene[]{
			new ActorAnimation(new AnimationClipInfo[]{
				new AnimationClipInfo(Item, KrolewnaAnimations.ZabawaKorona, false)
			})
		});
	}

	[Verb (AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation (Location location)
	{
        // LeaveLocation fires on every location change, so the null check skips Stop when no NPC
        // object is held. DetachObject and CleanObject run in either case.
        if(NPCObject!=null)
        {
		    NPCAnimation.Stop();
            NPCObject=null;
        }
        DetachObject();
        CleanObject();
	}
}
