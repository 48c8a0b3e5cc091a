/*
 * Loads build level 1 as soon as the scene starts.
 */
using UnityEngine;

public class Melrino_iPad : MonoBehaviour
{
	private void Start()
	{
		Application.LoadLevel(1);
	}
}
