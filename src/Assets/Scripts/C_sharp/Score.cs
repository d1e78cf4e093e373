/*
 * Owns the static Points total, resets it to 0 when the scene starts, and shows it rounded to
 * whole points.
 */
using UnityEngine;

public class Score : MonoBehaviour {

public static float Points;

public void Start() {
Points = 0;
float DivideX = 570 / guiText.pixelOffset.x;
float DivideY = 380 / guiText.pixelOffset.y;

guiText.pixelOffset = new Vector2((Screen.width/DivideX), (Screen.height/DivideY));
}	

public void Update () {
guiText.text = string.Format("{0:0}", Points);
}

public void Main () {}
}
