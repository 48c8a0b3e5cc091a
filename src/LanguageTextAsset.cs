using UnityEngine;

/// <summary>
/// The game's messages in one language, by index.
/// </summary>
public class LanguageTextAsset : ScriptableObject
{
	public string[] Messages;
}
