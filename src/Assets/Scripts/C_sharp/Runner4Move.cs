/*
 * Runner that moves forward at 5.5 units per second. FixedUpdate steers it along a layer-9 surface
 * on its right or, when ChangeRunner4Command is set, turns it randomly at layer-11 obstacles
 * ahead.
 */
using UnityEngine;

public class Runner4Move : MonoBehaviour {

private float Speed = 5.5f;

public static bool ChangeRunner4Command;

public void Update () {
animation["Run"].speed = 2.8f;
transform.Translate(0, 0, Speed * Time.deltaTime);

}

public void FixedUpdate () {

if (ChangeRunner4Command == false){
int layer = 1 << 9;
RaycastHit hit;
if (Physics.Raycast (transform.position, transform.TransformDirection (Vector3.right), out hit, 10, layer)) {
		var rot = Quaternion.FromToRotation (Vector3.left, hit.normal);  
		transform.rotation = Quaternion.Slerp (transform.rotation, rot, Time.deltaTime * 10);
}			
} else
{
	// One of -1, 0 or 1; 0 means no turn.
	int num = Random.Range(-1,2);
	
	int layer = 1 << 11;
	RaycastHit hit;
	if(Physics.Raycast(transform.position,transform.TransformDirection(Vector3.forward), out hit, 5, layer))
	{
		transform.Rotate(0, Random.Range(70, 180)*num, 0);
	}
}

}

public void Main () {}
}
