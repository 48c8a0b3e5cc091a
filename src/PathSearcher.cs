/*
 * Moves a CharacterController-driven character toward a goal, either in a straight line or along a
 * list of Node waypoints from a NodeWalker, and drives walk/run animation blending and an optional
 * head-look pose. A walk is started by FindPath, SetPath or TryWalkPosition, which fill WalkPath
 * and GoalPosition, set MoveDirection and promote the state to Moving through the MoveType setter.
 * Update then runs a per-frame state machine: StateMoving steps toward GetCurrentTargetPosition,
 * NextWaypoint pops reached nodes and calls TryShortcuts, and a stop request passes through
 * StopMoving, which either ends in Idle or turns toward a pending look-at point first. Collide's
 * two side linecasts decide both whether a path is needed and which waypoints can be skipped.
 * Listeners follow progress through the start, waypoint, skip, cancel and destination events.
 */
using UnityEngine;
using System.IO;
using System.Collections;

/// <summary>
/// Update dispatches on Idle, StartupRotation, Moving and LookAtAfterMove; Unknown matches no case,
/// so a character in it does nothing, and IsWalking reports false for it as for Idle.
/// </summary>
public enum CharacterState {
	Idle = 0, StartupRotation = 1, Moving = 2, Unknown = 4, LookAtAfterMove = 8
}

[RequireComponent(typeof(CharacterController))]
[AddComponentMenu("Navigation/PathSearcher")]
public class PathSearcher : MonoBehaviour {	
	public delegate void WaypointReachedEventHandler(Node node);
	public event WaypointReachedEventHandler WaypointReached;
	
	public event DestinationReachedEventHandler DestinationReached;
	
	public delegate void WalkCancelEventHandler();
	public event WalkCancelEventHandler WalkCanceled;
	
	public delegate void WaypointSkippedEventHandler();
	public event WaypointSkippedEventHandler WaypointSkipped;
	
	public event DestinationReachedEventHandler WalkStarted;
	
	public delegate void StartWalkEventHandler();
	public event StartWalkEventHandler StartWalk;
	
	public void OnWaypointReached(Node node) 
	{
	    if (WaypointReached != null) 
		{
	        WaypointReached(node);
	    }
	}
	
	public void OnDestinationReached() 
	{
	    if (DestinationReached != null) 
		{
	        DestinationReached();
	    }
	}
	
	public void OnWalkCanceled() 
	{
	    if (WalkCanceled != null) 
		{
	        WalkCanceled();
	    }
	}
	
	public void OnWaypointSkipped() 
	{
	    if (WaypointSkipped != null) 
		{
	        WaypointSkipped();
	    }
	}
	
	/// <summary>
	/// Resets the current scene's idle tracking before any listener runs, then raises WalkStarted
	/// and StartWalk in that order; SetPath calls this even for an empty path.
	/// </summary>
	public void OnWalkStarted() 
	{
		AdventureManager.Instance.CurrentScene.ResetIdle();
	    if (WalkStarted != null) 
		{
	        WalkStarted();
	    }
		if(StartWalk != null)
		{
			StartWalk();
		}
	}
	
	[System.NonSerialized]
	public Vector3 GoalPosition;
	
	public ArrayList WalkPath;
	
	/// <summary>
	/// Layers that count as obstacles for Collide and for the headroom test in CanMoveActor; Reset
	/// fills it with Default, Path and Wall.
	/// </summary>
	public LayerMask WalkMask;
	public int WallLayer;
	
	/// <summary>
	/// Update runs the direct-line test on one Moving frame out of this many, counting with
	/// testRays; with 0, testRays is never advanced.
	/// </summary>
	public int RayTestFrequency;
	public bool ContinousRayTesting = true;
	
	/// <summary>
	/// Distance at which a waypoint, or the goal once WalkPath is empty, counts as reached in
	/// NextWaypoint.
	/// </summary>
	public float NodeRecognizeDistance = 1;
	
	private bool goDirect;
	
	public CharacterController characterController;
	// ray testing information
	private int testRays;
	
	/// <summary>
	/// Endpoints of the two side linecasts built by Collide, kept as fields between calls.
	/// </summary>
	private Vector3[] raySrc;
	private Vector3[] rayDst;
	/// <summary>
	/// CanMoveActor rejects points closer than this to the character.
	/// </summary>
	public float MinimumDistance = 0.2f;
	/// <summary>
	/// Lowest surface normal y that CanMoveActor accepts; 0.5 is cos 60°, so slopes steeper than 60
	/// degrees are refused.
	/// </summary>
	public float MinimumNormalValue = 0.5f;

	// animation information
	public int AnimationIndex;
	
	/// <summary>
	/// SetAnimation and GetMoveVector index this array, and MovingType values and AnimationIndex
	/// are used as indices into it.
	/// </summary>
	public AnimationMove[] Moves; // 0 - walk, 1 - run
	public Animation NPCAnimation;
	
	public float MoveAnimationBlendIn = 0.2f;
	public float MoveAnimationBlendOut = 0.2f;
	
	// walking behaviour
	public bool AllowShortcuts = true;
	
	public bool GoDirect {
		get {
			return goDirect;
		}
	}
	
	public bool HasMoves {
		get {
			return Moves != null && Moves.Length > 0;
		}
	}
	
