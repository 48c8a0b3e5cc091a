using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Calls a method by name on an object: the object itself (NetObject), the adventure item of
/// that type (AdventureObject) or the scene's component of that type (SceneObjectByType).
/// </summary>
public class InvokeMethodCutscene : Cutscene
{
	private readonly object target;
	private readonly string method;
	private readonly InvokeObjectType objectType;
	private readonly object[] parameters;

	public InvokeMethodCutscene(int id, object target, string method, InvokeObjectType objectType, object[] parameters)
		: base(id, CutsceneFlags.Default)
	{
		this.target = target;
		this.method = method;
		this.objectType = objectType;
		this.parameters = parameters;
	}

	public override void Start()
	{
		base.Start();
		object instance = target;
		if (objectType == InvokeObjectType.AdventureObject)
		{
			instance = AdventureManager.Instance.FindItem((AdventureItemType)target);
		}
		else if (objectType == InvokeObjectType.SceneObjectByType)
		{
			instance = UnityEngine.Object.FindObjectOfType((Type)target);
		}
		instance.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(instance, parameters);
		IsPlaying = false;
	}
}
