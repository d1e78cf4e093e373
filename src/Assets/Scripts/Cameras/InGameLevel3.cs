/*
 * Handles level audio and does not move the camera. It removes the menu music and starts the
 * listener paused and silent. Each frame it applies the sound toggle to the listener and this
 * source, and a visible RetryPause texture forces the volume to zero.
 */
using UnityEngine;

public class InGameLevel3 : MonoBehaviour {
//Pause
GameObject RetryPause;
 
    //Pause
      public void Awake (){
      Destroy(GameObject.Find("MenuMusic(Clone)"));
      RetryPause = GameObject.Find("RetryPause");
      AudioListener.pause = true;
      AudioListener.volume = 0;
      }
   
   public void Update() {
  if (Sound.SoundToggle){ 
      AudioListener.pause = false;
      AudioListener.volume = 1;
      audio.mute = false;
      }
  if (!Sound.SoundToggle){ 
      AudioListener.pause = true;
      AudioListener.volume = 0;
      audio.mute = true;
      }
   //Pause 
    if (RetryPause.guiTexture.enabled) AudioListener.volume = 0;
    if (!RetryPause.guiTexture.enabled) AudioListener.volume = 1;
   }
}
