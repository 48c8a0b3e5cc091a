/*
 * Controls the two-wing gate, brama1 and brama2, that guards the cave exit in Wioska. Using the
 * gate plays the closed-gate cutscene in ItemSpawned and the exit cutscene in ItemReady.
 * Verb_PurchawaWioskaGive, also listed by KrolewnaWioska and PurchawaWioska, moves the gate to
 * ItemReady. That trigger starts the opening animation that InitItem built, so the village must
 * have been entered before the trigger fires. On later entries InitItem places the wings straight
 * at their open positions.
 */
using UnityEngine;

[AdventureItem(AdventureItemType.GrotaWioska)]
public class GrotaWioska : AdventureItem
{
	private GameObject wrota1;
	private GameObject wrota2;
	/// <summary>
	/// InitItem builds this from the current wing transforms; until the village is entered it is
	/// null.
	/// </summary>
	private Animate.SequenceKeyFrame wrotaOpen;
	/// <summary>
	/// Local-space targets. wrota1 animates x to 42.0 and y to 18.6. Its z of -55.0 is applied only
	/// when InitItem restores the open pose.
	/// </summary>
	private Vector3 wrota1EndPos=new Vector3(42.0f, 18.6f, -55.0f),
					wrota2StartPos=new Vector3(44.9f, 16.65f, -60.0f),
					wrota2EndPos=new Vector3(46.1f,15.6f, -85.0f);
	
	public GrotaWioska() : base(Location.Wioska, AdventureItemType.GrotaWioska, ObjectType.Item, 
								AdventureItemFlags.CanHighlight, null)
	{
		HintGizmo=AdventureManager.HintDoors;
		HintUILocalPositionDelta=new Vector3(-0.0f, -1.38f, -11.95f);
	}
	
	public GrotaWioska(GameBinaryReader reader) : base (reader)
	{}

	public override void Write(GameBinaryWriter writer)
	{
		base.Write(writer);
	}

    [Trigger(AdventureState.ItemNotSpawnedYet, AdventureTrigger.StartEpisode4, AdventureState.ItemSpawned)]
    public void ItemAllowedTransitions (StateEventArgs args)
    {
    }
    
    [Trigger (AdventureState.ItemSpawned, AdventureTrigger.Verb_PurchawaWioskaGive, AdventureState.ItemReady)]
    public void BramaOdblokowywana (StateEventArgs args)
    {
    	// Right after the animation starts, wrota2 is moved to x 44.9, y 16.65, z -85.0. The
    	// animation drives only x and y, so the wing keeps the end z of -85.0. Assigning into
    	// wrota2StartPos changes the field itself, so its z stays -85.0 from then on.
    	Animate.Instance.StartKeyFrame(wrotaOpen);
    	wrota2StartPos.z=wrota2EndPos.z;
    	wrota2.transform.localPosition=wrota2StartPos;
    }
    
    [Verb(AdventureVerb.Use, AdventureState.ItemSpawned)]
    public void BramaZamknieta(VerbEventArgs args)
    {
    	CutsceneScript.PlayCutsceneOnce(WioskaConsts.Cutscenes.wyjscie_grota_close);
    }
    
    [Verb(AdventureVerb.Use, AdventureState.ItemReady)]
    public void DoGroty(VerbEventArgs args)
    {
    	CutsceneScript.PlayCutsceneOnce(WioskaConsts.Cutscenes.wyjscie_do_groty_weza);
    }
    
	/// <summary>
	/// This handler is bound for Any state, so every item used on the gate gets the refusal
	/// cutscene.
	/// </summary>
	[Verb (AdventureVerb.UseWith, AdventureState.Any)]
	public void DontUseWith(VerbEventArgs args)
	{
		CutsceneScript.PlayCutsceneOnce(GlobalCutscenes.ReksioNoCanDo);
	}
	
   	[Verb (AdventureVerb.EnterLocation, AdventureState.Any)]
	public void EnterLocation (Location location)
	{
		if(location == ItemLocation)
		{
			InitItem();
		}
	}
	
	private void InitItem()
	{
		wrota1=ManagerScript.CurrentScene.SceneObjects[WioskaConsts.Objects.brama1];
		wrota2=ManagerScript.CurrentScene.SceneObjects[WioskaConsts.Objects.brama2];
 		AddGraphicsObjects(new ObserverCollider[]{ManagerScript.CurrentScene.Colliders[WioskaConsts.Colliders.grotaWioska]});
        AttachObject();
        // A sequence holding one simultaneous group of four moves: x and y for each wing. Every
        // move lasts 3.0 seconds with linear easing, so both wings start and finish together.
        wrotaOpen=new Animate.SequenceKeyFrame(0, 
        									new Animate.IAnimateKeyFrame[]{
    		       	new Animate.SimultaneousKeyFrame(1,new Animate.IAnimateKeyFrame[]{
		 		    		new Animate.MoveToLocalX(2, wrota1.transform, wrota1EndPos.x, 3.0f, Ease.Linear),
							new Animate.MoveToLocalY(3,wrota1.transform, wrota1EndPos.y, 3.0f, Ease.Linear),
							new Animate.MoveToLocalX(4,wrota2.transform, wrota2EndPos.x, 3.0f, Ease.Linear),
							new Animate.MoveToLocalY(5,wrota2.transform, wrota2EndPos.y, 3.0f, Ease.Linear)
					   })
				});
        // Only ItemSpawned shows the wings at their scene positions. Every other state,
        // ItemNotSpawnedYet included, puts both wings straight at their open end positions with no
        // animation.
        if(CurrentState == AdventureState.ItemSpawned)
        {
        	wrota1.SetActiveRecursively(true);
        	wrota2.SetActiveRecursively(true);
        }
        else
        {
        	wrota1.transform.localPosition=wrota1EndPos;
        	wrota2.transform.localPosition=wrota2EndPos;
        }
	}
	
	[Verb (AdventureVerb.LeaveLocation, AdventureState.Any)]
	public void LeaveLocation (Location location)
	{
		wrota1=null;
		wrota2=null;
        DetachObject();
        CleanObject();
	}
}
