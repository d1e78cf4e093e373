/*
 * Scales the text's offset from a 570x380 layout to the current screen size once at start.
 */
using UnityEngine;

public class GuiTextPosition : MonoBehaviour {
public void Start() {
float DivideX = 570 / guiText.pixelOffset.x;
float DivideY = 380 / guiText.pixelOffset.y;

guiText.pixelOffset = new Vector2((Screen.width/DivideX), (Screen.height/DivideY));
}	

public void Main () {}
}
