/*
 * Stage button that scales its texture from a 570x380 layout and hides the Loading overlay at
 * start; on release it records stage 1 for Retry, shows Loading and loads scene 2.
 */
using UnityEngine;

public class FirstStage : MonoBehaviour {
public void Start() {
	float DivideX = 570 / guiTexture.pixelInset.x;
	float DivideY = 380 / guiTexture.pixelInset.y;

	float DivideWidth = 570 / guiTexture.pixelInset.width;
	float DivideHeight = 380 / guiTexture.pixelInset.height;

	guiTexture.pixelInset = new Rect((Screen.width/DivideX), (Screen.height/DivideY), (Screen.width/DivideWidth), (Screen.height/DivideHeight));

GameObject.Find("Loading").guiTexture.enabled = false;
}	

public void OnMouseUp(){
// Retry maps 1 back to scene 2.
Retry.retryLevel = 1;
GameObject.Find("Loading").guiTexture.enabled = true;

if(GameObject.Find("Loading").guiTexture.enabled)
{
Application.LoadLevel(2);
}	
}

public void Main () {}	
}
