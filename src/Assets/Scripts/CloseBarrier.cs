/*
 * When the bull leaves this trigger, it lets the bull turn, plays the barrier animation and retags
 * ArenaCollision, untagged until then, as BehindBullDestroyer. It then destroys Details and
 * removes this script so it fires once.
 */
using UnityEngine;

public class CloseBarrier : MonoBehaviour {

GameObject Details;
GameObject Barrier;

void Awake () {
Details = GameObject.Find("Details");
Barrier = GameObject.Find("Barrier");
}
	
void Start () {
GameObject.Find("ArenaCollision").tag = "Untagged";
}

void OnTriggerExit(Collider other) {
    if (other.gameObject.tag == "Bull") {
       BullDozer.CanTurn = true;
       Barrier.animation.Play("BarrierAnimation");
	GameObject.Find("ArenaCollision").tag = "BehindBullDestroyer";
      Destroy(Details);
    Destroy(this);
    }
  }
}
