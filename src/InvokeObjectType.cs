/*
 * Three object kinds to invoke, numbered 0 to 2.
 */
using UnityEngine;

public enum InvokeObjectType
{
	AdventureObject,
	NetObject,
	SceneObjectByType
}
