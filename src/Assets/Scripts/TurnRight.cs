/*
 * Places a touch button by scaling its inset from a 570 by 380 layout to the screen. While the
 * bull may turn, it rotates the bull to the right for each stationary touch on the button.
 */
using UnityEngine;


[System.Serializable]
public class TurnRight : MonoBehaviour {
    private GameObject Bull;
    private BullDozer BullDozerRef;
    
    public void Awake ()
    {
        Bull = GameObject.Find ("Bull");
        BullDozerRef = (BullDozer)GameObject.Find ("Bull").GetComponent ("BullDozer");
    }
    
    public void Start ()
    {
        //Button Placement
        float percentX = 570 / GetComponent<GUITexture>().pixelInset.x;
        // An inset x of 285 gives a ratio of 2, so on a 1140-wide screen x becomes 570. A zero
        // inset divides to infinity and maps to 0.
        float percentY = 380 / GetComponent<GUITexture>().pixelInset.y;
        float percentWidth = 570 / GetComponent<GUITexture>().pixelInset.width;
        float percentHeight = 380 / GetComponent<GUITexture>().pixelInset.height;
        GetComponent<GUITexture>().pixelInset = new Rect (Screen.width / percentX, Screen.height / percentY, Screen.width / percentWidth, Screen.height / percentHeight);    
    }
    
    public void Update ()
    {
        if (BullDozer.CanTurn) {
            Touch[] touches = Input.touches;
            foreach (Touch touch in touches) {
                // Each stationary touch inside the button adds 150 degrees per second about the Y
                // axis.
                if (touch.phase == TouchPhase.Stationary && GetComponent<GUITexture>().HitTest (touch.position))
                    Bull.transform.Rotate (Vector3.up * BullDozer.rotateSpeed * Time.deltaTime);
            }
        }
    }
}
