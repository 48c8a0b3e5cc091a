/*
 * Four manager states numbered 0 to 3, Uninitialized through Loading.
 */
using UnityEngine;

public enum ManagerState
{
	Uninitialized,
	Initialized,
	Playing,
	Loading
}
