/*
 * Serializable layer modes numbered 0 to 2, LayerIndexImportance through StopSameLayer.
 */
using System;
using UnityEngine;

[Serializable]
public enum SoundLayerMode
{
	LayerIndexImportance,
	BlockSameLayer,
	StopSameLayer
}
