using UnityEngine;

public class InGameLevel4 : MonoBehaviour {
public Transform Cam;

 public Transform From;
 
   void Update () {
     if (Time.timeScale == 0.2f){
     var rotation = GameObject.Find("Runner1(Clone)").gameObject.transform.Find("RunnerRoot").transform.position - transform.position; 
     var rotate = Quaternion.LookRotation(rotation);

     transform.rotation = rotate;
     transform.position = Vector3.Slerp(Cam.position, GameObject.Find("Runner1(Clone)").gameObject.transform.Find("RunnerRoot").transform.position, Time.deltaTime* 2);	
     }
     if (Time.timeScale == 1){
     transform.position = Vector3.Slerp(Cam.position, From.position, Time.deltaTime* 2);	
     transform.rotation = Quaternion.Slerp(Cam.rotation, From.rotation, Time.deltaTime* 2);	
     }
     }
}
