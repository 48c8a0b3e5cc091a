/*
 * Callback type that receives an int id.
 */
using UnityEngine;

public delegate void TutorialEventHandler(int id);
