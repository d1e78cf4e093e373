/*
 * Handles the runner clone named "Runner4(Clone)": a Bull hit adds 2 seconds and points, throws
 * every Runner4-tagged body with physics and stops its run. It also plays a scream and either a
 * bull attack (scenes 2 and 4) or a horn hit (scene 3). Update removes the clone 5 seconds after
 * its mover is disabled.
 */
using UnityEngine;
using System.Collections;

public class Runner4RagDoll : MonoBehaviour {

public AudioClip[] Screams;

public GameObject Plus2Prefab;

public GameObject Plus2BackPrefab;

private GameObject Runner4Clone;

private GameObject Horns;

private GameObject Bull;

public void Awake(){
Runner4Clone = GameObject.Find("Runner4(Clone)");
Horns = GameObject.Find("Horns");
Bull = GameObject.Find("Bull");
}

public IEnumerator destroy(){
yield return new WaitForSeconds (5);
Destroy (Runner4Clone);
}

public void Update () {

Runner4Move RunnerOn = (Runner4Move)Runner4Clone.GetComponent("Runner4Move");

if( RunnerOn.enabled == false )
StartCoroutine("destroy");

if(Application.loadedLevel == 3)
{
	if(Horns.animation["HornHitAnim"].enabled == false)
	Horns.animation.Play("HornsAnim");
}

}

public void OnTriggerEnter(Collider other){
// Contact with the zone behind the bull removes the clone at once.
if(other.gameObject.tag == "BehindBullDestroyer")
Destroy(Runner4Clone);

if(other.gameObject.tag == "Bull")
{
Instantiate(Plus2Prefab);
Instantiate(Plus2BackPrefab);

Timer.AddTime = Timer.AddTime + 2;
// Set here and read by the spawned +2 text, which starts its rise.
Plus2Text.AddTwo = true;

if(RunnerRagDoll.AngryOn == false)
Score.Points = Score.Points + 100;
else
Score.Points = Score.Points + 200;

float randomSpeedVelocity = Random.Range(1.8f, 2.8f);
float randomSpeedTorque = Random.Range(0.7f, 1.15f);
int randomPick = Random.Range(0, Screams.Length);

GameObject[] go = GameObject.FindGameObjectsWithTag("Runner4");
for (int i = 0, j = go.Length; i < j; i++){
// Turning off kinematic and trigger hands the body to the physics engine, so the forces below take
// effect.
go[i].rigidbody.isKinematic = false;
go[i].collider.isTrigger = false;
var v = go[i].rigidbody.velocity;
v.y = BullDozer.PUSHHEIGHT;
go[i].rigidbody.velocity = v;
go[i].rigidbody.AddForce(Bull.transform.TransformDirection(Vector3.forward)*BullDozer.PUSHDISTANCE,ForceMode.Impulse);
// These are integer ranges, so each axis gets a whole-number torque below its upper bound.
go[i].rigidbody.AddRelativeTorque(Random.Range(-100,100),Random.Range(50,100),Random.Range(10,30));

Runner4Clone.animation.Stop("Run");
Runner4Move RunnerOn = (Runner4Move)Runner4Clone.GetComponent("Runner4Move");
RunnerOn.enabled = false;

if(Application.loadedLevel == 2 || Application.loadedLevel == 4)
{
BullDozer BullOn = (BullDozer)Bull.GetComponent("BullDozer");
BullOn.StartCoroutine("Attack");
}

if(Application.loadedLevel == 3)
Horns.animation.Play("HornHitAnim");

audio.clip = Screams[randomPick];
audio.Play();
}
}
}

public void Main () {}
}
