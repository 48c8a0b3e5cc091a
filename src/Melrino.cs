/*
 * Runs the startup splash. On first run it opens an 800x600 window, then reads the desktop
 * resolution, caps it, saves it and goes fullscreen. On later runs it goes straight to fullscreen
 * at the saved size. A skippable logo fade and then a splash fade play before build level 1 loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class Melrino : MonoBehaviour
{
	public Animation logo;
	public Animation splash;
	
	private Color fadeColor;
	private bool mouseBtnPressed;

	private void Awake()
	{
		// FirstRun defaults to 0. Nothing in this class writes FirstRun.
		if (PlayerPrefs.GetInt("FirstRun", 0) == 0){
			Screen.SetResolution(800, 600, false);	
			this.Invoke("Start2", 0.001f);
		}
		else
		{
			Screen.SetResolution(PlayerPrefs.GetInt("WidthC"), PlayerPrefs.GetInt("HeightC"), true);
			StartCoroutine(LogoFadeCoroutine());
		}
	}
	
	private void Start2()
	{
		int width = Screen.currentResolution.width;
		int height = Screen.currentResolution.height;
		// Caps the size, so a 2560x1440 desktop is stored and used as 1920x1200.
		if (width > 1920)
			width = 1920;
		if (height > 1200)
			height = 1200;
	
		PlayerPrefs.SetInt("Width", width);
		PlayerPrefs.SetInt("Height", height);
		PlayerPrefs.SetInt("WidthC", width);
		PlayerPrefs.SetInt("HeightC", height);
		Screen.SetResolution(width, height, true);
		
		StartCoroutine(LogoFadeCoroutine());
	}
	
	private IEnumerator LogoFadeCoroutine()
	{
		yield return new WaitForSeconds(0.5f);
		fadeColor = logo.renderer.material.color;
		logo.Play("LogoFade");
		// A click caught in Update ends the wait early. The flag is then reset.
		while (mouseBtnPressed == false && logo.isPlaying)
			yield return 0;
		mouseBtnPressed = false;
		logo.Stop();
		// Restores the colour saved before playing, so a skipped fade doesn't leave the material
		// half-faded.
		logo.renderer.material.color = fadeColor;
		StartCoroutine(SplashFadeCoroutione());
	}
	
	
	private IEnumerator SplashFadeCoroutione()
	{
		fadeColor = splash.renderer.material.color;
		splash.Play("SplashFade");
		while (splash.isPlaying)
		{			
			yield return 0;	
		}
		splash.Stop();
		LoadLevel();
	}
	
	
	private void LoadLevel()
	{
		Application.LoadLevel(1);		
	}
	
	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
			mouseBtnPressed = true;
	}	
}
