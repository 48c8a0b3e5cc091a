/*
 * Wraps a scene character as an adventure item. It saves and restores its flags, state, walker
 * surface and transform through the binary reader and writer, and InitComponents finds the
 * character's components and turns their presence into flag bits. AttachObject then hooks the
 * collider that InitComponents stored, so touches and focus reach Use and the cursor. Movement
 * goes through the PathSearcher on CurrentWalker, and Teleport switches walkers through the
 * manager and applies per-walker perspective settings. ConnectNPC makes the character the
 * manager's current hero, and CleanObject detaches the handlers and drops every reference.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each value is a separate bit, so the properties below can set and clear them one at a time, and
/// the whole set is saved as one Int32.
/// </summary>
public enum NPCFlags
{
    Default			= 0,
    Controllable 	= 2,
    Clickable 		= 4,
    HasAnimations 	= 1, // has Animations
    ShowFootsteps 	= 8,
    HasIdleBehaviour 	= 16, // has Idle Behaviour
    HasPerspective 		= 32,
};

/// <summary>
/// Separate bits kept in State; in this class only ConnectedToController is tested or changed,
/// through IsConnected and ConnectNPC.
/// </summary>
public enum NPCState 
{	
	Default					= 0,
	Walking			= 1,
	ConnectedToController 	= 4,
};

/* Class that represents automatically animated character */
[AddComponentMenu("Adventure/AdventureNPC")]
public class AdventureNPC : BaseAdventureItem
{
	public ObserverCollider NPCCollider;
	public GameObject NPCObject;
	public GameObject AnimationObject;
	public NodeWalker CurrentWalker;
	public Animation NPCAnimation;
	public PathSearcher Searcher;
	
	public NPCFlags Flags;
	public NPCState State;

	public BaseIdleBehaviour IdleBehaviourScript;
	public PerspectiveCorrection PerspectiveScript;
	
	/// <summary>
	/// Filled only by the loading constructor when the save held a live object; InitComponents
	/// applies the position and rotation while the manager is Loading. Otherwise they stay zero
	/// vectors.
	/// </summary>
	protected Vector3 startupPostion;
	protected Vector3 startupEuler;
	/// <summary>
	/// Saved index into the scene's Walkers array, which is -1 when CurrentWalker was not found
	/// there at save time.
	/// </summary>
	protected int walkerIndex;
	
	/// <summary>
	/// Cache for HeadBone; CleanObject clears it.
	/// </summary>
	private Transform headBone;

	/// <summary>
	/// HintUILocalPositionDelta is added to the hint's position in CreateHintUI, which lifts the
	/// talk hint 3 units along -z from the head or collider centre.
	/// </summary>
	public AdventureNPC( Location location, AdventureItemType item, ObjectType itemType, NPCFlags flags )
		 : base( location, item, itemType, AdventureItemFlags.CanHighlight | AdventureItemFlags.EnableByActive)
	{
		HintGizmo = AdventureManager.HintTalk;
		Flags = flags;
		HintUILocalPositionDelta = new Vector3(0, 0, -3);
	}
	
	public AdventureNPC( Location location, AdventureItemType item ) : this( location, item, ObjectType.NPC, NPCFlags.Default )	{}
	
	/// <summary>
	/// Reads in exactly the order Write writes: flags, state, an object-present bool, then walker
	/// index, position and rotation. The two must change together.
	/// </summary>
	public AdventureNPC( GameBinaryReader reader ) : base(reader)
	{
		Flags = (NPCFlags)reader.ReadInt32();
		State = (NPCState)reader.ReadInt32();
		bool isMoved = reader.ReadBoolean();
		if (isMoved)
		{
			walkerIndex = reader.ReadInt32();
			startupPostion = reader.ReadVector3();
			startupEuler = reader.ReadVector3();
		}
	}

    /// <summary>
    /// The getter is true only while the idle script reports PlayingIdle. The setter asks for the
    /// transitional GoingIdle or GoingReady status, and the behaviour settles on the final one.
    /// Both sides do nothing without NPCObject or the HasIdleBehaviour bit.
    /// </summary>
    public bool EnableIdle
    {
        get { return NPCObject != null && HasIdleBehaviour ? IdleBehaviourScript.Status == IdleStatus.PlayingIdle : false; }
        set
        {
			if (NPCObject != null && HasIdleBehaviour)
			{
	            IdleBehaviourScript.Status = value ? IdleStatus.GoingIdle : IdleStatus.GoingReady;
			}
        }
    }
	
