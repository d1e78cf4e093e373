/*
 * Drives the bull: it moves forward every frame through a CharacterController, turns from the
 * horizontal axis, and runs a timed charge that raises the shared tuning values for a while. These
 * values are public statics, so the runner ragdoll scripts read PUSHHEIGHT and PUSHDISTANCE when
 * they launch a runner, and they start Attack on this component. Start must reset the statics
 * because static fields keep their values when a scene reloads.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
[RequireComponent(typeof(CharacterController))]
public class BullDozer : MonoBehaviour {
    /// <summary>
    /// Set elsewhere; Update starts a charge only while this is true.
    /// </summary>
    public static bool Charged;
    public AudioClip[] ChargeClips;
    
    private GameObject BullDustParticle;
    private GameObject X2Back;
    private ChargeMeter ChargeMeterRef;
    
    public static int rotateSpeed = 150;
    public static int Speed = 330;
    public static float Wait = 0.4f;
    public static float AnimSpeed = 1.35f;
    public static int PUSHHEIGHT = 6;
    public static int PUSHDISTANCE = 85;
    public static bool CanTurn = true;
    
    public void Awake ()
    {
        BullDustParticle = GameObject.Find ("BullDustParticle");
        X2Back = GameObject.Find ("X2Back");
        ChargeMeterRef = (ChargeMeter)GameObject.Find ("ChargeMeter").GetComponent ("ChargeMeter");
    }
    
    public void Start ()
    {
        rotateSpeed = 150;
        Speed = 330;
        Wait = 0.4f;
        AnimSpeed = 1.35f;
        PUSHHEIGHT = 6;
        PUSHDISTANCE = 85;
        Charged = false;
        BullDustParticle.particleEmitter.emit = false;
        // Turning is turned off only in level 4, and TurnRight reads the same flag.
        if (Application.loadedLevel == 4)
            CanTurn = false;
        else
            CanTurn = true;
        GetComponent<AudioSource>().mute = true;
    }
    
    public IEnumerator Attack ()
    {
        GetComponent<Animation>().CrossFade ("Hit");
        yield return new WaitForSeconds (Wait);
        GetComponent<Animation>().CrossFade ("Run");
    }
    
    public IEnumerator Charge ()
    {
        // Integer Random.Range excludes its maximum, so this picks clip 0 or 1, and ChargeClips
        // needs at least two entries.
        int RandomClip = Random.Range (0, 2);
        GetComponent<AudioSource>().clip = ChargeClips[RandomClip];
        GetComponent<AudioSource>().Play ();
        // The boost lasts 1.5 scaled seconds. Speed goes from 330 to 460 and AnimSpeed from 1.35
        // to 2.35. The push values go from 6/85 to 8/105, and Wait drops from 0.4 to 0.27, which
        // shortens Attack's Hit.
        Speed += 130;
        AnimSpeed += 1f;
        PUSHHEIGHT += 2;
        PUSHDISTANCE += 20;
        Wait -= 0.13f;
        BullDustParticle.particleEmitter.emit = true;
        yield return new WaitForSeconds (1.5f);
        Speed -= 130;
        AnimSpeed -= 1f;
        PUSHHEIGHT -= 2;
        PUSHDISTANCE -= 20;
        Wait += 0.13f;
        // The dust stops only if no other charge still holds Speed at 460 and the X2Back text is
        // hidden.
        if ((Speed < 350) && (X2Back.GetComponent<GUIText>().enabled == false))
            BullDustParticle.particleEmitter.emit = false;
    }
    
    public void Update ()
    {
        CharacterController controller = (CharacterController)GetComponent (typeof(CharacterController));
        if (CanTurn)
            transform.Rotate (0, Input.GetAxis ("Horizontal") * rotateSpeed * Time.deltaTime, 0);
        Vector3 forward = transform.TransformDirection (Vector3.forward);
        // SimpleMove takes units per second and adds gravity; with a 0.02 s fixed step, Speed 330
        // gives 6.6 units per second.
        controller.SimpleMove (forward * (Speed * Time.fixedDeltaTime));
        if ((Application.loadedLevel == 2) || (Application.loadedLevel == 4)) {
            GetComponent<Animation>()["Run"].speed = AnimSpeed;
            GetComponent<Animation>()["Hit"].speed = AnimSpeed;
        }
        if ((Input.GetKeyDown (KeyCode.Space) && Charged) && (PauseButton.PauseGame == false)) {
            StartCoroutine (Charge ());
            ChargeMeter.MeterCharge = 0;
        }
    }
    
    public void FixedUpdate ()
    {
        CharacterController controller = (CharacterController)GetComponent (typeof(CharacterController));
        // The mask selects only layer 10; a hit within 10 units ahead raises the texture animation
        // speed from 5.5 to 20.
        int layerMask = 1 << 10;
        RaycastHit LevelElementsHit = new RaycastHit ();
        if (Physics.Raycast (controller.transform.position, controller.transform.TransformDirection (Vector3.forward), out LevelElementsHit, 10, layerMask))
            TextureAnimation.Speed = 20;
        else
            TextureAnimation.Speed = 5.5f;
        // Mute is matched to the sound toggle again on every physics step.
        if (Sound.SoundToggle)
            GetComponent<AudioSource>().mute = false;
        if (Sound.SoundToggle == false)
            GetComponent<AudioSource>().mute = true;
    }
}
