/*
 * Splash image over the menu: scaled at start, then hidden 0.3 seconds later while SplashScreen is
 * true, or hidden at once when it is false.
 */
using UnityEngine;
using System.Collections;

public class MenuSplash : MonoBehaviour {

/// <summary>
/// Static, so a value set before a scene load, as QuitGameOver sets it, carries into the menu.
/// </summary>
public static bool SplashScreen = true;

public void Start() {
float DivideX = 570 / guiTexture.pixelInset.x;
float DivideY = 380 / guiTexture.pixelInset.y;

float DivideWidth = 570 / guiTexture.pixelInset.width;
float DivideHeight = 380 / guiTexture.pixelInset.height;

guiTexture.pixelInset = new Rect((Screen.width/DivideX), (Screen.height/DivideY), (Screen.width/DivideWidth), (Screen.height/DivideHeight));
}	

public IEnumerator Splash(){
yield return new WaitForSeconds (0.3f);
guiTexture.enabled = false;
}
	
public void Update () {
if(SplashScreen)
StartCoroutine("Splash");

if(SplashScreen == false)
guiTexture.enabled = false;
}

public void Main () {}
}
