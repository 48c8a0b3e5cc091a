/*
 * Seven members numbered 0 to 6: Episode1 through Episode6, then Outro.
 */
using UnityEngine;

public enum Episode
{
	Episode1,
	Episode2,
	Episode3,
	Episode4,
	Episode5,
	Episode6,
	Outro
}