	/// <summary>
	/// These flag properties each OR in or mask out a single bit and leave the others alone. For
	/// example, Flags = Clickable|HasAnimations (5) with IsControllable = true gives 7.
	/// </summary>
	public bool IsControllable 
	{
		get { return (Flags & NPCFlags.Controllable) == NPCFlags.Controllable; }
		set 
		{
			if (value)
			{
				Flags |= NPCFlags.Controllable;
			}
			else 
			{
				Flags &= ~NPCFlags.Controllable;
			}
		}
	}

	public bool IsClickable 
	{
		get { return (Flags & NPCFlags.Clickable) == NPCFlags.Clickable; }
		set 
		{
			if (value)
			{
				Flags |= NPCFlags.Clickable;
			}
			else 
			{
				Flags &= ~NPCFlags.Clickable;
			}
		}
	}
	
	public bool HasAnimations 
	{
		get { return (Flags & NPCFlags.HasAnimations) == NPCFlags.HasAnimations; }
		set 
		{
			if (value)
			{
				Flags |= NPCFlags.HasAnimations;
			}
			else 
			{
				Flags &= ~NPCFlags.HasAnimations;
			}
		}
	}
	
	/// <summary>
	/// Works on State rather than Flags, so it is saved in the second Int32.
	/// </summary>
	public bool IsConnected 
	{
		get { return (State & NPCState.ConnectedToController) == NPCState.ConnectedToController; }
		set 
		{
			if (value)
			{
				State |= NPCState.ConnectedToController;
			}
			else 
			{
				State &= ~NPCState.ConnectedToController;
			}
		}
	}
	
	public bool ShowFootsteps 
	{
		get { return (Flags & NPCFlags.ShowFootsteps) == NPCFlags.ShowFootsteps; }
		set 
		{
			if (value)
			{
				Flags |= NPCFlags.ShowFootsteps;
			}
			else 
			{
				Flags &= ~NPCFlags.ShowFootsteps;
			}
		}
	}
	
	public bool HasIdleBehaviour
	{
		get { return (Flags & NPCFlags.HasIdleBehaviour) == NPCFlags.HasIdleBehaviour; }
		set 
		{
			if (value)
			{
				Flags |= NPCFlags.HasIdleBehaviour;
			}
			else 
			{
				Flags &= ~NPCFlags.HasIdleBehaviour;
			}
		}
	}
	
	public bool HasPerspective
	{
		get { return (Flags & NPCFlags.HasPerspective) == NPCFlags.HasPerspective; }
		set 
		{
			if (value)
			{
				Flags |= NPCFlags.HasPerspective;
			}
			else 
			{
				Flags &= ~NPCFlags.HasPerspective;
			}
		}
	}
	
	public override void Write( GameBinaryWriter writer )
	{
		base.Write( writer );
		writer.Write((Int32)Flags);
		writer.Write((Int32)State);
		// True whenever an object is attached, whether or not it moved. The loading constructor
		// reads the next three values only when this is true.
		bool isMoved = NPCObject != null;
		writer.Write(isMoved);
		if (isMoved)
		{
			writer.Write(Array.IndexOf( ManagerScript.CurrentScene.Walkers, CurrentWalker));
			writer.Write(NPCObject.transform.position);
			writer.Write(NPCObject.transform.localEulerAngles);
		}
	}
	
	/// <summary>
	/// Searches the object's hierarchy for a transform named exactly "head" on first use and caches
	/// it. While nothing is found it stays null, so the search repeats on each access. Returns null
	/// when there is no object.
	/// </summary>
	protected Transform HeadBone
	{
		get {
			if (NPCObject == null || headBone != null) 
			{
				return headBone;
			}
			headBone = FindChildByName(NPCObject.transform, "head");
			
			return headBone;
		}
	}

