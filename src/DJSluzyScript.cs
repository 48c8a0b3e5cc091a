using UnityEngine;

/// <summary>
/// The sluice at the lake bottom. The valve lets the water in once the lawn is sown, the lever
/// works only with the valve open; pulling it floats the magnet in, pushing it back lets the
/// magnet out. The positions live in AdventureManager, which keeps them only in DnoJeziora.
/// </summary>
public class DJSluzyScript : MonoBehaviour
{
	public bool Zasiane
	{
		get { return AdventureManager.Instance.IfZasianeAcces; }
		set { AdventureManager.Instance.IfZasianeAcces = value; }
	}

	public bool CanSwitchZawor()
	{
		return Zasiane;
	}

	public bool CanSwitchWajcha()
	{
		return AdventureManager.Instance.ZaworStateAcces == 1;
	}

	public void SwitchZawor()
	{
		AdventureManager.Instance.ZaworStateAcces = 1 - AdventureManager.Instance.ZaworStateAcces;
	}

	public void SwitchWajcha()
	{
		AdventureManager manager = AdventureManager.Instance;
		manager.WajchaStateAcces = 1 - manager.WajchaStateAcces;
		manager.Trigger(manager.WajchaStateAcces == 1 ? AdventureTrigger.Verb_DJMagnes_In : AdventureTrigger.Verb_DJMagnes_Out);
	}
}