	/// <summary>
	/// Filled by CanMoveOverHere and consumed by TryWalkPosition(NodeWalker), so those two must be
	/// called in that order.
	/// </summary>
	protected WalkDescription lastWalkDescription;
	public WalkDescription LastWalkDescription {
		get {
			return lastWalkDescription;
		}
	}
			
	
	/// <summary>
	/// Moves must already be set (Reset fills it when the component is added), as each entry is
	/// initialized here; making the own position the goal leaves a fresh character with nowhere to
	/// go.
	/// </summary>
	void Awake() {
		lastWalkDescription = new WalkDescription();
		
		AnimationIndex = 0;
		
		raySrc = new Vector3[6];
		rayDst = new Vector3[6];
		
		WalkPath = new ArrayList();
		SetGoalPosition(transform.position);
		for(int i = 0; i<Moves.Length; i++) {
			Moves[i].Initialize();
		}
		
		CurrentState = CharacterState.Idle;
	}
	
	/// <summary>
	/// Editor defaults: wall layer, controller and walk mask; the animation is taken from the first
	/// child, and a run move is added only when that animation has a "run" clip.
	/// </summary>
	public void Reset() {
		WallLayer = LayerMask.NameToLayer("Wall");
		
		characterController = GetComponent(typeof(CharacterController)) as CharacterController;
		WalkMask.value = 1 << (LayerMask.NameToLayer("Default")) |
			             1 << (LayerMask.NameToLayer("Path")) |
			             1 << (LayerMask.NameToLayer("Wall"));
		
		ContinousRayTesting = false;
		RayTestFrequency = 5;
		
		IsControllable = true;
		
		NPCAnimation = transform.GetChildCount() == 0 ? null : transform.GetChild(0).gameObject.animation;
		
		int count = 1;
		if (NPCAnimation != null && NPCAnimation["run"] != null) {
			count = 2;
		}
		Moves = new AnimationMove[count];
		Moves[0] = new AnimationMove();
		Moves[0].SetupMove(gameObject, "walk", 4.0f, null); // 4 units per second
		if (count > 1) {
			Moves[1] = new AnimationMove();
			Moves[1].SetupMove(gameObject, "run", 8.0f, null); // 8 units per second
		}
	}