	/// <summary>
	/// Depth-first and pre-order, with a case-sensitive name match. The first match wins: the root
	/// itself, then each child subtree in order.
	/// </summary>
	protected Transform FindChildByName(Transform tr, String name)
	{
		if (name.Equals(tr.name)) 
		{
			return tr;
		} 
		for (int i=0; i<tr.GetChildCount(); i++)
		{
			Transform ch = FindChildByName(tr.GetChild(i), name);
			if (ch != null) 
			{
				return ch;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Throws on a null object. It expects at least one child, whose Animation is used. Five flag
	/// bits are recomputed from the components present and overwrite any loaded values for them;
	/// ShowFootsteps is left as it was.
	/// </summary>
	protected void InitComponents( GameObject mainObj )
	{
		if (mainObj == null)
		{
			throw new UnityException("Trying to init NULL NPC " + Item.ToString());
		}
		NPCObject = mainObj;
        NPCCollider = NPCObject.GetComponent(typeof(ObserverCollider)) as ObserverCollider;
        Searcher = NPCObject.GetComponent(typeof(PathSearcher)) as PathSearcher;
		AnimationObject = NPCObject.transform.GetChild(0).gameObject;
        NPCAnimation = AnimationObject.animation;
        IdleBehaviourScript = NPCObject.GetComponent(typeof(BaseIdleBehaviour)) as BaseIdleBehaviour;
        PerspectiveScript = NPCObject.GetComponent(typeof(PerspectiveCorrection)) as PerspectiveCorrection;
		
		HasIdleBehaviour = IdleBehaviourScript != null;
		IsClickable = NPCCollider != null;
		IsControllable = Searcher != null;
		HasAnimations = NPCAnimation != null;
		HasPerspective = PerspectiveScript != null;
		
		if (Debugger.AdventureManagerDebugger)
		{
			Debug.Log(NPCObject.name + (HasIdleBehaviour ? " has idle" : " does not have idle"));
		}
		if (ManagerScript.CurrentState == ManagerState.Loading)
		{
			NPCObject.transform.position = startupPostion;
			NPCObject.transform.localEulerAngles = startupEuler;
		}
	}
    
	public override void AttachObject()
	{
		if (IsClickable)
		{
			// UserData points the collider back at this item. The four handlers are removed again
			// in DetachObject.
			NPCCollider.UserData = this;
	        // Assign event handlers for touch and focus events
	        NPCCollider.TouchDown += NPCCollider_TouchDown;
	        NPCCollider.TouchUp += NPCCollider_TouchUp;
	        NPCCollider.FocusOn += NPCCollider_FocusOn;
	        NPCCollider.FocusOff += NPCCollider_FocusOff;
		}
	}
	
    public override void DetachObject()
	{
		// Does nothing once the collider reference is gone, for instance after CleanObject.
		if (IsClickable && NPCCollider != null)
		{
	        NPCCollider.TouchDown -= NPCCollider_TouchDown;
	        NPCCollider.TouchUp -= NPCCollider_TouchUp;
	        NPCCollider.FocusOn -= NPCCollider_FocusOn;
	        NPCCollider.FocusOff -= NPCCollider_FocusOff;
			NPCCollider.UserData = null;
		}
	}

    private void NPCCollider_FocusOn(ObserverCollider col)
    {
        CursorUI.Instance.Cursor = CursorType.Talk;
    }

    private void NPCCollider_FocusOff(ObserverCollider col)
    {
        CursorUI.Instance.Cursor = CursorType.Normal;
    }
	
	private void NPCCollider_TouchUp(ObserverTouch touch)
	{
	}
	
	/// <summary>
	/// During an unbreakable cutscene or a pause, a touch can only skip to the next fast-forward
	/// marker, and only if that is allowed. A touch during hint highlighting only hides the
	/// highlight. With AlwaysRun, setting MouseButton to 1 makes Move pick the run animation index.
	/// </summary>
	private void NPCCollider_TouchDown(ObserverTouch touch)
	{
		if (CutsceneScript.CannotBreakCurrent || ManagerScript.IsPaused)
		{
			if (CutsceneScript.CanFastForwadCurrent)
			{
				CutsceneScript.PlayingCutscene.FindNextFastForwardMarker();
			}
			return;
		}
		
		if (ManagerScript.CurrentScene.HintUIScript != null && ManagerScript.CurrentScene.HintUIScript.InHighlightOrStarting)
		{
			ManagerScript.CurrentScene.HintUIScript.HideHighlightWithCutscene( this, touch.TouchCollider );
			return;
		}
		
		if (GameConfig.AlwaysRun) 
		{
			DragObserver.Instance.MouseButton = 1;
		}
		ManagerScript.InstantiateTouch(touch.Hit.point, HintGizmo);
		Use(touch.TouchCollider);
	}
	
	public override void Use( ObserverCollider collider )
	{
		if (ManagerScript.GameUI.Selected != null)
		{
			// A selected inventory UI item is mapped through the manager's object table to its
			// AdventureItem and used with this NPC, and then the selection is cleared.
			AdventureItem hero = ManagerScript.AdventureObjects[(ManagerScript.GameUI.Selected.UserData as UIItem).AdventureItem] as AdventureItem;
			ManagerScript.UseWith(this, collider, hero);
			ManagerScript.GameUI.DeselectUI();
		}
		else
		{
			ManagerScript.Use(this, collider);
		}
	}
	
	/// <summary>
	/// Stops the animation and detaches the handlers before the references they need are nulled.
	/// ManagerScript and CutsceneScript are cleared too, so methods that use them will fail until
	/// they are set again.
	/// </summary>
	public void CleanObject()
	{
		if (AnimationObject != null)
		{
			AnimationObject.animation.Stop();
		}
		DetachObject();
		headBone = null;
		NPCObject = null;
		Searcher = null;
		AnimationObject = null;
		NPCAnimation = null;
		NPCCollider = null;
		ManagerScript = null;
		CutsceneScript = null;
		CurrentWalker = null;
		IdleBehaviourScript = null;
		PerspectiveScript = null;
	}
	
	public bool Move(Vector3 target, Vector3 lookAt, bool screen, int animIndex )
	{
		// An index of -1 means the input chooses it: AlwaysRun forces 1, and otherwise the mouse
		// button is clamped to 0..1, so button 2 gives 1.
		if (animIndex == -1)
		{
			if (GameConfig.AlwaysRun) 
			{
				DragObserver.Instance.MouseButton = 1;
				animIndex = 1;
			} 
			else 
			{
				animIndex = Mathf.Clamp(DragObserver.Instance.MouseButton, 0, 1);
			}
		}
		if (screen)
		{
			// Screen mode snaps the target to the walker's closest screen node and makes the
			// character face that same point.
			target = CurrentWalker.FindClosestScreenNode(target).transform.position;
			lookAt = target;
		}
		if (ShowFootsteps) 
		{
			ManagerScript.CurrentScene.FootstepsScript.SetPosition(target);
		}
		Searcher.TryWalkPosition(CurrentWalker, target, lookAt, animIndex);
		// Returns true however the searcher handles the request.
		return true;
	}
	
	public bool Move(Vector3 target, int animIndex)
	{
		return Move(target, GameConfig.V3Zero, false, animIndex);
	}
	
	public bool Move(Vector3 target, bool screen, int animIndex)
	{
		return Move(target, GameConfig.V3Zero, screen, animIndex);
	}
	
	public void Move(ArrayList wayPoints, int animationIndex)
	{
		Searcher.SetPath(wayPoints, animationIndex);
	}

	public void Stop()
	{
		Searcher.CancelPathWalk();
	}
	
	/// <summary>
	/// Teleports onto the given walker at the current position.
	/// </summary>
	public 	void Teleport(int walker)
	{
		Teleport(walker, NPCObject.transform.position);
	}
	
	public 	void Teleport(int walker, Vector3 position)
	{
		// A zero lookAt makes the main Teleport keep the current rotation.
		Teleport(walker, position, Vector3.zero);
	}
	
	public virtual void UpdateSettings(int walker)
	{
		// The walker argument indexes the scene's Walkers array. Nothing changes if that walker
		// has no settings for this Item.
		NPCWalkerSettings settings = ManagerScript.CurrentScene.Walkers[walker].FindSettings(Item);
		if (settings != null)
		{
			AdjustSettings(settings);
		}
	}
	
	public virtual void Teleport(int walker, Vector3 position, Vector3 lookAt)
	{
		// A connected character first releases its current walker through the manager.
		if (IsConnected && CurrentWalker != null) 
		{
			ManagerScript.DisableWalker(CurrentWalker);
			CurrentWalker = null;
		}
		if (NPCObject != null)
		{
			if (Debugger.AdventureManagerDebugger)
			{
				Debug.Log("[AdventureNPC] Teleporting " + Item.ToString() + " to " + position.ToString() + " on surface " + (CurrentWalker != null ? CurrentWalker.name : "NULL"));
			}
			NPCObject.transform.position = position;
			// Resets the searcher's goal to the new spot together with the position.
			Searcher.SetGoalPosition(position);
			if (walker >= 0)
			{
				CurrentWalker = ManagerScript.EnableWalker(walker);
				NPCWalkerSettings settings = CurrentWalker.FindSettings(Item);
				if (settings != null)
				{
					AdjustSettings(settings);
				}
			} 
			else 
			{
				// A negative walker leaves the character connected to no walker.
				IsConnected = false;
			}
		} 
		else 
		{
			// With no object, only the connection state is recorded.
			IsConnected = (walker >= 0);
		}
		if (!lookAt.Equals(Vector3.zero) && Searcher != null)
		{
			Searcher.SetRotateNow(lookAt);
		}
	}
	
	/// <summary>
	/// Copies only the two perspective sizes, and only when the settings ask for it and a
	/// PerspectiveCorrection component is present; Refresh then applies them.
	/// </summary>
	public void AdjustSettings(NPCWalkerSettings settings)
	{
		if (settings.UsePerspective && HasPerspective)
		{
			PerspectiveScript.Perspective.PerspectiveSize 	 = settings.Perspective.PerspectiveSize;
			PerspectiveScript.Perspective.ScalingTargetSize  = settings.Perspective.ScalingTargetSize;
			PerspectiveScript.Refresh();
		}
	}
	
	public void FollowCamera(bool follow, bool immidiately)
	{
		// A null target stops the camera from following.
		ManagerScript.Cam2D.SetCameraFollowTarget(follow ? NPCObject.transform : null, immidiately);
	}
	
	public void ConnectNPC(bool isConnected)
	{
		if (isConnected) 
		{
			// The previous hero is disconnected first. If that hero is this NPC, it unsubscribes
			// and then subscribes again, so exactly one WalkStarted handler stays attached.
			if (ManagerScript.CurrentHero != null)
			{
				ManagerScript.CurrentHero.ConnectNPC(false);
			}
			ManagerScript.CurrentHero = this;
			ManagerScript.UpdateHeadLook();
			State |= NPCState.ConnectedToController;
			Searcher.IsControllable = true;
			Searcher.WalkStarted += Searcher_WalkStarted;
		} 
		else 
		{
			Searcher.WalkStarted -= Searcher_WalkStarted;
			Searcher.IsControllable = false;
			ManagerScript.CurrentHero = null;
			ManagerScript.UpdateHeadLook();
			FollowCamera(false, false);
			State &= ~NPCState.ConnectedToController;
		}
	}
	
	void Searcher_WalkStarted()
	{
	}
	
	public void EnableSearcher(bool enable)
	{
		Searcher.enabled = enable;
	}
	
	/// <summary>
	/// Returns false without an object, collider or visibility. Otherwise the hint appears at the
	/// head bone, or at the collider's bounds centre when there is none.
	/// </summary>
	public override bool CreateHintUI( List<Animation2D> anns)
	{
		if (this.NPCObject == null || NPCObject.collider == null)
		{
			if (Debugger.AdventureManagerDebugger)
			{
				Debug.Log("NO npcObject nor collider attached");
			}
			return false;
		}
		
		if (!IsHintObjectVisible(NPCObject))
		{
			return false;
		}
		
		UnityEngine.Object hintPrefab = ManagerScript.HintPrefabs[HintGizmo];
		Vector3 pos;
		if (HeadBone != null)
		{
			pos = pos = HeadBone.position;
		}
		else 
		{
			pos = NPCObject.collider.bounds.center;
		}

		GameObject hint = UnityEngine.Object.Instantiate(hintPrefab, pos, Quaternion.identity) as GameObject;
		// There is no parent yet, so the local position equals the world position. The offset and
		// the zero x/y scale are applied before parenting to HintTransform.
		pos = hint.transform.localPosition;					
		pos += HintUILocalPositionDelta;
		hint.transform.localPosition = pos;
		hint.transform.localScale = new Vector3(0,0,1);
		hint.transform.parent = ManagerScript.HintTransform;
		hint.transform.localRotation = Quaternion.identity;
		
		anns.Add( hint.GetComponent(typeof(Animation2D)) as Animation2D );
		
		return true;
	}
	
	public override bool IsHintObjectVisible( ObserverCollider collider )
	{
		return IsHintObjectVisible( collider.gameObject );
	}
	
	public override bool IsHintObjectVisible( GameObject gameobject )
	{
		// Inactive objects and objects on layer 12 both count as hidden.
		return gameobject.active && gameobject.layer != 12;
	}
	
	public void FastForward()
	{
		CharacterState cs = Searcher.CurrentState;
		// Only a walking character is advanced; an Idle or LookAtAfterMove state is left alone.
		if (cs != CharacterState.Idle && cs != CharacterState.LookAtAfterMove)
		{
			if (Searcher.GoDirect)
			{
				Vector3 currPos = NPCObject.transform.position;
				Vector3 goal = Searcher.GoalPosition;
				float dist = Vector3.Distance(currPos, goal);
				Vector3 unvec = Vector3.Normalize(goal - currPos);
				// Direct mode covers 90% of the remaining horizontal distance. For example, a goal
				// 10 units away moves the character 9 units with y unchanged. At distance zero the
				// normalized vector is zero, so it does not move.
				Vector3 move = unvec * (dist * 0.9f);
				move.y = 0.0f;
				NPCObject.transform.position += move;
			}
			else 
			{
				// Path mode jumps straight to the goal and keeps the current height.
				Vector3 goal = Searcher.GoalPosition;
				goal.y = NPCObject.transform.position.y;
				NPCObject.transform.position = goal;
			}
		}
	}
	
	public void EnableHeadController( Transform target )
	{
		if (Searcher != null)
		{
			Searcher.EnableHeadController( target );
		}
	}

	public void DisableHeadController()
	{
		if (Searcher != null)
		{
			Searcher.DisableHeadController();
		}
	}
	
	public virtual void PlayHeroIdle()
	{
	}

	public override void SetLayer(int iLayer)
	{
		SetLayer( -1, iLayer );
	}
	
	/// <summary>
	/// itemId is ignored, and the layer is set on every object in the hierarchy.
	/// </summary>
	public override void SetLayer(int itemId, int iLayer)
	{
		if (NPCObject != null)
		{
			SetLayer( NPCObject.transform, iLayer );
		}
	}

	protected void SetLayer(Transform tr, int iLayer)
	{
		tr.gameObject.layer = iLayer;
		if (tr.GetChildCount() > 0)
		{
			foreach (Transform t in tr)
			{
				SetLayer(t, iLayer);
			}
		}
	}
	
	public override void SetActive(bool active)
	{
		SetActive( -1, active );
	}
	
	public override void SetActive(int itemId, bool active)
	{
		if (NPCObject != null)
		{
			NPCObject.SetActiveRecursively( active );
		}
	}
	
	public override void EnableRenderer(bool enable)
	{
		EnableRenderer( -1, enable );
	}

	public override void EnableRenderer(int itemId, bool enable)
	{
		if (NPCObject != null)
		{
			EnableRenderer( NPCObject.transform, enable );
		}
	}
	
	/// <summary>
	/// Every object in the hierarchy needs a renderer, since each one's renderer is accessed
	/// directly.
	/// </summary>
	protected void EnableRenderer(Transform tr, bool enable)
	{
		tr.gameObject.renderer.enabled = enable;
		if (tr.GetChildCount() > 0)
		{
			foreach (Transform t in tr)
			{
				EnableRenderer(t, enable);
			}
		}
	}
}

/// <summary>
/// These per-NPC settings are returned by a walker's FindSettings and applied through
/// AdjustSettings.
/// </summary>
[Serializable]
public class NPCWalkerSettings
{
	public AdventureItemType NPC;
	public PerspectiveInformation Perspective;
	public Vector3 ColliderPos;
	public Vector3 ColliderSize;
	public bool UsePerspective;
	public bool UseCollider;
	
	public NPCWalkerSettings()
	{
	}
	
	public void CopyFrom( NPCWalkerSettings settings )
	{
		NPC = settings.NPC;
		// A new PerspectiveInformation is filled here, so the copy does not share the source's
		// instance.
		Perspective = new PerspectiveInformation();
		Perspective.CopyProperties(settings.Perspective);
		ColliderPos = settings.ColliderPos;
		ColliderSize = settings.ColliderSize;
		UsePerspective = settings.UsePerspective;
		UseCollider = settings.UseCollider;
	}
}
