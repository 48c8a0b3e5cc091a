using UnityEngine;

/// <summary>
/// The statue's eight arms at the lake bottom. A touch turns an arm to its next frame, and the
/// frame is kept in AdventureManager so the arms stand the same on the next visit.
/// </summary>
public class DJPomnikScript : MonoBehaviour
{
	public ObserverCollider[] Arms;

	private void Start()
	{
		for (int arm = 0; arm < Arms.Length; arm++)
		{
			(Arms[arm].GetComponent(typeof(Animation2D)) as Animation2D).SetFrame(AdventureManager.Instance.GetArmState(arm));
			Arms[arm].TouchUp += Arm_TouchUp;
		}
	}

	private void Arm_TouchUp(ObserverTouch touch)
	{
		int arm = System.Array.IndexOf(Arms, touch.TouchCollider);
		Animation2D animation = Arms[arm].GetComponent(typeof(Animation2D)) as Animation2D;
		animation.SetFrame((animation.CurrentFrame + 1) % animation.FrameCount);
		AdventureManager.Instance.SaveArmState(arm, animation.CurrentFrame);
	}

	public void DetachArmsObserverCollider()
	{
		for (int arm = 0; arm < Arms.Length; arm++)
		{
			Arms[arm].TouchUp -= Arm_TouchUp;
		}
	}
}
