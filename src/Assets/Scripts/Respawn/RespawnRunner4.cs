/*
 * Each frame, unless arena respawn is on, spawns ObjectToThrow here when no Runner4(Clone) exists.
 */
using UnityEngine;

public class RespawnRunner4 : MonoBehaviour {
public GameObject ObjectToThrow;
 
    public void Update() {
    if (!RespawnArenaRunner.RespawnInArena){
    if (GameObject.Find("Runner4(Clone)") == null)
     Instantiate(ObjectToThrow, transform.position, transform.rotation);
    }
}
}
