/*
 * Scales ScalingTarget by its world z, so that it shrinks or grows linearly between two depths,
 * and snaps its world y to that of Cien. Refresh fills zero settings with defaults, sets this
 * object's uniform scale and computes the slope, and Update applies that slope every frame.
 */
using UnityEngine;

[AddComponentMenu("Navigation/PerspectiveCorrection")]
public class PerspectiveCorrection : MonoBehaviour
{
	public PerspectiveInformation Perspective;

	public Transform ScalingTarget;
	public Transform ScalingTargetRenderer;
	public Transform Cien;

	private float scaleMultiplayer;

	private float scale;

	void Start()
	{
		Refresh();
	}

	public void Refresh()
	{
		if(Perspective.PerspectiveSize.Equals(Vector2.zero))
			Perspective.PerspectiveSize = new Vector2(10, 10);

		if(Perspective.ScalingTargetSize.Equals(Vector2.zero))
			Perspective.ScalingTargetSize = new Vector2(ScalingTarget.parent.localScale.x, ScalingTarget.parent.localScale.x);

		transform.localScale = new Vector3(Perspective.ScalingTargetSize.x, Perspective.ScalingTargetSize.x, Perspective.ScalingTargetSize.x);
		// Example with ScalingTargetSize (2,1) and PerspectiveSize (0,10): the slope is
		// (2-1)/(2*10) = 0.05, so Update gives scale 1 at z=0 and 1-0.05*10 = 0.5 at z=10, which
		// is y/x of the size.
		scaleMultiplayer = (Perspective.ScalingTargetSize.x - Perspective.ScalingTargetSize.y) / (Perspective.ScalingTargetSize.x * (Perspective.PerspectiveSize.y - Perspective.PerspectiveSize.x));

		// Unity does not call Update on a disabled component, so it is run once here to apply the
		// refreshed scale.
		if (enabled == false)
			Update();
	}

	void Update()
	{
		scale = 1 - scaleMultiplayer * (ScalingTarget.position.z - Perspective.PerspectiveSize.x);
		ScalingTarget.localScale = new Vector3(scale, scale, scale);

		var shPos = ScalingTarget.position;
		shPos.y = Cien.position.y;
		ScalingTarget.position = shPos;

	}

}

[System.Serializable]
public class PerspectiveInformation
{
	public Vector2 PerspectiveSize;
	public Vector2 ScalingTargetSize;

	public void CopyProperties(PerspectiveInformation source)
	{
		PerspectiveSize = source.PerspectiveSize;
		ScalingTargetSize = source.ScalingTargetSize;
	}
}
