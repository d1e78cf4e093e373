/*
 * Animates a fake runner's texture and moves it forward each frame at the shared static Speed.
 * Before ChangeFakeRunnersCommand is set, physics steps align it to walls found with mask 512.
 * After that it walks toward WayPoint targets with extra InArenaSpeed, faces the current one, and
 * is destroyed on reaching the second.
 */
using UnityEngine;

public class TextureAnimation : MonoBehaviour {

public Texture2D[] frames;
public float framesPerSecond = 10.0f;

//Na Arena
public Transform[] WayPoint;
public float InArenaSpeed = 20;

public static bool ChangeFakeRunnersCommand;
public static float Speed = 20;

int CurrentWayPoint;

void Update () {
int index = (int)(Time.time * framesPerSecond);
// For example, at 10 fps with 4 frames and Time.time 2.35, the index is 23 % 4 = 3.
index = index % frames.Length;
renderer.material.mainTexture = frames[index];
transform.Translate(0,0, Speed * Time.deltaTime);
 
if (ChangeFakeRunnersCommand){
Vector3 targetPos;
  if (CurrentWayPoint < WayPoint.Length) {
		      targetPos = WayPoint [CurrentWayPoint].position;
		        // A waypoint counts as reached within 1 unit.
		        if ((targetPos - transform.position).magnitude < 1) {
                  		          CurrentWayPoint += 1;
		        } else {
transform.Translate(0,0, InArenaSpeed * Time.deltaTime);
		       }
		}
    if (CurrentWayPoint == 2) Destroy(this.gameObject);

 var rotation = WayPoint[CurrentWayPoint].position - transform.position;
 transform.rotation = Quaternion.LookRotation(rotation);
       }
}
   
void FixedUpdate () {
if(!ChangeFakeRunnersCommand){
//Rotate by Raycast with FakeRunners Mask on Arena
     var wallMask = 512;
     RaycastHit hit;
		if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.right), out hit , 10, wallMask))		{
     transform.rotation = Quaternion.FromToRotation(Vector3.left, hit.normal);
}
}
}
}
