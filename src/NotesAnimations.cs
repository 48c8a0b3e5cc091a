/*
 * Holds two animation clip names as shared read-only strings.
 */
using UnityEngine;

public class NotesAnimations {
	public static readonly string Kartkowanie = "kartkowanie";
	public static readonly string Otwarcie = "otwarcie";
}
