/*
 * Handles the bull reaching a Runner2: it adds two seconds and 100 or 200 points, then turns the
 * runner into a physics body thrown along the bull's heading. Disabling the Runner2Move component
 * on impact makes Update schedule the clone's removal five seconds later. Touching a
 * BehindBullDestroyer removes it at once.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Runner2RagDoll : MonoBehaviour {
    public AudioClip[] Screams;
    public GameObject Plus2Prefab;
    public GameObject Plus2BackPrefab;
    
    private GameObject Runner2Clone;
    private GameObject Horns;
    private GameObject Bull;
    
    public void Awake ()
    {
        Runner2Clone = GameObject.Find ("Runner2(Clone)");
        Horns = GameObject.Find ("Horns");
        Bull = GameObject.Find ("Bull");
    }
    
    public IEnumerator destroy ()
    {
        yield return new WaitForSeconds (5);
        Destroy (Runner2Clone);
    }
    
    public void Update ()
    {
        Runner2Move MoverScript = (Runner2Move)Runner2Clone.GetComponent ("Runner2Move");
        // After impact this starts a new five-second removal on every frame until the clone is
        // destroyed.
        if (MoverScript.enabled == false)
            StartCoroutine (destroy ());
        // In level 3 the horns go back to their idle animation once the hit animation stops.
        if ((Application.loadedLevel == 3) && (Horns.GetComponent<Animation>()["HornHitAnim"].enabled == false))
            Horns.GetComponent<Animation>().Play ("HornsAnim");
    }
    
    public void OnTriggerEnter (Collider other)
    {
        if (other.gameObject.tag == "BehindBullDestroyer")
            Destroy (Runner2Clone);
        if (other.gameObject.tag == "Bull") {
            Instantiate (Plus2Prefab);
            Instantiate (Plus2BackPrefab);
            Timer.AddTime += 2;
            Plus2Text.AddTwo = true;
            if (RunnerRagDoll.AngryOn == false)
                Score.Points += 100;
            else
                Score.Points += 200;
            float RandomVolume = Random.Range (1.8f, 2.8f);
            float RandomPitch = Random.Range (0.7f, 1.15f);
            // Integer Random.Range excludes its maximum, giving 0 to 8, so Screams needs at least
            // nine clips.
            int ScreamsNo = Random.Range (0, 9);
            // Every object tagged Runner2 is launched, but the animation and mover changes apply
            // only to the clone found in Awake.
            foreach (GameObject Runner2 in GameObject.FindGameObjectsWithTag("Runner2")) {
                Runner2.rigidbody.isKinematic = false;
                Runner2.collider.isTrigger = false;
                Vector3 velocity = Runner2.rigidbody.velocity;
                // Upward speed is 6, or 8 while the bull is charging; the forward force is 85, or
                // 105 while charging.
                velocity.y = BullDozer.PUSHHEIGHT;
                Runner2.rigidbody.velocity = velocity;
                Runner2.rigidbody.AddForce (Bull.transform.TransformDirection (Vector3.forward) * BullDozer.PUSHDISTANCE);
                Runner2.rigidbody.AddRelativeTorque (Random.Range (-100, 100), Random.Range (50, 100), Random.Range (10, 30));
                Runner2Clone.GetComponent<Animation>().Stop ("Run");
                Runner2Move MoverScript = (Runner2Move)Runner2Clone.GetComponent ("Runner2Move");
                MoverScript.enabled = false;
                // Attack runs as a coroutine on the bull's component, so its timing belongs to the
                // bull object.
                if ((Application.loadedLevel == 2) || (Application.loadedLevel == 4)) {
                    BullDozer BullScript = (BullDozer)Bull.GetComponent ("BullDozer");
                    BullScript.StartCoroutine (BullScript.Attack ());
                }
                if (Application.loadedLevel == 3)
                    Horns.GetComponent<Animation>().Play ("HornHitAnim");
                GetComponent<AudioSource>().clip = Screams[ScreamsNo];
                GetComponent<AudioSource>().Play ();
            }
        }
    }
}
