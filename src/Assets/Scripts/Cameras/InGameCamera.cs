/*
 * Moves the camera and sets level audio. Physics steps ease the camera toward To when the bull's
 * rightward ray hits something within 1.4 units, then toward BackTo. Each frame syncs the audio
 * with the sound toggle, and the RetryPause overlay sets the volume last.
 */
using UnityEngine;

public class InGameCamera : MonoBehaviour {
public Transform Cam;
public Transform To;
public Transform Bull;
public Transform BackTo;
//Pause
GameObject RetryPause;
 
    //Pause
      public void Awake (){
      // The menu music is removed so only level audio plays. The listener starts paused and silent
      // until Update reads the toggle.
      Destroy(GameObject.Find("MenuMusic(Clone)"));
      RetryPause = GameObject.Find("RetryPause");
      AudioListener.pause = true;
      AudioListener.volume = 0;
      }
     public void FixedUpdate () {
     if (!Runner1Move.ChangeRunner1Command){
      RaycastHit hit;
      if (Physics.Raycast (Bull.position, Bull.TransformDirection(Vector3.right), out hit, 1.4f)) {
         transform.position = Vector3.Lerp(Cam.position, To.position, Time.deltaTime* 2);	

      }
    }
     // Inside FixedUpdate, Time.deltaTime is the fixed step, 0.02 by default, so each step covers
     // 2% of the remaining gap.
     transform.position = Vector3.Lerp(Cam.position, BackTo.position, Time.deltaTime);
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
