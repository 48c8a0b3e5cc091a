/*
 * Test harness for the Straznik clips: Start sets up idle and additive talk, and keys 1 and 2
 * start talk with Grozi, then stop talk.
 */
using UnityEngine;

public class AnimationTest : MonoBehaviour {
	private void Start() {
		animation[StraznikAnimations.Idle].wrapMode = WrapMode.Loop;
		animation[StraznikAnimations.Idle].layer = -1;
		
		animation[StraznikAnimations.Talk].blendMode = AnimationBlendMode.Additive;
		animation[StraznikAnimations.Talk].wrapMode = WrapMode.Loop;
		animation[StraznikAnimations.Talk].layer = 2;
		
		animation.Play(StraznikAnimations.Idle);
	}
	
	private void Update() {
		if (Input.GetKeyDown(KeyCode.Alpha1)) {
			animation.Play(StraznikAnimations.Talk);
			// Blend with no weight fades Grozi toward full weight.
			animation.Blend(StraznikAnimations.Grozi);
		}
		
		if (Input.GetKeyDown(KeyCode.Alpha2)) {
			animation.Stop(StraznikAnimations.Talk);
			// Weight 0 fades Grozi out rather than cutting it.
			animation.Blend(StraznikAnimations.Grozi, 0.0f);
		}
	}
}