	/// <summary>
	/// Tests whether a capsule-wide strip from src to dst is blocked: two linecasts run parallel to
	/// src→dst, starting at the controller center and offset sideways by the controller radius
	/// scaled by this transform's localScale. OrthoNormalize makes mainRay unit length and turns
	/// ortoAxis into a perpendicular side axis. Example: moving along +z with radius 0.5 and scale
	/// 1, sideAxis becomes (1,0,0), so the rays run at x−0.5 and x+0.5. Returns true if either ray
	/// hits a WalkMask layer.
	/// </summary>
	public bool Collide(Transform src, Vector3 dst) {
		// find a vector orthogonal to the main one
		Vector3 srcCenter = src.TransformPoint(characterController.center);
		Vector3 mainRay = dst - src.transform.position;
		Vector3 sideAxis = ortoAxis;
		float distance = Vector3.Distance(src.position, dst);
		Vector3.OrthoNormalize(ref mainRay, ref sideAxis);
		
		// Same offset from dst as srcCenter has from src, so both rays stay at the controller's
		// center height.
		Vector3 dstCenter = srcCenter + mainRay * distance;
		
		Vector3 secondRay = Vector3.Scale(transform.localScale, sideAxis) * characterController.radius;
		Vector3 thirdRay = -secondRay;
		
		// store ray information
		raySrc[0] = srcCenter + secondRay;
		raySrc[1] = srcCenter + thirdRay;
		
		rayDst[0] = dstCenter + secondRay;
		rayDst[1] = dstCenter + thirdRay;
		
		if (Physics.Linecast(raySrc[0], rayDst[0], WalkMask.value) ||
			Physics.Linecast(raySrc[1], rayDst[1], WalkMask.value)){
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Finds the first waypoint the character cannot reach in a straight line and drops every
	/// waypoint before the one just ahead of it, which is still visible. Example: path [A,B,C] with
	/// C blocked becomes [B,C]. If no node is blocked, WalkPath becomes empty and the character
	/// heads straight for GoalPosition; if the very first node is blocked, the path is left
	/// unchanged.
	/// </summary>
	private void TryShortcuts() {
		
		if (!AllowShortcuts || WalkPath.Count == 0)
			return;
		
		ArrayList newPath = new ArrayList(WalkPath.Count);
		
		int ind = 0;
		Transform src = transform;
		
		while (ind < WalkPath.Count) {
			Node node = WalkPath[ind] as Node;
			// Entries that are not a Node are stepped over for the visibility test.
			if (node == null || src == null) {
				ind ++;
				continue;
			}
			
			if (Collide(src, node.transform.position)) {
				if (ind == 0) {
					return;
				}
				// Raised whenever the first blocked node is not at index 0, including index 1,
				// where the new path equals the old one.
				OnWaypointSkipped();
				newPath.Add(WalkPath[ind-1]);
				for(;ind<WalkPath.Count;ind++) {
					newPath.Add(WalkPath[ind]);
				}
				break;
			}
			ind ++;
		}
		
		WalkPath = newPath;
	}
	
	/// <summary>
	/// dir is a world point, not a direction; y is zeroed after normalizing, so a target above or
	/// below gives a horizontal vector shorter than one.
	/// </summary>
	public void ChangeDirection(Vector3 dir){
		Vector3 locdir = Vector3.Normalize(dir - transform.position);
		locdir.y = 0.0f;
		if(locdir != MoveDirection)
			AdjustMoveDirection(locdir);
	}
	
	/// <summary>
	/// The walking flag is read before the state becomes Idle so WalkCanceled fires only for a walk
	/// in progress. With the state already Idle, the Stop move type makes StopMoving do nothing, so
	/// no DestinationReached or look-at turn follows a cancel.
	/// </summary>
	public void CancelPathWalk() {
		ClearLookAt ();
		bool wasWalking = IsWalking;
		CurrentState = CharacterState.Idle;
		MoveType = MovingType.Stop;
		WalkPath.Clear();
		MoveDirection = transform.TransformDirection(Vector3.forward);
		SetGoalPosition(transform.position);
		if (wasWalking) {
			OnWalkCanceled();
		}
	}
	
	/// <summary>
	/// Where the character is heading right now: the first waypoint or, with no path, GoalPosition.
	/// </summary>
	public Vector3 GetCurrentTargetPosition {
		get {
			if (WalkPath != null && WalkPath.Count > 0) {
				return (WalkPath[0] as Node).transform.position;
			} else {
				return GoalPosition;
			}
		}
	}
	
	/// <summary>
	/// Also resets MoveDirection to the current facing.
	/// </summary>
	public void SetGoalPosition(Vector3 goal) {
		GoalPosition = goal;
		MoveDirection = transform.TransformDirection(Vector3.forward);
	}
	
	/// <summary>
	/// Called by StateMoving when a step ended on the current target. A reached first waypoint is
	/// reported, removed, the rest is shortcut and steering moves to the next node or the goal; the
	/// move type is then reapplied to keep walking. With no path left, being within
	/// NodeRecognizeDistance of the goal sets Stop, which ends the walk through StopMoving.
	/// </summary>
	public void NextWaypoint() {
		Vector3 myPos = transform.position;
		Vector3 targetPos = GoalPosition;
		float diff = (myPos - targetPos).magnitude;
		if (WalkPath.Count > 0) {
			Node node = (Node)WalkPath[0];
			Vector3 nodeVec = node.transform.position;
			if (Vector3.Distance(myPos, nodeVec) <= NodeRecognizeDistance) {
				OnWaypointReached(WalkPath[0] as Node);
				WalkPath.RemoveAt(0);
				TryShortcuts();
				if (WalkPath.Count > 0)
					ChangeDirection((WalkPath[0] as Node).transform.position);
				else {
					ChangeDirection(targetPos);
				}
			}
			
			// Resumes the move chosen when the walk started.
			MoveType = (MovingType)AnimationIndex;
			
		} else if (diff <= NodeRecognizeDistance) {
			if (MoveType != MovingType.Stop) {
				MoveType = MovingType.Stop;
			}
		} else {
			MoveType = (MovingType)AnimationIndex;
		}
	}

	public float DistanceTo(Vector3 goalPos) {
		float dist = Vector3.Distance(transform.position, goalPos);
		return dist;
	}
	
	/// <summary>
	/// LookAt of Vector3.zero means no turn after arriving. If Collide finds the straight line to
	/// goal blocked, a waypoint path is requested from walker and shortcut; otherwise goDirect is
	/// set and the character steers straight at the goal. A walk already in progress gets
	/// WalkCanceled but is not reset here; the MoveType setter at the end moves an Idle character
	/// to Moving.
	/// </summary>
	public void FindPath(NodeWalker walker, Vector3 goal, Vector3 LookAt, int animIndex) {
		AnimationIndex = animIndex;
		
		AllowShortcuts = true;
		
		if (CurrentState != CharacterState.Idle) {
			OnWalkCanceled();
		}
		
		if (LookAt != Vector3.zero) {
			SetLookAtAfterMove(LookAt);
		}
		
		GoalPosition = goal;
		StartupRotation = true;
		
		if (Collide(transform, GoalPosition)) {
			goDirect = false;
			WalkPath = walker.PathfindWithPosition(transform.position, GoalPosition);
			TryShortcuts();
			OnWalkStarted();
			if (WalkPath.Count > 0) {
				ChangeDirection((WalkPath[0] as Node).transform.position);
			}
		} else {
			OnWalkStarted();
			goDirect = true;
			ChangeDirection(GoalPosition);
		}
		
		MoveType = (MovingType)AnimationIndex;
	}
	
	/// <summary>
	/// This form never allows shortcuts.
	/// </summary>
	public void SetPath(ArrayList waypoints, int animIndex) {
		SetPath(waypoints, animIndex, false);
	}
	
	/// <summary>
	/// Copies waypoints so removing reached nodes leaves the caller's list intact, and takes the
	/// last node as the goal. A null or empty list starts and immediately ends the walk with
	/// DestinationReached. Any pending look-at turn is dropped.
	/// </summary>
	public void SetPath(ArrayList waypoints, int animIndex, bool allowShortcuts) {
		OnWalkStarted();
		if (waypoints == null || waypoints.Count == 0) {
			if (Debugger.PathSearcherDebugger) {
				Debug.Log("DESTINATION REACHED");
			}
			OnDestinationReached();
			return;
		}
		WalkPath = waypoints.Clone() as ArrayList;
		AllowShortcuts = allowShortcuts;
		
		goDirect = false;
		GoalPosition = (waypoints[waypoints.Count - 1] as Node).transform.position;
		
		shouldLookAtAfterMove = false;
		
		StartupRotation = true;
		AnimationIndex = animIndex;
		MoveType = (MovingType)AnimationIndex;
		TryShortcuts();
	}
	
	/// <summary>
	/// When set, HeadControllerUpdate bends spine and head toward targetHeadLook while it is within
	/// LookAtRange of position plus LookAtCenter.
	/// </summary>
	public bool UseHeadController;
	public Vector3 LookAtCenter;
	public float LookAtRange = 10.0f;
	
	/// <summary>
	/// headCtrlEnabled means a look target is active; headCtrlAttention means the look clips are
	/// currently blended in.
	/// </summary>
	protected bool headCtrlEnabled = false;
	protected bool headCtrlAttention = false;
	protected Transform targetHeadLook;
	
	protected AnimationState spineClip;
	protected AnimationState headClip;
	
	public Transform TargetHeadLook {
		get {
			return targetHeadLook;
		}
	}
	
	public AnimationState SpineClip {
		get {
			return spineClip;
		}
	}
	
	public AnimationState HeadClip {
		get {
			return headClip;
		}
	}
	
	void OnDrawGizmosSelected() {
		if (UseHeadController) {
			Gizmos.color = Color.cyan;
			Gizmos.DrawWireSphere(transform.position + LookAtCenter, LookAtRange);
		}
	}
	
	/// <summary>
	/// Magenta marks the goal, green the current target and path nodes, red the first waypoint and
	/// a 10-unit line along MoveDirection; magenta lines join the path in order starting from the
	/// character.
	/// </summary>
	void OnDrawGizmos() {
		Gizmos.color = Color.magenta;
		Gizmos.DrawSphere(GoalPosition, 0.2f);
		
		Gizmos.color = Color.green;
		Gizmos.DrawSphere(GetCurrentTargetPosition, 0.2f);
		
		Gizmos.color = Color.red;
		if (WalkPath != null && WalkPath.Count > 0) {
			Gizmos.DrawSphere((WalkPath[0] as Node).transform.position, 0.2f);
		}
		
		Gizmos.color = Color.red;
		Gizmos.DrawLine(transform.position, transform.position + MoveDirection*10);
		
		
		if (WalkPath == null) {
			return;
		}
		
		
		for(int i = 0; i<WalkPath.Count; i++) {
			Node node = WalkPath[i] as Node;
			Gizmos.color = Color.green;
			Gizmos.DrawSphere(node.transform.position, 0.1f);
			
			Gizmos.color = Color.magenta;
			if (i == 0) {
				Gizmos.DrawLine(transform.position, node.transform.position);
			} else {
				Gizmos.DrawLine((WalkPath[i-1] as Node).transform.position, node.transform.position);
			}
		}
	}

	/// <summary>
	/// Checks a point as if it had been hit on flat ground with an upward normal.
	/// </summary>
	public bool CanMoveActor(Vector3 position) {
		RaycastHit hit = new RaycastHit();
		hit.point = position;
		hit.normal = new Vector3(0, 1, 0);
		WalkDescription desc = new WalkDescription();
		return CanMoveActor(hit, ref desc);
	}
	
	/// <summary>
	/// Three tests in order: nothing in WalkMask overlaps a sphere of the scaled controller radius
	/// at head height above the point, the surface is flat enough, and the point is not within
	/// MinimumDistance. Head height uses the first child's x scale, so a child transform is
	/// required. On every refusal Type stays Failed; only success fills Position and sets Type to
	/// Normal.
	/// </summary>
	private bool CanMoveActor(RaycastHit hit, ref WalkDescription walkDescription) {
		walkDescription.Type = WalkType.Failed;
		Vector3 headPos = hit.point + hit.normal * (characterController.center.y + characterController.height*0.5f)*
			characterController.transform.GetChild(0).localScale.x;
		float charRadius = characterController.radius*characterController.transform.localScale.x;
		Collider[] objects = Physics.OverlapSphere(headPos, charRadius, WalkMask.value);
		if (objects != null && objects.Length > 0) {
			walkDescription.Type = WalkType.Failed;
			return false;
		}
		
		if (hit.normal.y < MinimumNormalValue) {
			walkDescription.Type = WalkType.Failed;
			return false;
		}
		
		if (Vector3.Distance(hit.point, transform.position) < MinimumDistance) {
			return false;
		}
		
		walkDescription.Type = WalkType.Normal;
		walkDescription.Position = hit.point;
		walkDescription.Rotation = Vector3.zero;
		return true;
	}
	
	/// <summary>
	/// Besides answering, stores the checked touch in lastWalkDescription for a following
	/// TryWalkPosition(NodeWalker).
	/// </summary>
	public bool CanMoveOverHere(NodeWalker walker, ObserverTouch touch) {
		
		if (!IsControllable)
			return false;
		
		if (CanMoveActor(touch.Hit, ref lastWalkDescription)) {
			return true;
		}

		return false;
	}
	
	/// <summary>
	/// Starts a walk to the point last accepted by CanMoveOverHere, first moving
	/// FindClosestOnScreen descriptions onto the nearest screen node. testRays is set one short of
	/// RayTestFrequency so Update's next increment wraps to 0; with 5 it becomes 4, then (4+1)%5 =
	/// 0, running the direct-line test on the first Moving frame. Always walks with animation 0.
	/// </summary>
	public bool TryWalkPosition(NodeWalker source) {
		if (lastWalkDescription.Type == WalkType.Failed) {
			return false;
		}
		
		// go to the closest screen node
		if (lastWalkDescription.Type == WalkType.FindClosestOnScreen) {
			lastWalkDescription.Position = source.FindClosestScreenNode(lastWalkDescription.Position).transform.position;
		
			lastWalkDescription.Rotation = Vector3.zero;
			lastWalkDescription.Type = WalkType.Normal;
		}
		
		ClearLookAt();
		if (RayTestFrequency > 0) {
			testRays = RayTestFrequency - 1;
		}
		WalkPath.Clear();
		FindPath(source, lastWalkDescription.Position, lastWalkDescription.Rotation, 0);
		
		return true;
	}
	
	/// <summary>
	/// Same as the other overload but with an explicit target, look-at point and animation; always
	/// returns true.
	/// </summary>
	public bool TryWalkPosition(NodeWalker nodeWalker, Vector3 position, Vector3 lookAt, int anim) {
		
		ClearLookAt();
		if (RayTestFrequency > 0) {
			testRays = RayTestFrequency - 1;
		}
		WalkPath.Clear();
		FindPath(nodeWalker, position, lookAt, anim);

		return true;
	}
	
	public void SetRotateNow(Vector3 lookAt) {
		RotateToNow (lookAt);
	}

	/// <summary>
	/// Sums each move's vector for dir, then scales the sum by 1 + |z of its direction ×
	/// ZSpeedScale|. Example: a sum of (0,0,4) with ZSpeedScale 1 becomes (0,0,8), while (4,0,0) is
	/// unchanged. A zero sum stays zero because Vector3.Normalize returns zero for it.
	/// </summary>
	public Vector3 GetMoveVector(Vector3 dir) {
		Vector3 val = Vector3.zero;
		for(int i = 0; i<Moves.Length; i++) {
			val += Moves[i].GetVector(dir);
		}
		val += val*Mathf.Abs(Vector3.Normalize(val).z * ZSpeedScale);
		return val;
	}
	
	public float ZSpeedScale = 1.0f;
	
	
	private int currentAnimation = -1;
	/// <summary>
	/// anim is an index into Moves, or -1 for no move animation; values are clamped, so 5 with two
	/// moves plays index 1. Leaving a move fades it out over MoveAnimationBlendOut, entering one
	/// fades it in over MoveAnimationBlendIn, and switching does both; asking for the current clip
	/// again does nothing.
	/// </summary>
	public void SetAnimation(int anim) {
		if (!HasMoves) {
			return;
		}
		anim = Mathf.Clamp(anim, -1, Moves.Length-1);
		
		if (anim == -1) {
			if (currentAnimation != -1) {
				NPCAnimation.Blend(Moves[currentAnimation].AnimationName, 0, MoveAnimationBlendOut);
				NPCAnimation.SyncLayer(-1);
			}
			currentAnimation = -1;
		} else if (currentAnimation == -1) {
			NPCAnimation.Blend(Moves[anim].AnimationName, 1, MoveAnimationBlendIn);
			currentAnimation = anim;
			NPCAnimation.SyncLayer(-1);
		} else if (anim != currentAnimation) {
			NPCAnimation.Blend(Moves[currentAnimation].AnimationName, 0, MoveAnimationBlendOut);
			NPCAnimation.Blend(Moves[anim].AnimationName, 1, MoveAnimationBlendIn);
			currentAnimation = anim;
			NPCAnimation.SyncLayer(-1);
		}
	}

	public float Gravity = 20.0f;
	public float RotationSmoothing = 7.0f;
	public float RotationAxisSmoothing = 2.0f;
	
	
	private MovingType moveType = MovingType.Stop;
	[System.NonSerialized]
	public Vector3 MoveDirection = Vector3.forward;
	/// <summary>
	/// Seed axis that Collide orthonormalizes against the main ray to get the sideways offset.
	/// </summary>
	private Vector3 ortoAxis = new Vector3(1, 0, 1);
	private CharacterState currentState;
	
	/// <summary>
	/// Downward speed built up by ApplyGravity while not grounded; StateMoving applies it scaled by
	/// deltaTime.
	/// </summary>
	private float VerticalSpeed = 0;
	
	public bool IsControllable = true;
	
	public bool StartupRotation = true;
	
	public bool UseGravity = true;
	
	/// <summary>
	/// Setting goes through SetMoveSpeed, so assigning Stop can end a walk and fire
	/// DestinationReached.
	/// </summary>
	public MovingType MoveType {
		get {
			return moveType;
		}
		set {
			SetMoveSpeed(value);
		}
	}
	
	/// <summary>
	/// A non-Stop speed promotes Idle to Moving but leaves a rotation state as it is, and plays the
	/// matching Moves entry.
	/// </summary>
	public void SetMoveSpeed(MovingType speed) {
		moveType = speed;
		if (speed != MovingType.Stop) {
			if (CurrentState == CharacterState.Idle) {
				CurrentState = CharacterState.Moving;
			}
			SetAnimation((int)speed);
		} else {
			StopMoving();
		}
	}
	
	bool shouldLookAtAfterMove = false;
	Vector3 lookAtAfterMove = Vector3.zero;
	
	public bool ShouldLookAfterMove {
		get {
			return shouldLookAtAfterMove;
		}
	}
	
	public bool IsWalking {
		get {
			return currentState != CharacterState.Idle && currentState != CharacterState.Unknown;
		}
	}
	
	/// <summary>
	/// Acts only while Moving. A pending look-at point is consumed and the character enters
	/// LookAtAfterMove, turning to face it before DestinationReached fires; if the point lies
	/// straight above, below or on the character, the horizontal direction is zero and the walk
	/// ends at once.
	/// </summary>
	public void StopMoving() {
		if (Debugger.PathSearcherDebugger) {
			Debug.Log("StopMoving");
		}
		if (CurrentState == CharacterState.Moving) {
			if (shouldLookAtAfterMove) {
				shouldLookAtAfterMove = false;
				MoveDirection = (lookAtAfterMove - transform.position).normalized;
				if (Debugger.PathSearcherDebugger) {
					Debug.Log("After move direction "+MoveDirection + " current: "+transform.TransformDirection(Vector3.forward));
				}
				Vector3 cmpMoveDir = MoveDirection;
				cmpMoveDir.y = 0.0f;
				if (cmpMoveDir == Vector3.zero) {
					if (Debugger.PathSearcherDebugger) {
						Debug.Log("ZERO StopMoving");
					}
					
					CurrentState = CharacterState.Idle;
					OnDestinationReached();
				} else {
					MoveXZRotation = Quaternion.LookRotation(cmpMoveDir);
					
					CurrentState = CharacterState.LookAtAfterMove;
				}
			} else {
				CurrentState = CharacterState.Idle;
				OnDestinationReached();
			}
		}
	}
	
	/// <summary>
	/// Grounded status comes from the flags of the last characterController.Move, so it lags by one
	/// frame; while airborne, speed falls by Gravity per second, e.g. 20 × 0.02 s = 0.4 per frame.
	/// </summary>
	public void ApplyGravity () {
		if (IsControllable) {
			if (IsGrounded ()) {
				VerticalSpeed = 0;
			} else {
				VerticalSpeed -= Gravity * Time.deltaTime;
			}
		}
	}
	
	/// <summary>
	/// Turns in two stages each frame: toward MoveXZRotation, then toward the horizontal move
	/// vector. The absolute quaternion dot treats q and −q as the same orientation; once it is
	/// within 0.001 of 1 the rotation snaps and moving begins. A zero horizontal move vector ends
	/// the walk.
	/// </summary>
	void StateStartupRotation() {
		Vector3 speed = GetMoveVector(MoveDirection) + new Vector3(0, VerticalSpeed, 0);
		
		transform.rotation = Quaternion.Slerp(transform.rotation, MoveXZRotation, Time.deltaTime * RotationSmoothing);
		Vector3 cmpMoveDir = speed;
		cmpMoveDir.y = 0.0f;
		if (cmpMoveDir == Vector3.zero) {
			if (Debugger.PathSearcherDebugger) {
				Debug.LogWarning("ZERO StateStartupRotation");
			}
			CurrentState = CharacterState.Idle;
			OnDestinationReached();
		} else {
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(cmpMoveDir), Time.deltaTime * RotationAxisSmoothing);
			
			float angle = Mathf.Abs(Quaternion.Dot(MoveXZRotation, transform.rotation));
			
			if (Mathf.Abs(angle - 1.0f) < 0.001f) {
				transform.rotation = MoveXZRotation;
				CurrentState = CharacterState.Moving;
			}
		}
	}
	
	Quaternion MoveXZRotation;
	
	/// <summary>
	/// Same turning as StateStartupRotation, but completing the turn ends the walk in Idle with
	/// DestinationReached.
	/// </summary>
	void StateLookAfterMove() {
		Vector3 cmpMoveDir = MoveDirection;
		transform.rotation = Quaternion.Slerp(transform.rotation, MoveXZRotation, Time.deltaTime * RotationSmoothing);
		cmpMoveDir.y = 0;
		if (cmpMoveDir == Vector3.zero) {
			if (Debugger.PathSearcherDebugger) {
				Debug.LogWarning("ZERO StateLookAfterMove");
			}
			CurrentState = CharacterState.Idle;
			OnDestinationReached();
		} else {
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(
				cmpMoveDir), Time.deltaTime * RotationAxisSmoothing);
			
			float angle = Mathf.Abs(Quaternion.Dot(MoveXZRotation, transform.rotation));
			if (Mathf.Abs(angle - 1.0f) < 0.001f) {
				if (Debugger.PathSearcherDebugger) {
					Debug.Log("Destination reached");
				}
				transform.rotation = MoveXZRotation;
				CurrentState = CharacterState.Idle;
				OnDestinationReached();
			}
		}
	}
	
