/*
 * Handles the bull reaching a Runner: it adds two seconds and points, then launches the runner as
 * a physics body along the bull's heading with a random spin. Disabling the RunnerMove component
 * on impact makes Update schedule the clone's removal five seconds later. The static AngryOn flag
 * here sets the point award for all three ragdoll scripts.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class RunnerRagDoll : MonoBehaviour {
    public AudioClip[] Screams;
    /// <summary>
    /// Set elsewhere; while true, every ragdoll script awards 200 instead of 100 points.
    /// </summary>
    public static bool AngryOn = false;
    public GameObject Plus2Prefab;
    public GameObject Plus2BackPrefab;
    
    private GameObject RunnerClone;
    private GameObject Horns;
    private GameObject Bull;
    
    public void Awake ()
    {
        RunnerClone = GameObject.Find ("Runner(Clone)");
        Horns = GameObject.Find ("Horns");
        Bull = GameObject.Find ("Bull");
    }
    
    public IEnumerator destroy ()
    {
        yield return new WaitForSeconds (5);
        Destroy (RunnerClone);
    }
    
    public void Update ()
    {
        RunnerMove MoverScript = (RunnerMove)RunnerClone.GetComponent ("RunnerMove");
        // After impact this starts a new five-second removal on every frame until the clone is
        // destroyed.
        if (MoverScript.enabled == false)
            StartCoroutine (destroy ());
        if ((Application.loadedLevel == 3) && (Horns.GetComponent<Animation>()["HornHitAnim"].enabled == false))
            Horns.GetComponent<Animation>().Play ("HornsAnim");
    }
    
    public void OnTriggerEnter (Collider other)
    {
        // Touching a BehindBullDestroyer removes the clone at once, with no award.
        if (other.gameObject.tag == "BehindBullDestroyer")
            Destroy (RunnerClone);
        if (other.gameObject.tag == "Bull") {
            Instantiate (Plus2Prefab);
            Instantiate (Plus2BackPrefab);
            Timer.AddTime += 2;
            Plus2Text.AddTwo = true;
            if (AngryOn == false)
                Score.Points += 100;
            else
                Score.Points += 200;
            float RandomVolume = Random.Range (1.8f, 2.8f);
            float RandomPitch = Random.Range (0.7f, 1.15f);
            int ScreamsNo = Random.Range (0, 9);
            // Every object tagged Runner is launched, while the animation and mover changes apply
            // only to the clone found in Awake.
            foreach (GameObject Runner in GameObject.FindGameObjectsWithTag("Runner")) {
                Runner.rigidbody.isKinematic = false;
                Runner.collider.isTrigger = false;
                Vector3 velocity = Runner.rigidbody.velocity;
                // Upward speed comes from the bull's statics: 6 normally, 8 during a charge.
                velocity.y = BullDozer.PUSHHEIGHT;
                Runner.rigidbody.velocity = velocity;
                Runner.rigidbody.AddForce (Bull.transform.TransformDirection (Vector3.forward) * BullDozer.PUSHDISTANCE);
                Runner.rigidbody.AddRelativeTorque (Random.Range (-100, 100), Random.Range (50, 100), Random.Range (10, 30));
                RunnerClone.GetComponent<Animation>().Stop ("Run");
                RunnerMove MoverScript = (RunnerMove)RunnerClone.GetComponent ("RunnerMove");
                MoverScript.enabled = false;
                if ((Application.loadedLevel == 2) || (Application.loadedLevel == 4)) {
                    BullDozer BullScript = (BullDozer)Bull.GetComponent ("BullDozer");
                    BullScript.StartCoroutine (BullScript.Attack ());
                }
                if (Application.loadedLevel == 3)
                    Horns.GetComponent<Animation>().Play ("HornHitAnim");
                // The random index is 0 to 8, so Screams needs at least nine clips.
                GetComponent<AudioSource>().clip = Screams[ScreamsNo];
                GetComponent<AudioSource>().Play ();
            }
        }
    }
}
