/*
 * A trigger that flags runners as they pass. Start clears every runner, fake-runner and
 * arena-respawn flag. Each entering collider is matched by tag to set its flag, and the bull's
 * arrival also turns on arena respawning, removes BehindBullDestroyer and plays the crowd sound.
 */
using UnityEngine;

public class ChangeRunCommands : MonoBehaviour {
 
 /// <summary>
 /// Static flags keep their values across scene loads, so they are reset here.
 /// </summary>
 void Start (){
 RunnerMove.ChangeRunnerCommand = false;
 Runner1Move.ChangeRunner1Command = false;  
 Runner2Move.ChangeRunner2Command = false;  
 Runner3Move.ChangeRunner3Command = false;   
 Runner4Move.ChangeRunner4Command = false; 
  TextureAnimation.ChangeFakeRunnersCommand = false;
 RespawnArenaRunner.RespawnInArena = false;
 }  
 
 
void OnTriggerEnter(Collider other) {
  if (other.gameObject.tag == "Runner") RunnerMove.ChangeRunnerCommand = true;
  if (other.gameObject.tag == "Runner1") Runner1Move.ChangeRunner1Command = true;
  if (other.gameObject.tag == "Runner2") Runner2Move.ChangeRunner2Command = true;
  if (other.gameObject.tag == "Runner3") Runner3Move.ChangeRunner3Command = true;
  if (other.gameObject.tag == "Runner4") Runner4Move.ChangeRunner4Command = true;
  
  if (other.gameObject.tag == "FakeRunners") TextureAnimation.ChangeFakeRunnersCommand = true;
   if (other.gameObject.tag == "Bull") {
   RespawnArenaRunner.RespawnInArena = true;
   Destroy(GameObject.Find("BehindBullDestroyer"));
   GameObject.Find("Crowd").audio.Play();
   }
}
}