	/// <summary>
	/// Advances one step along MoveDirection plus gravity. If the current target, flattened to the
	/// own height, is closer than this step, the step is cut to land on it and NextWaypoint runs;
	/// e.g. a 0.3 step with the target 0.2 away moves exactly 0.2. Otherwise the character turns
	/// toward the goal rotation and the step direction.
	/// </summary>
	void StateMoving() {
		bool finishWaypoint = false;
		
		Vector3 speed = GetMoveVector(MoveDirection) + new Vector3(0, VerticalSpeed * Time.deltaTime, 0);
		// Flattened after use so later frames steer only in the horizontal plane.
		MoveDirection.y = 0;
		
		Vector3 newPos = transform.position + speed;
		Vector3 checkPos = GetCurrentTargetPosition;
		checkPos.y = transform.position.y;
		
		float currentDist = Vector3.Distance(transform.position, newPos);
		float targetDist = Vector3.Distance(transform.position, checkPos);
		
		if (targetDist < currentDist) {
			speed = checkPos - transform.position;
			currentDist = 0;
			finishWaypoint = true;
		} else {
			transform.rotation = Quaternion.Slerp(transform.rotation, MoveXZRotation, Time.deltaTime * RotationSmoothing);
			Vector3 cmpMoveDir = speed;
			cmpMoveDir.y = 0.0f;
			if (cmpMoveDir == Vector3.zero) {
				finishWaypoint = true;
			} else {
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(cmpMoveDir), Time.deltaTime * RotationAxisSmoothing);
			}
		}
	
