/*
 * CCW is 0 and CW is 1, unlike FrameFlags' 1 and 2, so casting between them does not match.
 */
using UnityEngine;

public enum WindingMode
{
	CCW,
	CW
}
