/*
 * Steers the camera by time scale. At exactly 0.2 it turns toward runner 1's RunnerRoot and eases
 * onto it. At exactly 1 it eases back to From's position and rotation. Any other scale leaves it
 * unmoved.
 */
using UnityEngine;

public class InGameLevel4 : MonoBehaviour {
public Transform Cam;

 public Transform From;
 
   void Update () {
     if (Time.timeScale == 0.2f){
     var rotation = GameObject.Find("Runner1(Clone)").transform.Find("RunnerRoot").position - transform.position; 
     transform.rotation = Quaternion.LookRotation(rotation);
     transform.position = Vector3.Slerp(Cam.position, GameObject.Find("Runner1(Clone)").transform.Find("RunnerRoot").position, Time.deltaTime* 2);	
     }
     if (Time.timeScale == 1){
     transform.position = Vector3.Slerp(Cam.position, From.position, Time.deltaTime* 2);	
     transform.rotation = Quaternion.Slerp(Cam.rotation, From.rotation, Time.deltaTime* 2);	
     }
     }
}