		collisionFlags = characterController.Move(speed);
		if (finishWaypoint) {
			// finish waypoint
			MoveDirection = transform.TransformDirection(Vector3.forward);
			NextWaypoint();
		}
	}
	
	/// <summary>
	/// Uses the same 0.001 quaternion-dot tolerance as the rotation states; a point straight above,
	/// below or on the character is compared against the own forward and so counts as rotated.
	/// </summary>
	public bool IsRotatedTo(Vector3 vec) {
		Vector3 moveDir = (vec-transform.position).normalized;
		moveDir.y = 0;
		if (moveDir == Vector3.zero) {
			moveDir = transform.TransformDirection(Vector3.forward);
		}
		
		float angle = Mathf.Abs(Quaternion.Dot(Quaternion.LookRotation(moveDir), transform.rotation));
		
		return Mathf.Abs(angle - 1.0f) < 0.001f;
	}
	
	public bool HasHeadController {
		get {
			return headClip != null && spineClip != null && UseHeadController;
		}
	}
	
	/// <summary>
	/// The look clips are looked up once, each falling back to its AL_ variant. Without both clips,
	/// or with UseHeadController off, nothing changes. Attention is cleared so the next in-range
	/// HeadControllerUpdate blends the clips in afresh.
	/// </summary>
	public void EnableHeadController(Transform target) {
		if (headClip == null && NPCAnimation != null) {
			spineClip = NPCAnimation[IKAnimations.LookAtSpine];
			if (spineClip == null) {
				spineClip = NPCAnimation[IKAnimations.AL_LookAtSpine];
			}
			headClip = NPCAnimation[IKAnimations.LookAtHead];
			if (headClip == null) {
				headClip = NPCAnimation[IKAnimations.AL_LookAtHead];
			}
		}
		
		if (!HasHeadController) {
			if (Debugger.PathSearcherDebugger) {
				Debug.Log(gameObject.name + " does not have head controller");
			}
			return;
		}
		
		if (Debugger.PathSearcherDebugger) {
			Debug.Log("Enabling head controller for "+gameObject.name);
		}
		
		headCtrlAttention = false;
		targetHeadLook = target;
		headCtrlEnabled = true;
	}
	
	public void ResumeHeadController() {
		if (targetHeadLook != null) {
			headCtrlEnabled = true;
		}
	}
	
	public void DisableHeadController() {
		headCtrlEnabled = false;
	}
	
	/// <summary>
	/// Uses the spine and head clips as poses scrubbed by normalizedTime; speed 0.01 keeps them
	/// nearly still. The pose value is 0.5 for a target straight ahead and moves by (1 − cos angle)
	/// × HeadCorrection toward 0 for targets with positive cross.y and toward 1 for the other side.
	/// Example: 30 degrees with correction 1.5 gives 0.5 − 0.134 × 1.5 ≈ 0.3; 90 degrees clamps to
	/// 0.
	/// </summary>
	private void HeadControllerUpdate() {
		
		if (!headCtrlEnabled) {
			if (headCtrlAttention) {
				headCtrlAttention = false;
				NPCAnimation.Blend(spineClip.name, 0);
				NPCAnimation.Blend(headClip.name, 0);
			}
			return;
		}
		
		Vector3 dirLook = transform.TransformDirection(Vector3.forward);
		Vector3 dirToTarget = (targetHeadLook.position - transform.position).normalized;
		
		float forwardAngle = Vector3.Dot (dirLook, dirToTarget);
		
		Vector3 cross = Vector3.Cross(dirLook, dirToTarget);
		
		// LookAtCenter is added in world space, not rotated with the character.
		if (Vector3.Distance(transform.position + LookAtCenter, targetHeadLook.position) < LookAtRange) {
			if (!headCtrlAttention) {
				headCtrlAttention = true;
				NPCAnimation.Blend(spineClip.name, 1);
				NPCAnimation.Blend(headClip.name, 1);
				spineClip.enabled = true;
				headClip.enabled = true;
				spineClip.speed = 0.01f;
				headClip.speed = 0.01f;
			}
			
			float newValue = Mathf.Clamp (0.5f - Mathf.Sign(cross.y) * (1-forwardAngle) * HeadCorrection, 0, 1);
			
			spineClip.normalizedTime = Mathf.Lerp(spineClip.normalizedTime, newValue, Time.deltaTime * HeadSpeed);
			headClip.normalizedTime = Mathf.Lerp(headClip.normalizedTime, newValue, Time.deltaTime * HeadSpeed);
			
		} else if (headCtrlAttention) {
			headCtrlAttention = false;
			NPCAnimation.Blend(spineClip.name, 0);
			NPCAnimation.Blend(headClip.name, 0);
		}
	}

	public float HeadCorrection = 1.5f;
	public float HeadSpeed = 2.0f;

	/// <summary>
	/// Gravity comes first, then the state step, then the direct-line check and re-steering only if
	/// still Moving, and the head pose last.
	/// </summary>
	public void Update() {
		if (UseGravity)
			ApplyGravity();
		
		switch(CurrentState) {
		
			case CharacterState.Idle:
			break;
			
			case CharacterState.StartupRotation:
				StateStartupRotation ();
			break;
			
			case CharacterState.Moving:
				StateMoving ();
			break;
			
			case CharacterState.LookAtAfterMove:
				StateLookAfterMove ();
			break;
		}
		
		if (CurrentState == CharacterState.Moving) {
			
			// While following waypoints, every RayTestFrequency-th Moving frame (e.g. every 5th)
			// checks whether the goal is now in straight view; if so the path is dropped and the
			// character walks direct.
			if (AllowShortcuts && !goDirect && ContinousRayTesting) {
				if (RayTestFrequency > 0)
					testRays = (testRays+1) % RayTestFrequency;
				if (testRays == 0 && !Collide(transform, GoalPosition)) {
					goDirect = true;
					ChangeDirection(GoalPosition);
					MoveType = (MovingType)AnimationIndex;
					WalkPath.Clear();
				}
			}
		}
		
		// Re-aims at the current target every Moving frame.
		if (CurrentState == CharacterState.Moving) {
			ChangeDirection(GetCurrentTargetPosition);
		}
		
		HeadControllerUpdate();
	}
	
	public bool StopOnWallHit = true;
	
	/// <summary>
	/// Unity calls this during characterController.Move. A Wall hit empties the path and makes the
	/// current position the goal, so the next StateMoving step lands on it and NextWaypoint stops
	/// the walk through StopMoving.
	/// </summary>
	public void OnControllerColliderHit(ControllerColliderHit hit) {
		if (StopOnWallHit && hit.gameObject.layer == WallLayer) {
			WalkPath.Clear();
			SetGoalPosition(transform.position);
		}
	}
	
	public bool IsGrounded(){
		return (collisionFlags & CollisionFlags.CollidedBelow) != 0;
	}
	
	public CharacterState CurrentState {
		get {
			return currentState;
		}
		set {
			SetCharacterState(value);
		}
	}
	
	/// <summary>
	/// MoveDirection keeps the given vector, even zero, but the target rotation falls back to the
	/// current forward since LookRotation needs a non-zero vector.
	/// </summary>
	public void AdjustMoveDirection(Vector3 newDirection) {
		MoveDirection = newDirection;
		if (newDirection == Vector3.zero) {
			newDirection = transform.TransformDirection(Vector3.forward);
		}
		MoveXZRotation = Quaternion.LookRotation(newDirection);
	}

	CollisionFlags collisionFlags = CollisionFlags.None;
	
	/// <summary>
	/// lookAt is normalized directly, so it acts as a direction here; it is also stored through
	/// SetLookAtAfterMove, where StopMoving reads it as a point. Setting Walk promotes Idle to
	/// Moving.
	/// </summary>
	public void RotateTo(Vector3 lookAt) {
		SetLookAtAfterMove(lookAt);
		Vector3 locdir = lookAt.normalized;
		locdir.y = 0.0f;
		
		MoveType = MovingType.Walk;
		AdjustMoveDirection(locdir);
	}
	
	/// <summary>
	/// Turns instantly to face a world point without changing state.
	/// </summary>
	public void RotateToNow(Vector3 lookAt) {
		Vector3 locdir = (lookAt - transform.position).normalized;
		AdjustMoveDirection(locdir);
		transform.rotation = MoveXZRotation;
	}
	
	
	public void SetLookAtAfterMove(Vector3 lookAt) {
		shouldLookAtAfterMove = true;
		lookAtAfterMove = lookAt;
	}
	
	public void ClearLookAt() {
		shouldLookAtAfterMove = false;
		lookAtAfterMove = Vector3.zero;
	}
	
	/// <summary>
	/// Entering Idle resets MoveDirection to the facing and fades out the move animation; other
	/// states are only stored.
	/// </summary>
	private void SetCharacterState(CharacterState state) {
		currentState = state;
		
		switch(currentState) {
			case CharacterState.Idle:
				MoveDirection = transform.TransformDirection(Vector3.forward);
				SetAnimation(-1);
			break;
		}
		
	}
}
