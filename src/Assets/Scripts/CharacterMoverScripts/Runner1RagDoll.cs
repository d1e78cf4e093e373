/*
 * Handles the bull reaching a Runner1: it adds time and score, turns the runner into a thrown
 * physics body and triggers slow motion. OnTriggerEnter stops the Run animation and sets
 * SlowMotionOnce. Update sees both and starts SlowMo, which drops Time.timeScale to 0.2 for one
 * scaled second. Disabling the Runner1Move component also makes Update schedule the clone's
 * removal five seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Runner1RagDoll : MonoBehaviour {
    public AudioClip[] Screams;
    /// <summary>
    /// Set on impact and cleared when a slow-motion coroutine ends; statics persist across scenes,
    /// hence the reset in Start.
    /// </summary>
    public static bool SlowMotionOnce = false;
    public GameObject Plus2Prefab;
    public GameObject Plus2BackPrefab;
    
    private GameObject Runner1Clone;
    private GameObject Horns;
    private GameObject Bull;
    public static float SlowMoPause = 0.009f;
    
    public void Awake ()
    {
        Runner1Clone = GameObject.Find ("Runner1(Clone)");
        Horns = GameObject.Find ("Horns");
        Bull = GameObject.Find ("Bull");
    }
    
    public void Start ()
    {
        SlowMotionOnce = false;
        SlowMoPause = 0.009f;
    }
    
    /// <summary>
    /// Update starts this on every frame while time runs at 0.2 and the game is not paused, so
    /// several can be pending. Each one restores the same values.
    /// </summary>
    public IEnumerator SlowMoFix ()
    {
        yield return new WaitForSeconds (1);
        PowerUps.Plus10SlowMo = 0.025f;
        Time.timeScale = PauseButton.PauseSlowMo;
        SlowMotionOnce = false;
    }
    
    public IEnumerator SlowMo ()
    {
        if (PauseButton.PauseGame == false) {
            PowerUps.Plus10SlowMo = 0.005f;
            Time.timeScale = 0.2f;
            // WaitForSeconds uses scaled time, so at scale 0.2 this lasts about five real seconds.
            yield return new WaitForSeconds (1);
            PowerUps.Plus10SlowMo = 0.025f;
            Time.timeScale = PauseButton.PauseSlowMo;
            SlowMotionOnce = false;
        }
    }
    
    public IEnumerator destroy ()
    {
        yield return new WaitForSeconds (5);
        Destroy (Runner1Clone);
    }
    
    public void Update ()
    {
        if ((Time.timeScale == 0.2f) && (PauseButton.PauseGame == false))
            StartCoroutine (SlowMoFix ());
        if ((Runner1Clone.GetComponent<Animation>()["Run"].enabled == false) && SlowMotionOnce)
            StartCoroutine (SlowMo ());
        Runner1Move MoverScript = (Runner1Move)Runner1Clone.GetComponent ("Runner1Move");
        // Once impact has disabled the mover, this starts a new five-second removal on every frame
        // until the clone is gone.
        if (MoverScript.enabled == false)
            StartCoroutine (destroy ());
        // In level 3 the horns go back to their idle animation once the hit animation stops.
        if ((Application.loadedLevel == 3) && (Horns.GetComponent<Animation>()["HornHitAnim"].enabled == false))
            Horns.GetComponent<Animation>().Play ("HornsAnim");
    }
    
    public void OnTriggerEnter (Collider other)
    {
        if (other.gameObject.tag == "BehindBullDestroyer")
            Destroy (Runner1Clone);
        if (other.gameObject.tag == "Bull") {
            Instantiate (Plus2Prefab);
            Instantiate (Plus2BackPrefab);
            Timer.AddTime += 2;
            Plus2Text.AddTwo = true;
            // AngryOn belongs to RunnerRagDoll; when it is set, the award doubles from 100 to 200
            // points.
            if (RunnerRagDoll.AngryOn == false)
                Score.Points += 100;
            else
                Score.Points += 200;
            float RandomVolume = Random.Range (1.8f, 2.8f);
            float RandomPitch = Random.Range (0.7f, 1.15f);
            // Gives 0 to 8, so Screams needs at least nine clips.
            int ScreamsNo = Random.Range (0, 9);
            // Every object tagged Runner1 is launched, but the animation and mover changes apply
            // only to the clone found in Awake.
            foreach (GameObject Runner1 in GameObject.FindGameObjectsWithTag("Runner1")) {
                Runner1.rigidbody.isKinematic = false;
                Runner1.collider.isTrigger = false;
                Vector3 velocity = Runner1.rigidbody.velocity;
                // The upward speed is 6 normally and 8 during a charge; the forward force below is
                // 85 or 105.
                velocity.y = BullDozer.PUSHHEIGHT;
                Runner1.rigidbody.velocity = velocity;
                Runner1.rigidbody.AddForce (Bull.transform.TransformDirection (Vector3.forward) * BullDozer.PUSHDISTANCE);
                Runner1.rigidbody.AddRelativeTorque (Random.Range (-100, 100), Random.Range (50, 100), Random.Range (10, 30));
                Runner1Clone.GetComponent<Animation>().Stop ("Run");
                Runner1Move MoverScript = (Runner1Move)Runner1Clone.GetComponent ("Runner1Move");
                MoverScript.enabled = false;
                if ((Application.loadedLevel == 2) || (Application.loadedLevel == 4)) {
                    BullDozer BullScript = (BullDozer)Bull.GetComponent ("BullDozer");
                    BullScript.StartCoroutine (BullScript.Attack ());
                }
                if (Application.loadedLevel == 3)
                    Horns.GetComponent<Animation>().Play ("HornHitAnim");
                SlowMotionOnce = true;
                GetComponent<AudioSource>().clip = Screams[ScreamsNo];
                GetComponent<AudioSource>().Play ();
            }
        }
    }
}
