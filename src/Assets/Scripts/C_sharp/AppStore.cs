/*
 * Button that rescales its texture from a 570x380 layout to the current screen at start and, when
 * released, opens the game's store page in the system browser.
 */
using UnityEngine;

public class AppStore : MonoBehaviour {
public void Start() {
float DivideX = 570 / guiTexture.pixelInset.x;
float DivideY = 380 / guiTexture.pixelInset.y;

float DivideWidth = 570 / guiTexture.pixelInset.width;
float DivideHeight = 380 / guiTexture.pixelInset.height;

guiTexture.pixelInset = new Rect((Screen.width/DivideX), (Screen.height/DivideY), (Screen.width/DivideWidth), (Screen.height/DivideHeight));
}	

public void OnMouseUp () {
Application.OpenURL("http://itunes.apple.com/ca/app/bulldozer/idYOUR_APP_ID?mt=8&ign-mpt=uo%3D4");
}	

public void Main () {}
}
