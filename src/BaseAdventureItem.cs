/*
 * Holds the shared state of an adventure item on top of the StateMachine base: its location, item
 * and object types, a flag word, a hint value and a hint UI offset. A reader constructor and a
 * matching Write override persist that state. The boolean properties are views over ItemFlags or
 * over the inherited CurrentState. EnableItem picks one of the empty SetActive, SetLayer or
 * EnableRenderer hooks, and uses layer 12 as the disabled layer, the same layer
 * IsHintObjectVisible rejects.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class BaseAdventureItem : StateMachine
{
	public Location ItemLocation;
	public AdventureItemType Item;
	public ObjectType ItemType;
	
	public AdventureManager ManagerScript;
	public CutsceneManager CutsceneScript;
	
	public AdventureItemFlags ItemFlags;
	public int HintGizmo;
	public Vector3 HintUILocalPositionDelta;

	#region Utility
	public BaseAdventureItem(Location location, AdventureItemType item, ObjectType itemType, AdventureItemFlags flags)
	{
		ManagerScript = AdventureManager.Instance;
		CutsceneScript = CutsceneManager.Instance;
		ItemLocation = location;
		Item = item;
		ItemType = itemType;
		ItemFlags = flags;
		// New items start with the manager's HintUse value, while loaded items take the stored
		// value instead.
		HintGizmo = AdventureManager.HintUse;
		HintUILocalPositionDelta = new Vector3(0, 0, -3);
	}

	/// <summary>
	/// Reads the fields in exactly the order Write emits them, after the base state; changing one
	/// side without the other misaligns every later field in the stream.
	/// </summary>
	public BaseAdventureItem(GameBinaryReader reader) : base(reader)
	{
		ManagerScript = AdventureManager.Instance; 
		CutsceneScript = CutsceneManager.Instance;
		ItemLocation = (Location)reader.ReadInt32();
		Item = (AdventureItemType)reader.ReadInt32();
		ItemType = (ObjectType)reader.ReadInt32();
		ItemFlags = (AdventureItemFlags)reader.ReadInt32();
		HintGizmo = reader.ReadInt32();
		HintUILocalPositionDelta = reader.ReadVector3();
	}
	#endregion
	
	#region Properties
	/// <summary>
	/// Each flag property tests its own flag in ItemFlags and sets or clears just that flag,
	/// leaving the others as they were.
	/// </summary>
	public bool CanHighlight
	{
		get { return (ItemFlags & AdventureItemFlags.CanHighlight) == AdventureItemFlags.CanHighlight; }
		set
		{
			if (value) ItemFlags |= AdventureItemFlags.CanHighlight; else ItemFlags &= ~AdventureItemFlags.CanHighlight;
		}
	}
	
	public bool IsVisible
	{
		get { return (ItemFlags & AdventureItemFlags.IsVisible) == AdventureItemFlags.IsVisible; }
		set
		{
			if (value) ItemFlags |= AdventureItemFlags.IsVisible; else ItemFlags &= ~AdventureItemFlags.IsVisible;
		}
	}
	
	public bool IsEnabled
	{
		get { return (ItemFlags & AdventureItemFlags.IsEnabled) == AdventureItemFlags.IsEnabled; }
		set
		{
			if (value) ItemFlags |= AdventureItemFlags.IsEnabled; else ItemFlags &= ~AdventureItemFlags.IsEnabled;
		}
	}

    public bool HasStarted
    {
        // Any state other than ItemNotSpawnedYet counts as started, including the finished states.
        get { return CurrentState != AdventureState.ItemNotSpawnedYet; }
    }

	public bool HasFinished
	{
		// Counts as finished in any of the three finished states.
		get { return CurrentState == AdventureState.ItemFinished || CurrentState == AdventureState.NPCFinished || CurrentState == AdventureState.TaskFinished; }
	}
	
	public bool IsActive
	{
		// For example, an item in TaskFinished has started but is finished, so IsActive is false.
		get { return HasStarted && !HasFinished; }
	}
	
	public bool EnableByActive
	{
		get { return (ItemFlags & AdventureItemFlags.EnableByActive) == AdventureItemFlags.EnableByActive; }
		set 
		{
			if (value) ItemFlags |= AdventureItemFlags.EnableByActive; else ItemFlags &= ~AdventureItemFlags.EnableByActive;
		}
	}

	public bool EnableByRenderer
	{
		get { return (ItemFlags & AdventureItemFlags.EnableByRenderer) == AdventureItemFlags.EnableByRenderer; }
		set 
		{
			if (value) ItemFlags |= AdventureItemFlags.EnableByRenderer; else ItemFlags &= ~AdventureItemFlags.EnableByRenderer;
		}
	}
	
	public bool EnableByLayer
	{
		get { return (ItemFlags & AdventureItemFlags.EnableByLayer) == AdventureItemFlags.EnableByLayer; }
		set 
		{
			if (value) ItemFlags |= AdventureItemFlags.EnableByLayer; else ItemFlags &= ~AdventureItemFlags.EnableByLayer;
		}
	}
	#endregion
	
	#region Virtual Methods
	
	public override void Write(GameBinaryWriter writer)
	{
		base.Write(writer);
		
		writer.Write((int)ItemLocation);
		writer.Write((int)Item);
		writer.Write((int)ItemType);
		writer.Write((int)ItemFlags);
		writer.Write(HintGizmo);
		writer.Write(HintUILocalPositionDelta);
	}
	
	public virtual void AttachObject() {}
	public virtual void DetachObject() {}
	
	public virtual bool IsHintObjectVisible(ObserverCollider collider)
	{
		return IsHintObjectVisible(collider.gameObject);
	}
	
	public virtual bool IsHintObjectVisible(GameObject gameobject)
	{
		// The object must be active and off layer 12, and its renderer, if it has one, must be
		// enabled; an object with no renderer passes that last test.
		return gameobject.active && gameobject.layer != 12 && 
               (gameobject.renderer != null ? gameobject.renderer.enabled : true);
	}
	
	public virtual bool CreateHintUI(List <Animation2D> anns)
	{
		// The base version creates nothing and reports false.
		return false;
	}
	
	public virtual void ReleaseHintUI(Animation2D[] uis)
	{
		// Destroys the game object of every entry but leaves the array itself unchanged.
		for(int i = 0; i < uis.Length; ++i)
		{
			UnityEngine.Object.Destroy(uis[i].gameObject);
		}
	}
	
	public virtual void Use(ObserverCollider collider) {}
	
	public virtual void EnableItem(bool enable)
	{
		// Only the first set flag counts, in the order active, layer, renderer, so with
		// EnableByActive and EnableByLayer both set only SetActive runs, and with none set nothing
		// happens.
		if(EnableByActive) SetActive(enable);
		else if(EnableByLayer) SetLayer(enable ? 0 : 12);
		else if(EnableByRenderer) EnableRenderer(enable);
	}
	
	public virtual void SetLayer(int iLayer) {}
	public virtual void SetLayer(int itemId, int iLayer) {}
	public virtual void SetActive(bool active) {}
	public virtual void SetActive(int itemId, bool active) {}
	public virtual void EnableRenderer(bool enable) {}
	public virtual void EnableRenderer(int itemId, bool enable) {}
	#endregion
}
