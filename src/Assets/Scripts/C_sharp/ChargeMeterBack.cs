/*
 * Every frame pins a 130x64 backdrop at an offset scaled to the screen size.
 */
using UnityEngine;

public class ChargeMeterBack : MonoBehaviour {


public void Update () {
guiTexture.pixelInset = new Rect(((Screen.width/2.04f) * -1), ((Screen.height/2.1f) * -1), 130, 64);
}	

public void Main () {}
}
