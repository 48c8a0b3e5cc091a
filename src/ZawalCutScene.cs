using UnityEngine;

/// <summary>
/// Cutscene that tips a wall over around its X axis while shifting its mesh vertices.
/// </summary>
public class ZawalCutScene : Cutscene
{
	/// <summary>
	/// The transform being animated.
	/// </summary>
	protected Transform Source;				// what we modify
	/// <summary>
	/// Called as (elapsed, start, delta, duration) and returns the eased value.
	/// </summary>
	protected EaseFloat easeFloatDelegate;	// function to call to get value
	protected float valueStart;
	protected float valueEnd;
	protected float duration;				// total elapsed for thing
	protected float elapsed;				// accumulates our elapsed time
	protected float delta1;					// used internally as target delta from start
	protected float delta2;					// used internally as target delta from start	
	protected Quaternion qStart;
	protected Quaternion qEnd;
	protected Mesh meshSciany;

	/// <summary>
	/// Ctor.
	/// </summary>
	/// <param name="id">id number (i.e. from an enum)</param>
	/// <param name="src">what we're animating</param>
	/// <param name="end">what it goes to</param>
	/// <param name="duration">how long</param>
	/// <param name="easeFunction">how it goes</param>
	/// <param name="flags">Bit field cutscene properties.</param>
	public ZawalCutScene(int id, Transform src, float end, float duration, Ease easeFunction, CutsceneFlags flags)
		: base(id, flags)
	{
		// Just copy these things
		Source = src;
		this.duration = duration;
		valueEnd = end;
		meshSciany = src.GetComponent<MeshFilter>().mesh;

		// Get the function for what we want to animate
		easeFloatDelegate = Animate.FloatDelegates[(int)easeFunction];
	}

	/// <summary>
	/// Run once to initialize before the first update.
	/// </summary>
	public override void Start()
	{
		elapsed = 0.0f;
		// Calculate the difference in the starting rotation and the target
		qStart = Source.rotation;
		qEnd = qStart;
		Vector3 euler = qEnd.eulerAngles;
		// Apply the rotation we want
		euler.x = valueEnd;
		qEnd = Quaternion.Euler(euler);
		
		// Get the portions of the rotation quat we will vary/shift as we go
		delta1 = qEnd.x - qStart.x;
		delta2 = qEnd.w - qStart.w;

		// A fast-forwarded cutscene is never marked playing; FastForward makes the next Update
		// snap to qEnd.
		IsPlaying = !IsFastForward;

		// When fast-forwarding, jump straight to the end.
		if(IsFastForward)
			FastForward();
	}

	private void UpdateVerts(float elapsed) {
		Vector3[] newVertices = new Vector3 [meshSciany.vertices.Length];
		for (int verts = 0; verts < meshSciany.vertices.Length; verts ++) {
			float x = meshSciany.vertices[verts].x;
			float y = meshSciany.vertices[verts].y;
			float z = meshSciany.vertices[verts].z;
			
			newVertices[verts].x = x;
			newVertices[verts].y = y;
			newVertices[verts].z = z;
		}

		// Each frame vertex 0 moves 0.01 left and vertex 3 moves 0.01 right, accumulating over the
		// cutscene; the mesh needs at least four vertices.
		newVertices [0].x -= 0.01f;
		newVertices [3].x += 0.01f;
		meshSciany.vertices = newVertices;
		meshSciany.RecalculateNormals ();
	}

	/// <summary>
	/// Puts it in its place.
	/// </summary>
	public override void FastForward()
	{
		// Set it ahead of time so it'll calc end-values, then gets put in place.
		elapsed = duration + 1.0f;
	}

	/// <summary>
	/// Runs while cutscene is playing.
	/// </summary>
	public override bool Update()
	{
		elapsed += Time.deltaTime;
		if(elapsed > duration)
		{
			// Snaps to the exact target so rounding from easing never leaves the wall short of its
			// final angle.
			Source.rotation = qEnd;
			IsPlaying = false;
			return IsPlaying;
		}

		UpdateVerts (elapsed);

		Quaternion q = Source.rotation;
		q.x = easeFloatDelegate(elapsed, qStart.x, delta1, duration);
		q.w = easeFloatDelegate(elapsed, qStart.w, delta2, duration);
		Source.rotation = q;
		return IsPlaying;
	}
}
