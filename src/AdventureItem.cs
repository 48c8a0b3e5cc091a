using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An item of a location or of the inventory. The scene's colliders bound with
/// AddGraphicsObjects carry the item as UserData; a touch on one uses the item, or uses the
/// selected inventory item with it. UIFrames are the frames of its inventory icon.
/// </summary>
public class AdventureItem : BaseAdventureItem
{
	public int[] UIFrames;
	public ObserverCollider[] GraphicsObjects = new ObserverCollider[0];

	public AdventureItem(Location ItemLocation, AdventureItemType Item, ObjectType Type, AdventureItemFlags Flags = AdventureItemFlags.None, params int[] Layers)
		: base(ItemLocation, Item, Type, Flags)
	{
		this.UIFrames = Layers;
	}

	/// <summary>
	/// Reads the base state, then the icon frames.
	/// </summary>
	public AdventureItem(GameBinaryReader reader) : base(reader)
	{
		UIFrames = reader.ReadIntArray();
	}

	public override void Write(GameBinaryWriter writer)
	{
		base.Write(writer);
		writer.Write(UIFrames);
	}

	/// <summary>
	/// The first bound collider; the item's own graphics.
	/// </summary>
	public ObserverCollider MainGrahicsObject
	{
		get { return GraphicsObjects.Length > 0 ? GraphicsObjects[0] : null; }
	}

	public void AddGraphicsObjects(params ObserverCollider[] colliders)
	{
		int count = GraphicsObjects.Length;
		Array.Resize(ref GraphicsObjects, count + colliders.Length);
		Array.Copy(colliders, 0, GraphicsObjects, count, colliders.Length);
	}

	public override void AttachObject()
	{
		for (int i = 0; i < GraphicsObjects.Length; i++)
		{
			GraphicsObjects[i].UserData = this;
			GraphicsObjects[i].TouchDown += Collider_TouchDown;
		}
	}

	public override void DetachObject()
	{
		for (int i = 0; i < GraphicsObjects.Length; i++)
		{
			if (GraphicsObjects[i] != null)
			{
				GraphicsObjects[i].TouchDown -= Collider_TouchDown;
				GraphicsObjects[i].UserData = null;
			}
		}
	}

	/// <summary>
	/// Detaches the handlers before the colliders are forgotten.
	/// </summary>
	public void CleanObject()
	{
		DetachObject();
		GraphicsObjects = new ObserverCollider[0];
	}

	private void Collider_TouchDown(ObserverTouch touch)
	{
		if (CutsceneScript.CannotBreakCurrent || ManagerScript.IsPaused)
		{
			return;
		}
		Use(touch.TouchCollider);
	}

	public override void Use(ObserverCollider collider)
	{
		if (ManagerScript.GameUI != null && ManagerScript.GameUI.Selected != null)
		{
			AdventureItem hero = ManagerScript.AdventureObjects[(ManagerScript.GameUI.Selected.UserData as UIItem).AdventureItem] as AdventureItem;
			ManagerScript.UseWith(this, collider, hero);
			ManagerScript.GameUI.DeselectUI();
		}
		else
		{
			ManagerScript.Use(this, collider);
		}
	}

	/// <summary>
	/// Puts the item's hint marker over the centre of its first visible collider, as an NPC puts
	/// his over his head.
	/// </summary>
	public override bool CreateHintUI(List<Animation2D> anns)
	{
		for (int i = 0; i < GraphicsObjects.Length; i++)
		{
			if (GraphicsObjects[i] != null && IsHintObjectVisible(GraphicsObjects[i]))
			{
				Vector3 pos = GraphicsObjects[i].collider.bounds.center + HintUILocalPositionDelta;
				GameObject hint = UnityEngine.Object.Instantiate(ManagerScript.HintPrefabs[HintGizmo], pos, Quaternion.identity) as GameObject;
				hint.transform.localScale = new Vector3(0, 0, 1);
				hint.transform.parent = ManagerScript.HintTransform;
				anns.Add(hint.GetComponent(typeof(Animation2D)) as Animation2D);
				return true;
			}
		}
		return false;
	}

	public override void SetActive(bool active)
	{
		for (int i = 0; i < GraphicsObjects.Length; i++) GraphicsObjects[i].gameObject.SetActiveRecursively(active);
	}

	public override void SetActive(int itemId, bool active)
	{
		GraphicsObjects[itemId].gameObject.SetActiveRecursively(active);
	}

	protected void SetLayer(Transform transform, int iLayer)
	{
		AdventureManager.SetLayer(transform.gameObject, iLayer);
	}

	/// <summary>
	/// Shows the changed UIFrames on the item's inventory button.
	/// </summary>
	protected void UpdateUI()
	{
		ManagerScript.UpdateItemUI(Item, UIOperationOptions.NoGUI);
	}

	public override void SetLayer(int iLayer)
	{
		for (int i = 0; i < GraphicsObjects.Length; i++) GraphicsObjects[i].gameObject.layer = iLayer;
	}

	public override void SetLayer(int itemId, int iLayer)
	{
		GraphicsObjects[itemId].gameObject.layer = iLayer;
	}

	public override void EnableRenderer(bool enable)
	{
		for (int i = 0; i < GraphicsObjects.Length; i++) EnableRenderer(i, enable);
	}

	public override void EnableRenderer(int itemId, bool enable)
	{
		if (GraphicsObjects[itemId].renderer != null) GraphicsObjects[itemId].renderer.enabled = enable;
	}
}
