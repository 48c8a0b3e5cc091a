using System.Collections;
using UnityEngine;

/// <summary>
/// Idle of a character through its ambient cutscenes: while idle and Enabled, every Delay
/// seconds one of the cutscenes its class registered plays, unless another cutscene is playing.
/// </summary>
public class CutsceneIdleBehaviour : BaseIdleBehaviour
{
	public int[] CutsceneIds = new int[0];
	public float Delay = 5.0f;
	public bool Enabled = true;

	void Start()
	{
		Status = IdleStatus.GoingIdle;
	}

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
			StopCoroutine("EnterIdle");
		}
	}

	protected IEnumerator EnterIdle()
	{
		while (true)
		{
			yield return new WaitForSeconds(Delay);
			if (Enabled && CutsceneIds.Length > 0 && !CutsceneManager.Instance.IsPlaying)
			{
				CutsceneManager.Instance.PlayCutsceneOnce(CutsceneIds[Random.Range(0, CutsceneIds.Length)]);
			}
		}
	}
}
