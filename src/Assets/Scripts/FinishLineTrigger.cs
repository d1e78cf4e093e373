/*
 * When the bull enters, halves the time scale and lowers PowerUps.Plus10SlowMo for 0.75 scaled
 * seconds, which is 1.5 real seconds at half speed. It then restores both and zeroes
 * Timer.TimerPlus.
 */
using UnityEngine;
using System.Collections;

public class FinishLineTrigger : MonoBehaviour {
   
IEnumerator SlowMoFinishLine() {
PowerUps.Plus10SlowMo = 0.005f;
Time.timeScale = 0.5f;
yield return new WaitForSeconds (0.75f);
PowerUps.Plus10SlowMo = 0.025f;
Time.timeScale = 1;
Timer.TimerPlus = 0;
}

void OnTriggerEnter(Collider other) {
     if (other.gameObject.tag == "Bull")
        StartCoroutine (SlowMoFinishLine());
       }
}
