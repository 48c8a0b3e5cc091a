/*
 * Any is 65535, the low sixteen bits, so it includes Item, Task, NPC and Hero.
 */
using System;
using UnityEngine;

[Flags]
public enum ObjectType
{
	Item = 1,
	Task = 2,
	NPC = 4,
	Hero = 8,
	Any = 65535
}
