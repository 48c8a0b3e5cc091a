using UnityEngine;

/// <summary>
/// A button of the inventory bar. AdventureItem is the AdventureItemType it shows; ShowItem
/// grows or shrinks the button with its UIEffect.
/// </summary>
public class UIItem : MonoBehaviour
{
	public int AdventureItem;
	public Vector3 ShownScale = Vector3.one;

	public UIEffect ShowItem(bool show)
	{
		UIEffect effect = GetComponent<UIEffect>();
		if (effect == null)
		{
			effect = gameObject.AddComponent<UIEffect>();
		}
		effect.Play(show ? UIEffectType.ItemShow : UIEffectType.ItemHide, show ? ShownScale : Vector3.zero);
		return effect;
	}

	public void SetLocalScale(Vector3 scale)
	{
		transform.localScale = scale;
	}

	public Vector3 GetLocalPosition()
	{
		return transform.localPosition;
	}
}
