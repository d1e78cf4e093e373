/*
 * Ragdoll and scoring for the runner clone named "Runner3(Clone)". When it touches the Bull, it
 * adds time and points, launches every Runner3-tagged body with physics, disables its mover, and
 * triggers the bull attack or the horn animation depending on the scene. Update then removes the
 * clone 5 seconds after its mover is disabled.
 */
using UnityEngine;
using System.Collections;

public class Runner3RagDoll : MonoBehaviour {

public AudioClip[] Screams;

public GameObject Plus2Prefab;

public GameObject Plus2BackPrefab;

private GameObject Runner3Clone;

private GameObject Horns;

private GameObject Bull;

public void Awake(){
Runner3Clone = GameObject.Find("Runner3(Clone)");
Horns = GameObject.Find("Horns");
Bull = GameObject.Find("Bull");
}

public IEnumerator destroy(){
yield return new WaitForSeconds (5);
Destroy (Runner3Clone);
}

public void Update () {

Runner3Move RunnerOn = (Runner3Move)Runner3Clone.GetComponent("Runner3Move");

// This is checked every frame, so each frame the mover stays disabled starts another countdown;
// the first one to finish removes the clone.
if(RunnerOn.enabled == false )
StartCoroutine("destroy");

if(Application.loadedLevel == 3)
{
	if(Horns.animation["HornHitAnim"].enabled == false)
	Horns.animation.Play("HornsAnim");
}

}

public void OnTriggerEnter(Collider other){
if(other.gameObject.tag == "BehindBullDestroyer")
Destroy(Runner3Clone);

if(other.gameObject.tag == "Bull")
{
Instantiate(Plus2Prefab);
Instantiate(Plus2BackPrefab);

Timer.AddTime = Timer.AddTime + 2;
Plus2Text.AddTwo = true;

// AngryOn doubles the reward: 100 points normally, 200 while angry.
if(RunnerRagDoll.AngryOn == false)
Score.Points = Score.Points + 100;
else
Score.Points = Score.Points + 200;

float randomSpeedVelocity = Random.Range(1.8f, 2.8f);
float randomSpeedTorque = Random.Range(0.7f, 1.15f);
// The integer Range excludes its upper bound, so the result is an index within Screams.
int randomPick = Random.Range(0, Screams.Length);

GameObject[] go = GameObject.FindGameObjectsWithTag("Runner3");
for (int i = 0, j = go.Length; i < j; i++){
go[i].rigidbody.isKinematic = false;
go[i].collider.isTrigger = false;
var v = go[i].rigidbody.velocity;
v.y = BullDozer.PUSHHEIGHT;
go[i].rigidbody.velocity = v;
// The impulse points along the bull's facing and is scaled by PUSHDISTANCE, after the vertical
// speed has been set to PUSHHEIGHT.
go[i].rigidbody.AddForce(Bull.transform.TransformDirection(Vector3.forward)*BullDozer.PUSHDISTANCE,ForceMode.Impulse);
go[i].rigidbody.AddRelativeTorque(Random.Range(-100,100),Random.Range(50,100),Random.Range(10,30));

Runner3Clone.animation.Stop("Run");
Runner3Move RunnerOn = (Runner3Move)Runner3Clone.GetComponent("Runner3Move");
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
