/*
 * Runs a spinning pickup that, when an object tagged Bull touches it, grants one of three timed
 * power-ups at random: more speed, a stronger push, or ten extra seconds. Each power-up coroutine
 * adds to static BullDozer, RunnerRagDoll or Timer values, shows on-screen text, waits, then
 * subtracts the same amounts. In levels 2 and 4 the pickup hides for 25 seconds; in level 3 it
 * moves around a loop of four points.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class PowerUps : MonoBehaviour
{
	/// <summary>
	/// Added to Speed once per frame while the +10 text shows, so the drift depends on frame rate:
	/// 20 frames give Speed 0.5.
	/// </summary>
	public static float Plus10SlowMo = 0.025f;
	/// <summary>
	/// BullPissed goes onto BullRootJoint's material when the strength power-up starts and
	/// BullNormal when it ends, in levels 2 and 4 only.
	/// </summary>
	public Texture2D BullNormal;
	public Texture2D BullPissed;
	public static Type powerUp = typeof(int);
	/// <summary>
	/// Reset to 0 when Plus10 starts, grown in Update while PlusDix is set, and compared with 350
	/// before dust emission is switched off.
	/// </summary>
	private float Speed;
	private bool PlusDix;
	/// <summary>
	/// The level 3 loop, in order: First to Second to Third to Fourth and back to First.
	/// </summary>
	public Transform First;
	public Transform Second;
	public Transform Third;
	public Transform Fourth;
	private GameObject TenMoreSec;
	private GameObject TenMoreSecBack;
	private GameObject BullRootJoint;
	private GameObject X2;
	private GameObject X2Back;
	private GameObject BullDustParticle;
	private GameObject BullRunFaster;
	private GameObject BullStrenght;
	private GameObject PlusDix10;
	/// <summary>
	/// Each name must match an active scene object when Awake runs, as the later code uses these
	/// fields without checks.
	/// </summary>
	public void Awake()
	{
		TenMoreSec = GameObject.Find("10MoreSec");
		TenMoreSecBack = GameObject.Find("10MoreSecBack");
		BullRootJoint = GameObject.Find("BullRootJoint");
		X2 = GameObject.Find("X2");
		X2Back = GameObject.Find("X2Back");
		BullDustParticle = GameObject.Find("BullDustParticle");
		BullRunFaster = GameObject.Find("BullRunFaster");
		BullStrenght = GameObject.Find("BullStrenght");
		PlusDix10 = GameObject.Find("Plus10");
	}

	public IEnumerator Plus10()
	{
		Speed = 0;
		// Screen.height / 5 is integer division: on 1920x1080 this gives x about -40.4 and y 216,
		// and Update raises y from here.
		TenMoreSec.guiText.pixelOffset = new Vector2(Screen.width / 47.5f * -1, Screen.height / 5);
		TenMoreSec.guiText.enabled = true;
		TenMoreSecBack.guiText.pixelOffset = new Vector2(Screen.width / 47.5f * -1, Screen.height / 5);
		TenMoreSecBack.guiText.enabled = true;
		PlusDix = true;
		yield return new WaitForSeconds(.57f);
		TenMoreSec.guiText.enabled = false;
		TenMoreSecBack.guiText.enabled = false;
		PlusDix = false;
	}

	public IEnumerator StrenghtPowerUp()
	{
		RunnerRagDoll.AngryOn = true;
		// Only deltas are applied, so this stacks with SpeedUp; the same amounts are subtracted
		// after 15 seconds.
		BullDozer.PUSHDISTANCE += 60;
		BullDozer.PUSHHEIGHT += 3;
		if (Application.loadedLevel == 2 || Application.loadedLevel == 4)
			BullRootJoint.renderer.material.mainTexture = BullPissed;
		X2.guiText.pixelOffset = new Vector2(Screen.width / 2.192f, Screen.height / 2.714f * -1);
		X2.guiText.enabled = true;
		X2Back.guiText.pixelOffset = new Vector2(Screen.width / 2.192f, Screen.height / 2.714f * -1);
		X2Back.guiText.enabled = true;
		BullDustParticle.particleEmitter.emit = true;
		yield return new WaitForSeconds(15);
		X2.guiText.enabled = false;
		X2Back.guiText.enabled = false;
		RunnerRagDoll.AngryOn = false;
		BullDozer.PUSHDISTANCE -= 60;
		BullDozer.PUSHHEIGHT -= 3;
		if (Application.loadedLevel == 2 || Application.loadedLevel == 4)
			BullRootJoint.renderer.material.mainTexture = BullNormal;
		if (Speed < 350)
			BullDustParticle.particleEmitter.emit = false;
	}

	public IEnumerator SpeedUp()
	{
		BullDozer.rotateSpeed += 30;
		BullDozer.Speed += 75;
		BullDozer.AnimSpeed += .5f;
		BullDozer.PUSHHEIGHT += 2;
		BullDozer.PUSHDISTANCE += 20;
		// Every change here is undone by its matching line after the wait, so overlapping runs
		// stack and each removes only its own share.
		BullDozer.Wait -= .13f;
		BullDustParticle.particleEmitter.emit = true;
		yield return new WaitForSeconds(15);
		BullDozer.rotateSpeed -= 30;
		BullDozer.Speed -= 75;
		BullDozer.AnimSpeed -= .5f;
		BullDozer.PUSHHEIGHT -= 2;
		BullDozer.PUSHDISTANCE -= 20;
		BullDozer.Wait += .13f;
		if (Speed < 350)
			BullDustParticle.particleEmitter.emit = false;
	}

	/// <summary>
	/// Unity runs this trigger handler as a coroutine, which lets the level 2 and 4 branches wait
	/// before lowering the pickup.
	/// </summary>
	public IEnumerator OnTriggerEnter(Collider other)
	{
		// The int overload excludes the upper bound, so random is 1, 2 or 3, drawn on every
		// trigger whatever touched the pickup.
		int random = UnityEngine.Random.Range(1, 4);
		if (random == 1)
		{
			if (other.gameObject.tag == "Bull") 
			{
				audio.Play();
				if (Application.loadedLevel == 2 || Application.loadedLevel == 4)
				{
					// Lifting the pickup to y 100 puts it out of reach; after 25 seconds, longer
					// than any 15-second effect, it returns to y 0.68.
					Vector3 raised = transform.position;
					raised.y = 100;
					transform.position = raised;
					StartCoroutine(SpeedUp());
					yield return new WaitForSeconds(25);
					Vector3 lowered = transform.position;
					lowered.y = 0.68f;
					transform.position = lowered;
				}
			}
			if (other.gameObject.tag == "Bull" && Application.loadedLevel == 3) 
			{
				// Moves on only when the pickup sits on one of the four points; Lerp clamps t to
				// 1, so 10000 yields the second argument.
				if(transform.position == First.position)
				{
					transform.position = Vector3.Lerp(First.position, Second.position, 10000);
					StartCoroutine(SpeedUp());
				}
				else if(transform.position == Second.position)
				{
					transform.position = Vector3.Lerp(Second.position, Third.position, 10000);
					StartCoroutine(SpeedUp());
				}
				else if(transform.position == Third.position)
				{
					transform.position = Vector3.Lerp(Third.position, Fourth.position, 10000);
					StartCoroutine(SpeedUp());
				}
				else if(transform.position == Fourth.position)
				{
					transform.position = Vector3.Lerp(Fourth.position, First.position, 10000);
					StartCoroutine(SpeedUp());
				}
			}
		}
		if (random == 2)
		{
			if (other.gameObject.tag == "Bull") 
			{
				audio.Play();
				if (Application.loadedLevel == 2 || Application.loadedLevel == 4)
				{
					Vector3 raised = transform.position;
					raised.y = 100;
					transform.position = raised;
					StartCoroutine(StrenghtPowerUp());
					yield return new WaitForSeconds(25);
					Vector3 lowered = transform.position;
					lowered.y = 0.68f;
					transform.position = lowered;
				}
			}
			if (other.gameObject.tag == "Bull" && Application.loadedLevel == 3) 
			{
				if(transform.position == First.position)
				{
					transform.position = Vector3.Lerp(First.position, Second.position, 10000);
					StartCoroutine(StrenghtPowerUp());
				}
				else if(transform.position == Second.position)
				{
					transform.position = Vector3.Lerp(Second.position, Third.position, 10000);
					StartCoroutine(StrenghtPowerUp());
				}
				else if(transform.position == Third.position)
				{
					transform.position = Vector3.Lerp(Third.position, Fourth.position, 10000);
					StartCoroutine(StrenghtPowerUp());
				}
				else if(transform.position == Fourth.position)
				{
					transform.position = Vector3.Lerp(Fourth.position, First.position, 10000);
					StartCoroutine(StrenghtPowerUp());
				}
			}
		}
		if (random == 3)
		{
			if (other.gameObject.tag == "Bull") 
			{
				audio.Play();
				if (Application.loadedLevel == 2 || Application.loadedLevel == 4)
				{
					Vector3 raised = transform.position;
					raised.y = 100;
					transform.position = raised;
					// Plus10 itself only animates the text; the ten seconds come from this
					// increment.
					Timer.AddTime += 10;
					StartCoroutine(Plus10());
					yield return new WaitForSeconds(25);
					Vector3 lowered = transform.position;
					lowered.y = 0.68f;
					transform.position = lowered;
				}
			}
			if (other.gameObject.tag == "Bull" && Application.loadedLevel == 3) 
			{
				if(transform.position == First.position)
				{
					transform.position = Vector3.Lerp(First.position, Second.position, 10000);
					StartCoroutine(Plus10());
				}
				else if(transform.position == Second.position)
				{
					transform.position = Vector3.Lerp(Second.position, Third.position, 10000);
					StartCoroutine(Plus10());
				}
				else if(transform.position == Third.position)
				{
					transform.position = Vector3.Lerp(Third.position, Fourth.position, 10000);
					StartCoroutine(Plus10());
				}
				else if(transform.position == Fourth.position)
				{
					transform.position = Vector3.Lerp(Fourth.position, First.position, 10000);
					StartCoroutine(Plus10());
				}
			}
		}
		// An object tagged BehindBullDestroyer also moves the pickup to the next loop point in
		// level 3, with no sound or power-up.
		if(other.gameObject.tag == "BehindBullDestroyer" && Application.loadedLevel == 3) 
		{
			if(transform.position == First.position)
				transform.position = Vector3.Lerp(First.position, Second.position, 10000);
			else if(transform.position == Second.position)
				transform.position = Vector3.Lerp(Second.position, Third.position, 10000);
			else if(transform.position == Third.position)
				transform.position = Vector3.Lerp(Third.position, Fourth.position, 10000);
			else if(transform.position == Fourth.position)
				transform.position = Vector3.Lerp(Fourth.position, First.position, 10000);
		}
	}

	/// <summary>
	/// Shows BullRunFaster, then BullStrenght, then Plus10, 0.15 seconds apart.
	/// </summary>
	public IEnumerator showgeo()
	{
		yield return new WaitForSeconds(.15f);
		BullRunFaster.renderer.enabled = true;
		BullStrenght.renderer.enabled = false;
		PlusDix10.renderer.enabled = false;
		yield return new WaitForSeconds(.15f);
		BullRunFaster.renderer.enabled = false;
		BullStrenght.renderer.enabled = true;
		PlusDix10.renderer.enabled = false;
		yield return new WaitForSeconds(.15f);
		BullRunFaster.renderer.enabled = false;
		BullStrenght.renderer.enabled = false;
		PlusDix10.renderer.enabled = true;
	}

	public void Update()
	{
		// A new showgeo run starts on each frame the Plus10 mesh is visible, and each run ends by
		// showing it again, which keeps the flashing going.
		if (PlusDix10.renderer.enabled)
			StartCoroutine(showgeo());
		// 60 degrees per second around Y, one full turn every 6 seconds.
		transform.Rotate(0, 60 * Time.deltaTime, 0);
		if (PlusDix)
		{
			Speed += Plus10SlowMo;
			// The starting y is scaled by Speed + 1: at Speed 0.5 on a 1080-pixel screen, 216
			// becomes 324.
			TenMoreSec.guiText.pixelOffset = new Vector2(Screen.width / 47.5f * -1, Screen.height / 5 * (Speed + 1));
			TenMoreSecBack.guiText.pixelOffset = new Vector2(Screen.width / 47.5f * -1, Screen.height / 5 * (Speed + 1));
		}
	}
}
