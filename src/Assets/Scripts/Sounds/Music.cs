using UnityEngine;

public class Music : MonoBehaviour {

void Start (){
      audio.mute = true;
      }
      
  public void Update() {
 var toggle = true;
  if (Sound.SoundToggle == toggle){ 
      audio.mute = false;
      }
  if (!Sound.SoundToggle == toggle){ 
      audio.mute = true;
      }
   }
}
