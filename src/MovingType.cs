/*
 * Stop is -1, Walk is 0 and Run is 1.
 */
using UnityEngine;

public enum MovingType
{
	Stop = -1,
	Walk,
	Run
}
