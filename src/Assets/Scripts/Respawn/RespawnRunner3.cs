/*
 * Each frame, unless arena respawn is on, spawns ObjectToThrow here when no Runner3(Clone) exists.
 */
using UnityEngine;

public class RespawnRunner3 : MonoBehaviour {
public GameObject ObjectToThrow;
 
    public void Update() {
    if (!RespawnArenaRunner.RespawnInArena){
    if (GameObject.Find("Runner3(Clone)") == null)
     Instantiate(ObjectToThrow, transform.position, transform.rotation);
    }
}
}
