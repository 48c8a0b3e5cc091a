/*
 * Serializable plane kinds numbered 0 to 3, Scene through FirstPlanMinus.
 */
using System;
using UnityEngine;

[Serializable]
public enum MovingPlaneType
{
	Scene,
	Moving,
	FirstPlan,
	FirstPlanMinus
}
