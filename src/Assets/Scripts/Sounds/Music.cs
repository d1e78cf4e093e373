/*
 * Starts muted, then each frame mutes this audio source whenever the sound toggle is off.
 */
using UnityEngine;

public class Music : MonoBehaviour {

void Start (){
      audio.mute = true;
      }
      
  public void Update() {
  if (Sound.SoundToggle){ 
      audio.mute = false;
      }
  if (!Sound.SoundToggle){ 
      audio.mute = true;
      }
   }
}
