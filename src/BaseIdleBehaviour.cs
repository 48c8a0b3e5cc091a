using UnityEngine;

/// <summary>
/// Idle of a character: setting Status asks for a change, which SetIdleStatus carries out; the
/// subclasses play their idle clips there.
/// </summary>
public class BaseIdleBehaviour : MonoBehaviour
{
	protected IdleStatus status = IdleStatus.Ready;

	public IdleStatus Status
	{
		get { return status; }
		set { SetIdleStatus(value); }
	}

	public virtual void SetIdleStatus(IdleStatus newStatus)
	{
		status = newStatus;
	}
}
