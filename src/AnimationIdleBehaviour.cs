/*
 * Idle behaviour that waits two seconds, loops the base idle clip, and then every 2.5 seconds
 * blends in one extra animation picked at random by weight. SetIdleStatus starts and stops that
 * coroutine by name and moves the status straight to PlayingIdle or Ready.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class IdleAnimation 
{
	public String 	AnimationName;
	public float 	Weight;
};

public class AnimationIdleBehaviour : BaseIdleBehaviour
{
	public IdleAnimation[] Anims;
	public Animation AnimationObj;
	public String idleAnimation = "idle";
	
	private String currentAnimationName;

	// Use this for initialization
	void Start ()
	{
		currentAnimationName = null;
		Status = IdleStatus.GoingIdle;
	}
	
	/// <summary>
	/// Any blended extra animation is faded out over 0.3 seconds before the coroutine stops.
	/// </summary>
	public override void SetIdleStatus(IdleStatus newStatus)
	{
		if (Status != IdleStatus.PlayingIdle && newStatus == IdleStatus.GoingIdle)
		{
			status = IdleStatus.PlayingIdle;
			StartCoroutine("EnterIdle");
		}
		else if (Status != IdleStatus.Ready && newStatus == IdleStatus.GoingReady)
		{
			status = IdleStatus.Ready;
			if (currentAnimationName != null)
			{
				AnimationObj.Blend(currentAnimationName, 0.0f, 0.3f);
				currentAnimationName = null;
			}
			StopCoroutine("EnterIdle");
		}
	}

	protected IEnumerator EnterIdle() 
	{
		yield return new WaitForSeconds(2.0f);
		AnimationObj[idleAnimation].wrapMode = WrapMode.Loop;
		AnimationObj.Play(idleAnimation);
		while (true)
		{
			yield return new WaitForSeconds(2.5f);
			// Weights are added up until the sum passes r, which is at most 0.99. For example,
			// with weights 0.5 and 0.5 and r = 0.7, the first sum 0.5 fails and 1.0 picks the
			// second animation.
			float r = UnityEngine.Random.value * 0.99f;
			float sum = 0.0f;
			int i = 0;
			while (i<Anims.Length)
			{
				sum += Anims[i].Weight;
				if (sum > r)
				{
					currentAnimationName = Anims[i].AnimationName;
					break;
				}
				i++;
			}
			AnimationObj.Blend(currentAnimationName, 1.0f, 0.3f);
		
			yield return new WaitForSeconds(AnimationObj[currentAnimationName].clip.length);
		
			AnimationObj.Blend(currentAnimationName, 0.0f, 0.3f);
			currentAnimationName = null;
		}
	}
}
