/*
 * On a hard collision, with relative speed above 11, sound on and this source idle, stops each
 * runner's audio and plays a random impact clip.
 */
using UnityEngine;

public class ImpactSound : MonoBehaviour {
public AudioClip[] ImpactSounds;
 void OnCollisionEnter(Collision other) {
    if(Sound.SoundToggle){
     // The integer Random.Range excludes 5, so the index runs from 0 to 4.
     var index = Random.Range (0, 5);
     if (other.relativeVelocity.magnitude > 11 && !audio.isPlaying){
     GameObject.FindWithTag("Runner").audio.Stop();
     GameObject.FindWithTag("Runner1").audio.Stop();
     GameObject.FindWithTag("Runner2").audio.Stop();
     GameObject.FindWithTag("Runner3").audio.Stop();
     GameObject.FindWithTag("Runner4").audio.Stop();
     audio.clip = ImpactSounds[index];
     audio.Play();
     }
     }
}
}
