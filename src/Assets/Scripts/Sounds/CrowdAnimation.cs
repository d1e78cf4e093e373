/*
 * Cycles frames as the material texture at framesPerSecond, and mutes this audio source whenever
 * the sound toggle is off.
 */
using UnityEngine;

public class CrowdAnimation : MonoBehaviour {

public Texture2D[] frames;
public float framesPerSecond = 10.0f;

void Start (){
      audio.mute = true;
      }
      
void Update () {
int index = (int)(Time.time * framesPerSecond);
index = index % frames.Length;
renderer.material.mainTexture = frames[index];
  if (Sound.SoundToggle){ 
      audio.mute = false;
      }
  if (!Sound.SoundToggle){ 
      audio.mute = true;
      }
   }
}
