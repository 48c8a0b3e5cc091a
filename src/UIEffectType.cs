/*
 * Six item effect kinds numbered 0 to 5.
 */
using UnityEngine;

public enum UIEffectType
{
	ItemShow,
	ItemHide,
	ItemZoom,
	ItemUnzoom,
	ItemSelectZoom,
	ItemSelectUnzoom
}
