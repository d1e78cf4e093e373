/*
 * Pause-menu sound-on icon, the inverse of the off icon: once PauseButton.DisablePause is false it
 * shows only while paused with Sound.SoundToggle true, and hides whenever play resumes.
 */
using UnityEngine;

[System.Serializable]
public class SoundOnPause : MonoBehaviour
{
	// Initialize the game ob
	
	public void  Start (){
		float ratio  =  570 / guiTexture.pixelInset.x;
		float ratioY  =  380 / guiTexture.pixelInset.y;
		float xPosWidth  = 570 / guiTexture.pixelInset.width;       
       	float xPosHiegth  =  380 / guiTexture.pixelInset.height;
       	
        guiTexture.pixelInset = new Rect(Screen.width / ratio, Screen.height / ratioY, Screen.width / xPosWidth, Screen.height / xPosHiegth);
		
		
	}
	
	public void  Update (){
		if (PauseButton.DisablePause == false){
	if  (PauseButton.PauseGame)  {
		if  (Sound.SoundToggle)  guiTexture.enabled  =  true ;
		if  (Sound.SoundToggle  ==  false ) guiTexture.enabled = false;
	}                                        
	// Resuming hides it whatever the toggle holds, so the pause menu closes fully without a click
	// here.
	if  (PauseButton.PauseGame  ==  false )  guiTexture.enabled  =  false ;
	}	
	}

	public void  OnMouseUp (){
		Sound.SoundToggle = !Sound.SoundToggle;
	}
}
