/*
 * Keeps one menu music object alive across scenes, creating it only if none exists. The listener
 * starts paused and silent, then each frame follows the sound toggle.
 */
using UnityEngine;

public class MenusCamera : MonoBehaviour {

public GameObject Music;

  public void Awake (){
      if (GameObject.Find("MenuMusic(Clone)") == null)
    Instantiate(Music, transform.position, transform.rotation);
    DontDestroyOnLoad(GameObject.Find("MenuMusic(Clone)"));
      AudioListener.pause = true;
      AudioListener.volume = 0;
      }
      
      public void Update() {
  if (Sound.SoundToggle){ 
      AudioListener.pause = false;
      AudioListener.volume = 1;
      }
     if (!Sound.SoundToggle){ 
      AudioListener.pause = true;
      AudioListener.volume = 0;
      }
   }
}
