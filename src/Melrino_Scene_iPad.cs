/*
 * Runs as an in-between loading scene. It frees unused assets and forces garbage collection, and
 * it clears the camera to black only when ClearMelrinoScene is set. After 0.1 seconds it loads the
 * scene named in PlayerPrefs, or the main menu if none is stored.
 */
using System;
using UnityEngine;


public class Melrino_Scene_iPad : MonoBehaviour
{
	private void Start(){
				
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        System.GC.WaitForPendingFinalizers();  
        
        if (AdventureManager.ClearMelrinoScene)
        {
            Debug.Log("Clearing");
            Camera.mainCamera.clearFlags = CameraClearFlags.SolidColor;
            Camera.mainCamera.backgroundColor = new Color(0,0,0,0);
            // The flag is reset here, so only the next pass through this scene clears.
            AdventureManager.ClearMelrinoScene = false;
        }
        else
        {
            Camera.mainCamera.clearFlags = CameraClearFlags.Nothing;
        }		
        	    
	    this.Invoke("LoadSceneNow", 0.1f);
		
	}
	
	
	private void LoadSceneNow()
	{
		Application.LoadLevel(PlayerPrefs.GetString(GameConfig.LoadScenePrefs, GameConfig.MainMenuScene));
	}
}
