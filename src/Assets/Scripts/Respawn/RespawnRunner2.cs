/*
 * Each frame, unless arena respawn is on, spawns ObjectToThrow here when no Runner2(Clone) exists.
 */
using UnityEngine;

public class RespawnRunner2 : MonoBehaviour {
public GameObject ObjectToThrow;
 
    public void Update() {
    if (!RespawnArenaRunner.RespawnInArena){
    if (GameObject.Find("Runner2(Clone)") == null)
     Instantiate(ObjectToThrow, transform.position, transform.rotation);
    }
}
}
