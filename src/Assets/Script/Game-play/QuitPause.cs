/*
 * Pause-menu quit button: on click it shows the Loading object, clears MenuSplash.SplashScreen and
 * returns to scene 0; Start fits it to the screen.
 */
using UnityEngine;

[System.Serializable]
public class QuitPause : MonoBehaviour
{
	// Initialize the game ob

	public void  Start (){
		float ratio  =  570 / guiTexture.pixelInset.x;
		float ratioY  =  380 / guiTexture.pixelInset.y;
		float xPosWidth  = 570 / guiTexture.pixelInset.width;       
       	float xPosHiegth  =  380 / guiTexture.pixelInset.height;
       	
        guiTexture.pixelInset = new Rect(Screen.width / ratio, Screen.height / ratioY, Screen.width / xPosWidth, Screen.height / xPosHiegth);
		
		
	}
 
	public void  OnMouseUp (){
		// Needs an object named Loading in the scene; Find returns null otherwise and this line
		// throws.
		GameObject.Find("Loading").guiTexture.enabled =  true ;
	if  (GameObject.Find("Loading").guiTexture.enabled){
	MenuSplash.SplashScreen = false ;
		Application.LoadLevel (0) ;
	}

	}
}
