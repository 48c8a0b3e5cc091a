using UnityEngine;

/// <summary>
/// The machine's control panel in room 4 of the hideout: the pudding and the two eyes show the
/// frames kept in AdventureManager.
/// </summary>
public class MaszynaScript : MonoBehaviour
{
	public GameObject Pulpit;
	public Animation2D Budyn;
	public Animation2D LeweOko;
	public Animation2D PraweOko;

	public void Show()
	{
		SetMaszynaFrames();
		Pulpit.SetActiveRecursively(true);
	}

	public void SetMaszynaFrames()
	{
		Budyn.SetFrame(AdventureManager.Instance.GetMaszynaItemFrame(AdventureManager.MaszynaItems.Budyn));
		LeweOko.SetFrame(AdventureManager.Instance.GetMaszynaItemFrame(AdventureManager.MaszynaItems.LeweOko));
		PraweOko.SetFrame(AdventureManager.Instance.GetMaszynaItemFrame(AdventureManager.MaszynaItems.PraweOko));
		AdventureManager.Instance.MaszynaFrameChanged = false;
	}
}
